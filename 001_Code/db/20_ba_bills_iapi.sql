-- BA_BILLS_IAPI (PL/SQL package → schema): bills of the import (ImportFilesService.InsertBill).
-- calc_compensation (limits) belongs here too (35_ba_bills_iapi_calc.sql).
create schema if not exists ba_bills_iapi;

-- a bill is dated by its month (readers compare trunc(bill_date,'MM') and bill_date = :bill_date)
create or replace procedure ba_bills_iapi.ins_ba_bills(i_bill_number varchar, i_bill_date timestamp,
  i_from_date timestamp, i_to_date timestamp, out i_id integer)
language plpgsql as $$
begin
  insert into ba_bills (bill_number, bill_date) values (i_bill_number, date_trunc('month', i_bill_date))
  returning id into i_id;
end $$;
