/*
 * Wraps one pooled Oracle connection and one local transaction so that several commands can run
 * and then be committed or rolled back together. The constructor opens the connection and begins
 * the transaction. ExecuteNonQuery and GetDataTable attach each command to that connection only
 * for the call and turn the outcome into a ServiceResult through OracleDbUtils. Commit or Rollback
 * ends the transaction and then disposes the instance, so one instance serves one transaction.
 */
using System;
using System.Data;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.EldaVo.DB
{
    /// <summary>
    /// Используется для работы в транзакции с одним подключением. В этом случае используйте using для автоматического 
    /// вызова Dispose метода для существующего объекта, если подключение не произошло
    /// </summary>
    public class OracleDbPullInTransaction : IDisposable
    {
        private bool _isDisposed = false;
        readonly OracleConnection _oracleConnectionInPull;

        /// <summary>
        /// Set only in the constructor, and true only when Open succeeded. It gates every database
        /// call as well as Commit and Rollback.
        /// </summary>
        bool WasConnected { get; set; }
        /// <summary>
        /// Stays null when the connection could not be opened, which is why Commit and Rollback
        /// check WasConnected before using it.
        /// </summary>
        readonly OracleTransaction _oracleTransaction;

        public OracleDbPullInTransaction()
        {
            _oracleConnectionInPull = OracleDbUtils.GetClosedOracleConnectionInPull();
            try
            {
                _oracleConnectionInPull.Open();
                WasConnected = true;
            }
            catch (Exception dbException)
            {
                WasConnected = false;
                // The exception is logged and swallowed, so construction does not fail on a
                // connection error. Every later call then returns an error ServiceResult without
                // touching the database.
                Logger.Write(dbException, "Невозможно подключиться к базе данных.");
            }

            if (WasConnected)
                _oracleTransaction=_oracleConnectionInPull.BeginTransaction();
        }

        public ServiceResult<TResultType> ExecuteNonQuery<TResultType>(OracleCommand oracleCommand)
        {
            return ExecuteNonQuery<TResultType>(oracleCommand, null, null);
        }

        public ServiceResult<TResultType> ExecuteNonQuery<TResultType>(OracleCommand oracleCommand, Action<ServiceResult<TResultType>> prepareResultOkAction)
        {
            return ExecuteNonQuery(oracleCommand, prepareResultOkAction, null);
        }

        public ServiceResult<TResultType> ExecuteNonQuery<TResultType>(OracleCommand oracleCommand
            , Action<ServiceResult<TResultType>> prepareResultOkAction
            , Action<ServiceResult<TResultType>> prepareOnErrorAction)
        {
            if (!WasConnected)
            {
                return new ServiceResult<TResultType>("Невозможно подключиться к базе данных.");
            }
            // The command borrows the shared connection only for this call. The finally block
            // detaches it again even if execution throws, so the command does not keep a reference
            // to the connection.
            oracleCommand.Connection = _oracleConnectionInPull;

            var dbResult = new DbResult();
            var result = new ServiceResult<TResultType>();
            try
            {
                try
                {
                    oracleCommand.ExecuteNonQuery();
                }
                catch (Exception dbException)
                {
                    Logger.Write(dbException, "Произошла ошибка при работе с базой данных.");
                    // A database error does not propagate: it is logged and recorded in dbResult
                    // and result, and the caller sees it through the returned ServiceResult.
                    dbResult.SetDataExceptionAndBusinessError(dbException, result);
                }
            }
            finally
            {
                oracleCommand.Connection = null;
            }

            // Both helpers receive the same dbResult and result in this order, the success helper
            // first and the error helper second. The shorter overloads pass null for the actions
            // they do not take.
            OracleDbUtils.ProcessDataOnDone(dbResult, result, prepareResultOkAction);
            OracleDbUtils.ProcessDataOnError(dbResult, result, prepareOnErrorAction);
            return result;
        }

        public ServiceResult<TResultType> GetDataTable<TResultType>(OracleCommand oracleCommand
            , Action<DataTable, ServiceResult<TResultType>> prepareResultOkAction)
        {
            return GetDataTable(oracleCommand, prepareResultOkAction, null);
        }

        public ServiceResult<TResultType> GetDataTable<TResultType>(OracleCommand oracleCommand
            , Action<DataTable, ServiceResult<TResultType>> prepareResultOkAction
            , Action<ServiceResult<TResultType>> prepareOnErrorAction)
        {
            if (!WasConnected)
            {
                return new ServiceResult<TResultType>("Невозможно подключиться к базе данных.");
            }
            oracleCommand.Connection = _oracleConnectionInPull;

            var dbResult = new DbResult();
            var result = new ServiceResult<TResultType>();
            try
            {
                try
                {
                    var dataTable = new DataTable();
                    var adapter = new OracleDataAdapter(oracleCommand);
                    // Fill reads the whole result set into memory before the connection is
                    // detached from the command.
                    adapter.Fill(dataTable);
                    dbResult.DataTable = dataTable;
                }
                catch (Exception dbException)
                {
                    Logger.Write(dbException, "Произошла ошибка при работе с базой данных.");
                    dbResult.SetDataExceptionAndBusinessError(dbException, result);
                }
            }
            finally
            {
                oracleCommand.Connection = null;
            }

            OracleDbUtils.ProcessDataOnDoneWithDataTable(dbResult, result, prepareResultOkAction);
            OracleDbUtils.ProcessDataOnError(dbResult, result, prepareOnErrorAction);
            return result;
        }
        
        public void Rollback()
        {
            if(WasConnected)
             _oracleTransaction.Rollback();
            // Disposing right after the rollback, and likewise after the commit below, releases
            // the connection. No further command should be run on this instance after that.
            Dispose();
        }

        public void Commit()
        {
            if (WasConnected)
                _oracleTransaction.Commit();
            Dispose();
        }
        
        /// <summary>
        /// Источник вызова Dispose
        /// </summary>
        public enum DisposingCallFrom
        {
            ClientCode,
            Finalizer
        }

        /// <summary>
        /// Наследует интерфейс <see cref="IDisposable"/>
        /// </summary>
        public void Dispose()
        {
            Dispose(DisposingCallFrom.ClientCode);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Вызов для проверки уознаически ли вызвали Dispose или через финализатор
        /// </summary>
        /// <param name="disposingCallFrom"></param>
        internal void Dispose(DisposingCallFrom disposingCallFrom)
        {
            // _isDisposed makes repeated calls harmless: Commit followed by the Dispose of a using
            // block disposes the connection only once.
            if (!_isDisposed)
            {
                _isDisposed= true;

                // Only the client-code path touches the connection. From the finalizer, other
                // managed objects may already have been finalized, so that path just marks the
                // instance disposed.
                if (disposingCallFrom == DisposingCallFrom.ClientCode)
                {
                    try
                    {
                        _oracleConnectionInPull.Dispose();
                    }
                    catch (Exception dbException)
                    {
                        Logger.Write(dbException);
                    }
                }
            }
        }

        ~OracleDbPullInTransaction()
        {
            Dispose(DisposingCallFrom.Finalizer);
        }
    }
}
