namespace telmeVia.MainServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoServices", ConfigurationName="MainServiceReference.MainService")]
    public interface MainService {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/MainService/TestLog", ReplyAction="eldaVoServices/MainService/TestLogResponse")]
        System.IAsyncResult BeginTestLog(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndTestLog(System.IAsyncResult result);
    }
}
