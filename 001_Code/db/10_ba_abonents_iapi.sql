-- BA_ABONENTS_IAPI (abonents = employees and groups); parameters in the order the C# adds them
create schema if not exists ba_abonents_iapi;

-- o_res 1/0, no error on a wrong login or password
create or replace procedure ba_abonents_iapi.check_pswd(i_login varchar, i_password varchar,
  out o_res bigint, out o_role_id bigint, out o_name varchar, out o_abonent_id bigint)
language plpgsql as $$
begin
  select 1, a.roles_id, a.name, a.id into o_res, o_role_id, o_name, o_abonent_id
  from ba_abonents a where a.login = i_login and a.pswd = i_password and a.is_group = 0;
  if not found then o_res := 0; end if;
end $$;

-- licence flag (setting общие_bill): '1' = bills must carry the service "Анализатор счета"
create or replace function ba_abonents_iapi.is_search_service_from_bill() returns varchar language sql stable as $$
  select coalesce((select value_v from krn_setting where sysname = 'search_service_from_bill'), '1')
$$;

-- ===== organisation tree: ins_ba_abonents, upd_abonent, trm_abonent, set_pswd =====
-- a unit's parent is a group and not the unit itself or one of its descendants; logins are unique
create or replace procedure ba_abonents_iapi.chk_abonent(i_id bigint, i_parent bigint, i_login varchar)
language plpgsql as $$
begin
  if i_parent is not null and not exists (select 1 from ba_abonents where id = i_parent and is_group = 1) then
    raise exception '<busines_error>Родителем может быть только группа</busines_error>';
  end if;
  if i_id is not null and i_parent is not null and exists (with recursive up(id, abonent_id) as (
      select id, abonent_id from ba_abonents where id = i_parent
      union select a.id, a.abonent_id from ba_abonents a join up on a.id = up.abonent_id)
    select 1 from up where id = i_id) then
    raise exception '<busines_error>Нельзя переместить группу внутрь нее самой</busines_error>';
  end if;
  if exists (select 1 from ba_abonents where login = i_login and id is distinct from i_id) then
    raise exception '<busines_error>Логин % уже используется</busines_error>', i_login;
  end if;
end $$;

create or replace procedure ba_abonents_iapi.ins_ba_abonents(i_abonent_id numeric, i_name varchar, i_is_group integer,
  i_roles_id integer, i_post varchar, i_email varchar, i_pass_num varchar, i_pass_date timestamp, i_pass_who varchar,
  i_address varchar, i_code_1c varchar, i_export_type integer, i_login varchar, i_password varchar,
  i_from_date timestamp, i_to_date timestamp, i_virtual_group varchar,
  i_add_field1 varchar, i_add_field2 varchar, i_add_field3 varchar, i_add_field4 varchar, out o_id bigint)
language plpgsql as $$
begin
  call ba_abonents_iapi.chk_abonent(null, i_abonent_id::bigint, i_login);
  insert into ba_abonents (abonent_id, name, is_group, roles_id, post, email, pass_num, pass_date, pass_who, address,
    code_1c, export_type, login, pswd, virtual_group, add_field1, add_field2, add_field3, add_field4)
  values (i_abonent_id, i_name, coalesce(i_is_group, 0), i_roles_id, i_post, i_email, i_pass_num, i_pass_date, i_pass_who,
    i_address, i_code_1c, i_export_type, i_login, i_password, i_virtual_group,
    i_add_field1, i_add_field2, i_add_field3, i_add_field4)
  returning id into o_id;
end $$;

-- every attribute, the parent too (a move in the tree)
create or replace procedure ba_abonents_iapi.upd_abonent(i_id numeric, i_abonent_id numeric, i_name varchar,
  i_is_group integer, i_roles_id integer, i_post varchar, i_email varchar, i_pass_num varchar, i_pass_date timestamp,
  i_pass_who varchar, i_address varchar, i_code_1c varchar, i_export_type integer, i_login varchar,
  i_from_date timestamp, i_virtual_group varchar,
  i_add_field1 varchar, i_add_field2 varchar, i_add_field3 varchar, i_add_field4 varchar)
language plpgsql as $$
begin
  call ba_abonents_iapi.chk_abonent(i_id::bigint, i_abonent_id::bigint, i_login);
  update ba_abonents set abonent_id = i_abonent_id, name = i_name, is_group = coalesce(i_is_group, 0),
    roles_id = i_roles_id, post = i_post, email = i_email, pass_num = i_pass_num, pass_date = i_pass_date,
    pass_who = i_pass_who, address = i_address, code_1c = i_code_1c, export_type = i_export_type,
    login = i_login, virtual_group = i_virtual_group,
    add_field1 = i_add_field1, add_field2 = i_add_field2, add_field3 = i_add_field3, add_field4 = i_add_field4
  where id = i_id;
  if not found then
    raise exception '<busines_error>Элемент структуры % не найден</busines_error>', i_id;
  end if;
end $$;

-- deletes the unit; its phones become unused (ba_phones.abonent_id on delete set null); a group must be empty
create or replace procedure ba_abonents_iapi.trm_abonent(i_id bigint, i_from_date timestamp)
language plpgsql as $$
begin
  if exists (select 1 from ba_abonents where abonent_id = i_id) then
    raise exception '<busines_error>Группа "%" не пуста: сначала удалите или перенесите ее элементы</busines_error>',
      (select name from ba_abonents where id = i_id);
  end if;
  delete from ba_abonents where id = i_id;
end $$;

-- the password check_pswd compares; a group has none
create or replace procedure ba_abonents_iapi.set_pswd(i_id bigint, i_password varchar, i_from_date timestamp)
language plpgsql as $$
begin
  update ba_abonents set pswd = i_password where id = i_id and is_group = 0;
  if not found then
    raise exception '<busines_error>Пароль задается только абоненту</busines_error>';
  end if;
end $$;
