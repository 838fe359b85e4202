/*
 * Reads the account tree view into a flat list of GroupReport nodes, each carrying its own Id and
 * ParentId, so a caller can rebuild the hierarchy by linking ParentId to Id. The query and the row
 * mapping run inside OracleDbPull.GetDataTable, which hands the filled table to the lambda and
 * returns the ServiceResult that the lambda fills.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.Data
{
    public static class AccGroupReports
    {
        internal static ServiceResult<List<GroupReport>> GroupsGettingReport()
        {
            var oracleCommand = new OracleCommand
            {
                CommandText =
                    "SELECT ID, NAME, PARENT_ID FROM V_BA_ACCOUNT_TREE WHERE NAME IS NOT NULL",
            };
            return OracleDbPull.GetDataTable<List<GroupReport>>(oracleCommand, (resultDataTable, serviceResult) =>
            {
                var rows = resultDataTable.AsEnumerable()
                    .Select(row => new
                    {
                        Id= (long)row.Field<decimal>("ID"),
                        ParentId=row.Field<decimal?>("PARENT_ID") == null ? null : (long?)row.Field<decimal>("PARENT_ID"),
                        Name = row.Field<string>("NAME"),                         
                    }
                    )
                    .ToList();

                // The dictionary is keyed by Id, so when the view returns the same Id more than
                // once only the first row is kept. For example, rows (5, "A") and (5, "B") yield
                // one group named "A".
                var dictionary = new Dictionary<long, GroupReport>();
                foreach (var row in rows)
                {
                    var key = row.Id;

                    if (!dictionary.ContainsKey(key))
                    {
                        var group  = new GroupReport
                        {
                            Id=row.Id,
                            ParentId=row.ParentId,
                            Name=row.Name
                        };
                        dictionary.Add(key, group);
                    }
                }
                var groupsList = new List<GroupReport>();
                foreach (var kvp in dictionary)
                {
                   groupsList.Add(kvp.Value);
                }
                
                
                serviceResult.DataOrNullOrDefValue = groupsList;
            });
            
        }
    }
}
