namespace telmeVia.CallsService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CallsServiceClient : System.ServiceModel.ClientBase<CallsService>, CallsService {
        
        private System.ServiceModel.ClientBase<CallsService>.BeginOperationDelegate onBeginGetCallsDelegate;
        
        private System.ServiceModel.ClientBase<CallsService>.EndOperationDelegate onEndGetCallsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCallsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CallsService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<CallsService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CallsService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<CallsService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public CallsServiceClient() {
        }
        
        public CallsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CallsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CallsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CallsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Свойство доступа для получения или установки значения CookieContainer для клиентской части
        /// Windows Communication Foundation (WCF). Это необходимо для обеспечения того, чтобы
        /// cookie-фрагменты контейнера cookie-файлов будут правильно сохранены для 
        /// повторных вызовов одной и той же веб-службы.
        /// </summary>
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

        public event System.EventHandler<GetCallsCompletedEventArgs> GetCallsCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;  
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult CallsService.BeginGetCalls(System.Nullable<System.DateTime> period, string filter, telmeVia.CallsService.CallsFilterBy filterBy, string phoneBFilter, telmeVia.CallsService.CallsViewModFor viewModFor, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCalls(period, filter, filterBy, phoneBFilter, viewModFor, abonentid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.CallsService.Call>> CallsService.EndGetCalls(System.IAsyncResult result) {
            return base.Channel.EndGetCalls(result);
        }
        
        private System.IAsyncResult OnBeginGetCalls(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<System.DateTime> period = ((System.Nullable<System.DateTime>)(inValues[0]));
            string filter = ((string)(inValues[1]));
            telmeVia.CallsService.CallsFilterBy filterBy = ((telmeVia.CallsService.CallsFilterBy)(inValues[2]));
            string phoneBFilter = ((string)(inValues[3]));
            telmeVia.CallsService.CallsViewModFor viewModFor = ((telmeVia.CallsService.CallsViewModFor)(inValues[4]));
            System.Nullable<long> abonentid = ((System.Nullable<long>)(inValues[5]));
            return ((CallsService)(this)).BeginGetCalls(period, filter, filterBy, phoneBFilter, viewModFor, abonentid, callback, asyncState);
        }
        
        private object[] OnEndGetCalls(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.CallsService.Call>> retVal = ((CallsService)(this)).EndGetCalls(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCallsCompleted(object state) {
            if ((this.GetCallsCompleted != null)) {
                System.ServiceModel.ClientBase<CallsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CallsService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCallsCompleted(this, new GetCallsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCallsAsync(System.Nullable<System.DateTime> period, string filter, telmeVia.CallsService.CallsFilterBy filterBy, string phoneBFilter, telmeVia.CallsService.CallsViewModFor viewModFor, System.Nullable<long> abonentid) {
            this.GetCallsAsync(period, filter, filterBy, phoneBFilter, viewModFor, abonentid, null);
        }
        
        public void GetCallsAsync(System.Nullable<System.DateTime> period, string filter, telmeVia.CallsService.CallsFilterBy filterBy, string phoneBFilter, telmeVia.CallsService.CallsViewModFor viewModFor, System.Nullable<long> abonentid, object userState) {
            if ((this.onBeginGetCallsDelegate == null)) {
                this.onBeginGetCallsDelegate = new System.ServiceModel.ClientBase<CallsService>.BeginOperationDelegate(this.OnBeginGetCalls);
            }
            if ((this.onEndGetCallsDelegate == null)) {
                this.onEndGetCallsDelegate = new System.ServiceModel.ClientBase<CallsService>.EndOperationDelegate(this.OnEndGetCalls);
            }
            if ((this.onGetCallsCompletedDelegate == null)) {
                this.onGetCallsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCallsCompleted);
            }
            base.InvokeAsync(this.onBeginGetCallsDelegate, new object[] {
                        period,
                        filter,
                        filterBy,
                        phoneBFilter,
                        viewModFor,
                        abonentid}, this.onEndGetCallsDelegate, this.onGetCallsCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<CallsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CallsService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<CallsService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<CallsService>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<CallsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<CallsService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<CallsService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<CallsService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override CallsService CreateChannel() {
            return new CallsServiceClientChannel(this);
        }
        
        private class CallsServiceClientChannel : System.ServiceModel.ClientBase<CallsService>.ChannelBase<CallsService>, CallsService {
            
            public CallsServiceClientChannel(System.ServiceModel.ClientBase<CallsService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetCalls(System.Nullable<System.DateTime> period, string filter, telmeVia.CallsService.CallsFilterBy filterBy, string phoneBFilter, telmeVia.CallsService.CallsViewModFor viewModFor, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = period;
                _args[1] = filter;
                _args[2] = filterBy;
                _args[3] = phoneBFilter;
                _args[4] = viewModFor;
                _args[5] = abonentid;
                System.IAsyncResult _result = base.BeginInvoke("GetCalls", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.CallsService.Call>> EndGetCalls(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.CallsService.Call>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.CallsService.Call>>)(base.EndInvoke("GetCalls", _args, result)));
                return _result;
            }
        }

        internal static void ProcessGetCalls(ServiceData<CallsServiceClient, GetCallsCompletedEventArgs> serviceData)
        {
            CallsServiceClient proxy = GetServiceClient();

            ServiceProcessor<CallsServiceClient, GetCallsCompletedEventArgs> sp = new ServiceProcessor<CallsServiceClient, GetCallsCompletedEventArgs>(serviceData, proxy);
            proxy.GetCallsCompleted += new System.EventHandler<GetCallsCompletedEventArgs>(sp.ServiceCompletedEventHandler);

            sp.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        private static CallsServiceClient GetServiceClient()
        {
            CallsServiceClient proxy = new CallsServiceClient("CustomBinding_CallsService", ServiceUtils.RootRelativeAppUrl + "CallsService.svc");
            return proxy;
        }
    }
}
