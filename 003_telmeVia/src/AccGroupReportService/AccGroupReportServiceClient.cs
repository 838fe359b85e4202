namespace telmeVia.AccGroupReportService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AccGroupReportServiceClient : System.ServiceModel.ClientBase<AccGroupReportService>, AccGroupReportService {
        
        private System.ServiceModel.ClientBase<AccGroupReportService>.BeginOperationDelegate onBeginGetAccGroupsReportDelegate;
        
        private System.ServiceModel.ClientBase<AccGroupReportService>.EndOperationDelegate onEndGetAccGroupsReportDelegate;
        
        private System.Threading.SendOrPostCallback onGetAccGroupsReportCompletedDelegate;
        
        private static AccGroupReportServiceClient GetServiceClient() {
            AccGroupReportServiceClient client = new AccGroupReportServiceClient("CustomBinding_AccGroupReportService", ServiceUtils.RootRelativeAppUrl + "AccGroupReportService.svc");
            return client;
        }
        
        internal static void ProcessGetAccGroupsReport(ServiceData<AccGroupReportServiceClient, GetAccGroupsReportCompletedEventArgs> serviceData) {
            AccGroupReportServiceClient client = GetServiceClient();
            ServiceProcessor<AccGroupReportServiceClient, GetAccGroupsReportCompletedEventArgs> serviceProcessor = new ServiceProcessor<AccGroupReportServiceClient, GetAccGroupsReportCompletedEventArgs>(serviceData, client);
            client.GetAccGroupsReportCompleted += new System.EventHandler<GetAccGroupsReportCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public AccGroupReportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public event System.EventHandler<GetAccGroupsReportCompletedEventArgs> GetAccGroupsReportCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AccGroupReportService.BeginGetAccGroupsReport(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAccGroupsReport(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> AccGroupReportService.EndGetAccGroupsReport(System.IAsyncResult result) {
            return base.Channel.EndGetAccGroupsReport(result);
        }
        
        private System.IAsyncResult OnBeginGetAccGroupsReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((AccGroupReportService)(this)).BeginGetAccGroupsReport(callback, asyncState);
        }
        
        private object[] OnEndGetAccGroupsReport(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> retVal = ((AccGroupReportService)(this)).EndGetAccGroupsReport(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAccGroupsReportCompleted(object state) {
            if ((this.GetAccGroupsReportCompleted != null)) {
                System.ServiceModel.ClientBase<AccGroupReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<AccGroupReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAccGroupsReportCompleted(this, new GetAccGroupsReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAccGroupsReportAsync() {
            this.GetAccGroupsReportAsync(null);
        }
        
        public void GetAccGroupsReportAsync(object userState) {
            if ((this.onBeginGetAccGroupsReportDelegate == null)) {
                this.onBeginGetAccGroupsReportDelegate = new System.ServiceModel.ClientBase<AccGroupReportService>.BeginOperationDelegate(this.OnBeginGetAccGroupsReport);
            }
            if ((this.onEndGetAccGroupsReportDelegate == null)) {
                this.onEndGetAccGroupsReportDelegate = new System.ServiceModel.ClientBase<AccGroupReportService>.EndOperationDelegate(this.OnEndGetAccGroupsReport);
            }
            if ((this.onGetAccGroupsReportCompletedDelegate == null)) {
                this.onGetAccGroupsReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAccGroupsReportCompleted);
            }
            base.InvokeAsync(this.onBeginGetAccGroupsReportDelegate, null, this.onEndGetAccGroupsReportDelegate, this.onGetAccGroupsReportCompletedDelegate, userState);
        }
        
        protected override AccGroupReportService CreateChannel() {
            return new AccGroupReportServiceClientChannel(this);
        }
        
        private class AccGroupReportServiceClientChannel : System.ServiceModel.ClientBase<AccGroupReportService>.ChannelBase<AccGroupReportService>, AccGroupReportService {
            
            public AccGroupReportServiceClientChannel(System.ServiceModel.ClientBase<AccGroupReportService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetAccGroupsReport(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAccGroupsReport", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> EndGetAccGroupsReport(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>>)(base.EndInvoke("GetAccGroupsReport", _args, result)));
                return _result;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetAccGroupsReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAccGroupsReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>>)(this.results[0]));
            }
        }
    }
}
