namespace telmeVia.Auth {
    using System.Runtime.Serialization;
    using System;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoAuth", ConfigurationName="Auth.Auth")]
    public interface Auth {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoAuth/Auth/CheckPwd", ReplyAction="eldaVoAuth/Auth/CheckPwdResponse")]
        System.IAsyncResult BeginCheckPwd(string login, string pwd, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.Auth.PwdResult> EndCheckPwd(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserRole", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public enum UserRole : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotInited = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Admin = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Abonent = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Anonymous = 3,
    }
}
