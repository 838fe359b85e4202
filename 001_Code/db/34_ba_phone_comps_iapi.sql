-- BA_PHONE_COMPS_IAPI (PL/SQL package → schema): phones in limit groups (CompensationService.ChangeLinksPhoneToCompensation,
-- SubscriptionService.CompensationsRemove). A phone is in one group at a time.
create schema if not exists ba_phone_comps_iapi;

-- a phone linked to another group moves to this one
create or replace procedure ba_phone_comps_iapi.ins_ba_phone_comps(i_phones_id numeric, i_compensations_id numeric,
  i_from_date timestamp, i_to_date timestamp, out o_id bigint)
language plpgsql as $$
begin
  delete from ba_phone_comps where phones_id = i_phones_id;
  insert into ba_phone_comps (phones_id, compensations_id) values (i_phones_id, i_compensations_id) returning id into o_id;
end $$;

create or replace procedure ba_phone_comps_iapi.trm_phone_comps(i_phone_comps_id numeric, i_from_date timestamp)
language plpgsql as $$
begin
  delete from ba_phone_comps where id = i_phone_comps_id;
  if not found then
    raise exception '<busines_error>Привязка телефона к группе лимитов % не найдена.</busines_error>', i_phone_comps_id;
  end if;
end $$;
