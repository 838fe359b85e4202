/*
 * Reads subscriber groups from the V_BA_GROUPS view and turns each row into a GroupReport with its
 * id, owning subscriber id and name. The query runs through OracleDbPull.GetDataTable, and its
 * callback maps the rows and stores the final list in the service result.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;
using BillAnalyserWebApp.Code.EldaVo.DB;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.Data
{
    public static class GroupReports
    {
        internal static ServiceResult<List<GroupReport>> GroupsGettingReport()
        {
            OracleCommand oracleCommand = new OracleCommand(
               "SELECT G.ID as ID, " +
               "G.ABONENT_ID as ABONENT_ID, " +
               "NVL(G.NAME,'') as NAME from V_BA_GROUPS G");
           
            return OracleDbPull.GetDataTable<List<GroupReport>>(oracleCommand,
                (resultDataTable, serviceResult) =>
                {
                    
                    var rowListResult = resultDataTable.AsEnumerable().Select(row =>
                    {
                        // ID is read as decimal and narrowed to long, so a null ID or a value
                        // outside long's range throws inside the callback. ABONENT_ID stays
                        // nullable and becomes ParentId.
                        long id = (long)row.Field<decimal>("ID");
                        decimal? parentId = row.Field<decimal?>("ABONENT_ID");
                        string name = row.Field<string>("NAME");
                        return new
                        {
                            Id = id,
                            ParentId = parentId != null ? (long?)parentId : null,
                            Name = name
                        };
                    }
                    ).ToList();
              
              
                    // Rows are keyed by Id and the first row for each Id wins: a view returning Id
                    // 5 twice yields one GroupReport carrying the first row's name.
                    Dictionary<long, GroupReport> mapAuthDom = new Dictionary<long, GroupReport>();
                    foreach (var item in rowListResult)
                    {
                        if (!mapAuthDom.ContainsKey(item.Id))
                        {
                            mapAuthDom.Add(item.Id, new GroupReport { Id = item.Id, ParentId = item.ParentId, Name = item.Name});
                        }                          
                    }
                   
                    List<GroupReport> resultAuthDomainList = new List<GroupReport>();                  

                    foreach (KeyValuePair<long, GroupReport> pair in mapAuthDom) resultAuthDomainList.Add(pair.Value);
                    serviceResult.DataOrNullOrDefValue = resultAuthDomainList;
                });
        }
    }
}
