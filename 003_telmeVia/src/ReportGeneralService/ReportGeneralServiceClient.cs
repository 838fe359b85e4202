namespace telmeVia.ReportGeneralService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReportGeneralServiceClient : System.ServiceModel.ClientBase<ReportGeneralService>, ReportGeneralService {
        
        private System.ServiceModel.ClientBase<ReportGeneralService>.BeginOperationDelegate onBeginGetReportGeneralDelegate;
        
        private System.ServiceModel.ClientBase<ReportGeneralService>.EndOperationDelegate onEndGetReportGeneralDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportGeneralCompletedDelegate;
        
        private static ReportGeneralServiceClient GetServiceClient() {
            ReportGeneralServiceClient client = new ReportGeneralServiceClient("CustomBinding_ReportGeneralService", ServiceUtils.RootRelativeAppUrl + "ReportGeneralService.svc");
            return client;
        }
        
        internal static void ProcessGetReportGeneral(ServiceData<ReportGeneralServiceClient, GetReportGeneralCompletedEventArgs> serviceData) {
            ReportGeneralServiceClient client = GetServiceClient();
            ServiceProcessor<ReportGeneralServiceClient, GetReportGeneralCompletedEventArgs> serviceProcessor = new ServiceProcessor<ReportGeneralServiceClient, GetReportGeneralCompletedEventArgs>(serviceData, client);
            client.GetReportGeneralCompleted += new System.EventHandler<GetReportGeneralCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public ReportGeneralServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public event System.EventHandler<GetReportGeneralCompletedEventArgs> GetReportGeneralCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportGeneralService.BeginGetReportGeneral(System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportGeneral(startPeriod, endPeriod, listColumns, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<telmeVia.ReportGeneralService.ReportByEmp> ReportGeneralService.EndGetReportGeneral(System.IAsyncResult result) {
            return base.Channel.EndGetReportGeneral(result);
        }
        
        private System.IAsyncResult OnBeginGetReportGeneral(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<System.DateTime> startPeriod = ((System.Nullable<System.DateTime>)(inValues[0]));
            System.Nullable<System.DateTime> endPeriod = ((System.Nullable<System.DateTime>)(inValues[1]));
            System.Collections.Generic.Dictionary<string, string> listColumns = ((System.Collections.Generic.Dictionary<string, string>)(inValues[2]));
            return ((ReportGeneralService)(this)).BeginGetReportGeneral(startPeriod, endPeriod, listColumns, callback, asyncState);
        }
        
        private object[] OnEndGetReportGeneral(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<telmeVia.ReportGeneralService.ReportByEmp> retVal = ((ReportGeneralService)(this)).EndGetReportGeneral(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetReportGeneralCompleted(object state) {
            if ((this.GetReportGeneralCompleted != null)) {
                System.ServiceModel.ClientBase<ReportGeneralService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportGeneralService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportGeneralCompleted(this, new GetReportGeneralCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportGeneralAsync(System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns) {
            this.GetReportGeneralAsync(startPeriod, endPeriod, listColumns, null);
        }
        
        public void GetReportGeneralAsync(System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns, object userState) {
            if ((this.onBeginGetReportGeneralDelegate == null)) {
                this.onBeginGetReportGeneralDelegate = new System.ServiceModel.ClientBase<ReportGeneralService>.BeginOperationDelegate(this.OnBeginGetReportGeneral);
            }
            if ((this.onEndGetReportGeneralDelegate == null)) {
                this.onEndGetReportGeneralDelegate = new System.ServiceModel.ClientBase<ReportGeneralService>.EndOperationDelegate(this.OnEndGetReportGeneral);
            }
            if ((this.onGetReportGeneralCompletedDelegate == null)) {
                this.onGetReportGeneralCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportGeneralCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportGeneralDelegate, new object[] {
                        startPeriod,
                        endPeriod,
                        listColumns}, this.onEndGetReportGeneralDelegate, this.onGetReportGeneralCompletedDelegate, userState);
        }
        
        protected override ReportGeneralService CreateChannel() {
            return new ReportGeneralServiceClientChannel(this);
        }
        
        private class ReportGeneralServiceClientChannel : System.ServiceModel.ClientBase<ReportGeneralService>.ChannelBase<ReportGeneralService>, ReportGeneralService {
            
            public ReportGeneralServiceClientChannel(System.ServiceModel.ClientBase<ReportGeneralService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetReportGeneral(System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = startPeriod;
                _args[1] = endPeriod;
                _args[2] = listColumns;
                System.IAsyncResult _result = base.BeginInvoke("GetReportGeneral", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<telmeVia.ReportGeneralService.ReportByEmp> EndGetReportGeneral(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<telmeVia.ReportGeneralService.ReportByEmp> _result = ((CrossCompileSharing.Data.ServiceResult<telmeVia.ReportGeneralService.ReportByEmp>)(base.EndInvoke("GetReportGeneral", _args, result)));
                return _result;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetReportGeneralCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetReportGeneralCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<telmeVia.ReportGeneralService.ReportByEmp> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<telmeVia.ReportGeneralService.ReportByEmp>)(this.results[0]));
            }
        }
    }
}
