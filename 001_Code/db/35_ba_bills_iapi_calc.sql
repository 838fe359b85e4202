-- BA_BILLS_IAPI.calc_compensation: limits of an abonent's phones for a period (CompensationService.CalcCompensation).
-- Per bill and phone (ba_bill_charges; sum_add = its services): sum_comp = what the company pays, sum_ded = sum_add - sum_comp,
-- and the same per aggregate in ba_bill_charge_aggs (read by v_ba_bill_charges_grid, v_ba_bill_service_aggs and the reports).
-- Limit of the phone's group: summa → the company pays up to summa (spread over the aggregates in proportion);
-- percent → that percent of every sum; both NULL → per aggregate by ba_service_comps (summa or percent), other aggregates
-- are not paid. A phone without a group is not paid.
-- i_mode_id: 1 recalculates everything, 0 leaves the bills and phones already calculated (sum_comp not NULL).
create schema if not exists ba_bills_iapi;

create or replace procedure ba_bills_iapi.calc_compensation(i_abonent_id bigint, i_date timestamp, i_mode_id integer)
language plpgsql as $$
declare
  r record;
  tot numeric;
  comp numeric;
begin
  if not exists (select 1 from ba_abonents where id = i_abonent_id) then
    raise exception '<busines_error>Абонент % не найден.</busines_error>', i_abonent_id;
  end if;
  for r in
    select c.id, c.bill_id, c.phones_id, k.id comp_id, k.summa, k.percent
    from ba_bill_charges c join ba_bills b on b.id = c.bill_id join ba_phones p on p.id = c.phones_id
      left join ba_phone_comps pc on pc.phones_id = p.id left join ba_compensations k on k.id = pc.compensations_id
    where p.abonent_id = i_abonent_id and date_trunc('month', b.bill_date) = date_trunc('month', i_date)
      and (i_mode_id = 1 or c.sum_comp is null)
  loop
    select coalesce(sum(cost), 0) into tot from ba_bill_services where bill_id = r.bill_id and phone_id = r.phones_id;
    comp := case when r.summa is not null then least(tot, r.summa) when r.percent is not null then round(tot * r.percent / 100, 2) end;
    delete from ba_bill_charge_aggs where bill_charges_id = r.id;
    insert into ba_bill_charge_aggs (bill_charges_id, service_agg_id, sum_comp, sum_ded)
    select r.id, a.agg_id, a.comp, a.sum_add - a.comp
    from (select s.service_agg_id agg_id, sum(bs.cost) sum_add,
            case when r.summa is not null then coalesce(round(sum(bs.cost) * comp / nullif(tot, 0), 2), 0)
              when r.percent is not null then round(sum(bs.cost) * r.percent / 100, 2)
              when sc.summa is not null then least(sum(bs.cost), sc.summa)
              when sc.percent is not null then round(sum(bs.cost) * sc.percent / 100, 2)
              else 0 end comp
          from ba_bill_services bs join ba_services s on s.id = bs.service_id
            left join ba_service_comps sc on sc.compensations_id = r.comp_id and sc.service_agg_id = s.service_agg_id
          where bs.bill_id = r.bill_id and bs.phone_id = r.phones_id
          group by s.service_agg_id, sc.summa, sc.percent) a;
    if comp is null then
      select coalesce(sum(sum_comp), 0) into comp from ba_bill_charge_aggs where bill_charges_id = r.id;
    end if;
    update ba_bill_charges set sum_comp = comp, sum_ded = tot - comp where id = r.id;
  end loop;
end $$;
