-- BA_REPORTS_IAPI: functions called inside the report SQL (ReportByEmp, ReportByDetails, ReportGenerals,
-- ReportByGroups, ReportByServices). Ids come in as numeric view columns or Int64 binds, accounts as varchar.
-- Lists (phones, limit groups, tariffs) are the distinct values joined by ', ' in order.
create schema if not exists ba_reports_iapi;

-- every abonent of the group's subtree (the group itself included), joined on t.n by the callers
create or replace function ba_reports_iapi.get_allabonents_by_group(i_org_id numeric) returns table(n numeric)
language sql stable as $$
  with recursive t as (select id from ba_abonents where id = i_org_id
    union all select a.id from ba_abonents a join t on a.abonent_id = t.id)
  select id::numeric from t
$$;

-- name of the abonent's parent group ("Отдел")
create or replace function ba_reports_iapi.get_abonent_group(i_abonent_id numeric) returns varchar
language sql stable as $$
  select g.name from ba_abonents a join ba_abonents g on g.id = a.abonent_id where a.id = i_abonent_id
$$;

create or replace function ba_reports_iapi.get_phone_list_by_abonent_acc(i_abonent_id numeric, i_account varchar) returns varchar
language sql stable as $$
  select string_agg(distinct phone, ', ' order by phone) from ba_phones
  where abonent_id = i_abonent_id and (i_account is null or account = i_account)
$$;

create or replace function ba_reports_iapi.get_phone_list_by_abonent(i_abonent_id numeric) returns varchar
language sql stable as $$ select ba_reports_iapi.get_phone_list_by_abonent_acc(i_abonent_id, null) $$;

create or replace function ba_reports_iapi.get_comp_by_phone(i_phone_id numeric) returns varchar
language sql stable as $$
  select string_agg(distinct c.name, ', ' order by c.name)
  from ba_phone_comps pc join ba_compensations c on c.id = pc.compensations_id where pc.phones_id = i_phone_id
$$;

create or replace function ba_reports_iapi.get_comp_by_abonent_acc(i_abonent_id numeric, i_account varchar) returns varchar
language sql stable as $$
  select string_agg(distinct c.name, ', ' order by c.name)
  from ba_phones p join ba_phone_comps pc on pc.phones_id = p.id join ba_compensations c on c.id = pc.compensations_id
  where p.abonent_id = i_abonent_id and (i_account is null or p.account = i_account)
$$;

create or replace function ba_reports_iapi.get_comp_by_abonent(i_abonent_id numeric) returns varchar
language sql stable as $$ select ba_reports_iapi.get_comp_by_abonent_acc(i_abonent_id, null) $$;

create or replace function ba_reports_iapi.get_tarifs_by_abonent_acc(i_abonent_id numeric, i_account varchar) returns varchar
language sql stable as $$
  select string_agg(distinct tarif, ', ' order by tarif) from ba_phones
  where abonent_id = i_abonent_id and (i_account is null or account = i_account)
$$;

create or replace function ba_reports_iapi.get_tarifs_by_abonent(i_abonent_id numeric) returns varchar
language sql stable as $$ select ba_reports_iapi.get_tarifs_by_abonent_acc(i_abonent_id, null) $$;
