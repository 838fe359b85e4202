/*
 * Reads every row of the view v_used_periods, newest bill date first, and maps each row to a
 * BillingPeriod holding its name and date. The query runs through OracleDbPull.GetDataTable, whose
 * callback receives the filled DataTable and stores the mapped list in the service result.
 */
using telmeViaResources.Data;
using Oracle.DataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CrossCompileSharing.Data;

namespace BillAnalyserWebApp.Code.Data
{
    public static class AllBillingPeriods
    {
        public static ServiceResult<List<BillingPeriod>> GetAllBillingPeriods()
        {
            string sqlBillDate = @"
select t.period_name, t.bill_date from v_used_periods t order by t.bill_date desc
";
            OracleCommand command = new OracleCommand(sqlBillDate);
            return EldaVo.DB.OracleDbPull.GetDataTable<List<BillingPeriod>>(
                command,
                (DataTable resultDataTable, ServiceResult<List<BillingPeriod>> serviceResult) =>
                {
                    // Field<DateTime> throws on a null bill_date, so every row of the view must
                    // carry a date. An empty table gives an empty list.
                    serviceResult.DataOrNullOrDefValue = resultDataTable
                        .AsEnumerable()
                        .Select(row => new BillingPeriod
                        {
                            Name = row.Field<string>("period_name"),
                            Date = row.Field<DateTime>("bill_date")
                        })
                        .ToList();
                }
            );
        }
    }
}
