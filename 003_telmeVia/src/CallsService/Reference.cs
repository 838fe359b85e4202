namespace telmeVia.CallsService {
    [System.Runtime.Serialization.DataContractAttribute(Name="Calls.FilterBy", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CallsFilterBy : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInited = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Phone = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Abonent = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Calls.ViewModFor", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum CallsViewModFor : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInited = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Date = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Period = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoCallService", ConfigurationName="CallsService.CallsService")]
    public interface CallsService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoCallService/CallsService/GetCalls", ReplyAction="eldaVoCallService/CallsService/GetCallsResponse")]
        System.IAsyncResult BeginGetCalls(System.Nullable<System.DateTime> period, string filter, telmeVia.CallsService.CallsFilterBy filterBy, string phoneBFilter, telmeVia.CallsService.CallsViewModFor viewModFor, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Call>> EndGetCalls(System.IAsyncResult result);
    }
}
