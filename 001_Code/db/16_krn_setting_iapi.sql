-- KRN_SETTING_IAPI (kernel settings krn_setting, e.g. 'version')
create schema if not exists krn_setting_iapi;

create or replace function krn_setting_iapi.get_v(i_name varchar) returns varchar language sql stable as $$
  select left(value_v, 100)::varchar from krn_setting where sysname = i_name
$$;
