/*
 * Lists the billing periods in use: it reads BILL_DATE and PERIOD_NAME from V_USED_PERIODS,
 * earliest date first, and copies each row into a PeriodReport inside the OracleDbPull callback,
 * returning that call's result unchanged.
 */
using System.Collections.Generic;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;
using BillAnalyserWebApp.Code.EldaVo.DB;
using System.Linq;
using System;
using System.Data;

namespace BillAnalyserWebApp.Code.Data
{
    public class PeriodReports
    {
        internal static ServiceResult<List<PeriodReport>> PeriodsGettingReport()
        {
            var oracleCommand = new OracleCommand(@"SELECT P.BILL_DATE, NVL(P.PERIOD_NAME,'') as PERIOD_NAME FROM V_USED_PERIODS P ORDER BY P.BILL_DATE");
            
            return OracleDbPull.GetDataTable<List<PeriodReport>>(oracleCommand, (resultDataTable, serviceResult) =>
            {
                var result = (from row in resultDataTable.AsEnumerable()
                              select new
                              {
                                 // BILL_DATE is read as a non-nullable DateTime, so the view must
                                 // not return a null date; a null would throw while mapping.
                                 Period = row.Field<DateTime>("BILL_DATE"),
                                 PeriodName = row.Field<string>("PERIOD_NAME")
                              }).ToList();

                var listResult = new List<PeriodReport>();
                // The loop keeps the query order, so the list stays sorted by BILL_DATE ascending.
                foreach (var q in result)
                {
                    var result1 = new PeriodReport();
                    result1.Period = q.Period;
                    result1.PeriodName = q.PeriodName;
                    listResult.Add(result1);

                }

                serviceResult.DataOrNullOrDefValue = listResult;
            });
    }

    }
}
