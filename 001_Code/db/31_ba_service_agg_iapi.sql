-- BA_SERVICE_AGG_IAPI (PL/SQL package → schema): service aggregates (AggServicesService insert_agg/update_agg/delete_agg).
create schema if not exists ba_service_agg_iapi;

create or replace procedure ba_service_agg_iapi.ins_ba_service_agg(i_unit_id numeric, i_name varchar, i_mask varchar,
  i_dsc varchar, i_from_date timestamp, i_to_date timestamp, out o_id numeric)
language plpgsql as $$
begin
  insert into ba_service_agg (unit_id, name, mask, dsc) values (i_unit_id, i_name, i_mask, i_dsc) returning id into o_id;
end $$;

create or replace procedure ba_service_agg_iapi.upd_service_agg(i_service_agg_id numeric, i_unit_id numeric, i_name varchar,
  i_mask varchar, i_dsc varchar, i_from_date timestamp)
language plpgsql as $$
begin
  update ba_service_agg set unit_id = i_unit_id, name = i_name, mask = i_mask, dsc = i_dsc where id = i_service_agg_id;
  if not found then
    raise exception '<busines_error>Агрегат услуг % не найден.</busines_error>', i_service_agg_id;
  end if;
end $$;

-- an aggregate with services is kept; its limits and calculated sums go with it
create or replace procedure ba_service_agg_iapi.trm_service_agg(i_service_agg_id numeric)
language plpgsql as $$
begin
  if exists (select 1 from ba_services where service_agg_id = i_service_agg_id) then
    raise exception '<busines_error>Агрегат содержит услуги и не может быть удален.</busines_error>';
  end if;
  delete from ba_service_agg where id = i_service_agg_id;
  if not found then
    raise exception '<busines_error>Агрегат услуг % не найден.</busines_error>', i_service_agg_id;
  end if;
end $$;
