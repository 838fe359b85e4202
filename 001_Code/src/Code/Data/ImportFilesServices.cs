/*
 * Asks the database for a new import key by calling the stored function
 * ba_bill_services_iapi.get_import_key, and returns it as a 64-bit number inside a ServiceResult.
 * The key comes back through a ReturnValue parameter. The callback given to
 * OracleDbPull.ExecuteNonQuery reads that parameter after the call.
 */
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;


using System;
using Oracle.DataAccess.Client;
using System.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;

namespace BillAnalyserWebApp.Code.Data
{
    public static class ImportFilesServices
    {
        

             /// <summary>
        /// Получение ключа импорта
        /// </summary>
        internal static ServiceResult<Int64> GetImportKey()
        {
            OracleCommand command = new OracleCommand("ba_bill_services_iapi.get_import_key")
            {
                CommandType = CommandType.StoredProcedure
            };

            string resultParametrName = "l_res";

            command.Parameters.Add(
                    resultParametrName,
                    OracleDbType.Int64,
                    ParameterDirection.ReturnValue
                );

            return OracleDbPull.ExecuteNonQuery<Int64>(
                command,
                (ServiceResult<Int64> serviceResult) =>
                {
                    try
                    {

                        // The cast throws if Value is not a boxed Int64, for example DBNull. The
                        // exception is then logged and a business error is added to the result
                        // instead of data.
                        serviceResult.DataOrNullOrDefValue = (Int64)command.Parameters[resultParametrName].Value;

                    }
                    catch (Exception e)
                    {
                        Logger.Write(e);
                        serviceResult.BusinessErrorNotNulled.Add("Ошибка приведения полученного значения.");
                    }
                }
            );
        }

    }
}
