namespace telmeVia.ImportFilesService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoImportFileService", ConfigurationName="ImportFilesService.ImportFilesService")]
    public interface ImportFilesService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/CloseProtocol", ReplyAction="eldaVoImportFileService/ImportFilesService/CloseProtocolResponse")]
        System.IAsyncResult BeginCloseProtocol(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndCloseProtocol(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/InsertBill", ReplyAction="eldaVoImportFileService/ImportFilesService/InsertBillResponse")]
        System.IAsyncResult BeginInsertBill(telmeVia.ImportFilesService.BillInfoAttributes billInfoAttributes, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.BillInfoAttributes> EndInsertBill(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/PrepareInsertCalls", ReplyAction="eldaVoImportFileService/ImportFilesService/PrepareInsertCallsResponse")]
        System.IAsyncResult BeginPrepareInsertCalls(string numberPhone, string tariff, string personaBill, int numberCalls, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndPrepareInsertCalls(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/AddCallsToListForInsert", ReplyAction="eldaVoImportFileService/ImportFilesService/AddCallsToListForInsertResponse")]
        System.IAsyncResult BeginAddCallsToListForInsert(System.Collections.Generic.List<DetailCallAttributes> listCalls, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndAddCallsToListForInsert(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/InsertCallsMass", ReplyAction="eldaVoImportFileService/ImportFilesService/InsertCallsMassResponse")]
        System.IAsyncResult BeginInsertCallsMass(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.ResultInsertCalls> EndInsertCallsMass(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/InsertCallsCsv", ReplyAction="eldaVoImportFileService/ImportFilesService/InsertCallsCsvResponse")]
        System.IAsyncResult BeginInsertCallsCsv(System.Collections.Generic.List<DetailCallAttributesCsv> listCalls, string tariff, string personalBill, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<int> EndInsertCallsCsv(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/UploadListServices", ReplyAction="eldaVoImportFileService/ImportFilesService/UploadListServicesResponse")]
        System.IAsyncResult BeginUploadListServices(telmeVia.ImportFilesService.BillInfoAttributes currentBill, System.Collections.Generic.List<ListServicesInfo> listServicesInfo, bool replaceService, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndUploadListServices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/InsertServices", ReplyAction="eldaVoImportFileService/ImportFilesService/InsertServicesResponse")]
        System.IAsyncResult BeginInsertServices(long importKey, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndInsertServices(System.IAsyncResult result);
        
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ServiceAttributes))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BillInfoAttributes))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<DetailCallAttributes>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailCallAttributes))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResultInsertCalls))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<DetailCallAttributesCsv>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DetailCallAttributesCsv))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<BillInfoAttributes>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ListServicesInfo>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ListServicesInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<ServiceAttributes>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<int>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.List<string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<bool>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.BusinessError))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<ResultInsertCalls>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CrossCompileSharing.Data.ServiceResult<long>))]
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/insertServicePublic", ReplyAction="eldaVoImportFileService/ImportFilesService/insertServicePublicResponse")]
        System.IAsyncResult BegininsertServicePublic(long idBill, string service_name, int service_type, long idPhone, string dur, string cost_nds, string cost, long importKey, System.DateTime period, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<object> EndinsertServicePublic(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoImportFileService/ImportFilesService/getPhoneIdPublic", ReplyAction="eldaVoImportFileService/ImportFilesService/getPhoneIdPublicResponse")]
        System.IAsyncResult BegingetPhoneIdPublic(string account, string phone, string tariff, bool isUpdate, string abonentId, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<long> EndgetPhoneIdPublic(System.IAsyncResult result);
    }
}
