namespace telmeVia.SubscriberReportService {
    using System;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoSubscriberReportService", ConfigurationName="SubscriberReportService.SubscriberReportService")]
    public interface SubscriberReportService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoSubscriberReportService/SubscriberReportService/GetSubscribersReport", ReplyAction="eldaVoSubscriberReportService/SubscriberReportService/GetSubscribersReportResponse")]
        System.IAsyncResult BeginGetSubscribersReport(System.Nullable<long> depGroupID, string accGroupID, string filter, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.SubscriberReportService.SubscriberReport>> EndGetSubscribersReport(System.IAsyncResult result);
    }
}
