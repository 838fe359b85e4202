/*
 * Imports a phone bill into Oracle through stored procedures: one bill row, then the call details
 * and service charges of each phone. Call import is split over three requests that share static
 * fields on DetailCalls. PrepareInsertCalls sets the phone, tariff, account and expected count,
 * AddCallsToListForInsert fills the buffer, and InsertCallsMass writes it inside one transaction.
 * Service import works the same way through UploadServices: UploadListServices stores the list and
 * the bill, then InsertServices walks them. Call and service imports first resolve a phone id with
 * GetPhoneId, which creates the phone row when the lookup returns none, and progress goes to the
 * protocol that InsertBill opens and CloseProtocol ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using BillAnalyserWebApp.Code.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp
{
    /// <summary>
    /// Only members marked OperationContract are exposed to clients; InsertCall, CheckCall and
    /// DeleteService are public but not exposed, and are used internally by other operations.
    /// </summary>
    [System.ServiceModel.ServiceContract(Namespace = "eldaVoImportFileService")]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class ImportFilesService
    {
        /// <summary>
        /// Holds the outcome of check_service. ResultCheck takes the o_serv value, or -1 when
        /// o_serv is null, when o_bill cannot be converted, or when the call fails. InsertServices
        /// maps 1 to replace-or-reuse, 2 to reuse IDBilling, -1 to abort, and any other value to
        /// keeping the current bill id.
        /// </summary>
        internal class CheckServiceData
        {
            public int ResultCheck { get; set; }
            /// <summary>
            /// Null when o_bill came back as DBNull; InsertServices then uses 0 as the bill id.
            /// </summary>
            public long? IDBilling { get; set; }
        }

        /// <summary>
        /// Ends the protocol that InsertBill opened with CreateProtocol and passes its result
        /// straight back.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<bool> CloseProtocol()
        {
            return Protocols.CloseProtocol();
        }

        /// <summary>
        /// Creates the bill row and returns the same object filled with the new database id and the
        /// import key. The later service operations take that import key as a parameter.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<BillInfoAttributes> InsertBill(BillInfoAttributes billInfoAttributes)
        {
            // The caller's ID is used only to open the protocol, before the next line overwrites
            // it.
            Protocols.CreateProtocol(billInfoAttributes.ID);
            // A value of -1 marks "not assigned". It remains in ID when i_id comes back null or
            // cannot be converted, so the returned object shows that no id was read.
            billInfoAttributes.ID = -1;
            billInfoAttributes.ImportKey = -1;
            // The import key is fetched before any database write. If it fails, only its errors
            // are returned and no bill row is attempted.
            var importKey = ImportFilesServices.GetImportKey();
            if (importKey.HasErrors)
            {
                return new ServiceResult<BillInfoAttributes>(importKey.BusinessErrorNotNulled);
            }
            // The key is stored on the returned object, so the caller receives it along with the
            // bill id.
            billInfoAttributes.ImportKey = importKey.DataOrNullOrDefValue;
            // Only the bill number and bill date are sent. The from and to date parameters are
            // always bound as null.
            var command = new OracleCommand("BA_BILLS_IAPI.ins_ba_bills") { CommandType = CommandType.StoredProcedure };
            command.Parameters.Add("i_bill_number", OracleDbType.Varchar2, billInfoAttributes.ReportBBn, ParameterDirection.Input);
            command.Parameters.Add("i_bill_date", OracleDbType.Date, billInfoAttributes.ReportBSd, ParameterDirection.Input);
            command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
            command.Parameters.Add("i_to_date", OracleDbType.Date, null, ParameterDirection.Input);
            // Output parameter that receives the id the procedure assigns to the new bill row.
            command.Parameters.Add("i_id", OracleDbType.Int32, ParameterDirection.Output);
            // The first callback reads i_id into the object. The second adds an error naming the
            // bill number and date, and copies the error text into the protocol.
            ServiceResult<BillInfoAttributes> execute = OracleDbPull.ExecuteNonQuery<BillInfoAttributes>(command,
                serviceResult =>
                {
                    if (command.Parameters["i_id"].Value != DBNull.Value)
                    {
                        try
                        {
                            // If the conversion throws, the exception is logged and recorded in
                            // the protocol, and ID stays at -1.
                            billInfoAttributes.ID = Convert.ToInt32(command.Parameters["i_id"].Value);
                        }
                        catch (Exception exception)
                        {
                            Logger.Write(exception);
                            Protocols.AddRecord("Невозможно добавить счет в БД : " + exception.Message);
                        }
                    }
                    else
                    {
                        Protocols.AddRecord("Невозможно добавить счет в БД");
                    }
                    Protocols.AddRecord(string.Format("Счет {0} успешно импортирован", billInfoAttributes.ID));
                    // The object is returned even when no id was read, with ID still at -1.
                    serviceResult.DataOrNullOrDefValue = billInfoAttributes;
                },
                serviceResult =>
                {
                    serviceResult.BusinessErrorNotNulled.Add(string.Format("Невозможно добавить счет в БД - номер счета: {0}, дата счета: {1}.",
                                                                           billInfoAttributes.ReportBBn, billInfoAttributes.ReportBSd));
                    Protocols.AddRecord(serviceResult.BusinessErrorNotNulled.GetAllErrorsText());
                });
            return execute;
        }

        /// <summary>
        /// First step of call import. It stores the phone, tariff, account and expected row count
        /// in static DetailCalls fields and replaces the buffer with an empty list, which discards
        /// any batches left from an earlier import. Because the fields are static, every service
        /// instance in the process sees the same values.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<bool> PrepareInsertCalls(string numberPhone, string tariff, string personaBill, int numberCalls)
        {
            DetailCalls.numberPhone = numberPhone;
            DetailCalls.personalBill = personaBill;
            DetailCalls.tariff = tariff;
            DetailCalls._numberCallsForInsert = numberCalls;
            DetailCalls._listDetailed = new List<DetailCallAttributes>();

            return ServiceResult.GetTrueServiceResult();
        }
        /// <summary>
        /// Second step, which may be called repeatedly. Each batch is appended, and the result is
        /// true only when the buffer size equals the count given to PrepareInsertCalls. Example:
        /// with a count of 250 and batches of 100, 100 and 50, the calls return false, false, true,
        /// and a further batch would make the size 300 and return false again.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<bool> AddCallsToListForInsert(List<DetailCallAttributes> listCalls)
        {
            // Returns false with nothing appended when PrepareInsertCalls has not created the
            // buffer or the batch is null.
            if(DetailCalls._listDetailed == null || listCalls == null)
                return ServiceResult.GetFalseServiceResult();

            DetailCalls._listDetailed.AddRange(listCalls);
            if (DetailCalls._listDetailed.Count == DetailCalls._numberCallsForInsert)
            {
                return ServiceResult.GetTrueServiceResult();
            }
            else
                return ServiceResult.GetFalseServiceResult();
        }
        /// <summary>
        /// Third step of call import. It resolves the phone id, then in one
        /// OracleDbPullInTransaction runs start_import, one add_call_import per buffered row, and
        /// finish_import. Commit is called only when finish_import succeeds. The buffer and phone
        /// data are read from the static DetailCalls fields set by the earlier two steps.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<ResultInsertCalls> InsertCallsMass()
        {
            // The phone id is resolved through OracleDbPull rather than the transaction object.
            // With isUpdate false, an existing phone is not updated, and a missing one is created
            // with a null subscriber id.
            ServiceResult<long> phoneId = GetPhoneId(DetailCalls.numberPhone, DetailCalls.tariff, DetailCalls.personalBill, false, null);
            if (!phoneId.IsDone)
            {
                Protocols.AddRecord(phoneId.BusinessErrorNotNulled.GetAllErrorsText());
                // The phone lookup's errors are returned before the transaction is opened, so no
                // import work is started.
                return new ServiceResult<ResultInsertCalls>(phoneId.BusinessErrorNotNulled);
            }

            using (OracleDbPullInTransaction trans = new OracleDbPullInTransaction())
            {
                // start_import takes no parameters. If it fails, its result, with errors recorded
                // in the protocol, is returned before any row is added.
                OracleCommand command = new OracleCommand("BA_CALLS_IAPI.start_import") { CommandType = CommandType.StoredProcedure };
                ServiceResult<ResultInsertCalls> startInsert = trans.ExecuteNonQuery<ResultInsertCalls>(command,  serviceResult => 
                    { Protocols.AddRecord("Подготовка списка для получения звонков - успешно"); }, 
                    serviceResultOnError => 
                    { Protocols.AddRecord(serviceResultOnError.BusinessErrorNotNulled.GetAllErrorsText()); });
                if (!startInsert.IsDone)
                    return startInsert;

                ServiceResult<bool> resultAddCall;
                for (int i = 0; i < DetailCalls._listDetailed.Count; i++)
                {
                    var detail = DetailCalls._listDetailed[i];
                    // Date and time are joined with a space and parsed with the ru-RU culture, so
                    // the text must be in that culture's day.month.year form, for example
                    // "dd.MM.yyyy HH:mm:ss". A FormatException from the parse is not caught here
                    // and ends the method.
                    resultAddCall = AddCallForInsert(trans, phoneId.DataOrNullOrDefValue,
                         DateTime.Parse((detail.report_ds_i_d + " " + detail.report_ds_i_t), new CultureInfo("Ru-RU", true)),
                         detail.report_ds_i_n, detail.report_ds_i_s,
                         detail.report_ds_i_zp, detail.report_ds_i_zv,
                         detail.report_ds_i_dup, detail.report_ds_i_f, detail.report_ds_i_с, detail.factor_nds, detail.period_start_date);
                    if (!resultAddCall.IsDone)
                    {
                        Protocols.AddRecord(string.Format("Добавление {0} детализаций по телефону {1} в таблицу загрузки завершилось аварийно. Причина: {2}",
                            DetailCalls._listDetailed.Count, DetailCalls.numberPhone, resultAddCall.BusinessErrorNotNulled.GetAllErrorsText()));
                        // A failed row is recorded in the protocol together with the buffer size
                        // and phone number, and the loop goes on to the next row.
                        continue;
                    }
                };
                Protocols.AddRecord(string.Format("Добавление {0} детализаций по телефону {1} в таблицу загрузки - успешно",
                            DetailCalls._listDetailed.Count, DetailCalls.numberPhone));
             
                // finish_import runs on the same transaction, so the rows added above are part of
                // what it reports on.
                var result = FinishInsertCalls(trans);
                if (result.IsDone)
                {
                    // Commit happens only on success. The using block disposes the transaction on
                    // every path out of it.
                    trans.Commit();
                }
                // Can be set unconditionally, because FinishInsertCalls replaces a null result
                // with an empty ResultInsertCalls.
                result.DataOrNullOrDefValue.NumberPhone = DetailCalls.numberPhone;
                return result;
            }
        }

        /// <summary>
        /// Runs finish_import on the caller's transaction and reads its three output counts into a
        /// ResultInsertCalls: o_canceled into CountAlreadyInserted, o_loaded into
        /// CountSucceffulInsertedCalls, and o_errors into CountUnsucceffulInsertedCalls. The counts
        /// are read in that order. The first conversion that fails adds an error and stops, so the
        /// later counts keep their default values.
        /// </summary>
        private ServiceResult<ResultInsertCalls> FinishInsertCalls(OracleDbPullInTransaction trans)
        {
            OracleCommand command = new OracleCommand("BA_CALLS_IAPI.finish_import") { CommandType = CommandType.StoredProcedure };
            command.Parameters.Add("o_canceled", OracleDbType.Int32, ParameterDirection.Output);
            command.Parameters.Add("o_loaded", OracleDbType.Int32, ParameterDirection.Output);
            command.Parameters.Add("o_errors", OracleDbType.Int32, ParameterDirection.Output);
            ServiceResult<ResultInsertCalls> resultFinish = trans.ExecuteNonQuery<ResultInsertCalls>(command,
                serviceResult =>
                {
                    serviceResult.DataOrNullOrDefValue = new ResultInsertCalls();
                    try
                    {
                        serviceResult.DataOrNullOrDefValue.CountAlreadyInserted = Convert.ToInt32(command.Parameters["o_canceled"].Value);
                    }
                    catch (Exception exception)
                    {
                        Logger.Write(exception);
                        serviceResult.AddBusinessError("Ошибка приведения полученного значения.");
                        // Returning here skips the remaining counts and the success record in the
                        // protocol.
                        return;
                    }
                    try
                    {
                        serviceResult.DataOrNullOrDefValue.CountSucceffulInsertedCalls = Convert.ToInt32(command.Parameters["o_loaded"].Value);
                    }
                    catch (Exception exception)
                    {
                        Logger.Write(exception);
                        serviceResult.AddBusinessError("Ошибка приведения полученного значения.");
                        return;
                    }
                    try
                    {
                        serviceResult.DataOrNullOrDefValue.CountUnsucceffulInsertedCalls = Convert.ToInt32(command.Parameters["o_errors"].Value);
                    }
                    catch (Exception exception)
                    {
                        Logger.Write(exception);
                        serviceResult.AddBusinessError("Ошибка приведения полученного значения.");
                        return;
                    }
                    Protocols.AddRecord("Массовое добавление звонков - успешно");
                },
                serviceResultOnError =>
                {
                    Protocols.AddRecord(string.Format("Невозможно произвести массовое добавление звонков"));
                });
            // After a failed call, the data can be null. A fresh empty result is put in so that
            // the caller always gets an object whose fields it can set.
            if (resultFinish.DataOrNullOrDefValue == null)
            {
                resultFinish.DataOrNullOrDefValue = new ResultInsertCalls();
            }
            return resultFinish;
        }

        /// <summary>
        /// Adds one call row to the open import through add_call_import on the given transaction.
        /// Both cost strings pass through CommonFunctions.NormFloat before conversion. When
        /// cost_nds is null, the VAT-inclusive cost is derived: for example, cost "100" with
        /// factor_nds 1.18 sends 118 as i_cost and 100 as i_cost_no_vat. The result is true on
        /// success and false, with the error recorded in the protocol, on failure.
        /// </summary>
        private ServiceResult<bool> AddCallForInsert(OracleDbPullInTransaction dbInTransaction, long idA, DateTime date_time, string number_B, string service_name,
           string zona_ps, string zona_vtk, string dur, string cost_nds, string cost, double factor_nds, DateTime period_start_date)
        {
            double normCost = 0;
            double normCost_nds = 0;
            normCost = Convert.ToDouble(CommonFunctions.NormFloat(cost));
            if (cost_nds != null)
            {
                normCost_nds = Convert.ToDouble(CommonFunctions.NormFloat(cost_nds));
            }
            else
            {
                // factor_nds is used only on this path. When cost_nds is given, the factor is
                // ignored.
                normCost_nds = normCost * factor_nds;
            }
            OracleCommand command = new OracleCommand("BA_CALLS_IAPI.add_call_import") { CommandType = CommandType.StoredProcedure };

            // idA is the database id of the billed phone, not its number. number_B is the other
            // party's number.
            command.Parameters.Add("i_phone_id", OracleDbType.Int64, idA, ParameterDirection.Input);
            command.Parameters.Add("i_call_date", OracleDbType.Date, date_time, ParameterDirection.Input);
            command.Parameters.Add("i_phone_number", OracleDbType.Varchar2, number_B, ParameterDirection.Input);
            command.Parameters.Add("i_service_name", OracleDbType.Varchar2, service_name, ParameterDirection.Input);
            command.Parameters.Add("i_zona_ps", OracleDbType.Varchar2, zona_ps, ParameterDirection.Input);
            command.Parameters.Add("i_zona_vtk", OracleDbType.Varchar2, zona_vtk, ParameterDirection.Input);
            command.Parameters.Add("i_dur", OracleDbType.Varchar2, dur, ParameterDirection.Input);
            command.Parameters.Add("i_cost", OracleDbType.Double, normCost_nds, ParameterDirection.Input);
            command.Parameters.Add("i_cost_no_vat", OracleDbType.Double, normCost, ParameterDirection.Input);
            command.Parameters.Add("i_period_start_date", OracleDbType.Date, period_start_date, ParameterDirection.Input);
            // Only the period start comes from the detail row. The period end is always bound as
            // null.
            command.Parameters.Add("i_period_end_date", OracleDbType.Date, null, ParameterDirection.Input);
            var execute = dbInTransaction.ExecuteNonQuery<bool>(command,
               serviceResult =>
               {
                   serviceResult.DataOrNullOrDefValue = true;
               },
               serviceResultOnError =>
               {
                   serviceResultOnError.DataOrNullOrDefValue = false;
                   Protocols.AddRecord(serviceResultOnError.BusinessErrorNotNulled.GetAllErrorsText());
               });
            return execute;
        }

        /// <summary>
        /// Inserts a single call row straight through ins_ba_calls, without a transaction object.
        /// It uses the same cost rule as AddCallForInsert: when cost_nds is null, the VAT-inclusive
        /// cost is cost × factor_nds. It returns the new row id from o_id, or -1 when the call
        /// fails or the id cannot be converted; in the conversion case an error is also added.
        /// </summary>
        public ServiceResult<long> InsertCall(long idA, DateTime date_time, string number_B, string service_name,
           string zona_ps, string zona_vtk, string dur, string cost_nds, string cost, double factor_nds)
        {
            double normCost = 0;
            double normCost_nds = 0;
            normCost = Convert.ToDouble(CommonFunctions.NormFloat(cost));
            if (cost_nds != null)
            {
                normCost_nds = Convert.ToDouble(CommonFunctions.NormFloat(cost_nds));
            }
            else
            {
                normCost_nds = normCost * factor_nds;
            }
            OracleCommand command = new OracleCommand("BA_CALLS_IAPI.ins_ba_calls") { CommandType = CommandType.StoredProcedure };

            command.Parameters.Add("i_phone_id", OracleDbType.Int64, idA, ParameterDirection.Input);
            command.Parameters.Add("i_call_date", OracleDbType.Date, date_time, ParameterDirection.Input);
            command.Parameters.Add("i_phone_number", OracleDbType.Varchar2, number_B, ParameterDirection.Input);
            command.Parameters.Add("i_service_name", OracleDbType.Varchar2, service_name, ParameterDirection.Input);
            command.Parameters.Add("i_zona_ps", OracleDbType.Varchar2, zona_ps, ParameterDirection.Input);
            command.Parameters.Add("i_zona_vtk", OracleDbType.Varchar2, zona_vtk, ParameterDirection.Input);
            command.Parameters.Add("i_dur", OracleDbType.Varchar2, dur, ParameterDirection.Input);
            command.Parameters.Add("i_cost", OracleDbType.Double, normCost_nds, ParameterDirection.Input);
            command.Parameters.Add("i_cost_no_vat", OracleDbType.Double, normCost, ParameterDirection.Input);
            // No period is stored for these rows. The from and to dates are always bound as null.
            command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
            command.Parameters.Add("i_to_date", OracleDbType.Date, null, ParameterDirection.Input);
            command.Parameters.Add("o_id", OracleDbType.Int64, ParameterDirection.Output);
            var result = OracleDbPull.ExecuteNonQuery<long>(command,
                serviceResult =>
                {
                    try
                    {
                        serviceResult.DataOrNullOrDefValue = Convert.ToInt64(command.Parameters["o_id"].Value);
                    }
                    catch (Exception exception)
                    {
                        Logger.Write(exception);
                        serviceResult.BusinessErrorNotNulled.Add("Ошибка приведения полученного значения.");
                        serviceResult.DataOrNullOrDefValue = -1;

                    }
                },
                serviceResultOnError =>
                {
                    serviceResultOnError.DataOrNullOrDefValue = -1;
                });
            return result;
        }

        /// <summary>
        /// Imports CSV call rows one by one without a shared transaction. Every row is stored
        /// against the phone of the first row's number_a, and number_a of later rows is not read.
        /// For each row, CheckCall runs first, and InsertCall is called only when the check
        /// completes and returns 0. Processing stops at the first check or insert error, and rows
        /// inserted before that point stay in the database.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<int> InsertCallsCsv(List<DetailCallAttributesCsv> listCalls, string tariff, string personalBill)
        {
            // An empty list returns at once, with no database access and no phone lookup.
            if (listCalls.Count == 0)
            {
                return new ServiceResult<int> { DataOrNullOrDefValue = -1 };
            }

            // With isUpdate false and no subscriber id, an existing phone keeps its tariff and
            // account, and a missing one is created with the given tariff and account.
            ServiceResult<long> phoneId = GetPhoneId(listCalls[0].number_a, tariff, personalBill, false, null);
            if (phoneId.HasErrors)
            {
                return new ServiceResult<int> { DataOrNullOrDefValue = -1 };
            }

            ServiceResult<int> result = new ServiceResult<int> { DataOrNullOrDefValue = -1 };
            foreach (DetailCallAttributesCsv detailCallAttributesCsv in listCalls)
            {
                var checkResult = CheckCall(phoneId.DataOrNullOrDefValue, detailCallAttributesCsv.date_call, detailCallAttributesCsv.number_b, detailCallAttributesCsv.dur);
                if (checkResult.HasErrors)
                {
                    return new ServiceResult<int> { DataOrNullOrDefValue = -1 };
                }
                else if (checkResult.IsDone && Convert.ToInt32(checkResult.DataOrNullOrDefValue) == 0)
                {
                    // cost_nds is passed as null, so InsertCall always derives the VAT-inclusive
                    // cost from the row's factor_nds.
                    var insertResult = InsertCall(phoneId.DataOrNullOrDefValue, detailCallAttributesCsv.date_call, detailCallAttributesCsv.number_b, detailCallAttributesCsv.service_name,
                        detailCallAttributesCsv.rouming_zone, detailCallAttributesCsv.international_zone, detailCallAttributesCsv.dur, null, detailCallAttributesCsv.cost, detailCallAttributesCsv.factor_nds);
                    if (insertResult.HasErrors)
                    {
                        return new ServiceResult<int> { DataOrNullOrDefValue = -1 };
                    }
                }
            }
           
            return result;
        }

        /// <summary>
        /// Runs check_call for one phone id, other-party number, call date and duration, and
        /// returns the o_res integer boxed as object. Only the first callback is given. If o_res
        /// cannot be converted, the exception is logged and an error is added, and the data is left
        /// unset.
        /// </summary>
        public ServiceResult<object> CheckCall(long idA, DateTime date_time, string number_B, string dur)
        {
            OracleCommand command = new OracleCommand("BA_CALLS_IAPI.check_call") { CommandType = CommandType.StoredProcedure };

            command.Parameters.Add("i_phone_id", OracleDbType.Int64, idA, ParameterDirection.Input);
            command.Parameters.Add("i_phone_number", OracleDbType.Varchar2, number_B, ParameterDirection.Input);
            command.Parameters.Add("i_call_date", OracleDbType.Date, date_time, ParameterDirection.Input);
            command.Parameters.Add("i_dur", OracleDbType.Varchar2, dur, ParameterDirection.Input);
            command.Parameters.Add("o_res", OracleDbType.Int32, ParameterDirection.Output);
            var result = OracleDbPull.ExecuteNonQuery<object>(command,
                serviceResult =>
                {
                    try
                    {
                        serviceResult.DataOrNullOrDefValue = Convert.ToInt32(command.Parameters["o_res"].Value);
                    }
                    catch (Exception exception)
                    {
                        Logger.Write(exception, "Невозможно проверить наличие звонка");
                        serviceResult.BusinessErrorNotNulled.Add("Невозможно проверить наличие звонка");
                    }
                });
            return result;
        }

       
        /// <summary>
        /// First step of service import. It copies the list into a new static list and copies the
        /// bill through the BillInfoAttributes copy constructor. Together with the replace flag,
        /// these replace whatever an earlier upload stored, and InsertServices reads them
        /// afterwards.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<bool> UploadListServices(BillInfoAttributes currentBill, List<ListServicesInfo> listServicesInfo, bool replaceService)
        {
            try
            {
                UploadServices._listServices = new List<ListServicesInfo>();
                UploadServices._listServices.AddRange(listServicesInfo);
                UploadServices._currentBill = new BillInfoAttributes(currentBill);
                UploadServices._replaceService = replaceService;

                return new ServiceResult<bool> { DataOrNullOrDefValue = true };
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
                // On an exception, the error is logged and the result is built with DoNothing
                // while its data is still set to true.
                return new ServiceResult<bool>(ServiceResult.AddBusinessErrorWithDefaultError.DoNothing) { DataOrNullOrDefValue = true };
            }
        }
        /// <summary>
        /// Second step of service import; it needs UploadListServices to have run first. For each
        /// uploaded phone entry it resolves or creates the phone, updates its tariff and account,
        /// checks existing services for the entry's period under importKey, picks the bill id to
        /// store against, then inserts the periodical services (type 1) and the non-periodical ones
        /// (type 0). The first error stops the whole loop, and rows already inserted for earlier
        /// entries stay.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<bool> InsertServices(long importKey)
        {
            foreach (var listService in UploadServices._listServices)
            {
                // The account comes from the stored bill's ReportBAn, not from the list entry, so
                // every phone in one upload gets the same account.
                var phoneId = GetPhoneId(listService._numberPhone, listService._nameTarif, UploadServices._currentBill.ReportBAn, false, null);
                if (phoneId.HasErrors)
                {
                    return new ServiceResult<bool>(phoneId.BusinessErrorNotNulled);
                }
                // The update runs for every entry, including a phone that GetPhoneId has just
                // created with the same tariff and account.
                var resultUpdatePhone = UpdatePhone(phoneId.DataOrNullOrDefValue, listService._nameTarif, UploadServices._currentBill.ReportBAn);
                if (resultUpdatePhone.HasErrors)
                {
                    return new ServiceResult<bool>(resultUpdatePhone.BusinessErrorNotNulled);
                }
                // Defaults to the uploaded bill. The check below may swap it for the bill that
                // already holds services for this period.
                long idBilling = UploadServices._currentBill.ID;
                var resultCheck = CheckService(phoneId.DataOrNullOrDefValue, listService._period, importKey);
                if (resultCheck.HasErrors)
                {
                    return new ServiceResult<bool>(resultCheck.BusinessErrorNotNulled);
                }
                // Example: with ResultCheck 1 and the replace flag set, the period's existing
                // services are deleted and the new ones go under the uploaded bill. With the flag
                // clear, nothing is deleted and the new rows go under the bill id reported by the
                // check.
                if (resultCheck.DataOrNullOrDefValue.ResultCheck == 1)
                {
                    //если услуга есть и есть запрос на перезапись - удаляем ВСЕ услуги за данный период и добавлем новые
                    if (UploadServices._replaceService)
                    {
                        var resultDelete = DeleteService(phoneId.DataOrNullOrDefValue, listService._period, importKey);
                        if (resultDelete.HasErrors)
                        {
                            return new ServiceResult<bool>(resultDelete.BusinessErrorNotNulled);
                        }
                    }
                    else
                    {
                        // A null IDBilling becomes 0, and that value is then sent as i_bill_id for
                        // every service row of this entry.
                        idBilling = resultCheck.DataOrNullOrDefValue.IDBilling.HasValue ? resultCheck.DataOrNullOrDefValue.IDBilling.Value : 0;
                    }
                }
                else if (resultCheck.DataOrNullOrDefValue.ResultCheck == 2)
                {
                    //Если есть услуга(ID_ВНУТРЕННИЙ) есть в ДРУГОМ счет(ID_СЧЕТА) то подставляем ID_СЧЕТА для добавлении в список услуг  
                    idBilling = resultCheck.DataOrNullOrDefValue.IDBilling.HasValue ? resultCheck.DataOrNullOrDefValue.IDBilling.Value : 0;
                }
                else if (resultCheck.DataOrNullOrDefValue.ResultCheck == -1)
                {
                    // A check value of -1 stops the whole import with a false result. Entries
                    // already processed keep their rows.
                    return ServiceResult.GetFalseServiceResult();
                }

                foreach (var periodicalService in listService._listPeriodicalServices)
                {
                    ServiceAttributes servicePeriodic = periodicalService;
                    // report_tp_c is passed as the duration text that InsertService splits with
                    // GetDur. report_tp_a is passed as the VAT-inclusive cost and report_tp_awt as
                    // the cost without VAT.
                    var result = InsertService(idBilling, servicePeriodic.report_tp_n, 1, phoneId.DataOrNullOrDefValue, servicePeriodic.report_tp_c,
                                               servicePeriodic.report_tp_a, servicePeriodic.report_tp_awt, importKey);
                    if (result.HasErrors)
                    {
                        return new ServiceResult<bool>(result.BusinessErrorNotNulled);
                    }
                    // When either offline-discount amount is present, a second row is added with
                    // the same name plus " скидка offline" and the discount amounts as its costs.
                    if (servicePeriodic.report_tp_od_a != null || servicePeriodic.report_tp_od_awt != null)
                    {
                        result = InsertService(idBilling, servicePeriodic.report_tp_n + " скидка offline", 1, phoneId.DataOrNullOrDefValue, servicePeriodic.report_tp_c,
                            servicePeriodic.report_tp_od_a, servicePeriodic.report_tp_od_awt, importKey);
                        if (result.HasErrors)
                        {
                            return new ServiceResult<bool>(result.BusinessErrorNotNulled);
                        }
                    }
                };
                foreach (var notPeriodicalService in listService._listNotPeriodicalServices)
                {
                    ServiceAttributes notServicePeriodic = notPeriodicalService;
                    // Same handling as the periodical loop, but stored with service type 0.
                    var result = InsertService(idBilling, notServicePeriodic.report_tp_n, 0, phoneId.DataOrNullOrDefValue, notServicePeriodic.report_tp_c,
                        notServicePeriodic.report_tp_a, notServicePeriodic.report_tp_awt, importKey);
                    if (result.HasErrors)
                    {
                        return new ServiceResult<bool>(result.BusinessErrorNotNulled);
                    }
                    if (notServicePeriodic.report_tp_od_a != null || notServicePeriodic.report_tp_od_awt != null)
                    {
                        result = InsertService(idBilling, notServicePeriodic.report_tp_n + " скидка offline", 0, phoneId.DataOrNullOrDefValue, notServicePeriodic.report_tp_c,
                            notServicePeriodic.report_tp_od_a, notServicePeriodic.report_tp_od_awt, importKey);
                        if (result.HasErrors)
                        {
                            return new ServiceResult<bool>(result.BusinessErrorNotNulled);
                        }
                    }
                };
            }
            return ServiceResult.GetTrueServiceResult();
        }

        /// <summary>
        /// Runs check_service for a phone, a date and the import key, and reduces the outputs to a
        /// CheckServiceData. The finally block makes the SetDebug(0) call run even when
        /// ExecuteNonQuery throws.
        /// </summary>
        private static ServiceResult<CheckServiceData> CheckService(long idPhone, DateTime date, long importKey)
        {
            SetDebug(2);
            OracleCommand command = new OracleCommand("BA_BILL_SERVICES_IAPI.check_service") { CommandType = CommandType.StoredProcedure };

            command.Parameters.Add("i_phone_id", OracleDbType.Int64, idPhone, ParameterDirection.Input);
            command.Parameters.Add("i_date", OracleDbType.Date, date, ParameterDirection.Input);
            command.Parameters.Add("o_serv", OracleDbType.Int32, ParameterDirection.Output);
            command.Parameters.Add("o_bill", OracleDbType.Int64, ParameterDirection.Output);
            command.Parameters.Add("i_import_key", OracleDbType.Varchar2, importKey, ParameterDirection.Input);
            
            try
            {
                return OracleDbPull.ExecuteNonQuery<CheckServiceData>(command,
                serviceResult =>
                    {
                        // The starting value is 0. A null o_serv turns it into -1 with an error
                        // added. A null o_bill leaves IDBilling null, and a failed o_bill
                        // conversion sets -1 with an error.
                        serviceResult.DataOrNullOrDefValue = new CheckServiceData { ResultCheck = 0 };
                        if (command.Parameters["o_serv"].Value != DBNull.Value)
                        {
                            try
                            {
                                serviceResult.DataOrNullOrDefValue.ResultCheck = Convert.ToInt32(command.Parameters["o_serv"].Value);
                            }
                            catch (Exception exception)
                            {
                                Logger.Write(exception);
                                serviceResult.BusinessErrorNotNulled.Add("Невозможно проверить наличие услуги.");
                                // Returning here skips reading o_bill, so IDBilling stays null.
                                return;
                            }
                        }
                        else
                        {
                            serviceResult.BusinessErrorNotNulled.Add("Невозможно проверить наличие услуги.");
                            serviceResult.DataOrNullOrDefValue.ResultCheck = -1;
                            return;
                        }
                        if (command.Parameters["o_bill"].Value != DBNull.Value)
                        {
                            try
                            {
                                serviceResult.DataOrNullOrDefValue.IDBilling = Convert.ToInt64(command.Parameters["o_bill"].Value);
                            }
                            catch (Exception exception)
                            {
                                Logger.Write(exception);
                                serviceResult.BusinessErrorNotNulled.Add("Невозможно проверить наличие услуги.");
                                serviceResult.DataOrNullOrDefValue.ResultCheck = -1;
                            }
                        }
                        else
                        {
                            serviceResult.DataOrNullOrDefValue.IDBilling = null;
                        }
                    }, serviceResultOnError =>
                    {
                        // When the call fails, the data is a fresh object with -1 and a null
                        // IDBilling.
                        serviceResultOnError.DataOrNullOrDefValue = new CheckServiceData { ResultCheck = -1 };
                    });
            }
            finally 
            {
                SetDebug(0);
            }
        }

        /// <summary>
        /// Runs trm_service_by_phone for a phone id, a date and the import key, passing no
        /// callbacks, and returns its result unchanged. InsertServices calls it to replace a
        /// period's services, and insertServicePublic calls it before each single insert.
        /// </summary>
        public ServiceResult<object> DeleteService(long idPhone, DateTime date, long importKey) 
        {
            OracleCommand command = new OracleCommand("BA_BILL_SERVICES_IAPI.trm_service_by_phone") { CommandType = CommandType.StoredProcedure };

            command.Parameters.Add("i_phone_id", OracleDbType.Int64, idPhone, ParameterDirection.Input);
            command.Parameters.Add("i_date", OracleDbType.Date, date, ParameterDirection.Input);
            command.Parameters.Add("i_import_key ", OracleDbType.Varchar2, importKey, ParameterDirection.Input);

            return OracleDbPull.ExecuteNonQuery<object>(command, null);
        }

        /// <summary>
        /// Calls DeleteService for the phone, period and import key, and inserts the one given
        /// service only when that call reports no errors. On error, the delete's errors are wrapped
        /// in a new result and nothing is inserted.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<object> insertServicePublic(long idBill, string service_name, int service_type, long idPhone,
            string dur, string cost_nds, string cost, long importKey, DateTime period)
        {
            var serviceResult = DeleteService(idPhone, period, importKey);
            if (serviceResult.HasErrors)
            {
                return new ServiceResult<object>(serviceResult.BusinessErrorNotNulled);
            }
            return InsertService(idBill, service_name, service_type, idPhone, dur, cost_nds, cost, importKey);
        }

        /// <summary>
        /// Inserts one service row through ins_ba_bill_services. The duration text is split by
        /// GetDur into a value and a unit: for example, "10 MB" becomes "10" and "mb". Both cost
        /// strings pass through NormFloat before conversion to double. The o_id output is converted
        /// only to confirm that it is an integer; its value is discarded, so a successful result
        /// carries no data.
        /// </summary>
        private ServiceResult<object> InsertService(long idBill, string service_name, int service_type, long idPhone,
            string dur, string cost_nds, string cost, long importKey)
        {
            SetDebug(2);
            // Starts empty so that the unit is "" when GetDur returns early for a null duration.
            string dur_dim = "";
            string xdur = GetDur(dur, ref dur_dim);
            double xcost_nds = Convert.ToDouble(CommonFunctions.NormFloat(cost_nds));
            double xcost = Convert.ToDouble(CommonFunctions.NormFloat(cost));


            OracleCommand command = new OracleCommand("BA_BILL_SERVICES_IAPI.ins_ba_bill_services") { CommandType = CommandType.StoredProcedure };
            command.Parameters.Add("i_bill_id", OracleDbType.Int64, idBill, ParameterDirection.Input);
            command.Parameters.Add("i_service_name", OracleDbType.Varchar2, service_name, ParameterDirection.Input);
            command.Parameters.Add("i_service_type", OracleDbType.Int32, service_type, ParameterDirection.Input);
            command.Parameters.Add("i_phone_id", OracleDbType.Int64, idPhone, ParameterDirection.Input);
            command.Parameters.Add("i_dur", OracleDbType.Varchar2, xdur, ParameterDirection.Input);
            command.Parameters.Add("i_dur_dim", OracleDbType.Varchar2, dur_dim, ParameterDirection.Input);
            command.Parameters.Add("i_cost", OracleDbType.Double, xcost_nds, ParameterDirection.Input);
            command.Parameters.Add("i_cost_no_vat", OracleDbType.Double, xcost, ParameterDirection.Input);
            command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
            command.Parameters.Add("i_to_date", OracleDbType.Date, null, ParameterDirection.Input);
            command.Parameters.Add("i_import_key", OracleDbType.Varchar2, importKey, ParameterDirection.Input);
            command.Parameters.Add("o_id", OracleDbType.Int32, ParameterDirection.Output);
            ServiceResult<object> result;
            try
            {
                result = OracleDbPull.ExecuteNonQuery<object>(command,
                 serviceResult =>
                 {
                     try
                     {
                         Convert.ToInt32(command.Parameters["o_id"].Value);
                     }
                     catch (Exception exception)
                     {
                         Logger.Write(exception);
                         serviceResult.BusinessErrorNotNulled.Add("Ошибка приведения полученного значения.");
                     }
                 });
            }
            catch (Exception)
            {
                throw;
            }
            SetDebug(0);
            return result;
        }

        /// <summary>
        /// Creates a phone row through ins_ba_phones and returns its new id read from the
        /// i_phone_id output, or -1 with an error when the call fails or the id cannot be
        /// converted. The output is bound as Int32 and widened to long.
        /// </summary>
        private ServiceResult<long> InsertPhone(string numberPhone, string tariff, string numberPersonalBill, string abonentId)
        {
            var command = new OracleCommand("BA_PHONES_IAPI.ins_ba_phones") { CommandType = CommandType.StoredProcedure };
            command.Parameters.Add("i_phone", OracleDbType.Varchar2, numberPhone, ParameterDirection.Input);
            // A null or empty subscriber id is bound as null. Any other text goes through
            // Convert.ToInt32, whose FormatException or OverflowException is not caught here.
            if (string.IsNullOrEmpty(abonentId))
            {
                command.Parameters.Add("i_abonent_id", OracleDbType.Int32, null, ParameterDirection.Input);
            }
            else
            {
                command.Parameters.Add("i_abonent_id", OracleDbType.Int32, Convert.ToInt32(abonentId), ParameterDirection.Input);
            }
            command.Parameters.Add("i_account", OracleDbType.Varchar2, numberPersonalBill, ParameterDirection.Input);
            command.Parameters.Add("i_tarif", OracleDbType.Varchar2, tariff, ParameterDirection.Input);
            command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
            command.Parameters.Add("i_to_date", OracleDbType.Date, null, ParameterDirection.Input);
            command.Parameters.Add("i_phone_id", OracleDbType.Int32, ParameterDirection.Output);
            ServiceResult<long> result = OracleDbPull.ExecuteNonQuery<long>(command,
                serviceResult =>
                {
                    try
                    {
                        serviceResult.DataOrNullOrDefValue = Convert.ToInt32(command.Parameters["i_phone_id"].Value);
                    }
                    catch (Exception exception)
                    {
                        Logger.Write(exception);
                        serviceResult.DataOrNullOrDefValue = (long)-1;
                        serviceResult.BusinessErrorNotNulled.Add("Ошибка приведения полученного значения.");
                    }
                },
                serviceResultOnError =>
                {
                    serviceResultOnError.DataOrNullOrDefValue  = (long)-1;
                    serviceResultOnError.AddBusinessError("Ошибка сохранения телефона.");
                });
            return result;
        }

        /// <summary>
        /// Sets the tariff and account of an existing phone row through upd_phone, with the from
        /// date always bound as null. Only the error callback is given, and it adds a fixed
        /// message.
        /// </summary>
        private ServiceResult<object> UpdatePhone(long idPhone, string tariff, string personalBill)
        {
            OracleCommand command = new OracleCommand("BA_PHONES_IAPI.upd_phone") { CommandType = CommandType.StoredProcedure };
            command.Parameters.Add("i_id", OracleDbType.Int64, idPhone, ParameterDirection.Input);
            command.Parameters.Add("i_tarif", OracleDbType.Varchar2, tariff, ParameterDirection.Input);
            command.Parameters.Add("i_account", OracleDbType.Varchar2, personalBill, ParameterDirection.Input);
            command.Parameters.Add("i_from_date", OracleDbType.Date, null, ParameterDirection.Input);
            ServiceResult<object> result = OracleDbPull.ExecuteNonQuery<object>(command, null,
                prepareOnErrorAction =>
                {
                    prepareOnErrorAction.BusinessErrorNotNulled.Add("Невозможно добавить телефон в БД.");
                });
            return result;
        }

        /// <summary>
        /// Splits a duration string into its value and its unit. The text is lower-cased and split
        /// on single spaces, keeping empty pieces. "120 Sec" gives "120" and "sec"; "5" gives "5"
        /// and ""; "3 min extra" gives "3" and "min" and drops the rest. "1  min", with two spaces,
        /// gives "1" and "", because the empty piece between the spaces becomes the unit.
        /// </summary>
        private string GetDur(string dur, ref string dur_dim)
        {
            // A null duration returns "" and leaves dur_dim unchanged, so the caller's starting
            // value stays.
            if (dur == null)
                return "";
            string xdur = "";
            var xdur_str = dur.ToLower();
            string[] str_f = { " " };
            string[] memb = xdur_str.Split(str_f, StringSplitOptions.None);
            if (!(memb.Length < 2))
            {
                xdur = memb[0];
                dur_dim = memb[1];
            }
            else if (memb.Length == 0)
            {
                xdur = "";
                dur_dim = "";
            }
            else if (memb.Length == 1)
            {
                xdur = memb[0];
                dur_dim = "";
            }
            return xdur;
        }

        /// <summary>
        /// Exposes GetPhoneId to clients with the account as the first argument. The arguments are
        /// reordered to match GetPhoneId's signature.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<long> getPhoneIdPublic(string account, string phone, string tariff, bool isUpdate, string abonentId)
        {
            return GetPhoneId(phone, tariff, account, isUpdate, abonentId);
        }
        /// <summary>
        /// Looks up a phone id by number alone; tariff, account and subscriber id matter only when
        /// a row is created or updated. rez starts at -1 and is replaced by the output value when
        /// it is not null and converts. If rez is still -1, InsertPhone runs from inside the
        /// callback. Otherwise UpdatePhone runs when isUpdate is set.
        /// </summary>
        private ServiceResult<long> GetPhoneId(string numberPhone, string tariff, string personalBill, bool isUpdate, string abonentId)
        {
            SetDebug(2);
            OracleCommand command = new OracleCommand("BA_PHONES_IAPI.get_phone_id") { CommandType = CommandType.StoredProcedure };
            command.Parameters.Add("i_phone", OracleDbType.Varchar2, numberPhone, ParameterDirection.Input);
            command.Parameters.Add("i_phone_id", OracleDbType.Int64, ParameterDirection.Output);
            var execute = OracleDbPull.ExecuteNonQuery<long>(command,
                serviceResult =>
                {
                    long rez = -1;
                    if (command.Parameters["i_phone_id"].Value != DBNull.Value)
                    {
                        try
                        {
                            rez = Convert.ToInt64(command.Parameters["i_phone_id"].Value);
                        }
                        catch (Exception exception)
                        {
                            Logger.Write(exception);
                            // After a conversion failure rez stays -1, so the insert below is
                            // still attempted, and this error remains on the result.
                            serviceResult.BusinessErrorNotNulled.Add("Невозможно получить идентификатор телефона.");
                        }
                    }
                    if (rez == -1)
                    {
                        var resultInsert = InsertPhone(numberPhone, tariff, personalBill, abonentId);
                        if (resultInsert.HasErrors)
                        {
                            serviceResult.AddResultStates(resultInsert);
                            // Returning here copies the insert's states but leaves the result's
                            // data unassigned.
                            return;
                        }
                        rez = resultInsert.DataOrNullOrDefValue;
                    }
                    else
                    {
                        if (isUpdate)
                        {
                            var resultUpdate = UpdatePhone(rez, tariff, personalBill);
                            if (resultUpdate.HasErrors)
                            {
                                // An update failure adds its errors, but the found id is still
                                // assigned below.
                                serviceResult.AddResultStates(resultUpdate);
                            }
                        }
                    }
                    serviceResult.DataOrNullOrDefValue = rez;
                }, serviceResultOnError =>
                {
                    serviceResultOnError.AddBusinessError("Невозможно получить идентификатор телефона.");
                    serviceResultOnError.DataOrNullOrDefValue = (long) -1;
                });
            SetDebug(0);
            return execute;
        }

        /// <summary>
        /// CheckService, InsertService and GetPhoneId call this with 2 before their database work
        /// and with 0 afterwards.
        /// </summary>
        private static void SetDebug(int t)
        { 
        }
    }
}
