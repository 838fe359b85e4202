namespace telmeVia.CompensationService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoCompensationService", ConfigurationName="CompensationService.CompensationService")]
    public interface CompensationService {
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<long>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.CommonCompensationData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.CompensationUnit>>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.CompensationService.Compensation>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(telmeVia.CompensationService.CompensationOfAbonent))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.CompensationUnit>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<telmeVia.CompensationService.CompensationOfAbonent>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.CompensationUnit>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.CompensationUnit))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<bool>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.BusinessError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.CompensationService.CompensationOfAbonent>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.CompensationsData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(telmeVia.CompensationService.Compensation))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.CompensationUnit>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<telmeVia.CompensationService.CompensationOfAbonentResult>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<telmeVia.CompensationService.CompensationOfAbonentResult>>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<telmeVia.CompensationService.CompensationOfAbonentResult>>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.CompensationUnit>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<telmeVia.CompensationService.Compensation>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(telmeVia.CompensationService.CompensationOfAbonentResult))]
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/PrepareCalcCompensation", ReplyAction="eldaVoCompensationService/CompensationService/PrepareCalcCompensationResponse")]
        System.IAsyncResult BeginPrepareCalcCompensation(System.DateTime period, bool recalc, long numberAbonents, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<object> EndPrepareCalcCompensation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/AddCompensationsToCalc", ReplyAction="eldaVoCompensationService/CompensationService/AddCompensationsToCalcResponse")]
        System.IAsyncResult BeginAddCompensationsToCalc(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> list, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndAddCompensationsToCalc(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/GetPercentCalcCompensation", ReplyAction="eldaVoCompensationService/CompensationService/GetPercentCalcCompensationResponse")]
        System.IAsyncResult BeginGetPercentCalcCompensation(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<int> EndGetPercentCalcCompensation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/CalcCompensation", ReplyAction="eldaVoCompensationService/CompensationService/CalcCompensationResponse")]
        System.IAsyncResult BeginCalcCompensation(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> EndCalcCompensation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/ins_ba_compensations", ReplyAction="eldaVoCompensationService/CompensationService/ins_ba_compensationsResponse")]
        System.IAsyncResult Beginins_ba_compensations(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<long> Endins_ba_compensations(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/TrmCompensation", ReplyAction="eldaVoCompensationService/CompensationService/TrmCompensationResponse")]
        System.IAsyncResult BeginTrmCompensation(long id, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndTrmCompensation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/GetCompensationGroups", ReplyAction="eldaVoCompensationService/CompensationService/GetCompensationGroupsResponse")]
        System.IAsyncResult BeginGetCompensationGroups(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> EndGetCompensationGroups(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/GetCompensationUnits", ReplyAction="eldaVoCompensationService/CompensationService/GetCompensationUnitsResponse")]
        System.IAsyncResult BeginGetCompensationUnits(long compensation_id, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.CompensationUnit>> EndGetCompensationUnits(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/GetCompensationsOfAbonents", ReplyAction="eldaVoCompensationService/CompensationService/GetCompensationsOfAbonentsResponse")]
        System.IAsyncResult BeginGetCompensationsOfAbonents(long idCompensation, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent>> EndGetCompensationsOfAbonents(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/ChangeLinksPhoneToCompensation", ReplyAction="eldaVoCompensationService/CompensationService/ChangeLinksPhoneToCompensationResponse")]
        System.IAsyncResult BeginChangeLinksPhoneToCompensation(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForDelete, System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForAdd, System.Nullable<long> idComp, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> EndChangeLinksPhoneToCompensation(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCompensationService/CompensationService/ChangServicesForComp", ReplyAction="eldaVoCompensationService/CompensationService/ChangServicesForCompResponse")]
        System.IAsyncResult BeginChangServicesForComp(CrossCompileSharing.Data.CompensationsData compensationsData, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.CompensationUnit>>> EndChangServicesForComp(System.IAsyncResult result);
    }
}
