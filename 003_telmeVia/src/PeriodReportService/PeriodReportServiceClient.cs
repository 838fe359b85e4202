namespace telmeVia.PeriodReportService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PeriodReportServiceClient : System.ServiceModel.ClientBase<PeriodReportService>, PeriodReportService {
        
        private System.ServiceModel.ClientBase<PeriodReportService>.BeginOperationDelegate onBeginGetPeriodsReportDelegate;
        
        private System.ServiceModel.ClientBase<PeriodReportService>.EndOperationDelegate onEndGetPeriodsReportDelegate;
        
        private System.Threading.SendOrPostCallback onGetPeriodsReportCompletedDelegate;
        
        private static PeriodReportServiceClient GetServiceClient() {
            PeriodReportServiceClient client = new PeriodReportServiceClient("CustomBinding_PeriodReportService", ServiceUtils.RootRelativeAppUrl + "PeriodReportService.svc");
            return client;
        }
        
        internal static void ProcessGetPeriodsReport(ServiceData<PeriodReportServiceClient, GetPeriodsReportCompletedEventArgs> serviceData) {
            PeriodReportServiceClient client = GetServiceClient();
            ServiceProcessor<PeriodReportServiceClient, GetPeriodsReportCompletedEventArgs> serviceProcessor = new ServiceProcessor<PeriodReportServiceClient, GetPeriodsReportCompletedEventArgs>(serviceData, client);
            client.GetPeriodsReportCompleted += new System.EventHandler<GetPeriodsReportCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public PeriodReportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public event System.EventHandler<GetPeriodsReportCompletedEventArgs> GetPeriodsReportCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult PeriodReportService.BeginGetPeriodsReport(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPeriodsReport(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<PeriodReport>> PeriodReportService.EndGetPeriodsReport(System.IAsyncResult result) {
            return base.Channel.EndGetPeriodsReport(result);
        }
        
        private System.IAsyncResult OnBeginGetPeriodsReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((PeriodReportService)(this)).BeginGetPeriodsReport(callback, asyncState);
        }
        
        private object[] OnEndGetPeriodsReport(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<PeriodReport>> retVal = ((PeriodReportService)(this)).EndGetPeriodsReport(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPeriodsReportCompleted(object state) {
            if ((this.GetPeriodsReportCompleted != null)) {
                System.ServiceModel.ClientBase<PeriodReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<PeriodReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPeriodsReportCompleted(this, new GetPeriodsReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPeriodsReportAsync() {
            this.GetPeriodsReportAsync(null);
        }
        
        public void GetPeriodsReportAsync(object userState) {
            if ((this.onBeginGetPeriodsReportDelegate == null)) {
                this.onBeginGetPeriodsReportDelegate = new System.ServiceModel.ClientBase<PeriodReportService>.BeginOperationDelegate(this.OnBeginGetPeriodsReport);
            }
            if ((this.onEndGetPeriodsReportDelegate == null)) {
                this.onEndGetPeriodsReportDelegate = new System.ServiceModel.ClientBase<PeriodReportService>.EndOperationDelegate(this.OnEndGetPeriodsReport);
            }
            if ((this.onGetPeriodsReportCompletedDelegate == null)) {
                this.onGetPeriodsReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPeriodsReportCompleted);
            }
            base.InvokeAsync(this.onBeginGetPeriodsReportDelegate, null, this.onEndGetPeriodsReportDelegate, this.onGetPeriodsReportCompletedDelegate, userState);
        }
        
        protected override PeriodReportService CreateChannel() {
            return new PeriodReportServiceClientChannel(this);
        }
        
        private class PeriodReportServiceClientChannel : System.ServiceModel.ClientBase<PeriodReportService>.ChannelBase<PeriodReportService>, PeriodReportService {
            
            public PeriodReportServiceClientChannel(System.ServiceModel.ClientBase<PeriodReportService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetPeriodsReport(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetPeriodsReport", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<PeriodReport>> EndGetPeriodsReport(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<PeriodReport>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<PeriodReport>>)(base.EndInvoke("GetPeriodsReport", _args, result)));
                return _result;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPeriodsReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPeriodsReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<PeriodReport>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<PeriodReport>>)(this.results[0]));
            }
        }
    }
}
