/*
 * Loads the service-aggregate breakdown for one compensation from Oracle. It runs a parameterised
 * query through OracleDbPull.GetDataTable and maps each returned row into a CompensationUnit
 * inside the callback.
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
	public static class CompensationUnits
	{
		internal static ServiceResult<List<CompensationUnit>> CompensationUnitsGet(long compensation_id)
		{
			// The (+) on the subquery side is Oracle's outer-join form. Every row of
			// v_ba_service_agg is returned, and the sc columns are null where that aggregate has
			// no entry for this compensation. This is why the id, SUMMA and PERCENT fields are
			// read as nullable.
			var command = new OracleCommand(@"
                    select 
                        sc.id as service_comp_id, 
                        sa.id as service_agg_id, 
                        sc.SUMMA, 
                        sc.PERCENT, 
                        sa.NAME as service_agg_name
                    from (select *  
                            from v_ba_service_comps 
                            where compensations_id = :id_compensation) SC,
                        v_ba_service_agg sa 
                    WHERE sc.SERVICE_AGG_ID(+) = sa.id") { CommandType = CommandType.Text };
			command.Parameters.Add("id_compensation", OracleDbType.Int64, compensation_id, ParameterDirection.Input);

			return OracleDbPull.GetDataTable<List<CompensationUnit>>(command, (resultDataTable, serviceResult) =>
			{
				var rows = resultDataTable.AsEnumerable()
					.Select(row => new
					{
						IdLinkToCompensation = (long?)row.Field<decimal?>("service_comp_id"),
						IdAgg = (long?)row.Field<decimal?>("service_agg_id"),
						Summa = (double?)row.Field<decimal?>("SUMMA"),
						Percent = row.Field<short?>("PERCENT"),
						Name = row.Field<string>("service_agg_name")
					})
					.ToList();

				var units = new List<CompensationUnit>();
				foreach (var row in rows)
				{
					// IdCompensation comes from the argument rather than the row, so aggregates
					// with no link still carry the requested compensation id.
					var unit = new CompensationUnit
					{
						IdLinkToCompensation = row.IdLinkToCompensation,
						IdAgg = row.IdAgg,
						IdCompensation = compensation_id,
						Summa = row.Summa,
						Percent = row.Percent,
						Name = row.Name
					};
					units.Add(unit);
				}

				// An empty table produces an empty list, not null.
				serviceResult.DataOrNullOrDefValue = units;
			});
		}
	}
}
