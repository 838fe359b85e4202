/*
 * Exposes a WCF service that emails bills to a list of subscribers over SMTP and lets the client
 * follow or stop that run. PostBills validates its input and registers an OperationState under the
 * client-supplied stateKey. It then builds one SmtpClient with a subject and credentials drawn
 * from stored settings, and sends one message per subscriber through Smtp.SendMessage. GetPercent
 * and TerminatePostBills take the same stateKey, so a client calls them while PostBills is still
 * running to read its progress or ask it to stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Activation;
using BillAnalyserWebApp.Code.Data;
using CrossCompileSharing;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;

namespace BillAnalyserWebApp
{
    [ServiceContract(Namespace = "")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class SmtpService
    {
        [OperationContract]
        public ServiceResult<List<PostResult>> PostBills(List<Abonent> abonents, DateTime period, string stateKey,
            bool useCostsForServices, bool useSubtotal, bool useDetalization, Calls.ViewModFor viewModFor, SmtpParameters smtpParameters)
        {
            // These checks return before any state is registered, so a rejected call leaves
            // nothing stored under the key.
            if (string.IsNullOrEmpty(stateKey))
            {
                Logger.Write("С клиента не передан ключ для кэширования состояния отправки почты.");
                return new ServiceResult<List<PostResult>>("Ошибка отправки почты.");
            }
            else if (smtpParameters == null)
            {
                Logger.Write("Параметры SMTP сервера не заданы");
                return new ServiceResult<List<PostResult>>("Параметры SMTP сервера не заданы");
            }
            else if (abonents == null || abonents.Count == 0)
            {
                return new ServiceResult<List<PostResult>>("Не выбраны абоненты для отправки eMail.");
            }
            // NumberPosts records how many sends this run plans, one per subscriber.
            var operationState =
                new OperationState
                {
                    NumberPosts = abonents.Count
                };
            // SetOperationStateTry fails when the key is already taken, which keeps two concurrent
            // runs from sharing one progress record.
            if (!Smtp.SetOperationStateTry(stateKey, operationState))
            {
                Logger.Write("Такой клюлч кэширования состояния отправки почты уже используется.");
                return new ServiceResult<List<PostResult>>("Ошибка отправки почты.");
            }
            //Создаём объект 
            SmtpClient smtpClient = null;
            try
            {
                // Only the constructor is guarded; host and port come straight from the client's
                // parameters.
                smtpClient = new SmtpClient(smtpParameters.Host, smtpParameters.Port);
            }
            catch (Exception e)
            {
                Logger.Write(e, "Отправка почты невозможна.");
                return new ServiceResult<List<PostResult>>("Отправка почты невозможна.");
            }
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            //Настраиваем логин и пароль для авторизации на почтовом сервере
            //Загружаем пароль из таблицы настроек в базу
            var getSettingsResult = AnalyserSettings.UnsafeSettingsGet(0L, false);
            // Settings are loaded once per call. The subject falls back to "RE: billing info" when
            // its setting is absent or empty, and it is written into smtpParameters so that every
            // SendMessage call receives it.
            var subjectSetting = getSettingsResult.DataOrNullOrDefValue.Settings.FirstOrDefault(
                setting => setting.Id == AnalyserSettings.EmailSubjectSettingMetadata.Id);
            smtpParameters.Subject = subjectSetting != null && !string.IsNullOrEmpty(subjectSetting.Value_V) ? subjectSetting.Value_V : "RE: billing info";
            var settingPass = getSettingsResult.DataOrNullOrDefValue.Settings.FirstOrDefault(
                setting => setting.Id == AnalyserSettings.SmtpServerPasswordSettingMetadata.Id);
            // An empty stored password becomes null, the same as a missing setting.
            string pwrd = null;
            //Получили Password
            if (settingPass != null)
            {
                pwrd = settingPass.Value_V;
                if (string.IsNullOrEmpty(pwrd))
                {
                    pwrd = null;
                }
            }
            // With no user name, the client authenticates with the process's default network
            // credentials.
            if (string.IsNullOrEmpty(smtpParameters.User))
            {
                smtpClient.Credentials = CredentialCache.DefaultNetworkCredentials;
            }
            else
            {
                // A user written as name@domain is split into user and domain: "mailer@corp" gives
                // user "mailer" and domain "corp". With more than one @, the parts after the
                // second are dropped.
                if (smtpParameters.User.Contains("@"))
                {
                    //Фикстура для Exchange сервера
                    var userhostStrings = smtpParameters.User.Split(new string[] {"@"}, StringSplitOptions.None);
                    var user = userhostStrings.First();
                    var host = userhostStrings[1];
                    smtpClient.Credentials = new NetworkCredential(user, pwrd, host);
                }
                else
                {
                    smtpClient.Credentials = new NetworkCredential(smtpParameters.User, pwrd);
                }
            }
            var result = new ServiceResult<List<PostResult>>
            {
                DataOrNullOrDefValue = new List<PostResult>()
            };
            // Each result is appended before the Terminated check, so the list includes the send
            // that reported termination. The processed count rises only for sends that did not
            // terminate.
            foreach (var abonent in abonents)
            {
                var postResult = Smtp.SendMessage(abonent, period, useCostsForServices, useSubtotal, useDetalization,
                    viewModFor,
                    smtpParameters, smtpClient, stateKey);
                result.DataOrNullOrDefValue.Add(postResult.DataOrNullOrDefValue);
                if (postResult.DataOrNullOrDefValue.Terminated)
                {
                    break;
                }
                Smtp.IncreaseOperationStateProcessedCount(stateKey);
            }
            // Releases the state under stateKey once the loop ends, whether it ran to completion
            // or broke on termination.
            Smtp.ReleaseOperationStateTry(stateKey);
            return result;
        }

        [OperationContract]
        public ServiceResult<int> GetPercent(string stateKey)
        {
            // Reports progress for the run registered under stateKey, as computed by
            // Smtp.GetOperationPercent.
            return new ServiceResult<int>
            {
                DataOrNullOrDefValue = Smtp.GetOperationPercent(stateKey)
            };
        }

        [OperationContract]
        public ServiceResult<bool> TerminatePostBills(string stateKey)
        {
            // Always answers true. The running PostBills loop stops only when a later send result
            // reports Terminated.
            Smtp.TerminatePostBills(stateKey);
            return ServiceResult.GetTrueServiceResult();
        }
    }
}
