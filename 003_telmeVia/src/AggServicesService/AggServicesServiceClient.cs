namespace telmeVia.AggServicesService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AggServicesServiceClient : System.ServiceModel.ClientBase<AggServicesService>, AggServicesService {
        
        private System.ServiceModel.ClientBase<AggServicesService>.BeginOperationDelegate onBeginGetAggServicesDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.EndOperationDelegate onEndGetAggServicesDelegate;
        
        private System.Threading.SendOrPostCallback onGetAggServicesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.BeginOperationDelegate onBeginGetAggServiceDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.EndOperationDelegate onEndGetAggServiceDelegate;
        
        private System.Threading.SendOrPostCallback onGetAggServiceCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.BeginOperationDelegate onBeginGetAggUnitsDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.EndOperationDelegate onEndGetAggUnitsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAggUnitsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.BeginOperationDelegate onBeginSetServiceAggDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.EndOperationDelegate onEndSetServiceAggDelegate;
        
        private System.Threading.SendOrPostCallback onSetServiceAggCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.BeginOperationDelegate onBeginupdate_aggDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.EndOperationDelegate onEndupdate_aggDelegate;
        
        private System.Threading.SendOrPostCallback onupdate_aggCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.BeginOperationDelegate onBegindelete_aggDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.EndOperationDelegate onEnddelete_aggDelegate;
        
        private System.Threading.SendOrPostCallback ondelete_aggCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.BeginOperationDelegate onBegininsert_aggDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.EndOperationDelegate onEndinsert_aggDelegate;
        
        private System.Threading.SendOrPostCallback oninsert_aggCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<AggServicesService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public AggServicesServiceClient() {
        }
        
        public AggServicesServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AggServicesServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AggServicesServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AggServicesServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an H" +
                            "ttpCookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<GetAggServicesCompletedEventArgs> GetAggServicesCompleted;
        
        public event System.EventHandler<GetAggServiceCompletedEventArgs> GetAggServiceCompleted;
        
        public event System.EventHandler<GetAggUnitsCompletedEventArgs> GetAggUnitsCompleted;
        
        public event System.EventHandler<SetServiceAggCompletedEventArgs> SetServiceAggCompleted;
        
        public event System.EventHandler<update_aggCompletedEventArgs> update_aggCompleted;
        
        public event System.EventHandler<delete_aggCompletedEventArgs> delete_aggCompleted;
        
        public event System.EventHandler<insert_aggCompletedEventArgs> insert_aggCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AggServicesService.BeginGetAggServices(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAggServices(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggService>> AggServicesService.EndGetAggServices(System.IAsyncResult result) {
            return base.Channel.EndGetAggServices(result);
        }
        
        private System.IAsyncResult OnBeginGetAggServices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((AggServicesService)(this)).BeginGetAggServices(callback, asyncState);
        }
        
        private object[] OnEndGetAggServices(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggService>> retVal = ((AggServicesService)(this)).EndGetAggServices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAggServicesCompleted(object state) {
            if ((this.GetAggServicesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAggServicesCompleted(this, new GetAggServicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAggServicesAsync() {
            this.GetAggServicesAsync(null);
        }
        
        public void GetAggServicesAsync(object userState) {
            if ((this.onBeginGetAggServicesDelegate == null)) {
                this.onBeginGetAggServicesDelegate = new BeginOperationDelegate(this.OnBeginGetAggServices);
            }
            if ((this.onEndGetAggServicesDelegate == null)) {
                this.onEndGetAggServicesDelegate = new EndOperationDelegate(this.OnEndGetAggServices);
            }
            if ((this.onGetAggServicesCompletedDelegate == null)) {
                this.onGetAggServicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAggServicesCompleted);
            }
            base.InvokeAsync(this.onBeginGetAggServicesDelegate, null, this.onEndGetAggServicesDelegate, this.onGetAggServicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AggServicesService.BeginGetAggService(long id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAggService(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<AggService> AggServicesService.EndGetAggService(System.IAsyncResult result) {
            return base.Channel.EndGetAggService(result);
        }
        
        private System.IAsyncResult OnBeginGetAggService(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long id = ((long)(inValues[0]));
            return ((AggServicesService)(this)).BeginGetAggService(id, callback, asyncState);
        }
        
        private object[] OnEndGetAggService(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<AggService> retVal = ((AggServicesService)(this)).EndGetAggService(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAggServiceCompleted(object state) {
            if ((this.GetAggServiceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAggServiceCompleted(this, new GetAggServiceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAggServiceAsync(long id) {
            this.GetAggServiceAsync(id, null);
        }
        
        public void GetAggServiceAsync(long id, object userState) {
            if ((this.onBeginGetAggServiceDelegate == null)) {
                this.onBeginGetAggServiceDelegate = new BeginOperationDelegate(this.OnBeginGetAggService);
            }
            if ((this.onEndGetAggServiceDelegate == null)) {
                this.onEndGetAggServiceDelegate = new EndOperationDelegate(this.OnEndGetAggService);
            }
            if ((this.onGetAggServiceCompletedDelegate == null)) {
                this.onGetAggServiceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAggServiceCompleted);
            }
            base.InvokeAsync(this.onBeginGetAggServiceDelegate, new object[] {
                        id}, this.onEndGetAggServiceDelegate, this.onGetAggServiceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AggServicesService.BeginGetAggUnits(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAggUnits(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggUnit>> AggServicesService.EndGetAggUnits(System.IAsyncResult result) {
            return base.Channel.EndGetAggUnits(result);
        }
        
        private System.IAsyncResult OnBeginGetAggUnits(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((AggServicesService)(this)).BeginGetAggUnits(callback, asyncState);
        }
        
        private object[] OnEndGetAggUnits(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggUnit>> retVal = ((AggServicesService)(this)).EndGetAggUnits(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAggUnitsCompleted(object state) {
            if ((this.GetAggUnitsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAggUnitsCompleted(this, new GetAggUnitsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAggUnitsAsync() {
            this.GetAggUnitsAsync(null);
        }
        
        public void GetAggUnitsAsync(object userState) {
            if ((this.onBeginGetAggUnitsDelegate == null)) {
                this.onBeginGetAggUnitsDelegate = new BeginOperationDelegate(this.OnBeginGetAggUnits);
            }
            if ((this.onEndGetAggUnitsDelegate == null)) {
                this.onEndGetAggUnitsDelegate = new EndOperationDelegate(this.OnEndGetAggUnits);
            }
            if ((this.onGetAggUnitsCompletedDelegate == null)) {
                this.onGetAggUnitsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAggUnitsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAggUnitsDelegate, null, this.onEndGetAggUnitsDelegate, this.onGetAggUnitsCompletedDelegate, userState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AggServicesService.BeginSetServiceAgg(System.Collections.ObjectModel.ObservableCollection<ServiceMoveInfo> move_info, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetServiceAgg(move_info, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> AggServicesService.EndSetServiceAgg(System.IAsyncResult result) {
            return base.Channel.EndSetServiceAgg(result);
        }
        
        private System.IAsyncResult OnBeginSetServiceAgg(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<ServiceMoveInfo> move_info = ((System.Collections.ObjectModel.ObservableCollection<ServiceMoveInfo>)(inValues[0]));
            return ((AggServicesService)(this)).BeginSetServiceAgg(move_info, callback, asyncState);
        }
        
        private object[] OnEndSetServiceAgg(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((AggServicesService)(this)).EndSetServiceAgg(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetServiceAggCompleted(object state) {
            if ((this.SetServiceAggCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetServiceAggCompleted(this, new SetServiceAggCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetServiceAggAsync(System.Collections.ObjectModel.ObservableCollection<ServiceMoveInfo> move_info) {
            this.SetServiceAggAsync(move_info, null);
        }
        
        public void SetServiceAggAsync(System.Collections.ObjectModel.ObservableCollection<ServiceMoveInfo> move_info, object userState) {
            if ((this.onBeginSetServiceAggDelegate == null)) {
                this.onBeginSetServiceAggDelegate = new BeginOperationDelegate(this.OnBeginSetServiceAgg);
            }
            if ((this.onEndSetServiceAggDelegate == null)) {
                this.onEndSetServiceAggDelegate = new EndOperationDelegate(this.OnEndSetServiceAgg);
            }
            if ((this.onSetServiceAggCompletedDelegate == null)) {
                this.onSetServiceAggCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetServiceAggCompleted);
            }
            base.InvokeAsync(this.onBeginSetServiceAggDelegate, new object[] {
                        move_info}, this.onEndSetServiceAggDelegate, this.onSetServiceAggCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AggServicesService.Beginupdate_agg(long i_service_agg_id, long i_unit_id, string i_name, string i_mask, string i_dsc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginupdate_agg(i_service_agg_id, i_unit_id, i_name, i_mask, i_dsc, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> AggServicesService.Endupdate_agg(System.IAsyncResult result) {
            return base.Channel.Endupdate_agg(result);
        }
        
        private System.IAsyncResult OnBeginupdate_agg(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long i_service_agg_id = ((long)(inValues[0]));
            long i_unit_id = ((long)(inValues[1]));
            string i_name = ((string)(inValues[2]));
            string i_mask = ((string)(inValues[3]));
            string i_dsc = ((string)(inValues[4]));
            return ((AggServicesService)(this)).Beginupdate_agg(i_service_agg_id, i_unit_id, i_name, i_mask, i_dsc, callback, asyncState);
        }
        
        private object[] OnEndupdate_agg(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((AggServicesService)(this)).Endupdate_agg(result);
            return new object[] {
                    retVal};
        }
        
        private void Onupdate_aggCompleted(object state) {
            if ((this.update_aggCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.update_aggCompleted(this, new update_aggCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void update_aggAsync(long i_service_agg_id, long i_unit_id, string i_name, string i_mask, string i_dsc) {
            this.update_aggAsync(i_service_agg_id, i_unit_id, i_name, i_mask, i_dsc, null);
        }
        
        public void update_aggAsync(long i_service_agg_id, long i_unit_id, string i_name, string i_mask, string i_dsc, object userState) {
            if ((this.onBeginupdate_aggDelegate == null)) {
                this.onBeginupdate_aggDelegate = new BeginOperationDelegate(this.OnBeginupdate_agg);
            }
            if ((this.onEndupdate_aggDelegate == null)) {
                this.onEndupdate_aggDelegate = new EndOperationDelegate(this.OnEndupdate_agg);
            }
            if ((this.onupdate_aggCompletedDelegate == null)) {
                this.onupdate_aggCompletedDelegate = new System.Threading.SendOrPostCallback(this.Onupdate_aggCompleted);
            }
            base.InvokeAsync(this.onBeginupdate_aggDelegate, new object[] {
                        i_service_agg_id,
                        i_unit_id,
                        i_name,
                        i_mask,
                        i_dsc}, this.onEndupdate_aggDelegate, this.onupdate_aggCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AggServicesService.Begindelete_agg(long i_service_agg_id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begindelete_agg(i_service_agg_id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> AggServicesService.Enddelete_agg(System.IAsyncResult result) {
            return base.Channel.Enddelete_agg(result);
        }
        
        private System.IAsyncResult OnBegindelete_agg(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long i_service_agg_id = ((long)(inValues[0]));
            return ((AggServicesService)(this)).Begindelete_agg(i_service_agg_id, callback, asyncState);
        }
        
        private object[] OnEnddelete_agg(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((AggServicesService)(this)).Enddelete_agg(result);
            return new object[] {
                    retVal};
        }
        
        private void Ondelete_aggCompleted(object state) {
            if ((this.delete_aggCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.delete_aggCompleted(this, new delete_aggCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void delete_aggAsync(long i_service_agg_id) {
            this.delete_aggAsync(i_service_agg_id, null);
        }
        
        public void delete_aggAsync(long i_service_agg_id, object userState) {
            if ((this.onBegindelete_aggDelegate == null)) {
                this.onBegindelete_aggDelegate = new BeginOperationDelegate(this.OnBegindelete_agg);
            }
            if ((this.onEnddelete_aggDelegate == null)) {
                this.onEnddelete_aggDelegate = new EndOperationDelegate(this.OnEnddelete_agg);
            }
            if ((this.ondelete_aggCompletedDelegate == null)) {
                this.ondelete_aggCompletedDelegate = new System.Threading.SendOrPostCallback(this.Ondelete_aggCompleted);
            }
            base.InvokeAsync(this.onBegindelete_aggDelegate, new object[] {
                        i_service_agg_id}, this.onEnddelete_aggDelegate, this.ondelete_aggCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult AggServicesService.Begininsert_agg(long i_unit_id, string i_name, string i_mask, string i_dsc, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Begininsert_agg(i_unit_id, i_name, i_mask, i_dsc, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<long> AggServicesService.Endinsert_agg(System.IAsyncResult result) {
            return base.Channel.Endinsert_agg(result);
        }
        
        private System.IAsyncResult OnBegininsert_agg(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long i_unit_id = ((long)(inValues[0]));
            string i_name = ((string)(inValues[1]));
            string i_mask = ((string)(inValues[2]));
            string i_dsc = ((string)(inValues[3]));
            return ((AggServicesService)(this)).Begininsert_agg(i_unit_id, i_name, i_mask, i_dsc, callback, asyncState);
        }
        
        private object[] OnEndinsert_agg(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<long> retVal = ((AggServicesService)(this)).Endinsert_agg(result);
            return new object[] {
                    retVal};
        }
        
        private void Oninsert_aggCompleted(object state) {
            if ((this.insert_aggCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.insert_aggCompleted(this, new insert_aggCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void insert_aggAsync(long i_unit_id, string i_name, string i_mask, string i_dsc) {
            this.insert_aggAsync(i_unit_id, i_name, i_mask, i_dsc, null);
        }
        
        public void insert_aggAsync(long i_unit_id, string i_name, string i_mask, string i_dsc, object userState) {
            if ((this.onBegininsert_aggDelegate == null)) {
                this.onBegininsert_aggDelegate = new BeginOperationDelegate(this.OnBegininsert_agg);
            }
            if ((this.onEndinsert_aggDelegate == null)) {
                this.onEndinsert_aggDelegate = new EndOperationDelegate(this.OnEndinsert_agg);
            }
            if ((this.oninsert_aggCompletedDelegate == null)) {
                this.oninsert_aggCompletedDelegate = new System.Threading.SendOrPostCallback(this.Oninsert_aggCompleted);
            }
            base.InvokeAsync(this.onBegininsert_aggDelegate, new object[] {
                        i_unit_id,
                        i_name,
                        i_mask,
                        i_dsc}, this.onEndinsert_aggDelegate, this.oninsert_aggCompletedDelegate, userState);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override AggServicesService CreateChannel() {
            return new AggServicesServiceClientChannel(this);
        }

        private static AggServicesServiceClient GetServiceClient()
        {
            AggServicesServiceClient client = new AggServicesServiceClient(
                "CustomBinding_AggServicesService", ServiceUtils.RootRelativeAppUrl + "AggServicesService.svc");
            return client;
        }

        internal static void ProcessGetAggService(ServiceData<AggServicesServiceClient, GetAggServiceCompletedEventArgs> serviceData)
        {
            // Create service client and object to process.
            AggServicesServiceClient client = GetServiceClient();
            ServiceProcessor<AggServicesServiceClient, GetAggServiceCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<AggServicesServiceClient, GetAggServiceCompletedEventArgs>(serviceData, client);

            // Attach service processor's event handler to the desired service's completed event, and start service.
            client.GetAggServiceCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessGetAggUnits(ServiceData<AggServicesServiceClient, GetAggUnitsCompletedEventArgs> serviceData)
        {
            // Create service client and object to process.
            AggServicesServiceClient client = GetServiceClient();
            ServiceProcessor<AggServicesServiceClient, GetAggUnitsCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<AggServicesServiceClient, GetAggUnitsCompletedEventArgs>(serviceData, client);

            // Attach service processor's event handler to the desired service's completed event, and start service.
            client.GetAggUnitsCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessGetAggServices(ServiceData<AggServicesServiceClient, GetAggServicesCompletedEventArgs> serviceData)
        {
            // Create service client and object to process.
            AggServicesServiceClient client = GetServiceClient();
            ServiceProcessor<AggServicesServiceClient, GetAggServicesCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<AggServicesServiceClient, GetAggServicesCompletedEventArgs>(serviceData, client);

            // Attach service processor's event handler to the desired service's completed event, and start service.
            client.GetAggServicesCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessInsertAgg(ServiceData<AggServicesServiceClient, insert_aggCompletedEventArgs> serviceData)
        {
            // Create service client and object to process.
            AggServicesServiceClient client = GetServiceClient();
            ServiceProcessor<AggServicesServiceClient, insert_aggCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<AggServicesServiceClient, insert_aggCompletedEventArgs>(serviceData, client);

            // Attach service processor's event handler to the desired service's completed event, and start service.
            client.insert_aggCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessUpdateAgg(ServiceData<AggServicesServiceClient, update_aggCompletedEventArgs> serviceData)
        {
            // Create service client and object to process.
            AggServicesServiceClient client = GetServiceClient();
            ServiceProcessor<AggServicesServiceClient, update_aggCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<AggServicesServiceClient, update_aggCompletedEventArgs>(serviceData, client);

            // Attach service processor's event handler to the desired service's completed event, and start service.
            client.update_aggCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessSetServiceAgg(ServiceData<AggServicesServiceClient, SetServiceAggCompletedEventArgs> serviceData)
        {
            // Create service client and object to process.
            AggServicesServiceClient client = GetServiceClient();
            ServiceProcessor<AggServicesServiceClient, SetServiceAggCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<AggServicesServiceClient, SetServiceAggCompletedEventArgs>(serviceData, client);

            // Attach service processor's event handler to the desired service's completed event, and start service.
            client.SetServiceAggCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessDeleteAgg(ServiceData<AggServicesServiceClient, delete_aggCompletedEventArgs> serviceData)
        {
            // Create service client and object to process.
            AggServicesServiceClient client = GetServiceClient();
            ServiceProcessor<AggServicesServiceClient, delete_aggCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<AggServicesServiceClient, delete_aggCompletedEventArgs>(serviceData, client);

            // Attach service processor's event handler to the desired service's completed event, and start service.
            client.delete_aggCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        private class AggServicesServiceClientChannel : ChannelBase<AggServicesService>, AggServicesService {
            public AggServicesServiceClientChannel(System.ServiceModel.ClientBase<AggServicesService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetAggServices(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAggServices", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggService>> EndGetAggServices(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggService>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggService>>)(base.EndInvoke("GetAggServices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAggService(long id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetAggService", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<AggService> EndGetAggService(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<AggService> _result = ((CrossCompileSharing.Data.ServiceResult<AggService>)(base.EndInvoke("GetAggService", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAggUnits(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAggUnits", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggUnit>> EndGetAggUnits(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggUnit>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<AggUnit>>)(base.EndInvoke("GetAggUnits", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSetServiceAgg(System.Collections.ObjectModel.ObservableCollection<ServiceMoveInfo> move_info, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = move_info;
                System.IAsyncResult _result = base.BeginInvoke("SetServiceAgg", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndSetServiceAgg(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("SetServiceAgg", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginupdate_agg(long i_service_agg_id, long i_unit_id, string i_name, string i_mask, string i_dsc, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = i_service_agg_id;
                _args[1] = i_unit_id;
                _args[2] = i_name;
                _args[3] = i_mask;
                _args[4] = i_dsc;
                System.IAsyncResult _result = base.BeginInvoke("update_agg", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> Endupdate_agg(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("update_agg", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Begindelete_agg(long i_service_agg_id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = i_service_agg_id;
                System.IAsyncResult _result = base.BeginInvoke("delete_agg", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> Enddelete_agg(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("delete_agg", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Begininsert_agg(long i_unit_id, string i_name, string i_mask, string i_dsc, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = i_unit_id;
                _args[1] = i_name;
                _args[2] = i_mask;
                _args[3] = i_dsc;
                System.IAsyncResult _result = base.BeginInvoke("insert_agg", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<long> Endinsert_agg(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<long> _result = ((CrossCompileSharing.Data.ServiceResult<long>)(base.EndInvoke("insert_agg", _args, result)));
                return _result;
            }
        }
    }
}
