/*
 * Loads a bill's service lines for one phone from Oracle views, in three variants: plain service
 * rows for a bill, aggregated rows with addition, deduction and compensation sums for a bill, and
 * the same aggregated rows chosen by phone and month instead of by bill. Each method builds a
 * parameterised text command and hands it to OracleDbPull.GetDataTable together with a callback.
 * In that callback every row of the returned table is projected into an anonymous object with
 * converted column values, then copied into a BillService. The list is stored in the
 * ServiceResult's DataOrNullOrDefValue, and an empty table gives an empty list rather than null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.Data
{
    public static class BillServices
    {
        #region Public methods

        /// <summary>
        /// Reads the name, duration, duration unit and cost of each service from v_ba_bill_services
        /// for one bill and phone; both ids are bound as Int64 parameters rather than spliced into
        /// the SQL text.
        /// </summary>
        internal static ServiceResult<List<BillService>> BillServicesGet(long? idBill, long? idPhone)
        {
            var commandText = string.Format(@"SELECT B.SERVICE_NAME, B.DUR, B.DUR_DIM, B.COST 
FROM v_ba_bill_services B 
WHERE B.BILL_ID = :bill_id and B.PHONE_ID = :phone_id");

            var command = new OracleCommand(commandText)
                              {
                                  CommandType = CommandType.Text,
                              };
            command.Parameters.Add("bill_id", OracleDbType.Int64, idBill, ParameterDirection.Input);
            command.Parameters.Add("phone_id", OracleDbType.Int64, idPhone, ParameterDirection.Input);
            return OracleDbPull.GetDataTable<List<BillService>>(
                command,
                (resultDataTable, serviceResult) =>
                    {
                       
                        // DUR comes back as a decimal and is converted to double, with null
                        // staying null; COST is read as a nullable double and becomes SumAdd, so
                        // this variant leaves SumDed, SumComp, BillId and PhoneId unset.
                        var pii = resultDataTable.AsEnumerable().Select(row => new
                                                    {
                                                        Name = ((string)row.Field<string>("SERVICE_NAME")),
                                                        Duration = row.Field<decimal?>("DUR") != null ? (double?)row.Field<decimal?>("DUR") : null,
                                                        DurationUnit = row.Field<string>("DUR_DIM"),
                                                        SumAdd = row.Field<double?>("COST"),
                                                    }).ToList();

                        // The copy keeps the row order the table was read in; the query has no
                        // ORDER BY, so that order is whatever Oracle returns.
                        var result = new List <BillService>();
                        BillService billPhone;
                        foreach (var pi in pii)
                        {
                            billPhone = new BillService
                            {
                                Name = pi.Name,
                                Duration = pi.Duration,
                                DurationUnit = pi.DurationUnit,
                                SumAdd = pi.SumAdd,
                            };

                            
                            result.Add(billPhone);
                        }
                        serviceResult.DataOrNullOrDefValue = result;

                    });

        }
        

        /// <summary>
        /// Same steps as BillServicesGet but against the aggregated grid view, which adds deduction
        /// and compensation sums and carries the bill and phone ids back into each line.
        /// </summary>
        internal static ServiceResult<List<BillService>> BillChargesServicesGet(long? idBill, long? idPhone)
        {
            var commandText = string.Format(@"SELECT B.AGG_NAME, B.DUR, B.DUR_DIM, B.sum_add, B.sum_comp, B.sum_ded, B.bill_id, B.phone_id 
FROM v_ba_bill_service_aggs_grid B 
WHERE B.BILL_ID = :bill_id and B.PHONE_ID = :phone_id");

            var command = new OracleCommand(commandText)
            {
                CommandType = CommandType.Text,
            };
            command.Parameters.Add("bill_id", OracleDbType.Int64, idBill, ParameterDirection.Input);
            command.Parameters.Add("phone_id", OracleDbType.Int64, idPhone, ParameterDirection.Input);
            return OracleDbPull.GetDataTable<List<BillService>>(
                command,
                (resultDataTable, serviceResult) =>
                {

                    // sum_comp is read as a decimal and converted, while sum_add and sum_ded are
                    // read as nullable doubles. BILL_ID and PHONE_ID are read as non-nullable
                    // decimals and cast to long; this holds because the WHERE clause only matches
                    // rows whose ids equal the bound values, so neither id is null here.
                    var pii = resultDataTable.AsEnumerable().Select(row => new
                    {
                        Name = ((string)row.Field<string>("AGG_NAME")),
                        Duration = row.Field<decimal?>("DUR") != null ? (double?)row.Field<decimal?>("DUR") : null,
                        DurationUnit = row.Field<string>("DUR_DIM"),
                        SumAdd = row.Field<double?>("sum_add"),
                        SumDed=row.Field<double?>("sum_ded"),
                        SumComp = row.Field<decimal?>("sum_comp") != null ? (double?)row.Field<decimal?>("sum_comp").Value : null,
                        BillId = (long)row.Field<decimal>("BILL_ID"),
                        PhoneId = (long)row.Field<decimal>("PHONE_ID"),
                    }).ToList();

                    var result = new List<BillService>();
                    BillService billPhone;
                    foreach (var pi in pii)
                    {
                        billPhone = new BillService
                        {
                            Name = pi.Name,
                            Duration = pi.Duration,
                            DurationUnit = pi.DurationUnit,
                            SumAdd = pi.SumAdd,
                            SumDed = pi.SumDed,
                            SumComp = pi.SumComp,
                            BillId = pi.BillId,
                            PhoneId = pi.PhoneId
                        };


                        result.Add(billPhone);
                    }
                    serviceResult.DataOrNullOrDefValue = result;

                });

        }


        /// <summary>
        /// Returns the aggregated lines of one phone across every bill dated in the month of
        /// period. trunc(bill_date, 'MM') cuts each bill date to the first day of its month at
        /// midnight, so period must be given in that form as well; a value on the 15th, or one with
        /// a time of day, matches no bill.
        /// </summary>
        internal static ServiceResult<List<BillService>> BillServicesGetByPeriod(long idphone, DateTime period)
        {
            var commandText = string.Format(@"SELECT b.bill_date, g.phone_id, g.agg_name, g.dur, g.dur_dim, g.sum_add, g.sum_ded, g.sum_comp 
FROM v_ba_bill_service_aggs_grid g, v_ba_bills b 
WHERE b.id = g.bill_id and trunc(b.bill_date, 'MM') = :period and g.phone_id = :phone_id");

            var command = new OracleCommand(commandText)
            {
                CommandType = CommandType.Text,
            };
            command.Parameters.Add("period", OracleDbType.Date, period, ParameterDirection.Input);
            command.Parameters.Add("phone_id", OracleDbType.Int64, idphone, ParameterDirection.Input);
          
            return OracleDbPull.GetDataTable<List<BillService>>(
                command,
                (resultDataTable, serviceResult) =>
                {
                    // Unlike BillChargesServicesGet, BillId and PhoneId are not copied, so lines
                    // that come from different bills in the same month cannot be told apart in the
                    // result.
                    var pii = resultDataTable.AsEnumerable().Select(row => new
                    {
                        Name = ((string)row.Field<string>("agg_name")),
                        Duration = row.Field<decimal?>("dur") != null ? (double?)row.Field<decimal?>("dur") : null,
                        DurationUnit = row.Field<string>("dur_dim"),
                        SumAdd = row.Field<double?>("sum_add"),
                        SumDed = row.Field<double?>("sum_ded"),
                        SumComp = row.Field<decimal?>("sum_comp") != null ? (double?)row.Field<decimal?>("sum_comp").Value : null,
                    }).ToList();

                    var result = new List<BillService>();
                    BillService billPhone;
                    foreach (var pi in pii)
                    {
                        billPhone = new BillService
                        {
                            Name = pi.Name,
                            Duration = pi.Duration,
                            DurationUnit = pi.DurationUnit,
                            SumAdd = pi.SumAdd,
                            SumDed = pi.SumDed,
                            SumComp = pi.SumComp,
                        };


                        result.Add(billPhone);
                    }
                    serviceResult.DataOrNullOrDefValue = result;
                });

        }

        #endregion
    }
}
