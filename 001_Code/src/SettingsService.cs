/*
 * Exposes analyser settings over WCF. Every operation except GetDbVersion passes its arguments
 * straight to AnalyserSettings or AllBillingPeriods and returns their ServiceResult unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
using BillAnalyserWebApp.Code.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using telmeViaResources.Data;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp
{
    [ServiceContract(Namespace = "eldaVoSettingsService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class SettingsService
    {
     
        [OperationContract]
        public ServiceResult<List<AnalyserSetting> > GetSettingGroups()
        {
            return AnalyserSettings.SettingGroupsGet();
        }

        [OperationContract]
        public ServiceResult<GetSettingsResult> GetSettings(long parentId)
        {
            return AnalyserSettings.SettingsGet(parentId);
            
        }
        
        [OperationContract]
        public ServiceResult<List<string>> GetEnumValue(long id)
        {
            return AnalyserSettings.GetListValue(id);

       }
        
        [OperationContract]
        public ServiceResult<SetSettingsValueResult> SetValue(long id, double? vn, string vv, DateTime? vd)
        {
            return AnalyserSettings.SetValue(id, vn, vv, vd); 
       }

         [OperationContract]
        public ServiceResult<List<BillingPeriod>> GetAllBillingPeriods()
        {
           return AllBillingPeriods.GetAllBillingPeriods();
        }
        

        [OperationContract]
        public ServiceResult<string> GetDbVersion()
        {
            // Runs a PL/SQL block that calls krn_setting_iapi.get_v with the key "version" and
            // returns the text placed in the output parameter.
            var oCom = new OracleCommand();
            oCom.CommandText =
    "begin :outP := krn_setting_iapi.get_v(:inpP); end;";
            // outP is added first because the placeholders are bound by position and :outP comes
            // first in the block; this is also why the callback can read it as Parameters[0]. Its
            // size of 100 caps the length of the returned text.
            oCom.Parameters.Add("outP", OracleDbType.Varchar2, 100, null, ParameterDirection.Output);
                       oCom.Parameters.Add("inpP", OracleDbType.Varchar2, "version", ParameterDirection.Input);

            ServiceResult<string> result = OracleDbPull.ExecuteNonQuery<string>(oCom, res =>
            {
                // The callback is passed to ExecuteNonQuery as the result-preparation action and
                // reads the output value from the same command object after execution.
                res.DataOrNullOrDefValue = oCom.Parameters[0].Value.ToString();
            }
            );

            
                        
                return result;
            }
        
    
}
}
