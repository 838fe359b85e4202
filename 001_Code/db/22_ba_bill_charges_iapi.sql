-- BA_BILL_CHARGES_IAPI (PL/SQL package → schema): the withheld sum of a bill and phone set by hand (BillsService.UpdateSumDed).
create schema if not exists ba_bill_charges_iapi;

-- sum_ded as given; the company pays the rest of the charged sum (sum_add = the services of the bill and phone)
create or replace procedure ba_bill_charges_iapi.upd_sum_ded(i_id bigint, i_summ double precision)
language plpgsql as $$
begin
  update ba_bill_charges c set sum_ded = i_summ,
    sum_comp = (select sum(bs.cost) from ba_bill_services bs where bs.bill_id = c.bill_id and bs.phone_id = c.phones_id) - i_summ
  where c.id = i_id;
  if not found then
    raise exception '<busines_error>Начисление % не найдено.</busines_error>', i_id;
  end if;
end $$;
