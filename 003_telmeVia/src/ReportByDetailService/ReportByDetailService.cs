namespace telmeVia.ReportByDetailService {
    using System;
    using System.Net;
    using System.ComponentModel;
    using System.Collections.Generic;
    using CrossCompileSharing.Data;
    
    /// <summary>
    /// Defines the strongly-typed service interface that can be used to communicate with ReportByDetailService.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoReportByDetailService", ConfigurationName="ReportByDetailService.ReportByDetailService")]
    public interface ReportByDetailService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoReportByDetailService/ReportByDetailService/GetReportByDetail", ReplyAction="eldaVoReportByDetailService/ReportByDetailService/GetReportByDetailResponse")]
        System.IAsyncResult BeginGetReportByDetail(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, string startTime, string endTime, string dayOfWeek, System.Nullable<bool> justWeekend, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<ReportByEmp> EndGetReportByDetail(System.IAsyncResult result);
    }
    
    /// <summary>
    /// Provides the async event args associated with the completed asynchronous operation.
    /// </summary>
    public partial class GetReportByDetailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
        internal GetReportByDetailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<ReportByEmp> Result {
            get {
                return ((CrossCompileSharing.Data.ServiceResult<ReportByEmp>)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public delegate void GetReportByDetailCompletedEventHandler(object sender, GetReportByDetailCompletedEventArgs args);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ReportByDetailServiceClient : System.ServiceModel.ClientBase<ReportByDetailService>, ReportByDetailService {
        
        private System.ServiceModel.ClientBase<ReportByDetailService>.BeginOperationDelegate onBeginGetReportByDetailDelegate;
        
        private System.ServiceModel.ClientBase<ReportByDetailService>.EndOperationDelegate onEndGetReportByDetailDelegate;
        
        private System.Threading.SendOrPostCallback onGetReportByDetailCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ReportByDetailService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<ReportByDetailService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ReportByDetailService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<ReportByDetailService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        private static ReportByDetailServiceClient GetServiceClient() {
            ReportByDetailServiceClient client = new ReportByDetailServiceClient("CustomBinding_ReportByDetailService", (ServiceUtils.RootRelativeAppUrl + "ReportByDetailService.svc"));
            return client;
        }

        internal static void ProcessGetReportByDetail(ServiceData<ReportByDetailServiceClient, GetReportByDetailCompletedEventArgs> serviceData) {
            ReportByDetailServiceClient client = GetServiceClient();
            ServiceProcessor<ReportByDetailServiceClient, GetReportByDetailCompletedEventArgs> serviceProcessor = new ServiceProcessor<ReportByDetailServiceClient, GetReportByDetailCompletedEventArgs>( serviceData, client);
            client.GetReportByDetailCompleted += new EventHandler<GetReportByDetailCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        public ReportByDetailServiceClient() {
        }
        
        public ReportByDetailServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReportByDetailServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportByDetailServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportByDetailServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an" +
                            " HttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GetReportByDetailCompletedEventArgs> GetReportByDetailCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ReportByDetailService.BeginGetReportByDetail(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, string startTime, string endTime, string dayOfWeek, System.Nullable<bool> justWeekend, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetReportByDetail(depGroupID, accGroupID, subsID, startDate, endDate, startTime, endTime, dayOfWeek, justWeekend, listColumns, callback, asyncState);
        }
        

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<ReportByEmp> ReportByDetailService.EndGetReportByDetail( System.IAsyncResult result) {
            return base.Channel.EndGetReportByDetail( result);
        }

        private System.IAsyncResult OnBeginGetReportByDetail(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<long> depGroupID = ((System.Nullable<long>)(inValues[0]));
            string accGroupID = ((string)(inValues[1]));
            System.Nullable<long> subsID = ((System.Nullable<long>)(inValues[2]));
            System.Nullable<System.DateTime> startDate = ((System.Nullable<System.DateTime>)(inValues[3]));
            System.Nullable<System.DateTime> endDate = ((System.Nullable<System.DateTime>)(inValues[4]));
            string startTime = ((string)(inValues[5]));
            string endTime = ((string)(inValues[6]));
            string dayOfWeek = ((string)(inValues[7]));
            System.Nullable<bool> justWeekend = ((System.Nullable<bool>)(inValues[8]));
            System.Collections.Generic.Dictionary<string, string> listColumns = ((System.Collections.Generic.Dictionary<string, string>)(inValues[9]));
            return ((ReportByDetailService)(this)).BeginGetReportByDetail(depGroupID, accGroupID, subsID, startDate, endDate, startTime, endTime, dayOfWeek, justWeekend, listColumns, callback, asyncState);
        }
        
        private object[] OnEndGetReportByDetail(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<ReportByEmp> retVal = ((ReportByDetailService)(this)).EndGetReportByDetail(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetReportByDetailCompleted(object state) {
            if ((this.GetReportByDetailCompleted != null)) {
                System.ServiceModel.ClientBase<ReportByDetailService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportByDetailService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetReportByDetailCompleted(this, new GetReportByDetailCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        public void GetReportByDetailAsync(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, string startTime, string endTime, string dayOfWeek, System.Nullable<bool> justWeekend, System.Collections.Generic.Dictionary<string, string> listColumns) {
            this.GetReportByDetailAsync(depGroupID, accGroupID, subsID, startDate, endDate, startTime, endTime, dayOfWeek, justWeekend, listColumns, null);
        }
        
        public void GetReportByDetailAsync(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, string startTime, string endTime, string dayOfWeek, System.Nullable<bool> justWeekend, System.Collections.Generic.Dictionary<string, string> listColumns, object userState) {
            if ((this.onBeginGetReportByDetailDelegate == null)) {
                this.onBeginGetReportByDetailDelegate = new System.ServiceModel.ClientBase<ReportByDetailService>.BeginOperationDelegate(OnBeginGetReportByDetail);
            }
            if ((this.onEndGetReportByDetailDelegate == null)) {
                this.onEndGetReportByDetailDelegate = new System.ServiceModel.ClientBase<ReportByDetailService>.EndOperationDelegate(OnEndGetReportByDetail);
            }
            if ((this.onGetReportByDetailCompletedDelegate == null)) {
                this.onGetReportByDetailCompletedDelegate = new System.Threading.SendOrPostCallback(OnGetReportByDetailCompleted);
            }
            base.InvokeAsync(this.onBeginGetReportByDetailDelegate, new object[] {
                        depGroupID,
                        accGroupID,
                        subsID,
                        startDate,
                        endDate,
                        startTime,
                        endTime,
                        dayOfWeek,
                        justWeekend,
                        listColumns}, this.onEndGetReportByDetailDelegate, this.onGetReportByDetailCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<ReportByDetailService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportByDetailService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<ReportByDetailService>.BeginOperationDelegate(OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<ReportByDetailService>.EndOperationDelegate(OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(OnOpenCompleted);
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
                System.ServiceModel.ClientBase<ReportByDetailService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ReportByDetailService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<ReportByDetailService>.BeginOperationDelegate(OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<ReportByDetailService>.EndOperationDelegate(OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override ReportByDetailService CreateChannel() {
            return new ReportByDetailServiceClientChannel(this);
        }
        
        private class ReportByDetailServiceClientChannel : System.ServiceModel.ClientBase<ReportByDetailService>.ChannelBase<ReportByDetailService>, ReportByDetailService {
            
            public ReportByDetailServiceClientChannel(System.ServiceModel.ClientBase<ReportByDetailService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetReportByDetail(System.Nullable<long> depGroupID, string accGroupID, System.Nullable<long> subsID, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate, string startTime, string endTime, string dayOfWeek, System.Nullable<bool> justWeekend, System.Collections.Generic.Dictionary<string, string> listColumns, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[10];
                _args[0] = depGroupID;
                _args[1] = accGroupID;
                _args[2] = subsID;
                _args[3] = startDate;
                _args[4] = endDate;
                _args[5] = startTime;
                _args[6] = endTime;
                _args[7] = dayOfWeek;
                _args[8] = justWeekend;
                _args[9] = listColumns;
                System.IAsyncResult _result = base.BeginInvoke("GetReportByDetail", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<ReportByEmp> EndGetReportByDetail(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<ReportByEmp> _result = ((CrossCompileSharing.Data.ServiceResult<ReportByEmp>)(base.EndInvoke("GetReportByDetail", _args, result)));
                return _result;
            }
        }
    }
}
