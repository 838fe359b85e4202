namespace telmeVia.ReportByEmpService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ReportByEmpServiceClient : System.ServiceModel.ClientBase<ReportByEmpService>, ReportByEmpService {
        
        private System.ServiceModel.ClientBase<ReportByEmpService>.BeginOperationDelegate onBeginGetReportByEmpDelegate;
        
        private System.ServiceModel.ClientBase<ReportByEmpService>.EndOperationDelegate onEndGetReportByEmpDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportByEmpCompletedDelegate;
        
        private static ReportByEmpServiceClient GetServiceClient() {
            ReportByEmpServiceClient client = new ReportByEmpServiceClient("CustomBinding_ReportByEmpService", ServiceUtils.RootRelativeAppUrl + "ReportByEmpService.svc");
            return client;
        }
        
        internal static void ProcessGetReportByEmp(ServiceData<ReportByEmpServiceClient, GetReportByEmpCompletedEventArgs> serviceData) {
            ReportByEmpServiceClient client = GetServiceClient();
            ServiceProcessor<ReportByEmpServiceClient, GetReportByEmpCompletedEventArgs> serviceProcessor = new ServiceProcessor<ReportByEmpServiceClient, GetReportByEmpCompletedEventArgs>(serviceData, client);
            client.GetReportByEmpCompleted += new System.EventHandler<GetReportByEmpCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public ReportByEmpServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public event System.EventHandler<GetReportByEmpCompletedEventArgs> GetReportByEmpCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportByEmpService.BeginGetReportByEmp(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<long> serviceID, System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportByEmp(depGroupID, accGroupID, subsID, serviceID, startPeriod, endPeriod, listColumns, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<ReportByEmp> ReportByEmpService.EndGetReportByEmp(System.IAsyncResult result) {
            return base.Channel.EndGetReportByEmp(result);
        }
        
        private System.IAsyncResult OnBeginGetReportByEmp(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<long> depGroupID = ((System.Nullable<long>)(inValues[0]));
            string accGroupID = ((string)(inValues[1]));
            System.Nullable<long> subsID = ((System.Nullable<long>)(inValues[2]));
            System.Nullable<long> serviceID = ((System.Nullable<long>)(inValues[3]));
            System.Nullable<System.DateTime> startPeriod = ((System.Nullable<System.DateTime>)(inValues[4]));
            System.Nullable<System.DateTime> endPeriod = ((System.Nullable<System.DateTime>)(inValues[5]));
            System.Collections.Generic.Dictionary<string, string> listColumns = ((System.Collections.Generic.Dictionary<string, string>)(inValues[6]));
            return ((ReportByEmpService)(this)).BeginGetReportByEmp(depGroupID, accGroupID, subsID, serviceID, startPeriod, endPeriod, listColumns, callback, asyncState);
        }
        
        private object[] OnEndGetReportByEmp(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<ReportByEmp> retVal = ((ReportByEmpService)(this)).EndGetReportByEmp(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetReportByEmpCompleted(object state) {
            if ((this.GetReportByEmpCompleted != null)) {
                System.ServiceModel.ClientBase<ReportByEmpService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportByEmpService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportByEmpCompleted(this, new GetReportByEmpCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetReportByEmpAsync(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<long> serviceID, System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns) {
            this.GetReportByEmpAsync(depGroupID, accGroupID, subsID, serviceID, startPeriod, endPeriod, listColumns, null);
        }
        
        public void GetReportByEmpAsync(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<long> serviceID, System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns, object userState) {
            if ((this.onBeginGetReportByEmpDelegate == null)) {
                this.onBeginGetReportByEmpDelegate = new System.ServiceModel.ClientBase<ReportByEmpService>.BeginOperationDelegate(this.OnBeginGetReportByEmp);
            }
            if ((this.onEndGetReportByEmpDelegate == null)) {
                this.onEndGetReportByEmpDelegate = new System.ServiceModel.ClientBase<ReportByEmpService>.EndOperationDelegate(this.OnEndGetReportByEmp);
            }
            if ((this.onGetReportByEmpCompletedDelegate == null)) {
                this.onGetReportByEmpCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetReportByEmpCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportByEmpDelegate, new object[] {
                        depGroupID,
                        accGroupID,
                        subsID,
                        serviceID,
                        startPeriod,
                        endPeriod,
                        listColumns}, this.onEndGetReportByEmpDelegate, this.onGetReportByEmpCompletedDelegate, userState);
        }
        
        protected override ReportByEmpService CreateChannel() {
            return new ReportByEmpServiceClientChannel(this);
        }
        
        private class ReportByEmpServiceClientChannel : System.ServiceModel.ClientBase<ReportByEmpService>.ChannelBase<ReportByEmpService>, ReportByEmpService {
            
            public ReportByEmpServiceClientChannel(System.ServiceModel.ClientBase<ReportByEmpService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetReportByEmp(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<long> serviceID, System.Nullable<System.DateTime> startPeriod, System.Nullable<System.DateTime> endPeriod, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[7];
                _args[0] = depGroupID;
                _args[1] = accGroupID;
                _args[2] = subsID;
                _args[3] = serviceID;
                _args[4] = startPeriod;
                _args[5] = endPeriod;
                _args[6] = listColumns;
                System.IAsyncResult _result = base.BeginInvoke("GetReportByEmp", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<ReportByEmp> EndGetReportByEmp(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<ReportByEmp> _result = ((CrossCompileSharing.Data.ServiceResult<ReportByEmp>)(base.EndInvoke("GetReportByEmp", _args, result)));
                return _result;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetReportByEmpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetReportByEmpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<ReportByEmp> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<ReportByEmp>)(this.results[0]));
            }
        }
    }
}
