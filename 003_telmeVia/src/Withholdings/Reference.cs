namespace telmeVia.Withholdings {
    using System;
    using System.Collections.ObjectModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVo", ConfigurationName="Withholdings.Withholdings")]
    public interface Withholdings {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVo/Withholdings/GetAllWithholdingsByPeriod", ReplyAction="eldaVo/Withholdings/GetAllWithholdingsByPeriodResponse")]
        System.IAsyncResult BeginGetAllWithholdingsByPeriod(System.DateTime period, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.Withholdings.Withholding>> EndGetAllWithholdingsByPeriod(System.IAsyncResult result);
    }
}
