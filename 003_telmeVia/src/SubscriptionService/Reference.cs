namespace telmeVia.SubscriptionService {
    using System.Runtime.Serialization;
    using System;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoServices", ConfigurationName="SubscriptionService.SubscriptionService")]
    public interface SubscriptionService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/GetSubscriptionData", ReplyAction="eldaVoServices/SubscriptionService/GetSubscriptionDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CrossCompileSharing.Data.ExceptionDetail), Action="http://tempuri.org/SubscriptionService/GetSubscriptionDataExceptionDetailFaul" +
            "t", Name="ExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/CrossCompileSharing.Data")]
        System.IAsyncResult BeginGetSubscriptionData(System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<telmeVia.SubscriptionService.SubscriptionServiceSubscriptionsData> EndGetSubscriptionData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/OrgUnitUpdate", ReplyAction="eldaVoServices/SubscriptionService/OrgUnitUpdateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CrossCompileSharing.Data.ExceptionDetail), Action="http://tempuri.org/SubscriptionService/OrgUnitUpdateExceptionDetailFault", Name="ExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/CrossCompileSharing.Data")]
        System.IAsyncResult BeginOrgUnitUpdate(OrgUnit orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndOrgUnitUpdate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/OrgUnitCreate", ReplyAction="eldaVoServices/SubscriptionService/OrgUnitCreateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CrossCompileSharing.Data.ExceptionDetail), Action="http://tempuri.org/SubscriptionService/OrgUnitCreateExceptionDetailFault", Name="ExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/CrossCompileSharing.Data")]
        System.IAsyncResult BeginOrgUnitCreate(OrgUnit orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<OrgUnit> EndOrgUnitCreate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/OrgUnitDelete", ReplyAction="eldaVoServices/SubscriptionService/OrgUnitDeleteResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CrossCompileSharing.Data.ExceptionDetail), Action="http://tempuri.org/SubscriptionService/OrgUnitDeleteExceptionDetailFault", Name="ExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/CrossCompileSharing.Data")]
        System.IAsyncResult BeginOrgUnitDelete(System.Collections.ObjectModel.ObservableCollection<OrgUnit> orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndOrgUnitDelete(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/OrgUnitAddToChilds", ReplyAction="eldaVoServices/SubscriptionService/OrgUnitAddToChildsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CrossCompileSharing.Data.ExceptionDetail), Action="http://tempuri.org/SubscriptionService/OrgUnitAddToChildsExceptionDetailFault", Name="ExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/CrossCompileSharing.Data")]
        System.IAsyncResult BeginOrgUnitAddToChilds(System.Collections.ObjectModel.ObservableCollection<OrgUnit> childOrgUnits, OrgUnit parentOrgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndOrgUnitAddToChilds(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/CompensationsGet", ReplyAction="eldaVoServices/SubscriptionService/CompensationsGetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CrossCompileSharing.Data.ExceptionDetail), Action="http://tempuri.org/SubscriptionService/CompensationsGetExceptionDetailFault", Name="ExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/CrossCompileSharing.Data")]
        System.IAsyncResult BeginCompensationsGet(long phoneId, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> EndCompensationsGet(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/CompensationsRemove", ReplyAction="eldaVoServices/SubscriptionService/CompensationsRemoveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CrossCompileSharing.Data.ExceptionDetail), Action="http://tempuri.org/SubscriptionService/CompensationsRemoveExceptionDetailFault", Name="ExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/CrossCompileSharing.Data")]
        System.IAsyncResult BeginCompensationsRemove(Compensation compensation, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndCompensationsRemove(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/UserPhoneLinkSet", ReplyAction="eldaVoServices/SubscriptionService/UserPhoneLinkSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CrossCompileSharing.Data.ExceptionDetail), Action="http://tempuri.org/SubscriptionService/UserPhoneLinkSetExceptionDetailFault", Name="ExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/CrossCompileSharing.Data")]
        System.IAsyncResult BeginUserPhoneLinkSet(Phone phone, OrgUnit orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndUserPhoneLinkSet(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoServices/SubscriptionService/UserPhoneLinksSet", ReplyAction="eldaVoServices/SubscriptionService/UserPhoneLinksSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(CrossCompileSharing.Data.ExceptionDetail), Action="http://tempuri.org/SubscriptionService/UserPhoneLinksSetExceptionDetailFault", Name="ExceptionDetail", Namespace="http://schemas.datacontract.org/2004/07/CrossCompileSharing.Data")]
        System.IAsyncResult BeginUserPhoneLinksSet(System.Collections.ObjectModel.ObservableCollection<Phone> phones, OrgUnit orgUnit, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndUserPhoneLinksSet(System.IAsyncResult result);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SubscriptionServiceClient : System.ServiceModel.ClientBase<SubscriptionService>, SubscriptionService {
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginGetSubscriptionDataDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndGetSubscriptionDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetSubscriptionDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginOrgUnitUpdateDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndOrgUnitUpdateDelegate;
        
        private System.Threading.SendOrPostCallback onOrgUnitUpdateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginOrgUnitCreateDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndOrgUnitCreateDelegate;
        
        private System.Threading.SendOrPostCallback onOrgUnitCreateCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginOrgUnitDeleteDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndOrgUnitDeleteDelegate;
        
        private System.Threading.SendOrPostCallback onOrgUnitDeleteCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginOrgUnitAddToChildsDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndOrgUnitAddToChildsDelegate;
        
        private System.Threading.SendOrPostCallback onOrgUnitAddToChildsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginCompensationsGetDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndCompensationsGetDelegate;
        
        private System.Threading.SendOrPostCallback onCompensationsGetCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginCompensationsRemoveDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndCompensationsRemoveDelegate;
        
        private System.Threading.SendOrPostCallback onCompensationsRemoveCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginUserPhoneLinkSetDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndUserPhoneLinkSetDelegate;
        
        private System.Threading.SendOrPostCallback onUserPhoneLinkSetCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginUserPhoneLinksSetDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndUserPhoneLinksSetDelegate;
        
        private System.Threading.SendOrPostCallback onUserPhoneLinksSetCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<SubscriptionService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        private static telmeVia.SubscriptionService.SubscriptionServiceClient GetServiceClient() {
            telmeVia.SubscriptionService.SubscriptionServiceClient subscriptionServiceClient = new telmeVia.SubscriptionService.SubscriptionServiceClient("CustomBinding_SubscriptionService", telmeVia.ServiceUtils.RootRelativeAppUrl + "SubscriptionService.svc");
            return subscriptionServiceClient;
        }
        
        internal static void ProcessGetSubscriptionData(ServiceData<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.GetSubscriptionDataCompletedEventArgs> serviceData) {
            telmeVia.SubscriptionService.SubscriptionServiceClient client = GetServiceClient();
            ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.GetSubscriptionDataCompletedEventArgs> processor = new ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.GetSubscriptionDataCompletedEventArgs>(serviceData, client);
            client.GetSubscriptionDataCompleted += new EventHandler<GetSubscriptionDataCompletedEventArgs>(processor.ServiceCompletedEventHandler);
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessOrgUnitDelete(ServiceData<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitDeleteCompletedEventArgs> serviceData) {
            telmeVia.SubscriptionService.SubscriptionServiceClient client = GetServiceClient();
            ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitDeleteCompletedEventArgs> processor = new ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitDeleteCompletedEventArgs>(serviceData, client);
            client.OrgUnitDeleteCompleted += new EventHandler<OrgUnitDeleteCompletedEventArgs>(processor.ServiceCompletedEventHandler);
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessOrgUnitCreate(ServiceData<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitCreateCompletedEventArgs> serviceData) {
            telmeVia.SubscriptionService.SubscriptionServiceClient client = GetServiceClient();
            ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitCreateCompletedEventArgs> processor = new ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitCreateCompletedEventArgs>(serviceData, client);
            client.OrgUnitCreateCompleted += new EventHandler<OrgUnitCreateCompletedEventArgs>(processor.ServiceCompletedEventHandler);
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessUserPhoneLinksSet(ServiceData<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.UserPhoneLinksSetCompletedEventArgs> serviceData) {
            telmeVia.SubscriptionService.SubscriptionServiceClient client = GetServiceClient();
            ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.UserPhoneLinksSetCompletedEventArgs> processor = new ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.UserPhoneLinksSetCompletedEventArgs>(serviceData, client);
            client.UserPhoneLinksSetCompleted += new EventHandler<UserPhoneLinksSetCompletedEventArgs>(processor.ServiceCompletedEventHandler);
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessOrgUnitUpdate(ServiceData<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitUpdateCompletedEventArgs> serviceData) {
            telmeVia.SubscriptionService.SubscriptionServiceClient client = GetServiceClient();
            ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitUpdateCompletedEventArgs> processor = new ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitUpdateCompletedEventArgs>(serviceData, client);
            client.OrgUnitUpdateCompleted += new EventHandler<OrgUnitUpdateCompletedEventArgs>(processor.ServiceCompletedEventHandler);
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessUserPhoneOneLinkSet(ServiceData<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.UserPhoneLinkSetCompletedEventArgs> serviceData) {
            telmeVia.SubscriptionService.SubscriptionServiceClient client = GetServiceClient();
            ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.UserPhoneLinkSetCompletedEventArgs> processor = new ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.UserPhoneLinkSetCompletedEventArgs>(serviceData, client);
            client.UserPhoneLinkSetCompleted += new EventHandler<UserPhoneLinkSetCompletedEventArgs>(processor.ServiceCompletedEventHandler);
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessCompensationsRemove(ServiceData<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.CompensationsRemoveCompletedEventArgs> serviceData) {
            telmeVia.SubscriptionService.SubscriptionServiceClient client = GetServiceClient();
            ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.CompensationsRemoveCompletedEventArgs> processor = new ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.CompensationsRemoveCompletedEventArgs>(serviceData, client);
            client.CompensationsRemoveCompleted += new EventHandler<CompensationsRemoveCompletedEventArgs>(processor.ServiceCompletedEventHandler);
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessCompensationsGet(ServiceData<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.CompensationsGetCompletedEventArgs> serviceData) {
            telmeVia.SubscriptionService.SubscriptionServiceClient client = GetServiceClient();
            ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.CompensationsGetCompletedEventArgs> processor = new ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.CompensationsGetCompletedEventArgs>(serviceData, client);
            client.CompensationsGetCompleted += new EventHandler<CompensationsGetCompletedEventArgs>(processor.ServiceCompletedEventHandler);
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public static void ProcessOrgUnitAddToChilds(ServiceData<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitAddToChildsCompletedEventArgs> serviceData) {
            telmeVia.SubscriptionService.SubscriptionServiceClient client = GetServiceClient();
            ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitAddToChildsCompletedEventArgs> processor = new ServiceProcessor<telmeVia.SubscriptionService.SubscriptionServiceClient, telmeVia.SubscriptionService.OrgUnitAddToChildsCompletedEventArgs>(serviceData, client);
            client.OrgUnitAddToChildsCompleted += new EventHandler<OrgUnitAddToChildsCompletedEventArgs>(processor.ServiceCompletedEventHandler);
            processor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public SubscriptionServiceClient() {
        }
        
        public SubscriptionServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SubscriptionServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SubscriptionServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SubscriptionServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an Http" +
                            "CookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<telmeVia.SubscriptionService.GetSubscriptionDataCompletedEventArgs> GetSubscriptionDataCompleted;
        
        public event System.EventHandler<telmeVia.SubscriptionService.OrgUnitUpdateCompletedEventArgs> OrgUnitUpdateCompleted;
        
        public event System.EventHandler<telmeVia.SubscriptionService.OrgUnitCreateCompletedEventArgs> OrgUnitCreateCompleted;
        
        public event System.EventHandler<telmeVia.SubscriptionService.OrgUnitDeleteCompletedEventArgs> OrgUnitDeleteCompleted;
        
        public event System.EventHandler<telmeVia.SubscriptionService.OrgUnitAddToChildsCompletedEventArgs> OrgUnitAddToChildsCompleted;
        
        public event System.EventHandler<telmeVia.SubscriptionService.CompensationsGetCompletedEventArgs> CompensationsGetCompleted;
        
        public event System.EventHandler<telmeVia.SubscriptionService.CompensationsRemoveCompletedEventArgs> CompensationsRemoveCompleted;
        
        public event System.EventHandler<telmeVia.SubscriptionService.UserPhoneLinkSetCompletedEventArgs> UserPhoneLinkSetCompleted;
        
        public event System.EventHandler<telmeVia.SubscriptionService.UserPhoneLinksSetCompletedEventArgs> UserPhoneLinksSetCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SubscriptionService.BeginGetSubscriptionData(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSubscriptionData(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<telmeVia.SubscriptionService.SubscriptionServiceSubscriptionsData> SubscriptionService.EndGetSubscriptionData(System.IAsyncResult result) {
            return base.Channel.EndGetSubscriptionData(result);
        }
        
        private System.IAsyncResult OnBeginGetSubscriptionData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((SubscriptionService)(this)).BeginGetSubscriptionData(callback, asyncState);
        }
        
        private object[] OnEndGetSubscriptionData(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<telmeVia.SubscriptionService.SubscriptionServiceSubscriptionsData> retVal = ((SubscriptionService)(this)).EndGetSubscriptionData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSubscriptionDataCompleted(object state) {
            if ((this.GetSubscriptionDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSubscriptionDataCompleted(this, new GetSubscriptionDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSubscriptionDataAsync() {
            this.GetSubscriptionDataAsync(null);
        }
        
        public void GetSubscriptionDataAsync(object userState) {
            if ((this.onBeginGetSubscriptionDataDelegate == null)) {
                this.onBeginGetSubscriptionDataDelegate = new BeginOperationDelegate(this.OnBeginGetSubscriptionData);
            }
            if ((this.onEndGetSubscriptionDataDelegate == null)) {
                this.onEndGetSubscriptionDataDelegate = new EndOperationDelegate(this.OnEndGetSubscriptionData);
            }
            if ((this.onGetSubscriptionDataCompletedDelegate == null)) {
                this.onGetSubscriptionDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSubscriptionDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetSubscriptionDataDelegate, null, this.onEndGetSubscriptionDataDelegate, this.onGetSubscriptionDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SubscriptionService.BeginOrgUnitUpdate(OrgUnit orgUnit, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOrgUnitUpdate(orgUnit, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> SubscriptionService.EndOrgUnitUpdate(System.IAsyncResult result) {
            return base.Channel.EndOrgUnitUpdate(result);
        }
        
        private System.IAsyncResult OnBeginOrgUnitUpdate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            OrgUnit orgUnit = ((OrgUnit)(inValues[0]));
            return ((SubscriptionService)(this)).BeginOrgUnitUpdate(orgUnit, callback, asyncState);
        }
        
        private object[] OnEndOrgUnitUpdate(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((SubscriptionService)(this)).EndOrgUnitUpdate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnOrgUnitUpdateCompleted(object state) {
            if ((this.OrgUnitUpdateCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OrgUnitUpdateCompleted(this, new OrgUnitUpdateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OrgUnitUpdateAsync(OrgUnit orgUnit) {
            this.OrgUnitUpdateAsync(orgUnit, null);
        }
        
        public void OrgUnitUpdateAsync(OrgUnit orgUnit, object userState) {
            if ((this.onBeginOrgUnitUpdateDelegate == null)) {
                this.onBeginOrgUnitUpdateDelegate = new BeginOperationDelegate(this.OnBeginOrgUnitUpdate);
            }
            if ((this.onEndOrgUnitUpdateDelegate == null)) {
                this.onEndOrgUnitUpdateDelegate = new EndOperationDelegate(this.OnEndOrgUnitUpdate);
            }
            if ((this.onOrgUnitUpdateCompletedDelegate == null)) {
                this.onOrgUnitUpdateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOrgUnitUpdateCompleted);
            }
            base.InvokeAsync(this.onBeginOrgUnitUpdateDelegate, new object[] {
                        orgUnit}, this.onEndOrgUnitUpdateDelegate, this.onOrgUnitUpdateCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SubscriptionService.BeginOrgUnitCreate(OrgUnit orgUnit, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOrgUnitCreate(orgUnit, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<OrgUnit> SubscriptionService.EndOrgUnitCreate(System.IAsyncResult result) {
            return base.Channel.EndOrgUnitCreate(result);
        }
        
        private System.IAsyncResult OnBeginOrgUnitCreate(object[] inValues, System.AsyncCallback callback, object asyncState) {
            OrgUnit orgUnit = ((OrgUnit)(inValues[0]));
            return ((SubscriptionService)(this)).BeginOrgUnitCreate(orgUnit, callback, asyncState);
        }
        
        private object[] OnEndOrgUnitCreate(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<OrgUnit> retVal = ((SubscriptionService)(this)).EndOrgUnitCreate(result);
            return new object[] {
                    retVal};
        }
        
        private void OnOrgUnitCreateCompleted(object state) {
            if ((this.OrgUnitCreateCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OrgUnitCreateCompleted(this, new OrgUnitCreateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OrgUnitCreateAsync(OrgUnit orgUnit) {
            this.OrgUnitCreateAsync(orgUnit, null);
        }
        
        public void OrgUnitCreateAsync(OrgUnit orgUnit, object userState) {
            if ((this.onBeginOrgUnitCreateDelegate == null)) {
                this.onBeginOrgUnitCreateDelegate = new BeginOperationDelegate(this.OnBeginOrgUnitCreate);
            }
            if ((this.onEndOrgUnitCreateDelegate == null)) {
                this.onEndOrgUnitCreateDelegate = new EndOperationDelegate(this.OnEndOrgUnitCreate);
            }
            if ((this.onOrgUnitCreateCompletedDelegate == null)) {
                this.onOrgUnitCreateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOrgUnitCreateCompleted);
            }
            base.InvokeAsync(this.onBeginOrgUnitCreateDelegate, new object[] {
                        orgUnit}, this.onEndOrgUnitCreateDelegate, this.onOrgUnitCreateCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SubscriptionService.BeginOrgUnitDelete(System.Collections.ObjectModel.ObservableCollection<OrgUnit> orgUnit, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOrgUnitDelete(orgUnit, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> SubscriptionService.EndOrgUnitDelete(System.IAsyncResult result) {
            return base.Channel.EndOrgUnitDelete(result);
        }
        
        private System.IAsyncResult OnBeginOrgUnitDelete(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<OrgUnit> orgUnit = ((System.Collections.ObjectModel.ObservableCollection<OrgUnit>)(inValues[0]));
            return ((SubscriptionService)(this)).BeginOrgUnitDelete(orgUnit, callback, asyncState);
        }
        
        private object[] OnEndOrgUnitDelete(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((SubscriptionService)(this)).EndOrgUnitDelete(result);
            return new object[] {
                    retVal};
        }
        
        private void OnOrgUnitDeleteCompleted(object state) {
            if ((this.OrgUnitDeleteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OrgUnitDeleteCompleted(this, new OrgUnitDeleteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OrgUnitDeleteAsync(System.Collections.ObjectModel.ObservableCollection<OrgUnit> orgUnit) {
            this.OrgUnitDeleteAsync(orgUnit, null);
        }
        
        public void OrgUnitDeleteAsync(System.Collections.ObjectModel.ObservableCollection<OrgUnit> orgUnit, object userState) {
            if ((this.onBeginOrgUnitDeleteDelegate == null)) {
                this.onBeginOrgUnitDeleteDelegate = new BeginOperationDelegate(this.OnBeginOrgUnitDelete);
            }
            if ((this.onEndOrgUnitDeleteDelegate == null)) {
                this.onEndOrgUnitDeleteDelegate = new EndOperationDelegate(this.OnEndOrgUnitDelete);
            }
            if ((this.onOrgUnitDeleteCompletedDelegate == null)) {
                this.onOrgUnitDeleteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOrgUnitDeleteCompleted);
            }
            base.InvokeAsync(this.onBeginOrgUnitDeleteDelegate, new object[] {
                        orgUnit}, this.onEndOrgUnitDeleteDelegate, this.onOrgUnitDeleteCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SubscriptionService.BeginOrgUnitAddToChilds(System.Collections.ObjectModel.ObservableCollection<OrgUnit> childOrgUnits, OrgUnit parentOrgUnit, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginOrgUnitAddToChilds(childOrgUnits, parentOrgUnit, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> SubscriptionService.EndOrgUnitAddToChilds(System.IAsyncResult result) {
            return base.Channel.EndOrgUnitAddToChilds(result);
        }
        
        private System.IAsyncResult OnBeginOrgUnitAddToChilds(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<OrgUnit> childOrgUnits = ((System.Collections.ObjectModel.ObservableCollection<OrgUnit>)(inValues[0]));
            OrgUnit parentOrgUnit = ((OrgUnit)(inValues[1]));
            return ((SubscriptionService)(this)).BeginOrgUnitAddToChilds(childOrgUnits, parentOrgUnit, callback, asyncState);
        }
        
        private object[] OnEndOrgUnitAddToChilds(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((SubscriptionService)(this)).EndOrgUnitAddToChilds(result);
            return new object[] {
                    retVal};
        }
        
        private void OnOrgUnitAddToChildsCompleted(object state) {
            if ((this.OrgUnitAddToChildsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OrgUnitAddToChildsCompleted(this, new OrgUnitAddToChildsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OrgUnitAddToChildsAsync(System.Collections.ObjectModel.ObservableCollection<OrgUnit> childOrgUnits, OrgUnit parentOrgUnit) {
            this.OrgUnitAddToChildsAsync(childOrgUnits, parentOrgUnit, null);
        }
        
        public void OrgUnitAddToChildsAsync(System.Collections.ObjectModel.ObservableCollection<OrgUnit> childOrgUnits, OrgUnit parentOrgUnit, object userState) {
            if ((this.onBeginOrgUnitAddToChildsDelegate == null)) {
                this.onBeginOrgUnitAddToChildsDelegate = new BeginOperationDelegate(this.OnBeginOrgUnitAddToChilds);
            }
            if ((this.onEndOrgUnitAddToChildsDelegate == null)) {
                this.onEndOrgUnitAddToChildsDelegate = new EndOperationDelegate(this.OnEndOrgUnitAddToChilds);
            }
            if ((this.onOrgUnitAddToChildsCompletedDelegate == null)) {
                this.onOrgUnitAddToChildsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOrgUnitAddToChildsCompleted);
            }
            base.InvokeAsync(this.onBeginOrgUnitAddToChildsDelegate, new object[] {
                        childOrgUnits,
                        parentOrgUnit}, this.onEndOrgUnitAddToChildsDelegate, this.onOrgUnitAddToChildsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SubscriptionService.BeginCompensationsGet(long phoneId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCompensationsGet(phoneId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> SubscriptionService.EndCompensationsGet(System.IAsyncResult result) {
            return base.Channel.EndCompensationsGet(result);
        }
        
        private System.IAsyncResult OnBeginCompensationsGet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long phoneId = ((long)(inValues[0]));
            return ((SubscriptionService)(this)).BeginCompensationsGet(phoneId, callback, asyncState);
        }
        
        private object[] OnEndCompensationsGet(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> retVal = ((SubscriptionService)(this)).EndCompensationsGet(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCompensationsGetCompleted(object state) {
            if ((this.CompensationsGetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CompensationsGetCompleted(this, new CompensationsGetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CompensationsGetAsync(long phoneId) {
            this.CompensationsGetAsync(phoneId, null);
        }
        
        public void CompensationsGetAsync(long phoneId, object userState) {
            if ((this.onBeginCompensationsGetDelegate == null)) {
                this.onBeginCompensationsGetDelegate = new BeginOperationDelegate(this.OnBeginCompensationsGet);
            }
            if ((this.onEndCompensationsGetDelegate == null)) {
                this.onEndCompensationsGetDelegate = new EndOperationDelegate(this.OnEndCompensationsGet);
            }
            if ((this.onCompensationsGetCompletedDelegate == null)) {
                this.onCompensationsGetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCompensationsGetCompleted);
            }
            base.InvokeAsync(this.onBeginCompensationsGetDelegate, new object[] {
                        phoneId}, this.onEndCompensationsGetDelegate, this.onCompensationsGetCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SubscriptionService.BeginCompensationsRemove(Compensation compensation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCompensationsRemove(compensation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> SubscriptionService.EndCompensationsRemove(System.IAsyncResult result) {
            return base.Channel.EndCompensationsRemove(result);
        }
        
        private System.IAsyncResult OnBeginCompensationsRemove(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Compensation compensation = ((Compensation)(inValues[0]));
            return ((SubscriptionService)(this)).BeginCompensationsRemove(compensation, callback, asyncState);
        }
        
        private object[] OnEndCompensationsRemove(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((SubscriptionService)(this)).EndCompensationsRemove(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCompensationsRemoveCompleted(object state) {
            if ((this.CompensationsRemoveCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CompensationsRemoveCompleted(this, new CompensationsRemoveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CompensationsRemoveAsync(Compensation compensation) {
            this.CompensationsRemoveAsync(compensation, null);
        }
        
        public void CompensationsRemoveAsync(Compensation compensation, object userState) {
            if ((this.onBeginCompensationsRemoveDelegate == null)) {
                this.onBeginCompensationsRemoveDelegate = new BeginOperationDelegate(this.OnBeginCompensationsRemove);
            }
            if ((this.onEndCompensationsRemoveDelegate == null)) {
                this.onEndCompensationsRemoveDelegate = new EndOperationDelegate(this.OnEndCompensationsRemove);
            }
            if ((this.onCompensationsRemoveCompletedDelegate == null)) {
                this.onCompensationsRemoveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCompensationsRemoveCompleted);
            }
            base.InvokeAsync(this.onBeginCompensationsRemoveDelegate, new object[] {
                        compensation}, this.onEndCompensationsRemoveDelegate, this.onCompensationsRemoveCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SubscriptionService.BeginUserPhoneLinkSet(Phone phone, OrgUnit orgUnit, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserPhoneLinkSet(phone, orgUnit, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> SubscriptionService.EndUserPhoneLinkSet(System.IAsyncResult result) {
            return base.Channel.EndUserPhoneLinkSet(result);
        }
        
        private System.IAsyncResult OnBeginUserPhoneLinkSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Phone phone = ((Phone)(inValues[0]));
            OrgUnit orgUnit = ((OrgUnit)(inValues[1]));
            return ((SubscriptionService)(this)).BeginUserPhoneLinkSet(phone, orgUnit, callback, asyncState);
        }
        
        private object[] OnEndUserPhoneLinkSet(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((SubscriptionService)(this)).EndUserPhoneLinkSet(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserPhoneLinkSetCompleted(object state) {
            if ((this.UserPhoneLinkSetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UserPhoneLinkSetCompleted(this, new UserPhoneLinkSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserPhoneLinkSetAsync(Phone phone, OrgUnit orgUnit) {
            this.UserPhoneLinkSetAsync(phone, orgUnit, null);
        }
        
        public void UserPhoneLinkSetAsync(Phone phone, OrgUnit orgUnit, object userState) {
            if ((this.onBeginUserPhoneLinkSetDelegate == null)) {
                this.onBeginUserPhoneLinkSetDelegate = new BeginOperationDelegate(this.OnBeginUserPhoneLinkSet);
            }
            if ((this.onEndUserPhoneLinkSetDelegate == null)) {
                this.onEndUserPhoneLinkSetDelegate = new EndOperationDelegate(this.OnEndUserPhoneLinkSet);
            }
            if ((this.onUserPhoneLinkSetCompletedDelegate == null)) {
                this.onUserPhoneLinkSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserPhoneLinkSetCompleted);
            }
            base.InvokeAsync(this.onBeginUserPhoneLinkSetDelegate, new object[] {
                        phone,
                        orgUnit}, this.onEndUserPhoneLinkSetDelegate, this.onUserPhoneLinkSetCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SubscriptionService.BeginUserPhoneLinksSet(System.Collections.ObjectModel.ObservableCollection<Phone> phones, OrgUnit orgUnit, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserPhoneLinksSet(phones, orgUnit, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> SubscriptionService.EndUserPhoneLinksSet(System.IAsyncResult result) {
            return base.Channel.EndUserPhoneLinksSet(result);
        }
        
        private System.IAsyncResult OnBeginUserPhoneLinksSet(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Phone> phones = ((System.Collections.ObjectModel.ObservableCollection<Phone>)(inValues[0]));
            OrgUnit orgUnit = ((OrgUnit)(inValues[1]));
            return ((SubscriptionService)(this)).BeginUserPhoneLinksSet(phones, orgUnit, callback, asyncState);
        }
        
        private object[] OnEndUserPhoneLinksSet(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((SubscriptionService)(this)).EndUserPhoneLinksSet(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserPhoneLinksSetCompleted(object state) {
            if ((this.UserPhoneLinksSetCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UserPhoneLinksSetCompleted(this, new UserPhoneLinksSetCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserPhoneLinksSetAsync(System.Collections.ObjectModel.ObservableCollection<Phone> phones, OrgUnit orgUnit) {
            this.UserPhoneLinksSetAsync(phones, orgUnit, null);
        }
        
        public void UserPhoneLinksSetAsync(System.Collections.ObjectModel.ObservableCollection<Phone> phones, OrgUnit orgUnit, object userState) {
            if ((this.onBeginUserPhoneLinksSetDelegate == null)) {
                this.onBeginUserPhoneLinksSetDelegate = new BeginOperationDelegate(this.OnBeginUserPhoneLinksSet);
            }
            if ((this.onEndUserPhoneLinksSetDelegate == null)) {
                this.onEndUserPhoneLinksSetDelegate = new EndOperationDelegate(this.OnEndUserPhoneLinksSet);
            }
            if ((this.onUserPhoneLinksSetCompletedDelegate == null)) {
                this.onUserPhoneLinksSetCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserPhoneLinksSetCompleted);
            }
            base.InvokeAsync(this.onBeginUserPhoneLinksSetDelegate, new object[] {
                        phones,
                        orgUnit}, this.onEndUserPhoneLinksSetDelegate, this.onUserPhoneLinksSetCompletedDelegate, userState);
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
        
        protected override SubscriptionService CreateChannel() {
            return new SubscriptionServiceClientChannel(this);
        }
        
        private class SubscriptionServiceClientChannel : ChannelBase<SubscriptionService>, SubscriptionService {
            
            public SubscriptionServiceClientChannel(System.ServiceModel.ClientBase<SubscriptionService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetSubscriptionData(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetSubscriptionData", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<telmeVia.SubscriptionService.SubscriptionServiceSubscriptionsData> EndGetSubscriptionData(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<telmeVia.SubscriptionService.SubscriptionServiceSubscriptionsData> _result = ((CrossCompileSharing.Data.ServiceResult<telmeVia.SubscriptionService.SubscriptionServiceSubscriptionsData>)(base.EndInvoke("GetSubscriptionData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginOrgUnitUpdate(OrgUnit orgUnit, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = orgUnit;
                System.IAsyncResult _result = base.BeginInvoke("OrgUnitUpdate", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndOrgUnitUpdate(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("OrgUnitUpdate", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginOrgUnitCreate(OrgUnit orgUnit, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = orgUnit;
                System.IAsyncResult _result = base.BeginInvoke("OrgUnitCreate", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<OrgUnit> EndOrgUnitCreate(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<OrgUnit> _result = ((CrossCompileSharing.Data.ServiceResult<OrgUnit>)(base.EndInvoke("OrgUnitCreate", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginOrgUnitDelete(System.Collections.ObjectModel.ObservableCollection<OrgUnit> orgUnit, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = orgUnit;
                System.IAsyncResult _result = base.BeginInvoke("OrgUnitDelete", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndOrgUnitDelete(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("OrgUnitDelete", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginOrgUnitAddToChilds(System.Collections.ObjectModel.ObservableCollection<OrgUnit> childOrgUnits, OrgUnit parentOrgUnit, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = childOrgUnits;
                _args[1] = parentOrgUnit;
                System.IAsyncResult _result = base.BeginInvoke("OrgUnitAddToChilds", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndOrgUnitAddToChilds(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("OrgUnitAddToChilds", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCompensationsGet(long phoneId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = phoneId;
                System.IAsyncResult _result = base.BeginInvoke("CompensationsGet", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> EndCompensationsGet(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>>)(base.EndInvoke("CompensationsGet", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCompensationsRemove(Compensation compensation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = compensation;
                System.IAsyncResult _result = base.BeginInvoke("CompensationsRemove", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndCompensationsRemove(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("CompensationsRemove", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUserPhoneLinkSet(Phone phone, OrgUnit orgUnit, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = phone;
                _args[1] = orgUnit;
                System.IAsyncResult _result = base.BeginInvoke("UserPhoneLinkSet", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndUserPhoneLinkSet(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("UserPhoneLinkSet", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUserPhoneLinksSet(System.Collections.ObjectModel.ObservableCollection<Phone> phones, OrgUnit orgUnit, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = phones;
                _args[1] = orgUnit;
                System.IAsyncResult _result = base.BeginInvoke("UserPhoneLinksSet", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndUserPhoneLinksSet(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("UserPhoneLinksSet", _args, result)));
                return _result;
            }
        }
    }
}
