/*
 * Runs Oracle commands and returns a ServiceResult instead of throwing. Each overload takes a
 * caller-built OracleCommand and attaches a closed connection from OracleDbUtils. It runs the
 * command, logs any exception and records it in a DbResult. It then closes and detaches the
 * connection and passes the outcome, together with the caller's callbacks, to the OracleDbUtils
 * done and error helpers. Callers fill the result's data inside the done callback.
 */
using System;
using System.Data;
using CrossCompileSharing.Log;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.EldaVo.DB
{
    public static class OracleDbPull
    {
        /// <summary>
        /// Выполняет запрос к базе данных согласно OracleCommand с последующим действием согласно действию prepareResultOkAction
        /// </summary>
        public static ServiceResult<TResultType> ExecuteNonQuery<TResultType>(OracleCommand oracleCommand, Action<ServiceResult<TResultType>> prepareResultOkAction)
        {
            // The short overloads pass no error callback.
            return ExecuteNonQuery(oracleCommand, prepareResultOkAction, null);
        }

        /// <summary>
        /// Выполняет запрос к базе данных согласно OracleCommand с последующим действием согласно действию prepareResultOkAction
        /// </summary>
        public static ServiceResult<TResultType> ExecuteNonQuery<TResultType>(OracleCommand oracleCommand, Action<ServiceResult<TResultType>> prepareResultOkAction, Action<ServiceResult<TResultType>> prepareOnErrorAction)
        {
            // The connection is opened explicitly here. A failed open logs the error and returns a
            // result built from the message, and neither callback is invoked.
            oracleCommand.Connection = OracleDbUtils.GetClosedOracleConnectionInPull();
            try
            {
                oracleCommand.Connection.Open();
            }
            catch(Exception ex)
            {
                Logger.Write(ex, "Невозможно подключиться к базе данных.");
                return new ServiceResult<TResultType>("Невозможно подключиться к базе данных.");
            }

            DbResult dbResult = new DbResult();
            ServiceResult<TResultType> simpleServiceResult = new ServiceResult<TResultType>();
            try
            {
                oracleCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Произошла ошибка при работе с базой данных.");
                // Execution errors are logged and recorded in dbResult and simpleServiceResult,
                // and processing continues so the error helper can run.
                dbResult.SetDataExceptionAndBusinessError(ex, simpleServiceResult);
            }
            finally
            {
                try
                {
                    // Close failures are only logged. The connection is then set to null so the
                    // command holds no connection after return, while its parameters stay on it
                    // for the callback.
                    oracleCommand.Connection.Close();
                }
                catch(Exception ex)
                {
                    Logger.Write(ex);
                }
                oracleCommand.Connection = null;
            }
            // Both helpers run, in this order, after the connection is released, and both receive
            // the same dbResult and result object.
            OracleDbUtils.ProcessDataOnDone(dbResult, simpleServiceResult, prepareResultOkAction);
            OracleDbUtils.ProcessDataOnError(dbResult, simpleServiceResult, prepareOnErrorAction);
            return simpleServiceResult;
        }

        /// <summary>
        /// Выполняет запрос к базе данных согласно OracleCommand с последующим действием согласно действию prepareResultOkAction
        /// </summary>
        public static ServiceResult<TResultType> GetDataTable<TResultType>(OracleCommand oracleCommand, Action<DataTable, ServiceResult<TResultType>> prepareResultOkAction)
        {
            return GetDataTable(oracleCommand, prepareResultOkAction, null);
        }

        /// <summary>
        /// Выполняет запрос к базе данных согласно OracleCommand с последующим действием согласно действию prepareResultOkAction
        /// </summary>
        public static ServiceResult<TResultType> GetDataTable<TResultType>(OracleCommand oracleCommand, Action<DataTable, ServiceResult<TResultType>> prepareResultOkAction, Action<ServiceResult<TResultType>> prepareOnErrorAction)
        {
            // There is no explicit Open: OracleDataAdapter.Fill opens a closed connection itself
            // and closes it again. A connection failure therefore surfaces as an exception from
            // Fill and goes through the same logging path.
            oracleCommand.Connection = OracleDbUtils.GetClosedOracleConnectionInPull();

            DbResult dbResult = new DbResult();
            ServiceResult<TResultType> simpleServiceResult = new ServiceResult<TResultType>();
            try
            {
                DataTable dataTableResult = new DataTable();
                OracleDataAdapter da = new OracleDataAdapter(oracleCommand);
                da.Fill(dataTableResult);
                // DataTable is set only on success; the done helper passes it to the caller's
                // row-mapping callback.
                dbResult.DataTable = dataTableResult;
            }
            catch (Exception ex)
            {
                Logger.Write(ex, "Произошла ошибка при работе с базой данных.");
                dbResult.SetDataExceptionAndBusinessError(ex, simpleServiceResult);
            }
            finally
            {
                try
                {
                    oracleCommand.Connection.Close();
                }
                catch (Exception ex)
                {
                    Logger.Write(ex);
                }
                oracleCommand.Connection = null;
            }
            OracleDbUtils.ProcessDataOnDoneWithDataTable(dbResult, simpleServiceResult, prepareResultOkAction);
            OracleDbUtils.ProcessDataOnError(dbResult, simpleServiceResult, prepareOnErrorAction);
            return simpleServiceResult;
        }
    }
}
