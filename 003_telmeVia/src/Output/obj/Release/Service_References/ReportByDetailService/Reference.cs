namespace telmeVia.ReportByDetailService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoReportByDetailService", ConfigurationName="ReportByDetailService.ReportByDetailService")]
    public interface ReportByDetailService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoReportByDetailService/ReportByDetailService/GetReportByDetail", ReplyAction="eldaVoReportByDetailService/ReportByDetailService/GetReportByDetailResponse")]
        System.IAsyncResult BeginGetReportByDetail(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, string startTime, string endTime, string dayOfWeek, System.Nullable<bool> justWeekend, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<ReportByEmp> EndGetReportByDetail(System.IAsyncResult result);
    }
}
