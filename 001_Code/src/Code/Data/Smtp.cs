/*
 * Sends one billing e-mail per subscriber for a period and tracks the progress of a bulk mailing.
 * A static dictionary keeps one OperationState per stateKey, and every access locks it:
 * SetOperationStateTry registers an entry, IncreaseOperationStateProcessedCount and
 * TerminatePostBills update it, GetOperationPercent reads a copy, and ReleaseOperationStateTry
 * removes it. SendMessage collects phones, calls and bill services through GetDataForPost, fills
 * an XML mail template in GenerateBodyMessage and its FillTable helpers, builds the MailMessage
 * and sends it only if the operation has not been stopped. The key must be registered before
 * SendMessage runs, because SendMessage reads the Terminated flag of that entry.
 */
namespace BillAnalyserWebApp.Code.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using BillAnalyserWebApp.Code.Data;
    using BillAnalyserWebApp.Code.EldaVo.DB;
 
    using CrossCompileSharing.Data;

    using Oracle.DataAccess.Client;

    using Log = CrossCompileSharing.Log.Logger;

    /// <summary>
    /// Progress record of one mailing: CountPosted out of NumberPosts messages processed, a stop
    /// request in Terminated, and a creation time used to expire old entries. Smtp changes the
    /// stored instances under its dictionary lock and hands readers copies.
    /// </summary>
    internal class OperationState
    {
        /// <summary>
        /// Set once when the object is constructed; ReleaseOperationStateTry removes entries whose
        /// Created is more than four days in the past.
        /// </summary>
        private DateTime _created = DateTime.Now;

        public int CountPosted { get; set; }
        public int NumberPosts { get; set; }
        public bool Terminated { get; set; }

        public DateTime Created { get { return _created; }}

        /// <summary>
        /// The snapshot lets readers inspect the fields outside the dictionary lock. _created is
        /// copied explicitly, so a copy keeps the original age instead of taking the current time
        /// from the field initializer.
        /// </summary>
        public OperationState GetCopy()
        {
            return new OperationState { CountPosted = this.CountPosted, NumberPosts = this.NumberPosts, Terminated = this.Terminated, _created = this._created };
        }
    }

    public static class Smtp
    {
        /* Действия на выполнении смт-рассылки */
        #region смт-операция        

        private static readonly Dictionary<string, OperationState> _operationsSate = new Dictionary<string, OperationState>();

        /// <summary>
        /// Returns false and leaves the existing entry untouched when the key is already in use, so
        /// two mailings cannot share one key. The check and the add run inside one lock, so two
        /// concurrent callers with the same key cannot both succeed.
        /// </summary>
        internal static bool SetOperationStateTry(string stateKey, OperationState operationState)
        {
            lock(_operationsSate)
            {
                if (_operationsSate.ContainsKey(stateKey))
                    return false;
            
                _operationsSate.Add(stateKey, operationState);
            }

            return true;
        }

        /// <summary>
        /// Returns null for a key that was never registered or has already been released;
        /// GetOperationPercent treats that null as a finished operation.
        /// </summary>
        internal static OperationState GetOperationStateCloneTry(string stateKey)
        {
            lock (_operationsSate)
            {
                if (!_operationsSate.ContainsKey(stateKey))
                    return null;

                return _operationsSate[stateKey].GetCopy();
            }
        }

        /// <summary>
        /// The call removes the entry for the key if it is present and then, under the same lock,
        /// sweeps out every entry older than four days. The sweep runs even when the key is
        /// unknown; for example, an entry created five days ago is removed, while one created three
        /// days ago stays.
        /// </summary>
        internal static void ReleaseOperationStateTry(string stateKey)
        {
            lock (_operationsSate)
            {
                if (_operationsSate.ContainsKey(stateKey))
                    _operationsSate.Remove(stateKey);

                /* operationsSate могут не сниматься с контроля и без удаления в этом месте будет гнить мусор, удаляемый при выполнении операции */
                var forDelete =
                    _operationsSate
                        .Where(terminated => terminated.Value.Created < DateTime.Now.AddDays(-4))
                        .Select(terminated => terminated.Key)
                        .ToList();

                // Keys are gathered into a list first, because removing from a Dictionary while it
                // is being enumerated would throw.
                foreach (var dKey in forDelete)
                    _operationsSate.Remove(dKey);                
            }
        }

        /// <summary>
        /// Counts one processed message; an unknown key is ignored, so calls made after release
        /// have no effect.
        /// </summary>
        public static void IncreaseOperationStateProcessedCount(string stateKey)
        {
            lock (_operationsSate)
            {
                if (_operationsSate.ContainsKey(stateKey))
                    _operationsSate[stateKey].CountPosted++;
            }
        }

        /// <summary>
        /// Sets Terminated, which SendMessage checks just before each send; messages already sent
        /// are not affected, and an unknown key is ignored.
        /// </summary>
        public static void TerminatePostBills(string stateKey)
        {
            lock (_operationsSate)
            {
                if (_operationsSate.ContainsKey(stateKey))
                    _operationsSate[stateKey].Terminated = true;
            }            
        }
        #endregion

        /* Реализация смт-операции */
        #region смт-операция
        /// <summary>
        /// сформировать письмо с данными для абонента в период и отправить его
        /// </summary>        
        /// <returns>ошибка, если присходит непоправимое, сообщение о статусе выполнения операции</returns>
        public static ServiceResult<PostResult> SendMessage(
                                                                  Abonent abonent,
                                                                  DateTime period, 
                                                                  bool useCostsForServices, 
                                                                  bool useSubtotal, 
                                                                  bool useDetalization,
                                                                  Calls.ViewModFor viewModFor,
                                                                  SmtpParameters smtpParameters,
                                                                  System.Net.Mail.SmtpClient smtpClient,
                                                                  string stateKey
                                                                 )
        {
            // A null subscriber returns an error result with no PostResult, since there is no name
            // or e-mail to report.
            if (abonent == null)
                return new ServiceResult<PostResult>("Данные по абоненту не проинициализированы");

            // The result data is filled in up front, so every early return below still reports
            // which subscriber and address it concerns.
            var retPostResult = new ServiceResult<PostResult>
                                    {
                                        DataOrNullOrDefValue = new PostResult { Abonent = abonent.Name, Email = abonent.Email }
                                    };

            /* в любом месте сообщения в data должны составляться полезные, поскольку именно data - это результат выполнения  сообщения */
            
            if (!CommonFunctions.IsEmail(abonent.Email))
            {                
                // Each failure branch adds its error to the business errors and copies the whole
                // error text into OperationResultMessage, so a caller can show the outcome per
                // subscriber from the data alone.
                retPostResult.BusinessErrorNotNulled.Add("Почтовый адрес абонента не корректен");
                retPostResult.DataOrNullOrDefValue.OperationResultMessage = retPostResult.BusinessErrorNotNulled.GetAllErrorsText();
                return retPostResult;
            }                

            /* получить данные для письма */
            var serviceResultDataForMessage = GetDataForPost(abonent, period, viewModFor);
            // A failure loading phones, calls or services for any phone aborts this subscriber,
            // and the specific errors from GetDataForPost are replaced by one generic message.
            if (serviceResultDataForMessage.HasErrors)
            {
                retPostResult.BusinessErrorNotNulled.Add("Данные для бланка неверные.");
                retPostResult.DataOrNullOrDefValue.OperationResultMessage = retPostResult.BusinessErrorNotNulled.GetAllErrorsText();
                return retPostResult;
            }

            /* сформировать сообщение из данных */
            var serviceResultMessageBody = GenerateBodyMessage(serviceResultDataForMessage.DataOrNullOrDefValue, useCostsForServices, useSubtotal, useDetalization);

            // An empty body counts as a failure, so no blank letter is sent.
            if (serviceResultMessageBody.HasErrors || string.IsNullOrEmpty(serviceResultMessageBody.DataOrNullOrDefValue))
            {
                retPostResult.BusinessErrorNotNulled.Add("Не удалось создать текст сообщения.");
                retPostResult.DataOrNullOrDefValue.OperationResultMessage = retPostResult.BusinessErrorNotNulled.GetAllErrorsText();
                return retPostResult;
            }
            
            /* формирование и отправка собственно почтового сообщения */
            System.Net.Mail.MailMessage message;
            // Used only in the send error text; it is overwritten with the real sender address
            // once the message has been built.
            var from = "(unknown)";
            try
            {
                System.Net.Mail.MailAddress sender = null;
                // The MailAddress constructor throws on a null, empty or malformed address, and
                // the empty catch below turns any of these into sender == null.
                try
                {
                    sender = new System.Net.Mail.MailAddress(smtpParameters.User);                    
                }
                catch
                {
                    /* некорректный адрес отправителя не препятствует ходу выполнения операции, 
                     * поскольку будет использован адрес отправителя по умолчанию */
                }

                if (sender == null)
                    sender = new System.Net.Mail.MailAddress("BAnalyzer@sender.example");

                message = new System.Net.Mail.MailMessage { From = sender };

                from = sender.Address;
               
                // If MailAddress rejects the recipient even though IsEmail accepted it above, the
                // outer catch logs the error and returns an error result.
                message.To.Add(new System.Net.Mail.MailAddress(abonent.Email));
                message.Subject = smtpParameters.Subject;
                // The body is the serialised XML template, so it is sent as HTML and encoded in
                // UTF-8.
                message.BodyEncoding = System.Text.Encoding.UTF8;
                message.IsBodyHtml = true;
            }
            catch (Exception exc)
            {
                var eMess = string.Format("Ошибка создания почтового сообщения: {0}", exc.Message);
                Log.Write(exc, eMess);
                retPostResult.BusinessErrorNotNulled.Add(eMess);
                retPostResult.DataOrNullOrDefValue.OperationResultMessage = retPostResult.BusinessErrorNotNulled.GetAllErrorsText();
                return retPostResult;
            }
            
            message.Body = serviceResultMessageBody.DataOrNullOrDefValue;

            // The stop flag is read from a fresh copy right before sending, so a
            // TerminatePostBills call takes effect for the next subscriber in a running batch; the
            // body has already been built by this point.
            if (!GetOperationStateCloneTry(stateKey).Terminated) 
            {
                try
                {
                    // Send blocks until the SMTP exchange ends. A failure is logged together with
                    // the sender address and returned as this subscriber's error result, not
                    // thrown.
                    smtpClient.Send(message);
                }
                catch (Exception exc)
                {
                    var eMess = string.Format("Ошибка отправки почтового сообщения: {0} -- From: {1}", exc.Message, from);
                    Log.Write(exc, eMess);
                    retPostResult.BusinessErrorNotNulled.Add(eMess);
                    retPostResult.DataOrNullOrDefValue.OperationResultMessage = retPostResult.BusinessErrorNotNulled.GetAllErrorsText();
                    return retPostResult;
                }                                              
                
                retPostResult.DataOrNullOrDefValue.OperationResultMessage = "Отправлено успешно";
            }
            else
            {
                // A stopped operation is not an error: the result carries Terminated = true and
                // the user-abort message, and no business error is added.
                retPostResult.DataOrNullOrDefValue.Terminated = true;
                retPostResult.DataOrNullOrDefValue.OperationResultMessage = CrossCompileSharing.UiStrings.UiMessages.Отправка_почты_прервана_пользователем_;
            }
                    
            return retPostResult;
        }

        public static System.Xml.XmlElement GetElementByIdInXml(this System.Xml.XmlDocument doc, String id)
        {
            return (System.Xml.XmlElement)doc.SelectSingleNode(string.Format("//*[@id='{0}']", id));
        }

        /// <summary>
        /// Matches only an exact class attribute value: class="phone_root x" does not match
        /// phone_root.
        /// </summary>
        public static System.Xml.XmlElement GetElementByClassInXml(this System.Xml.XmlDocument doc, String id)
        {
            return (System.Xml.XmlElement)doc.SelectSingleNode(string.Format("//*[@class='{0}']", id));
        }

        /// <summary>
        /// Создать тело сообщения из шаблона
        /// </summary>
        /// <param name="dataPost">Данные поста</param>
        /// <param name="useCostsForServices">вставлять сведения о разбивке доп. сервисов?</param>
        /// <param name="useSubtotal">вставлять итоговый расчет?</param>
        /// <param name="useDetalization">вставлять детализацию звонков?</param>
        /// <returns></returns>
        private static ServiceResult<String> GenerateBodyMessage(
                                                                  DataForPost dataPost, 
                                                                  Boolean useCostsForServices,
                                                                  Boolean useSubtotal,
                                                                  Boolean useDetalization
                                                                 )
        {
            // Without the template file there is nothing to fill, so the error names the file path
            // to restore.
            if (!Data.SmtpMailTemplate.TemplateExist)
                return
                    new ServiceResult<string>(
                        string.Format("Шаблон почтового сообщения отсутствует. Верните шаблон почтового сообщения \"{0}\"!", Data.SmtpMailTemplate.TemplateFilePath)
                    );

            var doc = new System.Xml.XmlDocument();            
            try
            {
                // The template must be well-formed XML, not loose HTML. A parse failure is logged
                // and returned as a generic internal error.
                doc.LoadXml(Data.SmtpMailTemplate.Value);
            }
            catch(Exception exc)
            {
                Log.Write(exc, "Ошибка формирования тела сообщения из шаблона XML.");
                return new ServiceResult<String>(ServiceResult.AddBusinessErrorWithDefaultError.InternalServerError);
            }

            try
            {
                // Each placeholder element is optional and is skipped when absent. [mm-yy] becomes
                // the ru-RU month name followed by the year; for month 3, that is the Russian name
                // of March and then the year.
                var periodElement = doc.GetElementByIdInXml("period");
                if (periodElement != null)
                    periodElement.InnerXml = 
                        periodElement.InnerXml.Replace(
                                                        "[mm-yy]", 
                                                        string.Format("{0} {1}", new System.Globalization.CultureInfo("Ru-RU", true).DateTimeFormat.GetMonthName(dataPost.period.Month), dataPost.period.Year.ToString())
                                                      );


                var abonentElement = doc.GetElementByIdInXml("abonent");
                if (abonentElement != null)
                    abonentElement.InnerXml = abonentElement.InnerXml.Replace("[abonent]", dataPost.Abonent);

                // The phone_root element is a per-phone block. It is taken out of its parent, and
                // one filled clone per phone is appended, so two phones give two blocks at the end
                // of that parent; with no phones the block disappears.
                var rootPhoneReplacer = doc.GetElementByClassInXml("phone_root");
                if (rootPhoneReplacer != null)
                {
                    var rootClone = rootPhoneReplacer.ParentNode;
                    rootClone.RemoveChild(rootPhoneReplacer);

                    foreach( var dataPhone in dataPost.lists)
                    {
                        // Clone copies the whole subtree of the untouched template before each
                        // fill, which keeps the placeholders available for the next phone.
                        var addClone = rootPhoneReplacer.Clone();  
                        FillTable(addClone, dataPhone,  useCostsForServices, useSubtotal, useDetalization);      
                        rootClone.AppendChild(addClone);
                    }
                }

                // Subscriber-wide totals, each formatted with two decimals; for example, 1234.5
                // becomes 1234.50, with the decimal separator taken from the current culture.
                var tableResultAll = doc.GetElementByIdInXml("table_result_all");
                if (tableResultAll != null)
                {
                    var number = String.Format("{0:f2}", dataPost.Charge);
                    tableResultAll.InnerXml = tableResultAll.InnerXml.Replace("[result_abonent_charge]", number);

                    var number1 = String.Format("{0:f2}", dataPost.Compensation);
                    tableResultAll.InnerXml = tableResultAll.InnerXml.Replace("[result_abonent_compensation]", number1);

                    var number2 = String.Format("{0:f2}", dataPost.Retantion);
                    tableResultAll.InnerXml = tableResultAll.InnerXml.Replace("[result_abonent_retantion]", number2);
                }

                // Serialises the filled document, and that string becomes the mail body.
                using (var sw = new System.IO.StringWriter())
                {
                    var xmlwriter = new System.Xml.XmlTextWriter(sw);
                    doc.WriteTo(xmlwriter);
                    return new ServiceResult<String>()
                    {
                        DataOrNullOrDefValue = sw.ToString()
                    };
                }
            }
            catch (Exception exc)
            {
                Log.Write(exc);
                return new ServiceResult<String>(ServiceResult.AddBusinessErrorWithDefaultError.InternalServerError);
            }
        }

        /// <summary>
        /// Получить данные для поста по абоненту за месяц
        /// </summary>
        /// <param name="abonent">Абонент</param>
        /// <param name="period">Период</param>
        /// <param name="viewModFor">Формат распечатки для</param>
        /// <returns></returns>
        private static ServiceResult<DataForPost> GetDataForPost(
                                                                  Abonent abonent,
                                                                  DateTime period,
                                                                  Calls.ViewModFor viewModFor
                                                                )
        {
            // Gathers calls and bill services for the period phone by phone. The first error from
            // any source ends the collection and its errors are passed on, so the caller gets
            // either complete data or none.
            var retData = new DataForPost
                                 {
                                        AbonentId = abonent.Id,
                                        Abonent = abonent.Name,
                                        period =  period,
                                        lists   = new List<DataForPostByPhone>()
                                 };

            var serviceResultPhones = Phones.UserPhones(abonent.Id );
            
            if (serviceResultPhones.HasErrors)
                return new ServiceResult<DataForPost>(serviceResultPhones.BusinessErrorNotNulled);            
            
            // Each phone costs one calls query and one services query, so a subscriber with n
            // phones needs 2n + 1 lookups.
            foreach(var phone in  serviceResultPhones.DataOrNullOrDefValue)
            {
                var serviceResultCalls = Calls.CallGetByPhoneId(phone.Id, period, viewModFor);
                if (serviceResultCalls.HasErrors)
                    return new ServiceResult<DataForPost>(serviceResultCalls.BusinessErrorNotNulled);

                var serviceResultBillServices = BillServices.BillServicesGetByPeriod(phone.Id, period);
                if (serviceResultBillServices.HasErrors)
                    return new ServiceResult<DataForPost>(serviceResultBillServices.BusinessErrorNotNulled);

                retData.lists.Add(new DataForPostByPhone
                                            {
                                                phoneId = phone.Id,
                                                Phone = phone.PhoneStr,
                                                listCalls = serviceResultCalls.DataOrNullOrDefValue,
                                                listServices = serviceResultBillServices.DataOrNullOrDefValue
                                            });
            }

            return new ServiceResult<DataForPost> { DataOrNullOrDefValue = retData };
        }

        /// <summary>
        /// Puts the phone number into the block, then handles three optional tables: each is filled
        /// when its flag is set and removed when it is not. A table the template lacks is skipped
        /// whatever the flag.
        /// </summary>
        private static void FillTable(System.Xml.XmlNode tableByPhoneSource, DataForPostByPhone dataPhone, bool useCostsForServices, bool useSubtotal, bool useDetalization)
        {                        
            // The phone is replaced first because setting InnerXml rebuilds the child nodes, and
            // the tables are looked up afterwards on the rebuilt nodes.
            tableByPhoneSource.InnerXml = tableByPhoneSource.InnerXml.Replace("[abonent_phone]", dataPhone.Phone);

            var path = "//*[@id='table_calls']";
            var tableCalls = tableByPhoneSource.SelectSingleNode(path);
            if (tableCalls != null)
            {                
                if (useDetalization)
                    FillTableCalls(tableCalls, dataPhone.listCalls);                                
                else
                    tableCalls.ParentNode.RemoveChild(tableCalls);
            }

            path = "//*[@id='table_services']";
            var tableServices = tableByPhoneSource.SelectSingleNode(path);
            if (tableServices != null)
            {                
                if (useCostsForServices)
                    FillTableServices(tableServices, dataPhone.listServices);                
                else
                    tableServices.ParentNode.RemoveChild(tableServices);
            }

            path = "//*[@id='table_result']";
            var tableResult = tableByPhoneSource.SelectSingleNode(path);
            if (tableResult != null)
            {
                if (useSubtotal)
                    FillTableResult(tableResult, dataPhone);
                else
                    tableResult.ParentNode.RemoveChild(tableResult);
            }
        }

        /// <summary>
        /// Writes non-empty text through InnerText, which escapes it; null or empty text becomes a
        /// non-breaking-space entity, so the cell still renders in HTML.
        /// </summary>
        public static void SetInnerTextOrGap(this System.Xml.XmlElement xmlElement, string text)
        {
            if (string.IsNullOrEmpty(text))
                xmlElement.InnerXml = "&nbsp;";
            else
                xmlElement.InnerText = text;
        }

        /// <summary>
        /// Appends one tr per call with seven td cells in fixed order: date as dd.MM.yyyy HH:mm, B
        /// number, the two zones, service name, duration, and cost without VAT. Only empty text
        /// values get the gap.
        /// </summary>
        private static void FillTableCalls(System.Xml.XmlNode tableCalls, IEnumerable<Call> listCalls)
        {            
            foreach (var call in listCalls)
            {
                var callString = tableCalls.OwnerDocument.CreateElement("tr");

                var callElement = tableCalls.OwnerDocument.CreateElement("td");
                callElement.SetInnerTextOrGap(call.CallDate.ToString("dd.MM.yyyy HH:mm"));
                callString.AppendChild(callElement);

                callElement = tableCalls.OwnerDocument.CreateElement("td");
                callElement.SetInnerTextOrGap(call.PhoneB);
                callString.AppendChild(callElement);

                callElement = tableCalls.OwnerDocument.CreateElement("td");
                callElement.SetInnerTextOrGap(call.ZonePS);
                callString.AppendChild(callElement);

                callElement = tableCalls.OwnerDocument.CreateElement("td");
                callElement.SetInnerTextOrGap(call.ZoneVTK);
                callString.AppendChild(callElement);

                callElement = tableCalls.OwnerDocument.CreateElement("td");
                callElement.SetInnerTextOrGap(call.ServiceName);
                callString.AppendChild(callElement);
                
                callElement = tableCalls.OwnerDocument.CreateElement("td");
                callElement.SetInnerTextOrGap(call.Dur);
                callString.AppendChild(callElement);

                callElement = tableCalls.OwnerDocument.CreateElement("td");
                callElement.SetInnerTextOrGap(call.CostNotVat.ToString());
                callString.AppendChild(callElement);
            
                tableCalls.AppendChild(callString);
            }
        }

        /// <summary>
        /// Appends one row per service with four cells: name, duration, unit and added sum.
        /// </summary>
        private static void FillTableServices(System.Xml.XmlNode tableServices, IEnumerable<BillService> listServices)
        {            
            foreach (var service in listServices)
            {
                var serviceString = tableServices.OwnerDocument.CreateElement("tr");
            
                var serviceElement = tableServices.OwnerDocument.CreateElement("td");
                serviceElement.SetInnerTextOrGap(service.Name);
                serviceString.AppendChild(serviceElement);

                serviceElement = tableServices.OwnerDocument.CreateElement("td");
                // This cell and the sum cell set InnerText directly, so a missing value shows 0.0
                // instead of the non-breaking-space gap.
                serviceElement.InnerText = service.Duration.HasValue ? service.Duration.Value.ToString() : "0.0";                
                serviceString.AppendChild(serviceElement);

                serviceElement = tableServices.OwnerDocument.CreateElement("td");
                serviceElement.SetInnerTextOrGap(service.DurationUnit);
                serviceString.AppendChild(serviceElement);
                
                serviceElement = tableServices.OwnerDocument.CreateElement("td");
                serviceElement.InnerText = service.SumAdd.HasValue ? service.SumAdd.Value.ToString() : "0.0";                
                serviceString.AppendChild(serviceElement);

                tableServices.AppendChild(serviceString);
            }
        }

        /// <summary>
        /// Replaces the three per-phone totals (charges, compensation and retention) with
        /// two-decimal text, in the same format as the subscriber totals.
        /// </summary>
        private static void FillTableResult(System.Xml.XmlNode tableResult, DataForPostByPhone dataPhone)
        {            
            var number = String.Format("{0:f2}", dataPhone.Charges);
            tableResult.InnerXml = tableResult.InnerXml.Replace("[number_charge]", number);

            var number1 = String.Format("{0:f2}", dataPhone.Compensation);
            tableResult.InnerXml = tableResult.InnerXml.Replace("[number_compensation]", number1);
            
            var number2 = String.Format("{0:f2}", dataPhone.Retantion);
            tableResult.InnerXml = tableResult.InnerXml.Replace("[number_retantion]", number2);
        }
        
        /// <summary>
        /// Получить процент выполнения смт-операции
        /// </summary>
        /// <returns></returns>
        public static int GetOperationPercent(string stateKey)
        {
            var state = GetOperationStateCloneTry(stateKey);
            if (state == null)
                return 100;
            

            if (state.NumberPosts == 0)
                return 0;
            
            return state.CountPosted * 100 / state.NumberPosts;
        }
        #endregion
    }
}
