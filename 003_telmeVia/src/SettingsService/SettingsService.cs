namespace telmeVia.SettingsService {
    using System;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoSettingsService", ConfigurationName="SettingsService.SettingsService")]
    public interface SettingsService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoSettingsService/SettingsService/GetSettingGroups", ReplyAction="eldaVoSettingsService/SettingsService/GetSettingGroupsResponse")]
        System.IAsyncResult BeginGetSettingGroups(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<CrossCompileSharing.Data.AnalyserSetting>> EndGetSettingGroups(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoSettingsService/SettingsService/GetSettings", ReplyAction="eldaVoSettingsService/SettingsService/GetSettingsResponse")]
        System.IAsyncResult BeginGetSettings(long parentId, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.GetSettingsResult> EndGetSettings(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoSettingsService/SettingsService/GetEnumValue", ReplyAction="eldaVoSettingsService/SettingsService/GetEnumValueResponse")]
        System.IAsyncResult BeginGetEnumValue(long id, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<string>> EndGetEnumValue(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoSettingsService/SettingsService/SetValue", ReplyAction="eldaVoSettingsService/SettingsService/SetValueResponse")]
        System.IAsyncResult BeginSetValue(long id, System.Nullable<double> vn, string vv, System.Nullable<System.DateTime> vd, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.SetSettingsValueResult> EndSetValue(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoSettingsService/SettingsService/GetAllBillingPeriods", ReplyAction="eldaVoSettingsService/SettingsService/GetAllBillingPeriodsResponse")]
        System.IAsyncResult BeginGetAllBillingPeriods(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeViaResources.Data.BillingPeriod>> EndGetAllBillingPeriods(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoSettingsService/SettingsService/GetDbVersion", ReplyAction="eldaVoSettingsService/SettingsService/GetDbVersionResponse")]
        System.IAsyncResult BeginGetDbVersion(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<string> EndGetDbVersion(System.IAsyncResult result);
    }
}
