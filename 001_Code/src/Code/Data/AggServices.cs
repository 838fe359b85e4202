/*
 * Reads and changes service aggregates in Oracle. The two readers query the v_ba_services_tree
 * view and map each row into an AggService inside the callback that OracleDbPull.GetDataTable runs
 * with the result table. The writers each build a stored-procedure command and hand it to
 * OracleDbPull.ExecuteNonQuery, setting the result data in its callback. Rows come back as a flat
 * list: a row with a null SERVICE_ID is treated as an aggregate, and ChildServices is left empty
 * for callers to fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Oracle.DataAccess.Client;
using CrossCompileSharing;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;
using BillAnalyserWebApp.Code.EldaVo.DB;

namespace BillAnalyserWebApp.Code.Data
{
    public static class AggServices
    {
        internal static ServiceResult<List<AggService>> AggServicesGet()
        {
            // Aggregates and services come back together in one result set. There is no ORDER BY,
            // so the list keeps whatever order Oracle returns.
            var oracleCommand = new OracleCommand(@"SELECT AGG_ID, SERVICE_ID, NAME, UNIT_ID, UNIT_NAME, MASK, DSC from v_ba_services_tree");

            return OracleDbPull.GetDataTable<List<AggService>>(oracleCommand, (resultDataTable, serviceResult) =>
            {
                var result = (from row in resultDataTable.AsEnumerable()
                              select new
                              {
                                  // Oracle NUMBER columns arrive as decimal, so each id is read as
                                  // decimal? and cast to long?. The cast drops any fraction (12.7
                                  // becomes 12) and throws OverflowException outside the long
                                  // range. A database null stays null.
                                  AGG_ID = row.Field<decimal?>("AGG_ID").HasValue ? (long?)row.Field<decimal?>("AGG_ID").Value : null,
                                  SERVICE_ID = row.Field<decimal?>("SERVICE_ID").HasValue ? (long?)row.Field<decimal?>("SERVICE_ID").Value : null,
                                  NAME = row.Field<string>("NAME"),
                                  UNIT_ID = row.Field<decimal?>("UNIT_ID").HasValue ? (long?)row.Field<decimal?>("UNIT_ID").Value : null,
                                  UNIT_NAME = row.Field<string>("UNIT_NAME"),
                                  MASK = row.Field<string>("MASK"),
                                  DSC = row.Field<string>("DSC")
                              }).ToList();

                var listService = new List<AggService>();

                // Each projected row becomes one AggService, so the output list has exactly as
                // many items as the view returned rows.
                foreach (var q in result)
                {
                    var result1 = new AggService() { IdAgg = q.AGG_ID, IdService = q.SERVICE_ID, Name = q.NAME };
                    // A row counts as an aggregate exactly when it has no service id. AGG_ID 5
                    // with SERVICE_ID null gives IsAgg true, while AGG_ID 5 with SERVICE_ID 12
                    // gives false.
                    result1.IsAgg = result1.IdService == null ? true : false;
                    result1.IdUnit = q.UNIT_ID;
                    result1.NameUnit = q.UNIT_NAME;
                    result1.Mask = q.MASK;
                    result1.Dsc = q.DSC;
                    // No parent–child linking happens here. Every item gets an empty list so
                    // callers can add children without a null check.
                    result1.ChildServices = new List<AggService>();

                    listService.Add(result1);
                }

                serviceResult.DataOrNullOrDefValue = listService;
            });
        }

        /// <summary>
        /// Makes one set_service_agg procedure call per entry, in array order. An empty array makes
        /// no calls and returns true. The first call whose result is not done is returned at once
        /// and the remaining entries are skipped; calls already made are not undone by this method.
        /// </summary>
        internal static ServiceResult<bool> set_service_agg(ServiceMoveInfo[] move_info)
        {
            var ret = new ServiceResult<bool>() { DataOrNullOrDefValue = true };

            foreach(var move in move_info)
            {
                var idService = move.id_service;
                var idTargetAgg = move.id_target_agg;

                var opCommand = new OracleCommand("ba_services_iapi.set_service_agg");
                opCommand.CommandType = System.Data.CommandType.StoredProcedure;
                opCommand.Parameters.Add("i_service_id", OracleDbType.Decimal, idService, System.Data.ParameterDirection.Input);
                opCommand.Parameters.Add("i_service_agg_id", OracleDbType.Decimal, idTargetAgg, System.Data.ParameterDirection.Input);
                // The from-date is sent as null on every move, so no date is chosen on this side.
                opCommand.Parameters.Add("i_from_date", OracleDbType.Date, null, System.Data.ParameterDirection.Input);

                // The callback only sets true; a failed call shows up through the returned
                // result's IsDone, which the loop checks next.
                var res = OracleDbPull.ExecuteNonQuery<bool>(opCommand, serviceResult =>
                    serviceResult.DataOrNullOrDefValue = true);

                if (!res.IsDone)
                {
                    return res;
                }
            }
            return ret;
        }

        /// <summary>
        /// Updates an aggregate's unit, name, mask and description through a single upd_service_agg
        /// call. The from-date is again passed as null, and the result is true once the callback
        /// runs.
        /// </summary>
        internal static ServiceResult<bool> update_agg(long i_service_agg_id,
            long i_unit_id,
            string i_name,
            string i_mask,
            string i_dsc)
        {
            var opCommand = new OracleCommand("ba_service_agg_iapi.upd_service_agg");
            opCommand.CommandType = System.Data.CommandType.StoredProcedure;
            opCommand.Parameters.Add("i_service_agg_id", OracleDbType.Decimal, i_service_agg_id, System.Data.ParameterDirection.Input);
            opCommand.Parameters.Add("i_unit_id", OracleDbType.Decimal, i_unit_id, System.Data.ParameterDirection.Input);
            opCommand.Parameters.Add("i_name", OracleDbType.Varchar2, i_name, System.Data.ParameterDirection.Input);
            opCommand.Parameters.Add("i_mask", OracleDbType.Varchar2, i_mask, System.Data.ParameterDirection.Input);
            opCommand.Parameters.Add("i_dsc", OracleDbType.Varchar2, i_dsc, System.Data.ParameterDirection.Input);
            opCommand.Parameters.Add("i_from_date", OracleDbType.Date, null, System.Data.ParameterDirection.Input);


            return OracleDbPull.ExecuteNonQuery<bool>(opCommand, serviceResult =>
                serviceResult.DataOrNullOrDefValue = true);
        }

        /// <summary>
        /// Passes only the aggregate id to trm_service_agg; the outcome comes back in the
        /// ServiceResult built by ExecuteNonQuery.
        /// </summary>
        internal static ServiceResult<bool> delete_agg(long i_service_agg_id)
        {
            var opCommand = new OracleCommand("ba_service_agg_iapi.trm_service_agg");
            opCommand.CommandType = System.Data.CommandType.StoredProcedure;
            opCommand.Parameters.Add("i_service_agg_id", OracleDbType.Decimal, i_service_agg_id, System.Data.ParameterDirection.Input);

            return OracleDbPull.ExecuteNonQuery<bool>(opCommand, serviceResult =>
                serviceResult.DataOrNullOrDefValue = true);
        }

        /// <summary>
        /// Creates an aggregate and returns the new id, which the procedure writes into the o_id
        /// output parameter declared last.
        /// </summary>
        internal static ServiceResult<long> InsertAgg(long i_unit_id, string i_name,
           string i_mask, string i_dsc)
        {
            var command = new OracleCommand("ba_service_agg_iapi.ins_ba_service_agg");
            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.Parameters.Add("i_unit_id", OracleDbType.Decimal, i_unit_id, System.Data.ParameterDirection.Input);
            command.Parameters.Add("i_name", OracleDbType.Varchar2, i_name, System.Data.ParameterDirection.Input);
            command.Parameters.Add("i_mask", OracleDbType.Varchar2, i_mask, System.Data.ParameterDirection.Input);
            command.Parameters.Add("i_dsc", OracleDbType.Varchar2, i_dsc, System.Data.ParameterDirection.Input);
            // Both the from-date and the to-date are sent as null.
            command.Parameters.Add("i_from_date", OracleDbType.Date, null, System.Data.ParameterDirection.Input);
            command.Parameters.Add("i_to_date", OracleDbType.Date, null, System.Data.ParameterDirection.Input);
            command.Parameters.Add("o_id", OracleDbType.Decimal, System.Data.ParameterDirection.Output);

            return OracleDbPull.ExecuteNonQuery<long>(command, serviceResult =>
            {
                try
                {
                    // The output parameter is read inside the callback, after the command has run.
                    // If its value cannot be converted to long, the exception is logged and a
                    // business error is added instead, so no id is set.
                    serviceResult.DataOrNullOrDefValue = Convert.ToInt64(command.Parameters["o_id"].Value);
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                    serviceResult.AddBusinessError("Ошибка приведения полученного значения.");
                }
            });
        }


        /// <summary>
        /// Loads one aggregate by id, using the same view and row mapping as AggServicesGet but
        /// filtered to the aggregate row itself.
        /// </summary>
        internal static ServiceResult<AggService> GetService(long id)
        {
            var cmd = new OracleCommand(@"SELECT AGG_ID, SERVICE_ID, NAME, UNIT_ID, UNIT_NAME, MASK, DSC from v_ba_services_tree where AGG_ID = :id AND SERVICE_ID is null");

            cmd.CommandType = CommandType.Text;
            // The parameter name differs from the :id placeholder. ODP.NET binds by position
            // unless BindByName is set, so this single parameter fills :id.
            cmd.Parameters.Add("i_service_agg_id", OracleDbType.Decimal, id, System.Data.ParameterDirection.Input);

            return OracleDbPull.GetDataTable<AggService>(cmd, (resultDataTable, serviceResult) =>
            {

                var result = (from row in resultDataTable.AsEnumerable()
                              select new
                              {
                                  AGG_ID = row.Field<decimal?>("AGG_ID").HasValue ? (long?)row.Field<decimal?>("AGG_ID").Value : null,
                                  SERVICE_ID = row.Field<decimal?>("SERVICE_ID").HasValue ? (long?)row.Field<decimal?>("SERVICE_ID").Value : null,
                                  NAME = row.Field<string>("NAME"),
                                  UNIT_ID = row.Field<decimal?>("UNIT_ID").HasValue ? (long?)row.Field<decimal?>("UNIT_ID").Value : null,
                                  UNIT_NAME = row.Field<string>("UNIT_NAME"),
                                  MASK = row.Field<string>("MASK"),
                                  DSC = row.Field<string>("DSC")
                              }).ToList();

                var listService = new List<AggService>();

                foreach (var q in result)
                {
                    var result1 = new AggService() { IdAgg = q.AGG_ID, IdService = q.SERVICE_ID, Name = q.NAME };
                    result1.IsAgg = result1.IdService == null ? true : false;
                    result1.IdUnit = q.UNIT_ID;
                    result1.NameUnit = q.UNIT_NAME;
                    result1.Mask = q.MASK;
                    result1.Dsc = q.DSC;
                    // Unlike AggServicesGet, this method explicitly clears IsSelected.
                    result1.IsSelected = false;
                    result1.ChildServices = new List<AggService>();

                    listService.Add(result1);
                }




                // Exactly one matching row yields that item. Zero rows, or more than one, yield
                // null, so callers must check for null.
                serviceResult.DataOrNullOrDefValue = listService.Count == 1 ? listService[0] : null;
            });
        }
    }
}
