-- BA_SETTING_IAPI (settings tree ba_setting); parameters in the order the C# adds them
create schema if not exists ba_setting_iapi;

-- allowed values of a list setting (value_list split on '|'), none for the others
create or replace function ba_setting_iapi.get_value_list(i_id numeric) returns setof varchar language sql stable as $$
  select u.v::varchar from ba_setting s, unnest(string_to_array(s.value_list, '|')) with ordinality u(v, n)
  where s.id = i_id order by u.n
$$;

-- stores the value by value_type (N: i_vn, D: i_vd, V: i_vv)
create or replace procedure ba_setting_iapi.setval(i_id integer, i_vn numeric, i_vd timestamp, i_vv varchar)
language plpgsql as $$
declare s ba_setting;
begin
  select * into s from ba_setting where id = i_id and setting_id is not null;
  if not found then
    raise exception '<busines_error>Настройка % не найдена</busines_error>', i_id;
  end if;
  if s.value_type = 'N' then
    if i_vn is null and trim(i_vv) <> '' then
      raise exception '<busines_error>Значение "%" не является числом</busines_error>', i_vv;
    end if;
    update ba_setting set value_n = i_vn, value_v = null where id = i_id;
  elsif s.value_type = 'D' then
    if i_vd is null and trim(i_vv) <> '' then
      raise exception '<busines_error>Значение "%" не является датой</busines_error>', i_vv;
    end if;
    update ba_setting set value_d = i_vd, value_v = null where id = i_id;
  else
    -- the mask the server sends instead of the password (PasswordMark.Value)
    if s.sysname = 'пароль' and i_vv = '********' then
      raise exception '<busines_error>Значение пароля ******** недопустимо.</busines_error>';
    end if;
    if s.value_list is not null and i_vv <> all (string_to_array(s.value_list, '|')) then
      raise exception '<busines_error>Значение "%" не входит в список допустимых</busines_error>', i_vv;
    end if;
    update ba_setting set value_v = nullif(i_vv, '') where id = i_id;
  end if;
end $$;
