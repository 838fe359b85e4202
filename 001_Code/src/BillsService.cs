/*
 * Exposes bill lookups and one edit as WCF operations under the contract namespace given below,
 * with ASP.NET compatibility mode allowed. The four read operations pass their arguments unchanged
 * to the static Bills and BillServices helpers and return whatever ServiceResult those build.
 * UpdateSumDed is the only operation that builds its own Oracle command.
 */
using System;
using System.Collections.Generic;
using BillAnalyserWebApp.Code.Data;
using Oracle.DataAccess.Client;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Web;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing;
using CrossCompileSharing.Data;

namespace BillAnalyserWebApp
{
    [ServiceContract(Namespace = @"eldaVoBillService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class BillsService
    {

        [OperationContract]
        public ServiceResult<List<Bill>> GetBills(DateTime? period, string filter, bool isPhone, long? abonentid)
        {
            return Bills.BillGet(period, filter,isPhone,abonentid);
        }

        [OperationContract]
        public ServiceResult<List<BillService>> GetBillService(long? idBill, long? idPhone)
        {
            return BillServices.BillServicesGet(idBill,idPhone);
        }

        [OperationContract]
        public ServiceResult<List<Bill>> GetBillCharges(DateTime? period, string filter, bool isPhone, long? abonentid)
        {
            return Bills.BillChargesGet(period, filter,isPhone,abonentid);
        }

        [OperationContract]
        public ServiceResult<List<BillService>> GetBillChargesService(long? idBill, long? idPhone)
        {
            return BillServices.BillChargesServicesGet(idBill, idPhone);
        }


        /// <summary>
        /// Sends one bill-charges id and a new deduction value to the stored procedure, both as
        /// input parameters, and reports the outcome as a bool.
        /// </summary>
        [OperationContract]
        public ServiceResult<bool> UpdateSumDed(long billChargesId, double newValueDed)
        {
            var command = new OracleCommand("ba_bill_charges_iapi.upd_sum_ded")
            {
                CommandType = System.Data.CommandType.StoredProcedure,
            };
            command.Parameters.Add("i_id", OracleDbType.Int64, billChargesId, System.Data.ParameterDirection.Input);
            command.Parameters.Add("i_summ", OracleDbType.Double, newValueDed, System.Data.ParameterDirection.Input);
            // The callback only sets the result data to true; nothing is read back from the
            // procedure.
            return OracleDbPull.ExecuteNonQuery<bool>(command,
                        (serviceResult) => { serviceResult.DataOrNullOrDefValue = true; });            
        }
        
    }
}
