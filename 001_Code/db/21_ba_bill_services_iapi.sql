-- BA_BILL_SERVICES_IAPI (PL/SQL package → schema): tariff services of the imported bills (ImportFilesService
-- InsertBill/InsertServices/insertServicePublic). A phone's services of one month sit in one bill; import_key marks
-- the import that loaded them, so an import never deletes or counts what it loaded itself.
create schema if not exists ba_bill_services_iapi;

create or replace function ba_bill_services_iapi.get_import_key() returns bigint
language sql as $$ select nextval('ba_import_key_seq') $$;

-- o_serv: 0 = no services of the phone in that month; 1 = services of another import exist, in bill o_bill;
-- 2 = this import already put services of the phone in bill o_bill. (The server declares i_import_key Output,
-- so it comes NULL: then every import counts as "another".)
create or replace procedure ba_bill_services_iapi.check_service(i_phone_id bigint, i_date timestamp,
  out o_serv integer, out o_bill bigint, i_import_key varchar)
language plpgsql as $$
declare
  k bigint := i_import_key::bigint;
begin
  o_serv := 0;
  select bs.bill_id, case when bs.import_key = k then 2 else 1 end into o_bill, o_serv
  from ba_bill_services bs join ba_bills b on b.id = bs.bill_id
  where bs.phone_id = i_phone_id and date_trunc('month', b.bill_date) = date_trunc('month', i_date)
  order by bs.import_key = k desc nulls last, bs.id desc limit 1;
  o_serv := coalesce(o_serv, 0);
end $$;

-- deletes the phone's services of that month except those of this import, and the charges left without services
create or replace procedure ba_bill_services_iapi.trm_service_by_phone(i_phone_id bigint, i_date timestamp, i_import_key varchar)
language plpgsql as $$
begin
  delete from ba_bill_services bs using ba_bills b
  where b.id = bs.bill_id and bs.phone_id = i_phone_id and date_trunc('month', b.bill_date) = date_trunc('month', i_date)
    and bs.import_key is distinct from i_import_key::bigint;
  delete from ba_bill_charges c
  where c.phones_id = i_phone_id
    and not exists (select 1 from ba_bill_services bs where bs.bill_id = c.bill_id and bs.phone_id = c.phones_id);
end $$;

-- i_service_type: 1 periodical, 0 one-off, 2 correction; a new service name joins the first aggregate whose mask it matches, else "Прочее" (03_seed.sql)
create or replace procedure ba_bill_services_iapi.ins_ba_bill_services(i_bill_id bigint, i_service_name varchar,
  i_service_type integer, i_phone_id bigint, i_dur varchar, i_dur_dim varchar, i_cost double precision,
  i_cost_no_vat double precision, i_from_date timestamp, i_to_date timestamp, i_import_key varchar, out o_id integer)
language plpgsql as $$
declare
  sid bigint;
  d varchar := replace(trim(i_dur), ',', '.');
begin
  if not exists (select 1 from ba_bills where id = i_bill_id) then
    raise exception '<busines_error>Счет % не найден, услуга "%" не добавлена.</busines_error>', i_bill_id, i_service_name;
  end if;
  insert into ba_services (name, service_agg_id)
  values (i_service_name, coalesce((select id from ba_service_agg where i_service_name like mask order by id limit 1),
    (select id from ba_service_agg where name = 'Прочее' order by id limit 1)))
  on conflict (name) do nothing;
  select id into sid from ba_services where name = i_service_name;
  insert into ba_bill_services (bill_id, phone_id, service_id, service_type, dur, dur_dim, cost, cost_no_vat, import_key)
  values (i_bill_id, i_phone_id, sid, i_service_type, case when d ~ '^-?[0-9]+(\.[0-9]+)?$' then d::numeric end,
    i_dur_dim, i_cost, i_cost_no_vat, i_import_key::bigint)
  returning id into o_id;
end $$;
