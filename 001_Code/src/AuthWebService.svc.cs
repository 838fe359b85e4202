/*
 * Checks a login and password through a WCF operation and, on success, bundles the user's session
 * data into one reply. CheckPwd either builds a fixed reply for the mock credential pair or calls
 * the check_pswd stored procedure through OracleDbPull. It then loads analyser settings, may
 * append a derived "bill" setting, and attaches setting groups and billing periods. Each later
 * load can only add its error states to the same result and return it early, so a reply may carry
 * authentication data but lack the later fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;
using BillAnalyserWebApp.Code.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;
using Oracle.DataAccess.Client;
using BillAnalyserWebApp.Code.Log;

namespace BillAnalyserWebApp
{
    /// <summary>
    /// Allowed lets the service run whether or not the host turns on ASP.NET compatibility mode.
    /// </summary>
    [ServiceContract(Namespace = "eldaVoAuth")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class Auth
    {
        [OperationContract]
        public ServiceResult<PwdResult> CheckPwd(string login, string pwd){
            ServiceResult<PwdResult> checkPwdResult;
            // The mock pair skips the database entirely; every other pair goes to the stored
            // procedure.
            if (IsMock(login, pwd))
            {
                checkPwdResult = GetMockPwdServiceResult(login, pwd);
            }
            else
            {
                // Output parameters carry the verdict, role, display name (up to 300 characters)
                // and subscriber id. The callback below reads them from oCom's parameter
                // collection after the call has run.
                OracleCommand oCom = new OracleCommand {CommandType = System.Data.CommandType.StoredProcedure, CommandText = "ba_abonents_iapi.check_pswd"};
                oCom.Parameters.Add("i_login", OracleDbType.Varchar2, login, System.Data.ParameterDirection.Input);
                oCom.Parameters.Add("i_password", OracleDbType.Varchar2, pwd, System.Data.ParameterDirection.Input);
                oCom.Parameters.Add("o_res", OracleDbType.Int64, System.Data.ParameterDirection.Output);
                oCom.Parameters.Add("o_role_id", OracleDbType.Int64, System.Data.ParameterDirection.Output);
                oCom.Parameters.Add("o_name", OracleDbType.Varchar2, 300, null, System.Data.ParameterDirection.Output);
                oCom.Parameters.Add("o_abonent_id", OracleDbType.Int64, System.Data.ParameterDirection.Output);
                // IsAuth is true only when o_res reads "1", and Name falls back to an empty
                // string. AbonentId uses an as-cast, so it is null unless the output value is a
                // boxed long.
                checkPwdResult = OracleDbPull.ExecuteNonQuery<PwdResult>(oCom,
                    serviceResult =>
                    {
                        //получение результата
                        serviceResult.DataOrNullOrDefValue = new PwdResult
                        {
                            Name = oCom.Parameters["o_name"].Value != null ? oCom.Parameters["o_name"].Value.ToString() : "",
                            IsAuth = oCom.Parameters["o_res"].Value != null ? oCom.Parameters["o_res"].Value.ToString() == "1" : false,
                            AbonentId = oCom.Parameters["o_abonent_id"].Value as long?
                        };
                        // Role codes: "1" gives Abonent, "2" gives Admin, and anything else,
                        // including a null output, gives Anonymous.
                        string role = oCom.Parameters["o_role_id"].Value != null ? oCom.Parameters["o_role_id"].Value.ToString() : null;
                        if (role == "1")
                        {
                            serviceResult.DataOrNullOrDefValue.Role = UserRole.Abonent;
                        }
                        else if(role == "2")
                        {
                            serviceResult.DataOrNullOrDefValue.Role = UserRole.Admin;
                        }
                        else
                        {
                            serviceResult.DataOrNullOrDefValue.Role = UserRole.Anonymous;
                        }
                    }
                    );
            }
            // When IsDone is false the result goes back without settings, groups or billing
            // periods.
            if (!checkPwdResult.IsDone) return checkPwdResult;

            // Settings errors are copied into the password result, which keeps its authentication
            // data.
            var getSettingsResult = AnalyserSettings.SettingsGet(0);
            if (getSettingsResult.HasErrors)
            {
                checkPwdResult.AddResultStates(getSettingsResult);
                return checkPwdResult;
            }

            //Отображение БЛ в общих настройках            
            string rbl = "bl";
            OracleCommand oraCmd = new OracleCommand("select BA_ABONENTS_IAPI.is_search_service_from_bill() from dual");
            oraCmd.Parameters.Add(rbl, OracleDbType.Varchar2, null, System.Data.ParameterDirection.Output);
            // Only the callback's side effect on getSettingsResult is used, and it shows up in the
            // Settings copied below. No rows leave the settings unchanged.
            OracleDbPull.GetDataTable<bool>(oraCmd, (resultDataTable, simpleServiceResult) =>
                {
                    if (resultDataTable.Rows.Count == 0) return;
                    string s = resultDataTable.Rows[0][0].ToString();
                    // An empty value adds nothing; otherwise only its first character becomes the
                    // "bill" setting. Max needs a non-empty settings list and First needs a
                    // setting named "общие", or LINQ throws. The new Id is the current maximum
                    // plus 86, e.g. a maximum of 40 gives 126.
                    if (0 < s.Length)
                    {
                        //добавим настройку для формирования отчетов формата {bill}
                        getSettingsResult.DataOrNullOrDefValue.Settings.Add
                            (
                            new AnalyserSetting
                            {
                                Id = getSettingsResult.DataOrNullOrDefValue.Settings.Max(item => item.Id) + 86, // иначе Id будет меньше для последнего вновь созданного
                                SettingName = "bill",
                                Value_type = "V",
                                Value_V = s[0].ToString(),
                                ParentId = getSettingsResult.DataOrNullOrDefValue.Settings.First(item => item.SettingName == "общие").Id
                            }
                            );
                    }
                });

           
            // Must come after the query above so that an appended "bill" setting is included.
            checkPwdResult.DataOrNullOrDefValue.Settings = getSettingsResult.DataOrNullOrDefValue.Settings;
                       
            // Groups follow the same pattern: errors are merged and the partly filled result is
            // returned.
            ServiceResult<List<AnalyserSetting>> settingGroupsGetResult = AnalyserSettings.SettingGroupsGet();
            if(settingGroupsGetResult.HasErrors)
            {
                checkPwdResult.AddResultStates(settingGroupsGetResult);
                return checkPwdResult;
            }
            checkPwdResult.DataOrNullOrDefValue.SettingGroups = settingGroupsGetResult.DataOrNullOrDefValue;

            var getBillingPeriodsResult = AllBillingPeriods.GetAllBillingPeriods();
            // Billing periods are gated on IsDone rather than HasErrors, unlike the two loads
            // above.
            if (!getBillingPeriodsResult.IsDone)
            {
                checkPwdResult.AddResultStates(getBillingPeriodsResult);
                return checkPwdResult;
            }
            checkPwdResult.DataOrNullOrDefValue.AllBillingPeriods = getBillingPeriodsResult.DataOrNullOrDefValue;

            return checkPwdResult;

        }

        private static ServiceResult<PwdResult> GetMockPwdServiceResult(string login, string pwd)
        {
            ServiceResult<PwdResult> mockServiceResult = new ServiceResult<PwdResult>();
            // Fills a fixed admin identity with no subscriber id; CheckPwd still adds settings,
            // groups and periods afterwards.
            if (IsMockAdmin(login, pwd))
            {
                mockServiceResult.DataOrNullOrDefValue = new PwdResult
                {
                   Name = "test admin",
                   IsAuth = true,
                   Role = UserRole.Admin
                };
            }
            return mockServiceResult;
        }

        private static bool IsMock(string login, string password)
        {
            // Delegates to IsMockAdmin, so the admin pair is the only mock case.
            return IsMockAdmin(login, password);
        }

        private static bool IsMockAdmin(string login, string password)
        {
            // Exact, case-sensitive comparison; a null for either argument yields false.
            if (login == "1" && password == "1")
            {
                return true;
            }
            return false;
        }
    }
}
