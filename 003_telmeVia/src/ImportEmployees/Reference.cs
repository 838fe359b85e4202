namespace telmeVia.ImportEmployees {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="ImportEmployees.ImportEmployees")]
    public interface ImportEmployees {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ImportEmployees/ImportFrom1cTxt", ReplyAction="urn:ImportEmployees/ImportFrom1cTxtResponse")]
        System.IAsyncResult BeginImportFrom1cTxt(string fileUniqueKey, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.ImportEmployees.ImportEmployeesResultImportEmployees> EndImportFrom1cTxt(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ImportEmployees/ImportFromCsv", ReplyAction="urn:ImportEmployees/ImportFromCsvResponse")]
        System.IAsyncResult BeginImportFromCsv(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.ImportEmployees.ImportEmployeesResultImportEmployees> EndImportFromCsv(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ImportEmployees/PrepareImportFromCsv", ReplyAction="urn:ImportEmployees/PrepareImportFromCsvResponse")]
        System.IAsyncResult BeginPrepareImportFromCsv(int numberItems, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndPrepareImportFromCsv(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ImportEmployees/AddPartToList", ReplyAction="urn:ImportEmployees/AddPartToListResponse")]
        System.IAsyncResult BeginAddPartToList(System.Collections.ObjectModel.ObservableCollection<ImportEmployeesReport> listEmployees, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndAddPartToList(System.IAsyncResult result);
    }
}
