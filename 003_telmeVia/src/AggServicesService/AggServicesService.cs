namespace telmeVia.AggServicesService {
    using System;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoAggService", ConfigurationName="AggServicesService.AggServicesService")]
    public interface AggServicesService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAggService/AggServicesService/GetAggServices", ReplyAction="eldaVoAggService/AggServicesService/GetAggServicesResponse")]
        System.IAsyncResult BeginGetAggServices(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.AggServicesService.AggService>> EndGetAggServices(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAggService/AggServicesService/GetAggService", ReplyAction="eldaVoAggService/AggServicesService/GetAggServiceResponse")]
        System.IAsyncResult BeginGetAggService(long id, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.AggServicesService.AggService> EndGetAggService(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAggService/AggServicesService/GetAggUnits", ReplyAction="eldaVoAggService/AggServicesService/GetAggUnitsResponse")]
        System.IAsyncResult BeginGetAggUnits(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.AggServicesService.AggUnit>> EndGetAggUnits(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAggService/AggServicesService/SetServiceAgg", ReplyAction="eldaVoAggService/AggServicesService/SetServiceAggResponse")]
        System.IAsyncResult BeginSetServiceAgg(System.Collections.ObjectModel.ObservableCollection<telmeVia.AggServicesService.ServiceMoveInfo> move_info, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndSetServiceAgg(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAggService/AggServicesService/update_agg", ReplyAction="eldaVoAggService/AggServicesService/update_aggResponse")]
        System.IAsyncResult Beginupdate_agg(long i_service_agg_id, long i_unit_id, string i_name, string i_mask, string i_dsc, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> Endupdate_agg(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAggService/AggServicesService/delete_agg", ReplyAction="eldaVoAggService/AggServicesService/delete_aggResponse")]
        System.IAsyncResult Begindelete_agg(long i_service_agg_id, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> Enddelete_agg(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAggService/AggServicesService/insert_agg", ReplyAction="eldaVoAggService/AggServicesService/insert_aggResponse")]
        System.IAsyncResult Begininsert_agg(long i_unit_id, string i_name, string i_mask, string i_dsc, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<long> Endinsert_agg(System.IAsyncResult result);
    }
}
