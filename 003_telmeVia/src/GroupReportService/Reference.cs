namespace telmeVia.GroupReportService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoGroupReportService", ConfigurationName="GroupReportService.GroupReportService")]
    public interface GroupReportService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoGroupReportService/GroupReportService/GetGroupsReport", ReplyAction="eldaVoGroupReportService/GroupReportService/GetGroupsReportResponse")]
        System.IAsyncResult BeginGetGroupsReport(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> EndGetGroupsReport(System.IAsyncResult result);
    }
}
