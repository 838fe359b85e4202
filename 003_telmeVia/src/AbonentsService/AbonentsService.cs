namespace telmeVia.AbonentsService {
    using System;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoAbonentsService", ConfigurationName="AbonentsService.AbonentsService")]
    public interface AbonentsService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAbonentsService/AbonentsService/GetAbonents", ReplyAction="eldaVoAbonentsService/AbonentsService/GetAbonentsResponse")]
        System.IAsyncResult BeginGetAbonents(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Abonent>> EndGetAbonents(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAbonentsService/AbonentsService/GetAbonentGroups", ReplyAction="eldaVoAbonentsService/AbonentsService/GetAbonentGroupsResponse")]
        System.IAsyncResult BeginGetAbonentGroups(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Abonent>> EndGetAbonentGroups(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAbonentsService/AbonentsService/GetAbonentGroupsWithCompensation", ReplyAction="eldaVoAbonentsService/AbonentsService/GetAbonentGroupsWithCompensationResponse")]
        System.IAsyncResult BeginGetAbonentGroupsWithCompensation(long idCompensation, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Abonent>> EndGetAbonentGroupsWithCompensation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAbonentsService/AbonentsService/GetPhonesByAbonent", ReplyAction="eldaVoAbonentsService/AbonentsService/GetPhonesByAbonentResponse")]
        System.IAsyncResult BeginGetPhonesByAbonent(long idAbonent, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Phone>> EndGetPhonesByAbonent(System.IAsyncResult result);
    }
}
