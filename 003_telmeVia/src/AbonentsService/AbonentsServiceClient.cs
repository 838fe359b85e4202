namespace telmeVia.AbonentsService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AbonentsServiceClient : System.ServiceModel.ClientBase<AbonentsService>, AbonentsService {
        
        private System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate onBeginGetAbonentsDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate onEndGetAbonentsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAbonentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate onBeginGetAbonentGroupsDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate onEndGetAbonentGroupsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAbonentGroupsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate onBeginGetAbonentGroupsWithCompensationDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate onEndGetAbonentGroupsWithCompensationDelegate;
        
        private System.Threading.SendOrPostCallback onGetAbonentGroupsWithCompensationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate onBeginGetPhonesByAbonentDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate onEndGetPhonesByAbonentDelegate;
        
        private System.Threading.SendOrPostCallback onGetPhonesByAbonentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        private static AbonentsServiceClient GetServiceClient() {
            AbonentsServiceClient client = new AbonentsServiceClient("CustomBinding_AbonentsService", ServiceUtils.RootRelativeAppUrl+"AbonentsService.svc");
            return client;
        }
        
        internal static void ProcessGetAbonents(ServiceData<AbonentsServiceClient, GetAbonentsCompletedEventArgs> serviceData) {
            var client = GetServiceClient();
            var serviceProcessor = new ServiceProcessor<AbonentsServiceClient, GetAbonentsCompletedEventArgs>(serviceData, client);
            client.GetAbonentsCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public AbonentsServiceClient() {
        }
        
        public AbonentsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AbonentsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AbonentsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AbonentsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCo" +
                            "okieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GetAbonentsCompletedEventArgs> GetAbonentsCompleted;
        
        public event System.EventHandler<GetAbonentGroupsCompletedEventArgs> GetAbonentGroupsCompleted;
        
        public event System.EventHandler<GetAbonentGroupsWithCompensationCompletedEventArgs> GetAbonentGroupsWithCompensationCompleted;
        
        public event System.EventHandler<GetPhonesByAbonentCompletedEventArgs> GetPhonesByAbonentCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AbonentsService.BeginGetAbonents(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAbonents(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> AbonentsService.EndGetAbonents(System.IAsyncResult result) {
            return base.Channel.EndGetAbonents(result);
        }
        
        private System.IAsyncResult OnBeginGetAbonents(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((AbonentsService)(this)).BeginGetAbonents(callback, asyncState);
        }
        
        private object[] OnEndGetAbonents(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> retVal = ((AbonentsService)(this)).EndGetAbonents(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAbonentsCompleted(object state) {
            if ((this.GetAbonentsCompleted != null)) {
                System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAbonentsCompleted(this, new GetAbonentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAbonentsAsync() {
            this.GetAbonentsAsync(null);
        }
        
        public void GetAbonentsAsync(object userState) {
            if ((this.onBeginGetAbonentsDelegate == null)) {
                this.onBeginGetAbonentsDelegate = new System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate(this.OnBeginGetAbonents);
            }
            if ((this.onEndGetAbonentsDelegate == null)) {
                this.onEndGetAbonentsDelegate = new System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate(this.OnEndGetAbonents);
            }
            if ((this.onGetAbonentsCompletedDelegate == null)) {
                this.onGetAbonentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAbonentsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAbonentsDelegate, null, this.onEndGetAbonentsDelegate, this.onGetAbonentsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AbonentsService.BeginGetAbonentGroups(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAbonentGroups(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> AbonentsService.EndGetAbonentGroups(System.IAsyncResult result) {
            return base.Channel.EndGetAbonentGroups(result);
        }
        
        private System.IAsyncResult OnBeginGetAbonentGroups(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((AbonentsService)(this)).BeginGetAbonentGroups(callback, asyncState);
        }
        
        private object[] OnEndGetAbonentGroups(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> retVal = ((AbonentsService)(this)).EndGetAbonentGroups(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAbonentGroupsCompleted(object state) {
            if ((this.GetAbonentGroupsCompleted != null)) {
                System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAbonentGroupsCompleted(this, new GetAbonentGroupsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAbonentGroupsAsync() {
            this.GetAbonentGroupsAsync(null);
        }
        
        public void GetAbonentGroupsAsync(object userState) {
            if ((this.onBeginGetAbonentGroupsDelegate == null)) {
                this.onBeginGetAbonentGroupsDelegate = new System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate(this.OnBeginGetAbonentGroups);
            }
            if ((this.onEndGetAbonentGroupsDelegate == null)) {
                this.onEndGetAbonentGroupsDelegate = new System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate(this.OnEndGetAbonentGroups);
            }
            if ((this.onGetAbonentGroupsCompletedDelegate == null)) {
                this.onGetAbonentGroupsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAbonentGroupsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAbonentGroupsDelegate, null, this.onEndGetAbonentGroupsDelegate, this.onGetAbonentGroupsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AbonentsService.BeginGetAbonentGroupsWithCompensation(long idCompensation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAbonentGroupsWithCompensation(idCompensation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> AbonentsService.EndGetAbonentGroupsWithCompensation(System.IAsyncResult result) {
            return base.Channel.EndGetAbonentGroupsWithCompensation(result);
        }
        
        private System.IAsyncResult OnBeginGetAbonentGroupsWithCompensation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long idCompensation = ((long)(inValues[0]));
            return ((AbonentsService)(this)).BeginGetAbonentGroupsWithCompensation(idCompensation, callback, asyncState);
        }
        
        private object[] OnEndGetAbonentGroupsWithCompensation(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> retVal = ((AbonentsService)(this)).EndGetAbonentGroupsWithCompensation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAbonentGroupsWithCompensationCompleted(object state) {
            if ((this.GetAbonentGroupsWithCompensationCompleted != null)) {
                System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAbonentGroupsWithCompensationCompleted(this, new GetAbonentGroupsWithCompensationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAbonentGroupsWithCompensationAsync(long idCompensation) {
            this.GetAbonentGroupsWithCompensationAsync(idCompensation, null);
        }
        
        public void GetAbonentGroupsWithCompensationAsync(long idCompensation, object userState) {
            if ((this.onBeginGetAbonentGroupsWithCompensationDelegate == null)) {
                this.onBeginGetAbonentGroupsWithCompensationDelegate = new System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate(this.OnBeginGetAbonentGroupsWithCompensation);
            }
            if ((this.onEndGetAbonentGroupsWithCompensationDelegate == null)) {
                this.onEndGetAbonentGroupsWithCompensationDelegate = new System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate(this.OnEndGetAbonentGroupsWithCompensation);
            }
            if ((this.onGetAbonentGroupsWithCompensationCompletedDelegate == null)) {
                this.onGetAbonentGroupsWithCompensationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAbonentGroupsWithCompensationCompleted);
            }
            base.InvokeAsync(this.onBeginGetAbonentGroupsWithCompensationDelegate, new object[] {
                        idCompensation}, this.onEndGetAbonentGroupsWithCompensationDelegate, this.onGetAbonentGroupsWithCompensationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AbonentsService.BeginGetPhonesByAbonent(long idAbonent, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPhonesByAbonent(idAbonent, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Phone>> AbonentsService.EndGetPhonesByAbonent(System.IAsyncResult result) {
            return base.Channel.EndGetPhonesByAbonent(result);
        }
        
        private System.IAsyncResult OnBeginGetPhonesByAbonent(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long idAbonent = ((long)(inValues[0]));
            return ((AbonentsService)(this)).BeginGetPhonesByAbonent(idAbonent, callback, asyncState);
        }
        
        private object[] OnEndGetPhonesByAbonent(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Phone>> retVal = ((AbonentsService)(this)).EndGetPhonesByAbonent(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPhonesByAbonentCompleted(object state) {
            if ((this.GetPhonesByAbonentCompleted != null)) {
                System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPhonesByAbonentCompleted(this, new GetPhonesByAbonentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPhonesByAbonentAsync(long idAbonent) {
            this.GetPhonesByAbonentAsync(idAbonent, null);
        }
        
        public void GetPhonesByAbonentAsync(long idAbonent, object userState) {
            if ((this.onBeginGetPhonesByAbonentDelegate == null)) {
                this.onBeginGetPhonesByAbonentDelegate = new System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate(this.OnBeginGetPhonesByAbonent);
            }
            if ((this.onEndGetPhonesByAbonentDelegate == null)) {
                this.onEndGetPhonesByAbonentDelegate = new System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate(this.OnEndGetPhonesByAbonent);
            }
            if ((this.onGetPhonesByAbonentCompletedDelegate == null)) {
                this.onGetPhonesByAbonentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPhonesByAbonentCompleted);
            }
            base.InvokeAsync(this.onBeginGetPhonesByAbonentDelegate, new object[] {
                        idAbonent}, this.onEndGetPhonesByAbonentDelegate, this.onGetPhonesByAbonentCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<AbonentsService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<AbonentsService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<AbonentsService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override AbonentsService CreateChannel() {
            return new AbonentsServiceClientChannel(this);
        }
        
        private class AbonentsServiceClientChannel : System.ServiceModel.ClientBase<AbonentsService>.ChannelBase<AbonentsService>, AbonentsService {
            
            public AbonentsServiceClientChannel(System.ServiceModel.ClientBase<AbonentsService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetAbonents(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAbonents", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> EndGetAbonents(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>>)(base.EndInvoke("GetAbonents", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAbonentGroups(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAbonentGroups", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> EndGetAbonentGroups(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>>)(base.EndInvoke("GetAbonentGroups", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAbonentGroupsWithCompensation(long idCompensation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = idCompensation;
                System.IAsyncResult _result = base.BeginInvoke("GetAbonentGroupsWithCompensation", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> EndGetAbonentGroupsWithCompensation(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Abonent>>)(base.EndInvoke("GetAbonentGroupsWithCompensation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPhonesByAbonent(long idAbonent, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = idAbonent;
                System.IAsyncResult _result = base.BeginInvoke("GetPhonesByAbonent", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Phone>> EndGetPhonesByAbonent(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Phone>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Phone>>)(base.EndInvoke("GetPhonesByAbonent", _args, result)));
                return _result;
            }
        }
    }
}
