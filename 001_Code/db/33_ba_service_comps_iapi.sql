-- BA_SERVICE_COMPS_IAPI (PL/SQL package → schema): limits per aggregate inside a limit group (CompensationService.ChangServicesForComp,
-- in one transaction). A limit is summa (roubles) or percent.
create schema if not exists ba_service_comps_iapi;

create or replace procedure ba_service_comps_iapi.ins_ba_service_comps(i_compensations_id numeric, i_service_agg_id numeric,
  i_summa numeric, i_percent numeric, i_from_date timestamp, i_to_date timestamp, out o_id bigint)
language plpgsql as $$
begin
  if i_summa is null and i_percent is null or i_percent not between 0 and 100 then
    raise exception '<busines_error>Лимит агрегата задается суммой или процентом от 0 до 100</busines_error>';
  end if;
  if exists (select 1 from ba_service_comps where compensations_id = i_compensations_id and service_agg_id = i_service_agg_id) then
    raise exception '<busines_error>Агрегат уже включен в группу лимитов</busines_error>';
  end if;
  insert into ba_service_comps (compensations_id, service_agg_id, summa, percent)
  values (i_compensations_id, i_service_agg_id, i_summa, i_percent) returning id into o_id;
end $$;

create or replace procedure ba_service_comps_iapi.upd_service_comp(i_service_comp_id numeric, i_compensations_id numeric,
  i_serivce_group_id numeric, i_summa numeric, i_percent numeric, i_from_date timestamp)
language plpgsql as $$
begin
  if i_summa is null and i_percent is null or i_percent not between 0 and 100 then
    raise exception '<busines_error>Лимит агрегата задается суммой или процентом от 0 до 100</busines_error>';
  end if;
  update ba_service_comps set compensations_id = i_compensations_id, service_agg_id = i_serivce_group_id,
    summa = i_summa, percent = i_percent
  where id = i_service_comp_id;
  if not found then
    raise exception '<busines_error>Лимит агрегата % не найден.</busines_error>', i_service_comp_id;
  end if;
end $$;

create or replace procedure ba_service_comps_iapi.trm_service_comp(i_service_comp_id numeric, i_from_date timestamp)
language plpgsql as $$
begin
  delete from ba_service_comps where id = i_service_comp_id;
  if not found then
    raise exception '<busines_error>Лимит агрегата % не найден.</busines_error>', i_service_comp_id;
  end if;
end $$;
