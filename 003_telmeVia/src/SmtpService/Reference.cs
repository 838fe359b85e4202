namespace telmeVia.SmtpService {
    using System.Runtime.Serialization;
    using System;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Calls.ViewModFor", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public enum CallsViewModFor : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInited = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Date = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Period = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="SmtpService.SmtpService")]
    public interface SmtpService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:SmtpService/PostBills", ReplyAction="urn:SmtpService/PostBillsResponse")]
        System.IAsyncResult BeginPostBills(System.Collections.ObjectModel.ObservableCollection<telmeVia.SmtpService.Abonent> abonents, System.DateTime period, string stateKey, bool useCostsForServices, bool useSubtotal, bool useDetalization, telmeVia.SmtpService.CallsViewModFor viewModFor, telmeVia.SmtpService.SmtpParameters smtpParameters, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.SmtpService.PostResult>> EndPostBills(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:SmtpService/GetPercent", ReplyAction="urn:SmtpService/GetPercentResponse")]
        System.IAsyncResult BeginGetPercent(string stateKey, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<int> EndGetPercent(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:SmtpService/TerminatePostBills", ReplyAction="urn:SmtpService/TerminatePostBillsResponse")]
        System.IAsyncResult BeginTerminatePostBills(string stateKey, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndTerminatePostBills(System.IAsyncResult result);
    }
}
