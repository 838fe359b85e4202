namespace telmeVia.BillsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoBillService", ConfigurationName="BillsService.BillsService")]
    public interface BillsService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/GetBills", ReplyAction="eldaVoBillService/BillsService/GetBillsResponse")]
        System.IAsyncResult BeginGetBills(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> EndGetBills(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/GetBillService", ReplyAction="eldaVoBillService/BillsService/GetBillServiceResponse")]
        System.IAsyncResult BeginGetBillService(System.Nullable<long> idBill, System.Nullable<long> idPhone, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> EndGetBillService(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/GetBillCharges", ReplyAction="eldaVoBillService/BillsService/GetBillChargesResponse")]
        System.IAsyncResult BeginGetBillCharges(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> EndGetBillCharges(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/GetBillChargesService", ReplyAction="eldaVoBillService/BillsService/GetBillChargesServiceResponse")]
        System.IAsyncResult BeginGetBillChargesService(System.Nullable<long> idBill, System.Nullable<long> idPhone, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> EndGetBillChargesService(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/UpdateSumDed", ReplyAction="eldaVoBillService/BillsService/UpdateSumDedResponse")]
        System.IAsyncResult BeginUpdateSumDed(long billChargesId, double newValueDed, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndUpdateSumDed(System.IAsyncResult result);
    }
}
