/*
 * Shared Oracle helpers. One builds a connection from the OracleConnectionString setting, and the
 * others run a caller's callback once a DbResult reports success or failure. Exceptions inside
 * callbacks are logged and kept away from the caller.
 */
using System;
using System.Data;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.EldaVo.DB
{
	public static class OracleDbUtils
	{
		/// <summary>
		/// Only constructs the connection and does not open it. A missing or invalid connection
		/// string is logged and then rethrown.
		/// </summary>
		internal static OracleConnection GetClosedOracleConnectionInPull()
		{
			OracleConnection connection;

			try
			{
				connection = new OracleConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["OracleConnectionString"].ConnectionString);
			}
			catch (Exception ex)
			{
				Logger.Write(ex, "Невозможно подключиться к базе данных.");
				throw;
			}

			return connection;
		}

		internal static void ProcessDataOnDone<TResultType>(DbResult dbResult, ServiceResult<TResultType> serviceResult, Action<ServiceResult<TResultType>> prepareResultOkAction)
		{
			// The callback runs only when the database step completed. A callback failure becomes
			// a generic business error on the result instead of an exception.
			if (dbResult.IsDone && (prepareResultOkAction != null))
			{
				try
				{
					prepareResultOkAction(serviceResult);
				}
				catch (Exception ex)
				{
					Logger.Write(ex, "Произошла ошибка при обработке полученных из базы данных.");
					serviceResult.BusinessErrorNotNulled.Add("Произошла ошибка при обработке полученных из базы данных.");
				}
			}
		}

		internal static void ProcessDataOnDoneWithDataTable<TResultType>(DbResult dbResult, ServiceResult<TResultType> serviceResult, Action<DataTable, ServiceResult<TResultType>> prepareResultOkAction)
		{
			if (dbResult.IsDone && (prepareResultOkAction != null))
			{
				try
				{
					prepareResultOkAction(dbResult.DataTable, serviceResult);
				}
				catch (Exception ex)
				{
					Logger.Write(ex, "Произошла ошибка при обработке полученных из базы данных.");
					serviceResult.BusinessErrorNotNulled.Add("Произошла ошибка при обработке полученных из базы данных.");
				}
			}
		}

		/// <summary>
		/// This is the counterpart for the failure path. An exception here is only logged and adds
		/// no business error.
		/// </summary>
		internal static void ProcessDataOnError<TResultType>(DbResult dbResult, ServiceResult<TResultType> serviceResult, Action<ServiceResult<TResultType>> prepareOnErrorAction)
		{
			if (!dbResult.IsDone && (prepareOnErrorAction != null))
			{
				try
				{
					prepareOnErrorAction(serviceResult);
				}
				catch (Exception ex)
				{
					Logger.Write(ex, "Ошибка обработки данных при сбое обращения к базе.");
				}
			}
		}
	}
}
