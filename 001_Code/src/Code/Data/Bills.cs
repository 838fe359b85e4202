/*
 * Loads the bills of one billing month from one of two Oracle views: the bill totals or the
 * per-charge grid. The rows are filtered by a substring of the phone number or of the abonent
 * name, and optionally by abonent. Both methods build the SQL text and bind parameters in the
 * order of their placeholders. They then pass the command to OracleDbPull.GetDataTable, whose
 * callback turns each row into a Bill and stores the list in the ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.Data
{
    public static class Bills
    {
        internal static ServiceResult<List<Bill>> BillGet(DateTime? period, string filter, bool strFilterIsPhone,long?abonentid)
        {
            // Wrapping the filter in wildcards makes it a contains-match: "123" becomes "%123%"
            // and matches any phone with 123 anywhere in it. A null or empty filter becomes "%%"
            // and matches every non-null value.
            filter = "%" + filter + "%";
                string strWhere=null;
            if (strFilterIsPhone)
            {
                // trunc(BILL_DATE, 'MM') reduces each date to the first day of its month, so
                // period must be that first day at midnight. A bill dated 15.03 matches only
                // period 01.03.
                strWhere =string.Format(@"SELECT B.PHONE, B.ABONENT_NAME, B.NACH_SUM, B.BILL_NUMBER, B.BILL_DATE, B.BILL_ID, B.PHONE_ID, B.ABONENT_ID 
FROM V_BA_BILL_TOTAL B 
where trunc(B.BILL_DATE, 'MM') = :period and 
phone like :filter"
                    
                    );
            }
            else
            {
                // Both sides are upper-cased, which makes the name search case-insensitive: "ivan"
                // finds "IVAN PETROV".
                strWhere=string.Format(@"SELECT B.PHONE, B.ABONENT_NAME, B.NACH_SUM, B.BILL_NUMBER, B.BILL_DATE, B.BILL_ID, B.PHONE_ID, B.ABONENT_ID 
FROM V_BA_BILL_TOTAL B 
where trunc(B.BILL_DATE, 'MM') = :period AND 
upper(abonent_name) like upper(:filter)");
            }
            // Only an abonentid of exactly 0 leaves the abonent condition out. Any other value
            // appends the condition after the filter condition.
            if (abonentid!=0)
            {
                strWhere += " and b.abonent_id = :abonentid";        
            }
                

            var oracleCommand = new OracleCommand
            {
                CommandText = strWhere
            };
            // ODP.NET binds parameters by position unless BindByName is set, so period, filter and
            // abonentid are added in the order their placeholders appear in the SQL. abonentid is
            // added under the same test as its placeholder so that the placeholders and parameters
            // stay in step.
            oracleCommand.Parameters.Add("period", OracleDbType.Date, period, ParameterDirection.Input);
            oracleCommand.Parameters.Add("filter", OracleDbType.Varchar2, filter, ParameterDirection.Input);
            if (abonentid != 0)
            {
                oracleCommand.Parameters.Add("abonentid", OracleDbType.Varchar2, abonentid, ParameterDirection.Input);    
            }
            

            return OracleDbPull.GetDataTable<List<Bill>>(oracleCommand, (resultDataTable, serviceResult) =>
                {
                    var rows = resultDataTable.AsEnumerable()
                        .Select(row => new
                            {
                                Phone = row.Field<string>("PHONE"),
                                Abonent = row.Field<string>("ABONENT_NAME"),
                                Charge = (double) row.Field<decimal>("NACH_SUM"),
                                BillNumber = row.Field<string>("BILL_NUMBER"),
                                BillDate = row.Field<DateTime>("BILL_DATE").ToShortDateString(),
                                BillId = (long) row.Field<decimal>("BILL_ID"),
                                PhoneId = (long) row.Field<decimal>("PHONE_ID"),
                                AbonentId = row.Field<decimal?>("ABONENT_ID") == null ? null : (long?)row.Field<decimal>("ABONENT_ID"),
                            }
                        )
                        .ToList();
                    var bills = new List<Bill>();
                    foreach (var row in rows)
                    {
                        var bill = new Bill
                            {
                                Phone = row.Phone,
                                Abonent = row.Abonent,
                                Charge = row.Charge,
                                BillNumber = row.BillNumber,
                                BillDate = row.BillDate,
                                BillId = row.BillId,
                                PhoneId = row.PhoneId,
                                AbonentId = row.AbonentId
                            };
                        bills.Add(bill);
                    }
                    serviceResult.DataOrNullOrDefValue = bills;
                }
            );
        }

        internal static ServiceResult<List<Bill>> BillChargesGet(DateTime? period, string filter, bool strFilterIsPhone, long? abonentid)
        {
            // {0} receives the filter condition, so both search modes share one query. The abonent
            // condition is appended after it, in the same position as in BillGet, which keeps the
            // positional binding order.
            const string pattern = @"
SELECT B.PHONE, B.ABONENT_NAME, B.sum_add, B.sum_comp, B.sum_ded, 
B.BILL_NUMBER, B.BILL_DATE, B.BILL_ID, B.PHONE_ID, B.ABONENT_ID, 
 bill_charges_id 
FROM V_BA_BILL_CHARGES_GRID B 
where trunc(B.BILL_DATE, 'MM') = :period
{0}
";

            filter = "%" + filter + "%";
            string strWhere;
            if (strFilterIsPhone)
            {
                strWhere = string.Format(pattern, " and phone like :filter");
            }
            else
            {
                strWhere = string.Format(pattern, " and upper(abonent_name) like upper(:filter)");
            }
            if (abonentid != 0)
            {
                strWhere += " and b.abonent_id = :abonentid";
            }


            var oracleCommand = new OracleCommand
            {
                CommandText = strWhere
            };
            oracleCommand.Parameters.Add("period", OracleDbType.Date, period, ParameterDirection.Input);
            oracleCommand.Parameters.Add("filter", OracleDbType.Varchar2, filter, ParameterDirection.Input);
            if (abonentid != 0)
            {
                oracleCommand.Parameters.Add("abonentid", OracleDbType.Varchar2, abonentid, ParameterDirection.Input);
            }
            return OracleDbPull.GetDataTable<List<Bill>>(oracleCommand, (resultDataTable, serviceResult) =>
            {
                var rows = resultDataTable.AsEnumerable()
                    .Select(row => new
                    {
                        Phone = row.Field<string>("PHONE")
                        , Abonent = row.Field<string>("ABONENT_NAME")
                        , Сharge = (double?)row.Field<decimal?>("sum_add")
                        , Compensated = (double?)row.Field<decimal?>("sum_comp")
                        , Retantion = (double?)row.Field<decimal?>("sum_ded")
                        , BillNumber = row.Field<string>("BILL_NUMBER")
                        , BillDate = row.Field<DateTime>("BILL_DATE").ToShortDateString()
                        , BillId = (long)row.Field<decimal>("BILL_ID")
                        , PhoneId = (long)row.Field<decimal>("PHONE_ID")
                        , AbonentId = row.Field<decimal?>("ABONENT_ID") == null ? null : (long?)row.Field<decimal>("ABONENT_ID")
                        , BillChargesId = (long)row.Field<decimal>("bill_charges_id")
                    }
                    )
                    .ToList();
                var bills = new List<Bill>();
                foreach (var row in rows)
                {
                    var bill = new Bill
                    {
                        Phone = row.Phone,
                        Abonent = row.Abonent,
                        Charge = row.Сharge,
                        Compensated = row.Compensated,
                        Retantion = row.Retantion.HasValue ? row.Retantion.ToString() : "",
                        BillNumber = row.BillNumber,
                        BillDate = row.BillDate,
                        BillId = row.BillId,
                        PhoneId = row.PhoneId,
                        AbonentId = row.AbonentId,
                        BillChargesId = row.BillChargesId,
                        IsReadOnly = true,
                        IsVisibleCancel = false
                    };
                    bills.Add(bill);
                }
                serviceResult.DataOrNullOrDefValue = bills;
            }
            );
        }

    }
}
