-- BA_ABONENTS_IMP_IAPI (PL/SQL package → schema): import of employees and groups (ImportEmployees: 1C text, CSV).
-- Called by name; the PL/SQL associative arrays are PostgreSQL arrays (1-based); one message and one id out per row.
create schema if not exists ba_abonents_imp_iapi;

-- A row with a code (1C) is the unit with that CODE_1C; a row without one (CSV) is the abonent with its login, else the
-- owner of its phone, else the abonent with its name. Found units are updated (empty values keep the old ones), others
-- are added under the group with the parent code, else under the root group. The phone is created if need be and linked;
-- a limit in roubles and/or percent links the phone to the limit group with that sum/percent (created if need be).
-- A row that fails gets its error as its message and no id; the other rows are still imported.
create or replace procedure ba_abonents_imp_iapi.importabonents(i_isgrouplist integer[], i_codelist varchar[],
  i_namelist varchar[], i_parentlist varchar[], i_postlist varchar[], i_phonelist varchar[], i_emaillist varchar[],
  i_login varchar[], i_password varchar[], i_virtual_group varchar[], i_add_field1 varchar[], i_add_field2 varchar[],
  i_add_field3 varchar[], i_add_field4 varchar[], i_limit_rub integer[], i_limit_per integer[],
  out o_reslist varchar[], out o_idlist varchar[])
language plpgsql as $$
declare
  grp smallint; code varchar; pcode varchar; ph varchar; lg varchar; nm varchar;
  aid bigint; pid bigint; phid bigint; cid bigint; cname varchar;
begin
  o_reslist := '{}'; o_idlist := '{}';
  for i in 1 .. coalesce(array_length(i_namelist, 1), 0) loop
    begin
      grp := coalesce(i_isgrouplist[i], 0); code := nullif(trim(i_codelist[i]), ''); pcode := nullif(trim(i_parentlist[i]), '');
      ph := nullif(trim(i_phonelist[i]), ''); lg := nullif(trim(i_login[i]), ''); nm := coalesce(nullif(trim(i_namelist[i]), ''), 'Без имени');
      pid := null;
      if pcode is not null then
        select id into pid from ba_abonents where code_1c = pcode and is_group = 1 order by id limit 1;
        if pid is null then
          raise exception '<busines_error>Не найдена группа с кодом %</busines_error>', pcode;
        end if;
      end if;
      if code is not null then
        select id into aid from ba_abonents where code_1c = code order by id limit 1;
      else
        aid := coalesce((select id from ba_abonents where login = lg), (select abonent_id from ba_phones where phone = ph),
          (select id from ba_abonents where name = nm and is_group = 0 order by id limit 1));
      end if;
      if aid is null then
        pid := coalesce(pid, (select id from ba_abonents where abonent_id is null and is_group = 1 order by id limit 1));
        call ba_abonents_iapi.chk_abonent(null, pid, lg);
        insert into ba_abonents (abonent_id, name, is_group, roles_id, post, email, login, pswd, code_1c, virtual_group,
          add_field1, add_field2, add_field3, add_field4)
        values (pid, nm, grp, case when grp = 0 then 1 end, i_postlist[i], i_emaillist[i], lg,
          i_password[i], code, i_virtual_group[i], i_add_field1[i],
          i_add_field2[i], i_add_field3[i], i_add_field4[i])
        returning id into aid;
        o_reslist[i] := case when grp = 1 then 'Группа добавлена' else 'Сотрудник добавлен' end;
      else
        call ba_abonents_iapi.chk_abonent(aid, pid, lg);
        update ba_abonents set abonent_id = coalesce(pid, abonent_id), name = nm, post = coalesce(i_postlist[i], post),
          email = coalesce(i_emaillist[i], email), login = coalesce(lg, login),
          pswd = coalesce(i_password[i], pswd), code_1c = coalesce(code, code_1c),
          virtual_group = coalesce(i_virtual_group[i], virtual_group),
          add_field1 = coalesce(i_add_field1[i], add_field1), add_field2 = coalesce(i_add_field2[i], add_field2),
          add_field3 = coalesce(i_add_field3[i], add_field3), add_field4 = coalesce(i_add_field4[i], add_field4)
        where id = aid;
        o_reslist[i] := case when grp = 1 then 'Группа обновлена' else 'Сотрудник обновлен' end;
      end if;
      if ph is not null and grp = 0 then
        insert into ba_phones (phone, abonent_id) values (ph, aid)
        on conflict (phone) do update set abonent_id = excluded.abonent_id returning id into phid;
        if i_limit_rub[i] is not null or i_limit_per[i] is not null then
          cname := concat_ws(' / ', i_limit_rub[i] || ' руб.', i_limit_per[i] || ' %');
          select id into cid from ba_compensations where name = 'Лимит ' || cname order by id limit 1;
          if cid is null then
            insert into ba_compensations (name, summa, percent) values ('Лимит ' || cname, i_limit_rub[i], i_limit_per[i])
            returning id into cid;
          end if;
          insert into ba_phone_comps (phones_id, compensations_id) values (phid, cid)
          on conflict (phones_id) do update set compensations_id = excluded.compensations_id;
        end if;
      end if;
      o_idlist[i] := aid::varchar;
    exception when others then
      o_reslist[i] := coalesce(substring(sqlerrm from '<busines_error>(.*)</busines_error>'), sqlerrm);
      o_idlist[i] := null;
    end;
  end loop;
end $$;
