-- BA_PHONES_IAPI (PL/SQL package → schema): phones and their owners; parameters in the order the C# adds them
create schema if not exists ba_phones_iapi;

-- the phone's owner; NULL unlinks it (it shows in v_ba_phones_unused)
create or replace procedure ba_phones_iapi.cr_user_phone_link(i_phone_id bigint, i_abonent_id bigint, i_from_date timestamp)
language plpgsql as $$
begin
  update ba_phones set abonent_id = i_abonent_id where id = i_phone_id;
  if not found then
    raise exception '<busines_error>Телефон % не найден</busines_error>', i_phone_id;
  end if;
end $$;

-- NULL when the number is not there
create or replace procedure ba_phones_iapi.get_phone_id(i_phone varchar, out i_phone_id bigint)
language plpgsql as $$ begin select id into i_phone_id from ba_phones where phone = trim(i_phone); end $$;

create or replace procedure ba_phones_iapi.ins_ba_phones(i_phone varchar, i_abonent_id integer, i_account varchar,
  i_tarif varchar, i_from_date timestamp, i_to_date timestamp, out i_phone_id integer)
language plpgsql as $$
begin
  insert into ba_phones (phone, abonent_id, account, tarif)
  values (trim(i_phone), i_abonent_id, i_account, i_tarif)
  returning id into i_phone_id;
exception when unique_violation then
  raise exception '<busines_error>Телефон % уже есть в базе</busines_error>', i_phone;
end $$;

-- tariff and personal account from the bill; an empty value keeps the old one
create or replace procedure ba_phones_iapi.upd_phone(i_id bigint, i_tarif varchar, i_account varchar, i_from_date timestamp)
language plpgsql as $$
begin
  update ba_phones set tarif = coalesce(i_tarif, tarif), account = coalesce(i_account, account)
  where id = i_id;
  if not found then
    raise exception '<busines_error>Телефон % не найден</busines_error>', i_id;
  end if;
end $$;
