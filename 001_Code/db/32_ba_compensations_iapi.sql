-- BA_COMPENSATIONS_IAPI (PL/SQL package → schema): limit groups ("группы лимитов", CompensationService).
-- A group has a common limit (summa in roubles or percent) or, with both NULL, limits per aggregate (ba_service_comps).
create schema if not exists ba_compensations_iapi;

create or replace procedure ba_compensations_iapi.ins_ba_compensations(i_name varchar, i_dsc varchar, i_summa numeric,
  i_percent numeric, i_from_date timestamp, i_to_date timestamp, out i_id bigint)
language plpgsql as $$
begin
  insert into ba_compensations (name, dsc, summa, percent) values (i_name, i_dsc, i_summa, i_percent) returning id into i_id;
end $$;

create or replace procedure ba_compensations_iapi.upd_compensation(i_compensations_id numeric, i_name varchar,
  i_summa numeric, i_percent numeric, i_dsc varchar, i_from_date timestamp)
language plpgsql as $$
begin
  if i_percent not between 0 and 100 then
    raise exception '<busines_error>Значение процента должно находиться в пределах от 0 до 100</busines_error>';
  end if;
  update ba_compensations set name = i_name, summa = i_summa, percent = i_percent, dsc = i_dsc where id = i_compensations_id;
  if not found then
    raise exception '<busines_error>Группа лимитов % не найдена.</busines_error>', i_compensations_id;
  end if;
end $$;

-- the group with its phone links and per-aggregate limits (foreign keys cascade)
create or replace procedure ba_compensations_iapi.trm_compensation_full(i_id numeric, i_from_date timestamp)
language plpgsql as $$
begin
  delete from ba_compensations where id = i_id;
  if not found then
    raise exception '<busines_error>Группа лимитов % не найдена.</busines_error>', i_id;
  end if;
end $$;
