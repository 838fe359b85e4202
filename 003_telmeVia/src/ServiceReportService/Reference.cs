namespace telmeVia.ServiceReportService {
    using System;
    using System.Collections.ObjectModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoServiceReportService", ConfigurationName="ServiceReportService.ServiceReportService")]
    public interface ServiceReportService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServiceReportService/ServiceReportService/GetServicesReport", ReplyAction="eldaVoServiceReportService/ServiceReportService/GetServicesReportResponse")]
        System.IAsyncResult BeginGetServicesReport(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.ServiceReportService.ServiceReport>> EndGetServicesReport(System.IAsyncResult result);
    }
}
