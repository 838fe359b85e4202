namespace telmeVia.ImportEmployees {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ImportEmployeesClient : System.ServiceModel.ClientBase<ImportEmployees>, ImportEmployees {
        
        private System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate onBeginImportFrom1cTxtDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate onEndImportFrom1cTxtDelegate;
        
        private System.Threading.SendOrPostCallback onImportFrom1cTxtCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate onBeginImportFromCsvDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate onEndImportFromCsvDelegate;
        
        private System.Threading.SendOrPostCallback onImportFromCsvCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate onBeginPrepareImportFromCsvDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate onEndPrepareImportFromCsvDelegate;
        
        private System.Threading.SendOrPostCallback onPrepareImportFromCsvCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate onBeginAddPartToListDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate onEndAddPartToListDelegate;
        
        private System.Threading.SendOrPostCallback onAddPartToListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ImportEmployeesClient() {
        }
        
        public ImportEmployeesClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ImportEmployeesClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ImportEmployeesClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ImportEmployeesClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = ((System.ServiceModel.Channels.IHttpCookieContainerManager)(this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>()));
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = ((System.ServiceModel.Channels.IHttpCookieContainerManager)(this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>()));
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an Ht" +
                            "tpCookieContainerBindingElement.");
                }
            }
        }

        public event EventHandler<ImportFrom1cTxtCompletedEventArgs> ImportFrom1cTxtCompleted;

        public event EventHandler<ImportFromCsvCompletedEventArgs> ImportFromCsvCompleted;

        public event EventHandler<PrepareImportFromCsvCompletedEventArgs> PrepareImportFromCsvCompleted;

        public event EventHandler<AddPartToListCompletedEventArgs> AddPartToListCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportEmployees.BeginImportFrom1cTxt(string fileUniqueKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginImportFrom1cTxt(fileUniqueKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees> ImportEmployees.EndImportFrom1cTxt(System.IAsyncResult result) {
            return base.Channel.EndImportFrom1cTxt(result);
        }
        
        private System.IAsyncResult OnBeginImportFrom1cTxt(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string fileUniqueKey = ((string)(inValues[0]));
            return ((ImportEmployees)(this)).BeginImportFrom1cTxt(fileUniqueKey, callback, asyncState);
        }
        
        private object[] OnEndImportFrom1cTxt(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees> retVal = ((ImportEmployees)(this)).EndImportFrom1cTxt(result);
            return new object[] {
                    retVal};
        }
        
        private void OnImportFrom1cTxtCompleted(object state) {
            if ((this.ImportFrom1cTxtCompleted != null)) {
                System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs)(state));
                this.ImportFrom1cTxtCompleted(this, new ImportFrom1cTxtCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ImportFrom1cTxtAsync(string fileUniqueKey) {
            this.ImportFrom1cTxtAsync(fileUniqueKey, null);
        }
        
        public void ImportFrom1cTxtAsync(string fileUniqueKey, object userState) {
            if ((this.onBeginImportFrom1cTxtDelegate == null)) {
                this.onBeginImportFrom1cTxtDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate(this.OnBeginImportFrom1cTxt);
            }
            if ((this.onEndImportFrom1cTxtDelegate == null)) {
                this.onEndImportFrom1cTxtDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate(this.OnEndImportFrom1cTxt);
            }
            if ((this.onImportFrom1cTxtCompletedDelegate == null)) {
                this.onImportFrom1cTxtCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnImportFrom1cTxtCompleted);
            }
            base.InvokeAsync(this.onBeginImportFrom1cTxtDelegate, new object[] {
                        fileUniqueKey}, this.onEndImportFrom1cTxtDelegate, this.onImportFrom1cTxtCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportEmployees.BeginImportFromCsv(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginImportFromCsv(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees> ImportEmployees.EndImportFromCsv(System.IAsyncResult result) {
            return base.Channel.EndImportFromCsv(result);
        }
        
        private System.IAsyncResult OnBeginImportFromCsv(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ImportEmployees)(this)).BeginImportFromCsv(callback, asyncState);
        }
        
        private object[] OnEndImportFromCsv(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees> retVal = ((ImportEmployees)(this)).EndImportFromCsv(result);
            return new object[] {
                    retVal};
        }
        
        private void OnImportFromCsvCompleted(object state) {
            if ((this.ImportFromCsvCompleted != null)) {
                System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs)(state));
                this.ImportFromCsvCompleted(this, new ImportFromCsvCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ImportFromCsvAsync() {
            this.ImportFromCsvAsync(null);
        }
        
        public void ImportFromCsvAsync(object userState) {
            if ((this.onBeginImportFromCsvDelegate == null)) {
                this.onBeginImportFromCsvDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate(this.OnBeginImportFromCsv);
            }
            if ((this.onEndImportFromCsvDelegate == null)) {
                this.onEndImportFromCsvDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate(this.OnEndImportFromCsv);
            }
            if ((this.onImportFromCsvCompletedDelegate == null)) {
                this.onImportFromCsvCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnImportFromCsvCompleted);
            }
            base.InvokeAsync(this.onBeginImportFromCsvDelegate, null, this.onEndImportFromCsvDelegate, this.onImportFromCsvCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportEmployees.BeginPrepareImportFromCsv(int numberItems, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPrepareImportFromCsv(numberItems, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> ImportEmployees.EndPrepareImportFromCsv(System.IAsyncResult result) {
            return base.Channel.EndPrepareImportFromCsv(result);
        }
        
        private System.IAsyncResult OnBeginPrepareImportFromCsv(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int numberItems = ((int)(inValues[0]));
            return ((ImportEmployees)(this)).BeginPrepareImportFromCsv(numberItems, callback, asyncState);
        }
        
        private object[] OnEndPrepareImportFromCsv(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((ImportEmployees)(this)).EndPrepareImportFromCsv(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPrepareImportFromCsvCompleted(object state) {
            if ((this.PrepareImportFromCsvCompleted != null)) {
                System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs)(state));
                this.PrepareImportFromCsvCompleted(this, new PrepareImportFromCsvCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PrepareImportFromCsvAsync(int numberItems) {
            this.PrepareImportFromCsvAsync(numberItems, null);
        }
        
        public void PrepareImportFromCsvAsync(int numberItems, object userState) {
            if ((this.onBeginPrepareImportFromCsvDelegate == null)) {
                this.onBeginPrepareImportFromCsvDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate(this.OnBeginPrepareImportFromCsv);
            }
            if ((this.onEndPrepareImportFromCsvDelegate == null)) {
                this.onEndPrepareImportFromCsvDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate(this.OnEndPrepareImportFromCsv);
            }
            if ((this.onPrepareImportFromCsvCompletedDelegate == null)) {
                this.onPrepareImportFromCsvCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPrepareImportFromCsvCompleted);
            }
            base.InvokeAsync(this.onBeginPrepareImportFromCsvDelegate, new object[] {
                        numberItems}, this.onEndPrepareImportFromCsvDelegate, this.onPrepareImportFromCsvCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportEmployees.BeginAddPartToList(System.Collections.ObjectModel.ObservableCollection<ImportEmployeesReport> listEmployees, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddPartToList(listEmployees, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> ImportEmployees.EndAddPartToList(System.IAsyncResult result) {
            return base.Channel.EndAddPartToList(result);
        }
        
        private System.IAsyncResult OnBeginAddPartToList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<ImportEmployeesReport> listEmployees = ((System.Collections.ObjectModel.ObservableCollection<ImportEmployeesReport>)(inValues[0]));
            return ((ImportEmployees)(this)).BeginAddPartToList(listEmployees, callback, asyncState);
        }
        
        private object[] OnEndAddPartToList(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((ImportEmployees)(this)).EndAddPartToList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddPartToListCompleted(object state) {
            if ((this.AddPartToListCompleted != null)) {
                System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs)(state));
                this.AddPartToListCompleted(this, new AddPartToListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddPartToListAsync(System.Collections.ObjectModel.ObservableCollection<ImportEmployeesReport> listEmployees) {
            this.AddPartToListAsync(listEmployees, null);
        }
        
        public void AddPartToListAsync(System.Collections.ObjectModel.ObservableCollection<ImportEmployeesReport> listEmployees, object userState) {
            if ((this.onBeginAddPartToListDelegate == null)) {
                this.onBeginAddPartToListDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate(this.OnBeginAddPartToList);
            }
            if ((this.onEndAddPartToListDelegate == null)) {
                this.onEndAddPartToListDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate(this.OnEndAddPartToList);
            }
            if ((this.onAddPartToListCompletedDelegate == null)) {
                this.onAddPartToListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddPartToListCompleted);
            }
            base.InvokeAsync(this.onBeginAddPartToListDelegate, new object[] {
                        listEmployees}, this.onEndAddPartToListDelegate, this.onAddPartToListCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportEmployees>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<ImportEmployees>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override ImportEmployees CreateChannel() {
            return new ImportEmployeesClientChannel(this);
        }
        
        private static ImportEmployeesClient GetServiceClient() {
            ImportEmployeesClient client = new ImportEmployeesClient("CustomBinding_ImportEmployees", ServiceUtils.RootRelativeAppUrl + "ImportEmployees.svc");
            return client;
        }
        
        internal static void ProcessImportFromCsv(ServiceData<ImportEmployeesClient, ImportFromCsvCompletedEventArgs> serviceData) {
            ImportEmployeesClient service = GetServiceClient();
            var processor = new ServiceProcessor<ImportEmployeesClient, ImportFromCsvCompletedEventArgs>(serviceData, service);
            service.ImportFromCsvCompleted += processor.ServiceCompletedEventHandler;
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessImportFrom1cTxt(ServiceData<ImportEmployeesClient, ImportFrom1cTxtCompletedEventArgs> serviceData) {
            ImportEmployeesClient service = GetServiceClient();
            var processor = new ServiceProcessor<ImportEmployeesClient, ImportFrom1cTxtCompletedEventArgs>(serviceData, service);
            service.ImportFrom1cTxtCompleted += processor.ServiceCompletedEventHandler;
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessPrepareImportFromCsv(ServiceData<ImportEmployeesClient, System.ComponentModel.AsyncCompletedEventArgs> serviceData) {
            ImportEmployeesClient service = GetServiceClient();
            var processor = new ServiceProcessor<ImportEmployeesClient, System.ComponentModel.AsyncCompletedEventArgs>(serviceData, service);
            service.PrepareImportFromCsvCompleted += processor.ServiceCompletedEventHandler;
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessAddPartToList(ServiceData<ImportEmployeesClient, AddPartToListCompletedEventArgs> serviceData) {
            ImportEmployeesClient service = GetServiceClient();
            var processor = new ServiceProcessor<ImportEmployeesClient, AddPartToListCompletedEventArgs>(serviceData, service);
            service.AddPartToListCompleted += processor.ServiceCompletedEventHandler;
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        private class ImportEmployeesClientChannel : System.ServiceModel.ClientBase<ImportEmployees>.ChannelBase<ImportEmployees>, ImportEmployees {
            
            public ImportEmployeesClientChannel(System.ServiceModel.ClientBase<ImportEmployees> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginImportFrom1cTxt(string fileUniqueKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = fileUniqueKey;
                System.IAsyncResult _result = base.BeginInvoke("ImportFrom1cTxt", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees> EndImportFrom1cTxt(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees> _result = ((CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees>)(base.EndInvoke("ImportFrom1cTxt", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginImportFromCsv(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("ImportFromCsv", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees> EndImportFromCsv(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees> _result = ((CrossCompileSharing.Data.ServiceResult<ImportEmployeesResultImportEmployees>)(base.EndInvoke("ImportFromCsv", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginPrepareImportFromCsv(int numberItems, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = numberItems;
                System.IAsyncResult _result = base.BeginInvoke("PrepareImportFromCsv", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndPrepareImportFromCsv(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("PrepareImportFromCsv", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddPartToList(System.Collections.ObjectModel.ObservableCollection<ImportEmployeesReport> listEmployees, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = listEmployees;
                System.IAsyncResult _result = base.BeginInvoke("AddPartToList", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndAddPartToList(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("AddPartToList", _args, result)));
                return _result;
            }
        }
    }
}
