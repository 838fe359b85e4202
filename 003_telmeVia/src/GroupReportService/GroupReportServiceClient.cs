namespace telmeVia.GroupReportService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GroupReportServiceClient : System.ServiceModel.ClientBase<GroupReportService>, GroupReportService {
        
        private System.ServiceModel.ClientBase<GroupReportService>.BeginOperationDelegate onBeginGetGroupsReportDelegate;
        
        private System.ServiceModel.ClientBase<GroupReportService>.EndOperationDelegate onEndGetGroupsReportDelegate;
        
        private System.Threading.SendOrPostCallback onGetGroupsReportCompletedDelegate;
        
        private static GroupReportServiceClient GetServiceClient() {
            GroupReportServiceClient client = new GroupReportServiceClient("CustomBinding_GroupReportService", ServiceUtils.RootRelativeAppUrl + "GroupReportService.svc");
            return client;
        }
        
        internal static void ProcessGetGroupsReport(ServiceData<GroupReportServiceClient, GetGroupsReportCompletedEventArgs> serviceData) {
            GroupReportServiceClient client = GetServiceClient();
            ServiceProcessor<GroupReportServiceClient, GetGroupsReportCompletedEventArgs> serviceProcessor = new ServiceProcessor<GroupReportServiceClient, GetGroupsReportCompletedEventArgs>(serviceData, client);
            client.GetGroupsReportCompleted += new System.EventHandler<GetGroupsReportCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public GroupReportServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public event System.EventHandler<GetGroupsReportCompletedEventArgs> GetGroupsReportCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult GroupReportService.BeginGetGroupsReport(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGroupsReport(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> GroupReportService.EndGetGroupsReport(System.IAsyncResult result) {
            return base.Channel.EndGetGroupsReport(result);
        }
        
        private System.IAsyncResult OnBeginGetGroupsReport(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((GroupReportService)(this)).BeginGetGroupsReport(callback, asyncState);
        }
        
        private object[] OnEndGetGroupsReport(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> retVal = ((GroupReportService)(this)).EndGetGroupsReport(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetGroupsReportCompleted(object state) {
            if ((this.GetGroupsReportCompleted != null)) {
                System.ServiceModel.ClientBase<GroupReportService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<GroupReportService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetGroupsReportCompleted(this, new GetGroupsReportCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetGroupsReportAsync() {
            this.GetGroupsReportAsync(null);
        }
        
        public void GetGroupsReportAsync(object userState) {
            if ((this.onBeginGetGroupsReportDelegate == null)) {
                this.onBeginGetGroupsReportDelegate = new System.ServiceModel.ClientBase<GroupReportService>.BeginOperationDelegate(this.OnBeginGetGroupsReport);
            }
            if ((this.onEndGetGroupsReportDelegate == null)) {
                this.onEndGetGroupsReportDelegate = new System.ServiceModel.ClientBase<GroupReportService>.EndOperationDelegate(this.OnEndGetGroupsReport);
            }
            if ((this.onGetGroupsReportCompletedDelegate == null)) {
                this.onGetGroupsReportCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGroupsReportCompleted);
            }
            base.InvokeAsync(this.onBeginGetGroupsReportDelegate, null, this.onEndGetGroupsReportDelegate, this.onGetGroupsReportCompletedDelegate, userState);
        }
        
        protected override GroupReportService CreateChannel() {
            return new GroupReportServiceClientChannel(this);
        }
        
        private class GroupReportServiceClientChannel : System.ServiceModel.ClientBase<GroupReportService>.ChannelBase<GroupReportService>, GroupReportService {
            
            public GroupReportServiceClientChannel(System.ServiceModel.ClientBase<GroupReportService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetGroupsReport(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetGroupsReport", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> EndGetGroupsReport(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.GroupReport>>)(base.EndInvoke("GetGroupsReport", _args, result)));
                return _result;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetGroupsReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetGroupsReportCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
