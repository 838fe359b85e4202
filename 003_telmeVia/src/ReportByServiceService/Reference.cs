namespace telmeVia.ReportByServiceService {
    using System;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoReportByEmpService", ConfigurationName="ReportByServiceService.ReportByServiceService")]
    public interface ReportByServiceService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoReportByEmpService/ReportByServiceService/GetReportByService", ReplyAction="eldaVoReportByEmpService/ReportByServiceService/GetReportByServiceResponse")]
        System.IAsyncResult BeginGetReportByService(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<long> serviceID, System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.ReportByServiceService.ReportByEmp> EndGetReportByService(System.IAsyncResult result);
    }
}
