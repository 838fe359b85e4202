/*
 * Loads every row of v_ba_phone_comp_grid and flags the rows that belong to one given
 * compensation. The query adds a computed IS_COMP column: it is 1 where the row's comp_id equals
 * the bound idCompensation and 0 otherwise. The callback given to OracleDbPull.GetDataTable first
 * projects each DataRow into typed values. It then builds CompensationOfAbonent objects from those
 * values and leaves the phone fields empty for group rows.
 */
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BillAnalyserWebApp.Code.Data
{
    public static class CompensationsOfAbonents
    {
        internal static ServiceResult<List<CompensationOfAbonent>> CompensationsOfAbonentsGet(
            long idCompensation
            )
        {

            // decode only flags rows and filters nothing, so rows of other compensations come back
            // too. A row whose comp_id is null gets is_comp 0.
            string sqlCompensationsOfAbonentsGet = @"
                    select g.*,
                    decode (g.comp_id, :idCompensation,1,0) is_comp 
                    from v_ba_phone_comp_grid g
                    ";

            OracleCommand command = new OracleCommand(sqlCompensationsOfAbonentsGet)
            {
                CommandType = CommandType.Text
            };

            // BindByName is not set, so binding is by position; with a single placeholder this
            // parameter still reaches :idCompensation.
            command.Parameters.Add(
                "idCompensation",
                OracleDbType.Int64,
                idCompensation,
                ParameterDirection.Input
            );

            return EldaVo.DB.OracleDbPull.GetDataTable<List<CompensationOfAbonent>>(
                command,
                (DataTable resultDataTable, ServiceResult<List<CompensationOfAbonent>> serviceResult) =>
                {
                    // Oracle NUMBER columns arrive as decimal, so each id is cast to long, and
                    // nullable ids stay null instead of being cast. A null IS_GROUP is not equal
                    // to 1, so the row counts as not a group.
                    var collectionСompensationsRows = resultDataTable
                            .AsEnumerable()
                            .Select(row => new
                            {
                                ID = (long)row.Field<decimal>("ID"),
                                Name = row.Field<string>("NAME"),
                                Phone = row.Field<string>("PHONE"),
                                PhoneId = row.Field<decimal?>("PHONE_ID") == null ? default(long?) : (long)row.Field<decimal?>("PHONE_ID"),
                                GroupId = row.Field<decimal?>("GROUP_ID") == null ? default(long?) : (long)row.Field<decimal?>("GROUP_ID"),
                                IsGroup = row.Field<short?>("IS_GROUP") == 1 ? true : false,
                                CompId = row.Field<decimal?>("COMP_ID") == null ? default(long?) : (long)row.Field<decimal?>("COMP_ID"),
                                CompsPhoneId = row.Field<decimal?>("PHONE_COMPS_ID") == null ? default(long?) :
                                        (long)row.Field<decimal?>("PHONE_COMPS_ID"),
                                IsComp = row.Field<decimal>("IS_COMP") == 1 ? true : false,
                                
                            })
                            .ToList();


                    var result = new List<CompensationOfAbonent>();

                    foreach (var row in collectionСompensationsRows)
                    {
                        var compensation = new CompensationOfAbonent
                        {
                            ID = row.ID,
                            Name = row.Name,
                            IsGroup = row.IsGroup,
                            GroupId = row.GroupId
                        };

                        compensation.IsGroup = row.IsGroup;
                        compensation.CompensationId = row.CompId;
                        compensation.CompensaionPhoneId = row.CompsPhoneId;
                        compensation.IsComp = row.IsComp;
                        // IsProcessed starts false on every object built here.
                        compensation.IsProcessed = false;

                        // Phone and PhoneId are copied only for non-group rows. For a group row
                        // they keep their defaults even when the view returned values.
                        if (!compensation.IsGroup)
                        {
                            compensation.PhoneId = row.PhoneId;
                            compensation.Phone = row.Phone;
                        }

                        
                        result.Add(compensation);
                    }

                    serviceResult.DataOrNullOrDefValue = result;
                }
            );
        }
    }
}
