-- BA_CALLS_IAPI (PL/SQL package → schema): call details. XML import (ImportFilesService.InsertCallsMass): start_import,
-- add_call_import per call and finish_import in one transaction, staged in ba_calls_imp per backend. CSV import
-- (InsertCallsCsv): check_call and ins_ba_calls per call. A call is the same call when phone, date and time, B-number
-- and duration are the same; it is never loaded twice.
create schema if not exists ba_calls_iapi;

create or replace procedure ba_calls_iapi.start_import()
language sql as $$ delete from ba_calls_imp where sess = pg_backend_pid() $$;

create or replace procedure ba_calls_iapi.add_call_import(i_phone_id bigint, i_call_date timestamp, i_phone_number varchar,
  i_service_name varchar, i_zona_ps varchar, i_zona_vtk varchar, i_dur varchar, i_cost double precision,
  i_cost_no_vat double precision, i_period_start_date timestamp, i_period_end_date timestamp)
language sql as $$
  insert into ba_calls_imp (phones_id, call_date, phone_number, service_name, zone_ps, zone_vtk, dur, cost, cost_no_vat,
    period_start_date, period_end_date)
  values (i_phone_id, i_call_date, i_phone_number, i_service_name, i_zona_ps, i_zona_vtk, i_dur, i_cost, i_cost_no_vat,
    i_period_start_date, i_period_end_date)
$$;

-- o_errors: staged calls without phone, date or B-number (not loaded); o_canceled: calls loaded before (or twice in
-- the list); o_loaded: calls loaded now
create or replace procedure ba_calls_iapi.finish_import(out o_canceled integer, out o_loaded integer, out o_errors integer)
language plpgsql as $$
declare
  n integer;
begin
  delete from ba_calls_imp where sess = pg_backend_pid() and (phones_id is null or call_date is null or phone_number is null);
  get diagnostics o_errors = row_count;
  select count(*) into n from ba_calls_imp where sess = pg_backend_pid();
  insert into ba_calls (phones_id, call_date, phone_number, service_name, zone_ps, zone_vtk, dur, cost, cost_no_vat,
    period_start_date, period_end_date)
  select distinct on (i.phones_id, i.call_date, i.phone_number, i.dur) i.phones_id, i.call_date, i.phone_number,
    i.service_name, i.zone_ps, i.zone_vtk, i.dur, i.cost, i.cost_no_vat, i.period_start_date, i.period_end_date
  from ba_calls_imp i
  where i.sess = pg_backend_pid() and not exists (select 1 from ba_calls c where c.phones_id = i.phones_id
    and c.call_date = i.call_date and c.phone_number = i.phone_number and c.dur is not distinct from i.dur);
  get diagnostics o_loaded = row_count;
  o_canceled := n - o_loaded;
  delete from ba_calls_imp where sess = pg_backend_pid();
end $$;

-- o_res: 1 = the call is there already, 0 = new (the server inserts either way; ins_ba_calls keeps it single)
create or replace procedure ba_calls_iapi.check_call(i_phone_id bigint, i_phone_number varchar, i_call_date timestamp,
  i_dur varchar, out o_res integer)
language sql as $$
  select count(*)::integer from (select 1 from ba_calls where phones_id = i_phone_id and call_date = i_call_date
    and phone_number is not distinct from i_phone_number and dur is not distinct from i_dur limit 1) c
$$;

-- a CSV call has no bill: its period is the month of the call; a call already there keeps its id
create or replace procedure ba_calls_iapi.ins_ba_calls(i_phone_id bigint, i_call_date timestamp, i_phone_number varchar,
  i_service_name varchar, i_zona_ps varchar, i_zona_vtk varchar, i_dur varchar, i_cost double precision,
  i_cost_no_vat double precision, i_from_date timestamp, i_to_date timestamp, out o_id bigint)
language plpgsql as $$
begin
  select id into o_id from ba_calls where phones_id = i_phone_id and call_date = i_call_date
    and phone_number is not distinct from i_phone_number and dur is not distinct from i_dur;
  if o_id is null then
    insert into ba_calls (phones_id, call_date, phone_number, service_name, zone_ps, zone_vtk, dur, cost, cost_no_vat,
      period_start_date, period_end_date)
    values (i_phone_id, i_call_date, i_phone_number, i_service_name, i_zona_ps, i_zona_vtk, i_dur, i_cost, i_cost_no_vat,
      date_trunc('month', i_call_date), null)
    returning id into o_id;
  end if;
end $$;
