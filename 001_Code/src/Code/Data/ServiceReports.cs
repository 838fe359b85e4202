/*
 * Loads the service list for reports from the Oracle view V_BA_SERVICE_AGG, ordered by name.
 * ServicesGettingReport passes the query and a callback to OracleDbPull.GetDataTable. The callback
 * maps rows to ServiceReport objects, merges rows that share an ID and stores the list in
 * DataOrNullOrDefValue.
 */
using system = System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.Data
{
    public class ServiceReports
    {
        internal static ServiceResult<List<ServiceReport>> ServicesGettingReport()
        {
            var sql = "SELECT S.ID, S.NAME FROM V_BA_SERVICE_AGG S ORDER BY S.NAME";
            var cmd = new OracleCommand(sql);

            return OracleDbPull.GetDataTable<List<ServiceReport>>(cmd,
                                             (resultDataTable, serviceResult) =>
                                             {
                                                 // ID comes from a NUMBER read as decimal and cast to
                                                 // long, so a null ID would make Field<decimal>
                                                 // throw.
                                                 var rows = resultDataTable.AsEnumerable().Select(row => new
                                                 {
                                                    Id = (long)row.Field<decimal>("ID"),
                                                    Name = row.Field<string>("NAME")
                                                 }).ToList();

                                                 // Keyed by ID so that duplicates collapse, and the
                                                 // first row seen for an ID wins. Since rows arrive
                                                 // sorted by name, rows (5, B) then (5, C) become one
                                                 // entry 5 named B.
                                                 var serv = new Dictionary<long, ServiceReport>();
                                                 foreach (var row in rows)
                                                 {
                                                     if (!serv.ContainsKey(row.Id))
                                                         serv.Add(row.Id, new ServiceReport() { Id = row.Id, Name = row.Name });
                                                 }

                                                 var res = new List<ServiceReport>();
                                                 foreach (var kv in serv)
                                                 {
                                                     res.Add(kv.Value);
                                                 }
                                                 serviceResult.DataOrNullOrDefValue = res;
                                             });
        }
    }
}
