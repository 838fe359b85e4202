namespace telmeVia.ServiceReportService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceReport", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class ServiceReport : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private string NameField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ServiceReportServiceClient : System.ServiceModel.ClientBase<ServiceReportService>, ServiceReportService {
        
        private System.ServiceModel.ClientBase<ServiceReportService>.BeginOperationDelegate onBeginGetServicesReportDelegate;
        
        private System.ServiceModel.ClientBase<ServiceReportService>.EndOperationDelegate onEndGetServicesReportDelegate;
        
        private System.Threading.SendOrPostCallback onGetServicesReportCompletedDelegate;
        
        private static ServiceReportServiceClient GetServiceClient() {
            ServiceReportServiceClient client = new ServiceReportServiceClient("CustomBinding_ServiceReportService", ServiceUtils.RootRelativeAppUrl + "ServiceReportService.svc");
            return client;
        }
        
        internal static void ProcessGetServicesReport(ServiceData<ServiceReportServiceClient, GetServicesReportCompletedEventArgs> serviceData) {
            ServiceReportServiceClient client = GetServiceClient();
            ServiceProcessor<ServiceReportServiceClient, GetServicesReportCompletedEventArgs> serviceProcessor = new ServiceProcessor<ServiceReportServiceClient, GetServicesReportCompletedEventArgs>(serviceData, client);
            client.GetServicesReportCompleted += new System.EventHandler<GetServicesReportCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public ServiceReportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public event System.EventHandler<GetServicesReportCompletedEventArgs> GetServicesReportCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ServiceReportService.BeginGetServicesReport(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetServicesReport(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.ServiceReportService.ServiceReport>> ServiceReportService.EndGetServicesReport(System.IAsyncResult result) {
            return base.Channel.EndGetServicesReport(result);
        }
        
        private System.IAsyncResult OnBeginGetServicesReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ServiceReportService)(this)).BeginGetServicesReport(callback, asyncState);
        }
        
        private object[] OnEndGetServicesReport(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.ServiceReportService.ServiceReport>> retVal = ((ServiceReportService)(this)).EndGetServicesReport(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetServicesReportCompleted(object state) {
            if ((this.GetServicesReportCompleted != null)) {
                System.ServiceModel.ClientBase<ServiceReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ServiceReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetServicesReportCompleted(this, new GetServicesReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetServicesReportAsync() {
            this.GetServicesReportAsync(null);
        }
        
        public void GetServicesReportAsync(object userState) {
            if ((this.onBeginGetServicesReportDelegate == null)) {
                this.onBeginGetServicesReportDelegate = new System.ServiceModel.ClientBase<ServiceReportService>.BeginOperationDelegate(this.OnBeginGetServicesReport);
            }
            if ((this.onEndGetServicesReportDelegate == null)) {
                this.onEndGetServicesReportDelegate = new System.ServiceModel.ClientBase<ServiceReportService>.EndOperationDelegate(this.OnEndGetServicesReport);
            }
            if ((this.onGetServicesReportCompletedDelegate == null)) {
                this.onGetServicesReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetServicesReportCompleted);
            }
            base.InvokeAsync(this.onBeginGetServicesReportDelegate, null, this.onEndGetServicesReportDelegate, this.onGetServicesReportCompletedDelegate, userState);
        }
        
        protected override ServiceReportService CreateChannel() {
            return new ServiceReportServiceClientChannel(this);
        }
        
        private class ServiceReportServiceClientChannel : System.ServiceModel.ClientBase<ServiceReportService>.ChannelBase<ServiceReportService>, ServiceReportService {
            
            public ServiceReportServiceClientChannel(System.ServiceModel.ClientBase<ServiceReportService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetServicesReport(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetServicesReport", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.ServiceReportService.ServiceReport>> EndGetServicesReport(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.ServiceReportService.ServiceReport>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.ServiceReportService.ServiceReport>>)(base.EndInvoke("GetServicesReport", _args, result)));
                return _result;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetServicesReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetServicesReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.ServiceReportService.ServiceReport>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.ServiceReportService.ServiceReport>>)(this.results[0]));
            }
        }
    }
}
