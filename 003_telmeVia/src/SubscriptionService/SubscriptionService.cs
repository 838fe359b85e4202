namespace telmeVia.SubscriptionService {
    using System;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Collections.ObjectModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoServices", ConfigurationName="SubscriptionService.SubscriptionService")]
    public interface SubscriptionService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/GetSubscriptionData", ReplyAction="eldaVoServices/SubscriptionService/GetSubscriptionDataResponse")]
        System.IAsyncResult BeginGetSubscriptionData(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.SubscriptionService.SubscriptionServiceSubscriptionsData> EndGetSubscriptionData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/OrgUnitUpdate", ReplyAction="eldaVoServices/SubscriptionService/OrgUnitUpdateResponse")]
        System.IAsyncResult BeginOrgUnitUpdate(telmeVia.SubscriptionService.OrgUnit orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndOrgUnitUpdate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/OrgUnitCreate", ReplyAction="eldaVoServices/SubscriptionService/OrgUnitCreateResponse")]
        System.IAsyncResult BeginOrgUnitCreate(telmeVia.SubscriptionService.OrgUnit orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.SubscriptionService.OrgUnit> EndOrgUnitCreate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/OrgUnitDelete", ReplyAction="eldaVoServices/SubscriptionService/OrgUnitDeleteResponse")]
        System.IAsyncResult BeginOrgUnitDelete(System.Collections.ObjectModel.ObservableCollection<telmeVia.SubscriptionService.OrgUnit> orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndOrgUnitDelete(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/OrgUnitAddToChilds", ReplyAction="eldaVoServices/SubscriptionService/OrgUnitAddToChildsResponse")]
        System.IAsyncResult BeginOrgUnitAddToChilds(System.Collections.ObjectModel.ObservableCollection<telmeVia.SubscriptionService.OrgUnit> childOrgUnits, telmeVia.SubscriptionService.OrgUnit parentOrgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndOrgUnitAddToChilds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/CompensationsGet", ReplyAction="eldaVoServices/SubscriptionService/CompensationsGetResponse")]
        System.IAsyncResult BeginCompensationsGet(long phoneId, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.SubscriptionService.Compensation>> EndCompensationsGet(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/CompensationsRemove", ReplyAction="eldaVoServices/SubscriptionService/CompensationsRemoveResponse")]
        System.IAsyncResult BeginCompensationsRemove(telmeVia.SubscriptionService.Compensation compensation, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndCompensationsRemove(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/UserPhoneLinkSet", ReplyAction="eldaVoServices/SubscriptionService/UserPhoneLinkSetResponse")]
        System.IAsyncResult BeginUserPhoneLinkSet(telmeVia.SubscriptionService.Phone phone, telmeVia.SubscriptionService.OrgUnit orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndUserPhoneLinkSet(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/UserPhoneLinksSet", ReplyAction="eldaVoServices/SubscriptionService/UserPhoneLinksSetResponse")]
        System.IAsyncResult BeginUserPhoneLinksSet(System.Collections.ObjectModel.ObservableCollection<telmeVia.SubscriptionService.Phone> phones, telmeVia.SubscriptionService.OrgUnit orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndUserPhoneLinksSet(System.IAsyncResult result);
    }
}
