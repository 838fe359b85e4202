namespace telmeVia.ReportByEmpService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoReportByEmpService", ConfigurationName="ReportByEmpService.ReportByEmpService")]
    public interface ReportByEmpService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoReportByEmpService/ReportByEmpService/GetReportByEmp", ReplyAction="eldaVoReportByEmpService/ReportByEmpService/GetReportByEmpResponse")]
        System.IAsyncResult BeginGetReportByEmp(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<long> serviceID, System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<ReportByEmp> EndGetReportByEmp(System.IAsyncResult result);
    }
}
