/*
 * Reads every row of the v_ba_units view and turns it into a list of AggUnit objects with a
 * numeric Id and a Name. The query goes to OracleDbPull.GetDataTable together with a callback that
 * maps the filled DataTable and stores the list in the service result.
 */
namespace BillAnalyserWebApp.Code.Data
{   
    using System.Collections.Generic;
    using System.Linq;

    using BillAnalyserWebApp.Code.EldaVo.DB;
    using CrossCompileSharing.Data;

    using Oracle.DataAccess.Client;
    using System.Data;

    public static class AggUnits
    {
        internal static ServiceResult<List<AggUnit>> AggUnitsGet()
        {
            var command = new OracleCommand("SELECT ID, NAME from v_ba_units");

            return OracleDbPull.GetDataTable<List<AggUnit>>(
                command,
                /* there is no double quotes in field names */
                (resultDataTable, serviceResult) =>
                {
                    // ID is read as decimal and cast to long below, so any fractional part is
                    // dropped; for example, 12.0 becomes 12.
                    var rows =
                        resultDataTable.AsEnumerable()
                                       .Select(row => new { ID = row.Field<decimal>("ID"), NAME = row.Field<string>("NAME") })
                                       .ToList();

                    var retList = new List<AggUnit>();
                    AggUnit unit;
                    foreach(var row in rows)
                    {
                        unit = new AggUnit { Id = (long)row.ID, Name = row.NAME };
                        retList.Add(unit);
                    }


                    // The list is the callback's only output, and an empty view yields an empty
                    // list rather than null.
                    serviceResult.DataOrNullOrDefValue = retList;
                });

        }

    }
}
