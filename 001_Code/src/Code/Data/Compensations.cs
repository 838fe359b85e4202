/*
 * Reads and changes compensation groups ("limit groups") in an Oracle database: two queries read a
 * phone's compensations or every group from views, and the other methods call stored procedures to
 * calculate compensation, create, terminate and update groups, link phones to groups and link
 * service aggregates to groups. Each method builds an OracleCommand, binds named parameters, and
 * passes it to an executor together with callbacks that fill the returned ServiceResult with data
 * and messages. Most methods use the static OracleDbPull. UpdCompensation and the
 * service-aggregate methods run on an OracleDbPullInTransaction supplied by the caller, so the
 * caller owns that transaction. CalcCompensation also increments a static counter on
 * CompensationForCalc.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;
using CrossCompileSharing.UiStrings;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.Data
{
	/// <summary>
	/// Компенсации
	/// </summary>
	public static class Compensations
	{
		#region Api
		#region Read
		/// <summary>
		/// список компенсаций для id телефона
		/// </summary>
		internal static ServiceResult<List<Compensation>> CompensationsGet(long phoneId)
		{
			// PHONES_ID is aliased to PHONE_ID, and the mapper below reads it under that alias.
			// phone_comps_id is the id of the phone-to-group link row, which is the id
			// TrmPhoneComps expects.
			var command = new OracleCommand(@"
                select
                  ID
                , NAME
                , DSC
                , SUMMA
                , PERCENT
                , PHONES_ID AS PHONE_ID
                , phone_comps_id
                from
                  V_BA_PHONES_COMPENSATION
                WHERE
                  PHONES_ID = :PHONE_ID
                ");
			// The parameter is bound by name to the :PHONE_ID placeholder in the query text.
			command.Parameters.Add("PHONE_ID", phoneId);

			return OracleDbPull.GetDataTable<List<Compensation>>
				(command
				,
				(resultDataTable, serviceResult) =>
				{
					// Numeric ID columns are unboxed as decimal and then cast to long, so a DBNull
					// in ID, PHONE_ID or phone_comps_id throws here. Field<short?> only unboxes
					// when PERCENT's column type is Int16. An empty result yields an empty list,
					// not null.
					serviceResult.DataOrNullOrDefValue = resultDataTable.AsEnumerable().Select
					(
						row => new Compensation
						{
							Id = (long)row.Field<decimal>("ID"),
							Name = row.Field<string>("NAME"),
							Description = row.Field<string>("DSC"),
							Summa = (double?)row.Field<decimal?>("SUMMA"),
							Percent = row.Field<short?>("PERCENT"),
							PhoneId = (long)row.Field<decimal>("PHONE_ID"),
							PhoneCompsId = (long)row.Field<decimal>("phone_comps_id")
						}
					).ToList();
				});
		}
		/// <summary>
		/// Asks the procedure to calculate compensation for an abonent id and period. The recalc
		/// flag is bound to i_mode_id as a bool value under an Int32 parameter type.
		/// </summary>
		internal static ServiceResult<bool> CalcCompensation(long id, DateTime period, bool recalc)
		{
			// The counter goes up before the command is built or run, so it counts every call,
			// including failed ones. The increment is a plain ++ on a static field.
			CompensationForCalc._countPosted++;
			var command = new OracleCommand("ba_bills_iapi.calc_compensation");
			command.CommandType = CommandType.StoredProcedure;
			command.Parameters.Add("i_abonent_id", OracleDbType.Int64, id,
			  ParameterDirection.Input);
			command.Parameters.Add("i_date", OracleDbType.Date, period,
			  ParameterDirection.Input);
			command.Parameters.Add("i_mode_id", OracleDbType.Int32, recalc,
			  ParameterDirection.Input);

			return OracleDbPull.ExecuteNonQuery<bool>(command,
			  serviceResult =>
			  {
			  	// No error callback is passed here, so this method defines no failure data or
			  	// message of its own; on success it always returns true.
			  	serviceResult.DataOrNullOrDefValue = true;
			  	serviceResult.MessageFromServer = UiMessages.Успешно;
			  });
		}
		/// <summary>
		/// список групп компенсаций
		/// </summary>
		internal static ServiceResult<List<Compensation>> GroupCompensationsGet()
		{
			// This query has no filter and selects no phone columns, so PhoneId and PhoneCompsId
			// stay at their defaults on every item.
			var command = new OracleCommand(@"
                select
                  ID
                , NAME
                , DSC
                , SUMMA
                , PERCENT
                from
                  V_BA_COMPENSATIONS
                ");

			return OracleDbPull.GetDataTable<List<Compensation>>(command,
			  (resultDataTable, serviceResult) =>
			  {
			  	var list = resultDataTable.AsEnumerable().Select(
			  	  row => new Compensation
					        {
					      	  Id = (long)row.Field<decimal>("ID"),
					      	  Name = row.Field<string>("NAME"),
					      	  Description = row.Field<string>("DSC"),
					      	  Summa = (double?)row.Field<decimal?>("SUMMA"),
					      	  Percent = row.Field<short?>("PERCENT")
					        }
			  	).ToList();
			  	serviceResult.DataOrNullOrDefValue = list;
			  });
		}
		#endregion Read
		#region Write

		#region Insert
		/// <summary>
		/// Creates an empty group with a fixed default name, an empty description and null amounts
		/// and dates. The new id comes back through the output parameter i_id.
		/// </summary>
		internal static ServiceResult<long> ins_ba_compensations()
		{
			var command = new OracleCommand("BA_COMPENSATIONS_IAPI.ins_ba_compensations");
			command.CommandType = CommandType.StoredProcedure;
			command.Parameters.Add("i_name", OracleDbType.Varchar2,
			  "Новая группа лимитов", ParameterDirection.Input);
			command.Parameters.Add("i_dsc", OracleDbType.Varchar2,
			  "", ParameterDirection.Input);
			command.Parameters.Add("i_summa", OracleDbType.Decimal,
			  null, ParameterDirection.Input);
			command.Parameters.Add("i_percent", OracleDbType.Decimal,
			  null, ParameterDirection.Input);
			command.Parameters.Add("i_from_date", OracleDbType.Date,
			  null, ParameterDirection.Input);
			command.Parameters.Add("i_to_date", OracleDbType.Date,
			  null, ParameterDirection.Input);
			command.Parameters.Add("i_id", OracleDbType.Int64, ParameterDirection.Output);
			return OracleDbPull.ExecuteNonQuery<long>
			  (command, serviceResult =>
			  {
			  	serviceResult.DataOrNullOrDefValue = 0;
			  	// A DBNull id is reported as a business error with the data left at 0. Otherwise
			  	// the value goes through Convert.ToInt32, so an id outside Int32 range throws and
			  	// is reported as a conversion error, again with the data left at 0.
			  	if (command.Parameters["i_id"].Value != DBNull.Value)
			  	{
			  		try
			  		{
			  			serviceResult.DataOrNullOrDefValue = Convert.ToInt32
			  			  (command.Parameters["i_id"].Value);
			  			serviceResult.MessageFromServer = "Новая группа лимитов успешно добавлена.";
			  		}
			  		catch (Exception parseException)
			  		{
			  			Logger.Write(parseException);
			  			serviceResult.BusinessErrorNotNulled.Add
			  			  ("Новая группа лимитов не может быть добавлена из-за ошибки приведения.");
			  		}
			  	}
			  	else
			  	{
			  		Logger.Write("Новая группа лимитов не может быть добавлена: процедура Базы данных вернула пустое значение идентификатора");
			  		serviceResult.BusinessErrorNotNulled.Add
			  		  (
			  		  	"Новая группа лимитов не может быть добавлена: процедура Базы данных вернула пустое значение идентификатора");
			  	}
			  }
			  , serviceResultOnError =>
			  {
			  	// The error callback also sets 0, so callers cannot tell a failed insert from a
			  	// missing id by the data alone. They must check the business errors.
			  	serviceResultOnError.DataOrNullOrDefValue = 0;
			  	serviceResultOnError.BusinessErrorNotNulled.Add
			  	  ("Новая группа лимитов не может быть добавлена.");
			  }
			  );
		}
		#endregion Insert
		#region Delete
		/// <summary>
		/// Terminates a group by its id through the "full" procedure, passing a null from-date.
		/// </summary>
		internal static ServiceResult<bool> TrmCompensation(long id)
		{
			var command = new OracleCommand("ba_compensations_iapi.trm_compensation_full");
			command.CommandType = CommandType.StoredProcedure;
			command.Parameters.Add("i_id", OracleDbType.Decimal, id, ParameterDirection.Input);
			command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
			return OracleDbPull.ExecuteNonQuery<bool>
			  (command, serviceResult =>
			  {
			  	serviceResult.DataOrNullOrDefValue = true;
			  }
			   , errorServiceResult =>
			   {
			   	// On error the result is false with a fixed message, so the procedure's own error
			   	// text appears only in whatever the executor recorded.
			   	errorServiceResult.DataOrNullOrDefValue = false;
			   	errorServiceResult.BusinessErrorNotNulled.Add(
			   	  "Группа лимитов не может быть удалена");
			   }
			  );
		}
		#endregion Delete
		#region Update

		/// <summary>
		/// Runs inside the caller's transaction, so nothing here commits or rolls back. All four
		/// editable fields are sent every time, so values not meant to change must still be filled
		/// in.
		/// </summary>
		internal static ServiceResult<bool> UpdCompensation(CommonCompensationData commonCompensationData,
		  OracleDbPullInTransaction dbPullInTransaction)
		{
			var command = new OracleCommand("ba_compensations_iapi.upd_compensation") { CommandType = CommandType.StoredProcedure };
			command.Parameters.Add("i_compensations_id", OracleDbType.Decimal, commonCompensationData.Id, ParameterDirection.Input);
			command.Parameters.Add("i_name", OracleDbType.Varchar2, commonCompensationData.Name, ParameterDirection.Input);
			command.Parameters.Add("i_summa", OracleDbType.Decimal, commonCompensationData.Summa, ParameterDirection.Input);
			command.Parameters.Add("i_percent", OracleDbType.Decimal, commonCompensationData.Percent, ParameterDirection.Input);
			command.Parameters.Add("i_dsc", OracleDbType.Varchar2, commonCompensationData.Description, ParameterDirection.Input);
			command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
			return dbPullInTransaction.ExecuteNonQuery<bool>(command,
			  serviceResult =>
			  {
			  	serviceResult.MessageFromServer = string.Format("Данные по компенсации: \"{0}\" успешно сохранены",
			  	  commonCompensationData.Name);
			  	serviceResult.DataOrNullOrDefValue = true;
			  },
			  serviceResultOnError =>
			  {
			  	// The message is built from the errors already collected on the result, so it
			  	// includes every error text that is present when this callback runs.
			  	serviceResultOnError.MessageFromServer =
			  	  string.Format("Данные по компенсации: \"{0}\" не могут быть сохранены:\n{1}",
			  		commonCompensationData.Name, serviceResultOnError.BusinessErrorNotNulled.GetAllErrorsText());
			  	serviceResultOnError.DataOrNullOrDefValue = false;
			  });
		}
		#endregion Update
		#endregion Write.
		#region PhoneComps
		/// <summary>
		/// Links a phone to a group. Null ids are bound as given, and the new link id is read from
		/// o_id.
		/// </summary>
		internal static ServiceResult<long> InsBaPhoneComps(long? phoneId, long? compensationId)
		{
			var command = new OracleCommand("ba_phone_comps_iapi.ins_ba_phone_comps") { CommandType = CommandType.StoredProcedure };
			command.Parameters.Add("i_phones_id", OracleDbType.Decimal, phoneId, ParameterDirection.Input);
			command.Parameters.Add("i_compensations_id", OracleDbType.Decimal, compensationId, ParameterDirection.Input);
			command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
			command.Parameters.Add("i_to_date", OracleDbType.Date, null, ParameterDirection.Input);
			command.Parameters.Add("o_id", OracleDbType.Int64, ParameterDirection.Output);
			return OracleDbPull.ExecuteNonQuery<long>(command,
			  serviceResult =>
			  {
			  	// Unlike ins_ba_compensations, there is no DBNull check first. A DBNull output
			  	// makes Convert.ToInt64 throw, which lands in the catch, and the data stays at its
			  	// default of 0.
			  	try
			  	{
			  		serviceResult.DataOrNullOrDefValue = Convert.ToInt64(command.Parameters["o_id"].Value);
			  	}
			  	catch (Exception convertException)
			  	{
			  		Logger.Write(convertException);
			  		serviceResult.BusinessErrorNotNulled.Add("Ошибка приведения полученного значения.");
			  	}
			  });
		}

		/// <summary>
		/// Expects the link id, such as phone_comps_id from CompensationsGet, not the phone id or
		/// the group id.
		/// </summary>
		internal static ServiceResult<bool> TrmPhoneComps(long? phoneCompID)
		{
			var command = new OracleCommand("ba_phone_comps_iapi.Trm_Phone_Comps")
						  {
						  	CommandType = CommandType.StoredProcedure
						  };
			command.Parameters.Add("i_phone_comps_id", OracleDbType.Decimal, phoneCompID, ParameterDirection.Input);
			command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
			return OracleDbPull.ExecuteNonQuery<bool>(command,
			  serviceResult =>
			  {
			  	serviceResult.DataOrNullOrDefValue = true;
			  });
		}
		#endregion PhoneComps
		#region Service Comps

		#region Insert
		/// <summary>
		/// Adds a service aggregate to a group and returns the same unit instance, changed in place
		/// so that IdLinkToCompensation holds the new link id.
		/// </summary>
		internal static ServiceResult<CompensationUnit> InsBaServiceComps(CompensationUnit unit, OracleDbPullInTransaction dbPullInTransaction)
		{
			var command = new OracleCommand("ba_service_comps_iapi.ins_ba_service_comps") { CommandType = CommandType.StoredProcedure };
			command.Parameters.Add("i_compensations_id", OracleDbType.Decimal, unit.IdCompensation, ParameterDirection.Input);
			command.Parameters.Add("i_service_agg_id", OracleDbType.Decimal, unit.IdAgg, ParameterDirection.Input);
			command.Parameters.Add("i_summa", OracleDbType.Decimal, unit.Summa, ParameterDirection.Input);
			command.Parameters.Add("i_percent", OracleDbType.Decimal, unit.Percent, ParameterDirection.Input);
			command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
			command.Parameters.Add("i_to_date", OracleDbType.Date, null, ParameterDirection.Input);
			command.Parameters.Add("o_id", OracleDbType.Int64, ParameterDirection.Output);
			return dbPullInTransaction.ExecuteNonQuery<CompensationUnit>(command,
			  serviceResult =>
			  {
			  	// The unit is assigned before the output is converted, so even when conversion
			  	// fails the caller gets the unit back, with its previous IdLinkToCompensation.
			  	serviceResult.DataOrNullOrDefValue = unit;
			  	serviceResult.MessageFromServer = "Агрегат успешно включен в группу лимитов";
			  	try
			  	{
			  		serviceResult.DataOrNullOrDefValue.IdLinkToCompensation = Convert.ToInt64(command.Parameters["o_id"].Value);
			  	}
			  	catch (Exception convertException)
			  	{
			  		Logger.Write(convertException);
			  		// This replaces the success message set above, so a conversion failure never
			  		// reports success.
			  		serviceResult.AddBusinessError("Ошибка приведения полученного значения.");
			  		serviceResult.MessageFromServer = serviceResult.BusinessErrorNotNulled.GetAllErrorsText();
			  	}
			  },
			  serviceResultOnError =>
			  {
			  	serviceResultOnError.DataOrNullOrDefValue = unit;
			  	serviceResultOnError.MessageFromServer = serviceResultOnError.BusinessErrorNotNulled.GetAllErrorsText();
			  });
		}
		#endregion Insert

		#region Update
		/// <summary>
		/// The row is found by IdLinkToCompensation, so the unit must already carry the link id
		/// that InsBaServiceComps assigns. Summa and Percent are sent as they are, including nulls.
		/// </summary>
		internal static ServiceResult<CompensationUnit> UpdServiceComp(CompensationUnit unit, OracleDbPullInTransaction dbPullInTransaction)
		{
			var command = new OracleCommand("ba_service_comps_iapi.upd_service_comp") { CommandType = CommandType.StoredProcedure };
			command.Parameters.Add("i_service_comp_id", OracleDbType.Decimal, unit.IdLinkToCompensation, ParameterDirection.Input);
			command.Parameters.Add("i_compensations_id", OracleDbType.Decimal, unit.IdCompensation, ParameterDirection.Input);
			command.Parameters.Add("i_serivce_group_id", OracleDbType.Decimal, unit.IdAgg, ParameterDirection.Input);
			command.Parameters.Add("i_summa", OracleDbType.Decimal, unit.Summa, ParameterDirection.Input);
			command.Parameters.Add("i_percent", OracleDbType.Decimal, unit.Percent, ParameterDirection.Input);
			command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
			return dbPullInTransaction.ExecuteNonQuery<CompensationUnit>(command,
			  serviceResult =>
			  {
			  	serviceResult.DataOrNullOrDefValue = unit;
			  	serviceResult.MessageFromServer = "Параметры услуги успешно изменены";
			  },
			  serviceResultOnError =>
			  {
			  	serviceResultOnError.DataOrNullOrDefValue = unit;
			  	serviceResultOnError.MessageFromServer = serviceResultOnError.BusinessErrorNotNulled.GetAllErrorsText();
			  });
		}
		#endregion Update
		#region Delete
		/// <summary>
		/// Terminates the aggregate-to-group link identified by IdLinkToCompensation.
		/// </summary>
		internal static ServiceResult<CompensationUnit> TrmServiceComp(CompensationUnit compensationUnit, OracleDbPullInTransaction dbPullInTransaction)
		{
			var command = new OracleCommand("ba_service_comps_iapi.trm_service_comp") { CommandType = CommandType.StoredProcedure };
			command.Parameters.Add("i_service_comp_id", OracleDbType.Decimal, compensationUnit.IdLinkToCompensation, ParameterDirection.Input);
			command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
			return dbPullInTransaction.ExecuteNonQuery<CompensationUnit>(command,
			  serviceResult =>
			  {
			  	serviceResult.DataOrNullOrDefValue = compensationUnit;
			  	serviceResult.MessageFromServer = "Агрегат успешно исключен из группы лимитов";
			  },
			  serviceResultOnError =>
			  {
			  	// Both callbacks return the same unit, so the result data does not show whether
			  	// the link was removed. The caller must check the errors instead.
			  	serviceResultOnError.DataOrNullOrDefValue = compensationUnit;
			  	serviceResultOnError.MessageFromServer = serviceResultOnError.BusinessErrorNotNulled.GetAllErrorsText();
			  });
		}
		#endregion Delete
		#endregion Service Comps
		#endregion Api
	}
}
