namespace telmeVia.AccGroupReportService {
    using System;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoAccGroupReportService", ConfigurationName="AccGroupReportService.AccGroupReportService")]
    public interface AccGroupReportService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAccGroupReportService/AccGroupReportService/GetAccGroupsReport", ReplyAction="eldaVoAccGroupReportService/AccGroupReportService/GetAccGroupsReportResponse")]
        System.IAsyncResult BeginGetAccGroupsReport(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> EndGetAccGroupsReport(System.IAsyncResult result);
    }
}
