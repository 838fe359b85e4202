namespace telmeVia.MainServiceReference {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class MainServiceClient : System.ServiceModel.ClientBase<MainService>, MainService {
        
        private System.ServiceModel.ClientBase<MainService>.BeginOperationDelegate onBeginTestLogDelegate;
        
        private System.ServiceModel.ClientBase<MainService>.EndOperationDelegate onEndTestLogDelegate;
        
        private System.Threading.SendOrPostCallback onTestLogCompletedDelegate;
        
        private static MainServiceClient GetServiceClient() {
            MainServiceClient client = new MainServiceClient("CustomBinding_MainService", ServiceUtils.RootRelativeAppUrl + "MainService.svc");
            return client;
        }
        
        internal static void ProcessTestLog(ServiceData<MainServiceClient, System.ComponentModel.AsyncCompletedEventArgs> serviceData) {
            MainServiceClient client = GetServiceClient();
            ServiceProcessor<MainServiceClient, System.ComponentModel.AsyncCompletedEventArgs> serviceProcessor = new ServiceProcessor<MainServiceClient, System.ComponentModel.AsyncCompletedEventArgs>(serviceData, client);
            client.TestLogCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public MainServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public event System.EventHandler<TestLogCompletedEventArgs> TestLogCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MainService.BeginTestLog(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTestLog(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> MainService.EndTestLog(System.IAsyncResult result) {
            return base.Channel.EndTestLog(result);
        }
        
        private System.IAsyncResult OnBeginTestLog(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((MainService)(this)).BeginTestLog(callback, asyncState);
        }
        
        private object[] OnEndTestLog(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((MainService)(this)).EndTestLog(result);
            return new object[] {
                    retVal};
        }
        
        private void OnTestLogCompleted(object state) {
            if ((this.TestLogCompleted != null)) {
                System.ServiceModel.ClientBase<MainService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<MainService>.InvokeAsyncCompletedEventArgs)(state));
                this.TestLogCompleted(this, new TestLogCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void TestLogAsync() {
            this.TestLogAsync(null);
        }
        
        public void TestLogAsync(object userState) {
            if ((this.onBeginTestLogDelegate == null)) {
                this.onBeginTestLogDelegate = new System.ServiceModel.ClientBase<MainService>.BeginOperationDelegate(this.OnBeginTestLog);
            }
            if ((this.onEndTestLogDelegate == null)) {
                this.onEndTestLogDelegate = new System.ServiceModel.ClientBase<MainService>.EndOperationDelegate(this.OnEndTestLog);
            }
            if ((this.onTestLogCompletedDelegate == null)) {
                this.onTestLogCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTestLogCompleted);
            }
            base.InvokeAsync(this.onBeginTestLogDelegate, null, this.onEndTestLogDelegate, this.onTestLogCompletedDelegate, userState);
        }
        
        protected override MainService CreateChannel() {
            return new MainServiceClientChannel(this);
        }
        
        private class MainServiceClientChannel : System.ServiceModel.ClientBase<MainService>.ChannelBase<MainService>, MainService {
            
            public MainServiceClientChannel(System.ServiceModel.ClientBase<MainService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginTestLog(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("TestLog", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndTestLog(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("TestLog", _args, result)));
                return _result;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TestLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public TestLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<bool> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<bool>)(this.results[0]));
            }
        }
    }
}
