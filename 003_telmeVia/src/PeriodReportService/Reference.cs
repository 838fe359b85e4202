namespace telmeVia.PeriodReportService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoPeriodReportService", ConfigurationName="PeriodReportService.PeriodReportService")]
    public interface PeriodReportService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoPeriodReportService/PeriodReportService/GetPeriodsReport", ReplyAction="eldaVoPeriodReportService/PeriodReportService/GetPeriodsReportResponse")]
        System.IAsyncResult BeginGetPeriodsReport(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<PeriodReport>> EndGetPeriodsReport(System.IAsyncResult result);
    }
}
