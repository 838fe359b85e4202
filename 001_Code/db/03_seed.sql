-- BillAnalyser reference rows the code names: settings tree (ids 84, 130; keys of UiKeysSettings), kernel settings, units, aggregate «Прочее», account root, abonent 100
insert into ba_setting (id, setting_id, sysname, value_type, value_v, value_n, value_d, value_list, dsc) values
 (1, null, 'общие', null, null, null, null, null, 'Общие настройки'),
 (2, 1, 'ставка ндс', 'N', null, 1.18, null, null, 'Ставка НДС (коэффициент)'),
 -- no caller names a date setting; this one serves date values in the settings editor
 (3, 1, 'дата начала учета', 'D', null, null, null, null, 'Дата начала учета'),
 (10, null, '«smtp сервер»', null, null, null, null, null, 'SMTP сервер'),
 (11, 10, '«адрес сервера»', 'V', 'localhost', null, null, null, 'Адрес сервера'),
 (12, 10, 'порт smtp', 'N', null, 25, null, null, 'Порт SMTP'),
 (13, 10, 'пользователь', 'V', null, null, null, null, 'Пользователь'),
 (84, 10, 'пароль', 'V', null, null, null, null, 'Пароль'),
 (130, 10, 'тема отправляемого сообщения', 'V', 'RE: billing info', null, null, null, 'Тема отправляемого сообщения'),
 (20, null, '«формат импорта сотрудников из csv»', null, null, null, null, null, 'Формат импорта сотрудников из CSV'),
 (21, 20, 'разделитель столбцов csv', 'V', ';', null, null, ';|,|tab', 'Разделитель столбцов CSV'),
 (22, 20, 'фио', 'N', null, 1, null, null, 'ФИО (номер столбца)'),
 (23, 20, 'должность', 'N', null, 2, null, null, 'Должность (номер столбца)'),
 (24, 20, 'номер телефона', 'N', null, 3, null, null, 'Номер телефона (номер столбца)'),
 (25, 20, 'e-mail', 'N', null, 4, null, null, 'E-mail (номер столбца)'),
 (26, 20, 'логин пользователя', 'N', null, 5, null, null, 'Логин пользователя (номер столбца)'),
 (27, 20, 'пользовательский пароль', 'N', null, 6, null, null, 'Пользовательский пароль (номер столбца)'),
 (28, 20, 'cost center', 'N', null, 7, null, null, 'Cost center (номер столбца)'),
 (29, 20, 'дополнительное пользовательское поле 1', 'N', null, 8, null, null, 'Дополнительное пользовательское поле 1 (номер столбца)'),
 (30, 20, 'дополнительное пользовательское поле 2', 'N', null, 9, null, null, 'Дополнительное пользовательское поле 2 (номер столбца)'),
 (31, 20, 'дополнительное пользовательское поле 3', 'N', null, 10, null, null, 'Дополнительное пользовательское поле 3 (номер столбца)'),
 (32, 20, 'дополнительное пользовательское поле 4', 'N', null, 11, null, null, 'Дополнительное пользовательское поле 4 (номер столбца)'),
 (33, 20, 'лимит в рублях', 'N', null, 12, null, null, 'Лимит в рублях (номер столбца)'),
 (34, 20, 'лимит в %%', 'N', null, 13, null, null, 'Лимит в % (номер столбца)');
alter table ba_setting alter column id restart with 1000;

-- search_service_from_bill: the licence flag "Анализатор счета" of bill import (setting общие_bill), on
insert into krn_setting (sysname, value_v, dsc) values
 ('version', '1.0', 'Версия БД'),
 ('search_service_from_bill', '1', 'Проверять услугу «Анализатор счета» в счете');

-- ServicesLayout gives a new aggregate the unit named "не задано" (it takes the first such unit of GetAggUnits)
insert into ba_units (name) values ('мин'), ('сек'), ('шт'), ('кбайт'), ('мбайт'), ('не задано');
-- the aggregate of the services whose name matches no other aggregate's mask (ins_ba_bill_services)
insert into ba_service_agg (unit_id, name) select id, 'Прочее' from ba_units where name = 'не задано';

insert into ba_accounts (parent_id, name) values (null, 'Все лицевые счета');

-- the fictive abonent 100 owning the phones "Корр.лс-<reg_pan>" of bill corrections (ImportFiles: abonentId "100")
insert into ba_abonents (id, name) values (100, 'Фиктивный абонент');
alter table ba_abonents alter column id restart with 101;
