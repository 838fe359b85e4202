-- BillAnalyser views with the columns and types the server reads (numeric = decimal, smallint = Int16, double precision = double)
create view v_ba_abonents as
select id::numeric id, abonent_id::numeric abonent_id, name, is_group, email, post, roles_id::numeric roles_id,
  export_type, code_1c, login, virtual_group, add_field1, add_field2, add_field3, add_field4
from ba_abonents;

create view v_ba_groups as
select id::numeric id, abonent_id::numeric abonent_id, name from ba_abonents where is_group = 1;

create view v_ba_phones as
select id::numeric id, phone, tarif, abonent_id::numeric abonent_id, account from ba_phones;

create view v_ba_phones_unused as
select id::numeric id, phone, tarif from ba_phones where abonent_id is null order by phone;

create view v_ba_account_tree as
select id::numeric id, name, parent_id::numeric parent_id from ba_accounts;

create view v_ba_compensations as
select id::numeric id, name, dsc, summa, percent from ba_compensations;

create view v_ba_phones_compensation as
select c.id::numeric id, c.name, c.dsc, c.summa, c.percent, pc.phones_id::numeric phones_id, pc.id::numeric phone_comps_id
from ba_phone_comps pc join ba_compensations c on c.id = pc.compensations_id;

create view v_ba_service_comps as
select id::numeric id, compensations_id::numeric compensations_id, service_agg_id::numeric service_agg_id, summa, percent
from ba_service_comps;

create view v_ba_units as
select id::numeric id, name from ba_units;

create view v_ba_service_agg as
select id::numeric id, name, unit_id::numeric unit_id, mask, dsc from ba_service_agg;

-- aggregates (service_id NULL) and the raw services under them
create view v_ba_services_tree as
select a.id::numeric agg_id, null::numeric service_id, a.name, a.unit_id::numeric unit_id, u.name unit_name, a.mask, a.dsc
from ba_service_agg a left join ba_units u on u.id = a.unit_id
union all
select s.service_agg_id::numeric, s.id::numeric, s.name, a.unit_id::numeric, u.name, null, null
from ba_services s left join ba_service_agg a on a.id = s.service_agg_id left join ba_units u on u.id = a.unit_id;

create view v_ba_settings as
select id::numeric id, setting_id::numeric setting_id, sysname, value_type, value_v, value_n, value_d, value_list, dsc
from ba_setting order by id;

create view v_ba_bills as
select id::numeric id, bill_number, bill_date from ba_bills;

create view v_used_periods as
select distinct date_trunc('month', bill_date)::timestamp(0) bill_date,
  ((array['Январь','Февраль','Март','Апрель','Май','Июнь','Июль','Август','Сентябрь','Октябрь','Ноябрь','Декабрь'])
    [extract(month from bill_date)::int] || ' ' || extract(year from bill_date)::int)::varchar period_name
from ba_bills;

create view v_ba_bill_services as
select bs.id::numeric id, bs.bill_id::numeric bill_id, bs.phone_id::numeric phone_id, bs.service_id::numeric service_id,
  s.name service_name, bs.service_type, bs.dur, bs.dur_dim, bs.cost::float8 cost, bs.cost_no_vat::float8 cost_no_vat, bs.import_key
from ba_bill_services bs join ba_services s on s.id = bs.service_id;

create view v_ba_bill_total as
select p.phone, a.name abonent_name, coalesce(sum(bs.cost), 0) nach_sum, b.bill_number, b.bill_date,
  b.id::numeric bill_id, p.id::numeric phone_id, a.id::numeric abonent_id
from ba_bill_services bs join ba_bills b on b.id = bs.bill_id join ba_phones p on p.id = bs.phone_id
  left join ba_abonents a on a.id = p.abonent_id
group by b.id, p.id, a.id;

create view v_ba_bill_charges as
select c.id::numeric id, c.bill_id::numeric bill_id, c.phones_id::numeric phones_id,
  (select sum(bs.cost) from ba_bill_services bs where bs.bill_id = c.bill_id and bs.phone_id = c.phones_id) sum_add,
  c.sum_comp, c.sum_ded
from ba_bill_charges c;

create view v_ba_bill_charges_grid as
select p.phone, a.name abonent_name, c.sum_add, c.sum_comp, c.sum_ded, b.bill_number, b.bill_date,
  c.bill_id, c.phones_id phone_id, a.id::numeric abonent_id, c.id bill_charges_id
from v_ba_bill_charges c join ba_bills b on b.id = c.bill_id join ba_phones p on p.id = c.phones_id
  left join ba_abonents a on a.id = p.abonent_id;

-- one row per bill, phone and aggregate (every service has one, "Прочее" if no mask matches: ins_ba_bill_services)
create view v_ba_bill_service_aggs as
select bs.bill_id, bs.phone_id, s.service_agg_id agg_id, sa.name agg_name,
  sum(bs.dur) dur, coalesce(max(u.name), max(bs.dur_dim)) dur_dim, sum(bs.cost) sum_add,
  max(ca.sum_comp) sum_comp, max(ca.sum_ded) sum_ded
from ba_bill_services bs join ba_services s on s.id = bs.service_id
  left join ba_service_agg sa on sa.id = s.service_agg_id left join ba_units u on u.id = sa.unit_id
  left join ba_bill_charges c on c.bill_id = bs.bill_id and c.phones_id = bs.phone_id
  left join ba_bill_charge_aggs ca on ca.bill_charges_id = c.id and ca.service_agg_id = s.service_agg_id
group by bs.bill_id, bs.phone_id, s.service_agg_id, sa.name;

create view v_ba_bill_service_aggs_grid as
select agg_id::numeric agg_id, agg_name, dur, dur_dim, sum_add::float8 sum_add, sum_ded::float8 sum_ded, sum_comp,
  bill_id::numeric bill_id, phone_id::numeric phone_id
from v_ba_bill_service_aggs;

create view v_ba_calls as
select id::numeric id, phones_id::numeric phones_id, call_date, phone_number, service_name, zone_ps, zone_vtk, dur,
  cost, cost_no_vat, period_start_date, period_end_date
from ba_calls;

create view v_ba_calls_grid as
select c.id::numeric id, c.phones_id::numeric phones_id, c.call_date, c.phone_number, c.service_name, c.zone_ps, c.zone_vtk,
  c.dur, coalesce(c.cost, 0)::float8 cost, coalesce(c.cost_no_vat, 0)::float8 cost_no_vat,
  a.name abonent_name, p.phone, a.id::numeric abonent_id, c.period_start_date, c.period_end_date
from ba_calls c join ba_phones p on p.id = c.phones_id left join ba_abonents a on a.id = p.abonent_id;

-- units with their phones (one row per phone; groups and phoneless abonents one row) and the phone's limit group
create view v_ba_phone_comp_grid as
select a.id::numeric id, a.name, p.phone, p.id::numeric phone_id, a.abonent_id::numeric group_id, a.is_group,
  pc.compensations_id::numeric comp_id, pc.id::numeric phone_comps_id
from ba_abonents a left join ba_phones p on p.abonent_id = a.id left join ba_phone_comps pc on pc.phones_id = p.id;

-- reports: agg_id bigint and user_role integer to match the binds and literals of nvl()/decode() (orafce wants equal types)
create view v_rep_services_abonents as
select a.id::numeric abonent_id, a.name abonent_name, a.email, a.roles_id user_role, a.post,
  p.phone, p.id::numeric phone_id, p.tarif tarif_name, p.account account_name, a.virtual_group,
  a.add_field1, a.add_field2, a.add_field3, a.add_field4,
  g.agg_id, g.agg_name, g.sum_add, g.sum_ded, g.sum_comp, g.dur, b.bill_date
from v_ba_bill_service_aggs g join ba_bills b on b.id = g.bill_id join ba_phones p on p.id = g.phone_id
  left join ba_abonents a on a.id = p.abonent_id;

create view v_rep_service_acc as
select p.account, g.agg_id service_agg_id, b.bill_date, sum(g.sum_add) sum_add, sum(g.sum_ded) sum_ded, sum(g.dur) dur
from v_ba_bill_service_aggs g join ba_bills b on b.id = g.bill_id join ba_phones p on p.id = g.phone_id
group by p.account, g.agg_id, b.bill_date;
