-- BA_SERVICES_IAPI (PL/SQL package → schema): the operator's raw services (AggServicesService.SetServiceAgg).
create schema if not exists ba_services_iapi;

-- moves a raw service into another aggregate (ServicesLayout drag and drop)
create or replace procedure ba_services_iapi.set_service_agg(i_service_id numeric, i_service_agg_id numeric, i_from_date timestamp)
language plpgsql as $$
begin
  if not exists (select 1 from ba_service_agg where id = i_service_agg_id) then
    raise exception '<busines_error>Агрегат услуг % не найден.</busines_error>', i_service_agg_id;
  end if;
  update ba_services set service_agg_id = i_service_agg_id where id = i_service_id;
  if not found then
    raise exception '<busines_error>Услуга % не найдена.</busines_error>', i_service_id;
  end if;
end $$;
