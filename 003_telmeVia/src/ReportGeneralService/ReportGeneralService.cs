namespace telmeVia.ReportGeneralService {
    using System;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoReportGeneralService", ConfigurationName="ReportGeneralService.ReportGeneralService")]
    public interface ReportGeneralService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoReportGeneralService/ReportGeneralService/GetReportGeneral", ReplyAction="eldaVoReportGeneralService/ReportGeneralService/GetReportGeneralResponse")]
        System.IAsyncResult BeginGetReportGeneral(System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.ReportGeneralService.ReportByEmp> EndGetReportGeneral(System.IAsyncResult result);
    }
}
