namespace telmeVia.ReportByGroupService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoReportByGroupService", ConfigurationName="ReportByGroupService.ReportByGroupService")]
    public interface ReportByGroupService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoReportByGroupService/ReportByGroupService/GetReportGroup", ReplyAction="eldaVoReportByGroupService/ReportByGroupService/GetReportGroupResponse")]
        System.IAsyncResult BeginGetReportGroup(string accGroupID, System.Nullable<long> depGroupID, System.Nullable<long> serviceID, System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumn, bool groupLevel, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<ReportByEmp> EndGetReportGroup(System.IAsyncResult result);
    }
}
