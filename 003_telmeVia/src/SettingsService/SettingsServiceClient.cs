using System;
using System.Net;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using CrossCompileSharing.Data;
using telmeVia.SettingsService;
namespace telmeVia.SettingsService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SettingsServiceClient : System.ServiceModel.ClientBase<SettingsService>, SettingsService {
        
        private BeginOperationDelegate onBeginGetSettingGroupsDelegate;
        
        private EndOperationDelegate onEndGetSettingGroupsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSettingGroupsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetSettingsDelegate;
        
        private EndOperationDelegate onEndGetSettingsDelegate;
        
        private System.Threading.SendOrPostCallback onGetSettingsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetEnumValueDelegate;
        
        private EndOperationDelegate onEndGetEnumValueDelegate;
        
        private System.Threading.SendOrPostCallback onGetEnumValueCompletedDelegate;
        
        private BeginOperationDelegate onBeginSetValueDelegate;
        
        private EndOperationDelegate onEndSetValueDelegate;
        
        private System.Threading.SendOrPostCallback onSetValueCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetAllBillingPeriodsDelegate;
        
        private EndOperationDelegate onEndGetAllBillingPeriodsDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllBillingPeriodsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetDbVersionDelegate;
        
        private EndOperationDelegate onEndGetDbVersionDelegate;
        
        private System.Threading.SendOrPostCallback onGetDbVersionCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        private EventHandler<GetSettingGroupsCompletedEventArgs> GetSettingGroupsCompletedevent;

        private EventHandler<GetSettingsCompletedEventArgs> GetSettingsCompletedevent;

        private EventHandler<GetEnumValueCompletedEventArgs> GetEnumValueCompletedevent;

        private EventHandler<SetValueCompletedEventArgs> SetValueCompletedevent;

        private EventHandler<GetAllBillingPeriodsCompletedEventArgs> GetAllBillingPeriodsCompletedevent;

        private EventHandler<GetDbVersionCompletedEventArgs> GetDbVersionCompletedevent;

        private EventHandler<AsyncCompletedEventArgs> OpenCompletedevent;

        private EventHandler<AsyncCompletedEventArgs> CloseCompletedevent;
        
        private static SettingsServiceClient GetServiceClient() {
            SettingsServiceClient serviceClient = new SettingsServiceClient("CustomBinding_SettingsService", ServiceUtils.RootRelativeAppUrl + "SettingsService.svc");
            return serviceClient;
        }

        internal static void ProcessGetSettingGroups(ServiceData<SettingsServiceClient, GetSettingGroupsCompletedEventArgs> serviceData) {
            var client = GetServiceClient();
            ServiceProcessor<SettingsServiceClient, GetSettingGroupsCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<SettingsServiceClient, GetSettingGroupsCompletedEventArgs>(serviceData, client);
            client.GetSettingGroupsCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessGetSettings(ServiceData<SettingsServiceClient, GetSettingsCompletedEventArgs> serviceData) {
            var client = GetServiceClient();
            ServiceProcessor<SettingsServiceClient, GetSettingsCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<SettingsServiceClient, GetSettingsCompletedEventArgs>(serviceData, client);
            client.GetSettingsCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessSetValue(ServiceData<SettingsServiceClient, SetValueCompletedEventArgs> serviceData) {
            var client = GetServiceClient();
            ServiceProcessor<SettingsServiceClient, SetValueCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<SettingsServiceClient, SetValueCompletedEventArgs>(serviceData, client);
            client.SetValueCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessGetAllBillingPeriods(ServiceData<SettingsServiceClient, GetAllBillingPeriodsCompletedEventArgs> serviceData) {
            var client = GetServiceClient();
            ServiceProcessor<SettingsServiceClient, GetAllBillingPeriodsCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<SettingsServiceClient, GetAllBillingPeriodsCompletedEventArgs>(serviceData, client);
            client.GetAllBillingPeriodsCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        internal static void ProcessGetDbVersion(ServiceData<SettingsServiceClient, GetDbVersionCompletedEventArgs> serviceData) {
            CrossCompileSharing.Log.Logger.Write(String.Format("Выполение ProcessGetDbVersion по адресу {0}{1}", ServiceUtils.RootRelativeAppUrl, "SettingsService.svc"));
            var client = GetServiceClient();
            CrossCompileSharing.Log.Logger.Write(String.Format("ProcessGetDbVersion имеет Endpoint.Address {0}", client.Endpoint.Address));
            ServiceProcessor<SettingsServiceClient, GetDbVersionCompletedEventArgs> serviceProcessor =
                new ServiceProcessor<SettingsServiceClient, GetDbVersionCompletedEventArgs>(serviceData, client);
            client.GetDbVersionCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsServiceClient"/> class.
        /// </summary>
        public SettingsServiceClient() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsServiceClient"/> class.
        /// </summary>
        public SettingsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsServiceClient"/> class.
        /// </summary>
        public SettingsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsServiceClient"/> class.
        /// </summary>
        public SettingsServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsServiceClient"/> class.
        /// </summary>
        public SettingsServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event EventHandler<GetSettingGroupsCompletedEventArgs> GetSettingGroupsCompleted {
            add {
                EventHandler<GetSettingGroupsCompletedEventArgs> handler = this.GetSettingGroupsCompletedevent;
                EventHandler<GetSettingGroupsCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetSettingGroupsCompletedEventArgs> newHandler = (EventHandler<GetSettingGroupsCompletedEventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetSettingGroupsCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove {
                EventHandler<GetSettingGroupsCompletedEventArgs> handler = this.GetSettingGroupsCompletedevent;
                EventHandler<GetSettingGroupsCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetSettingGroupsCompletedEventArgs> newHandler = (EventHandler<GetSettingGroupsCompletedEventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetSettingGroupsCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }
        
        public event EventHandler<GetSettingsCompletedEventArgs> GetSettingsCompleted {
            add {
                EventHandler<GetSettingsCompletedEventArgs> handler = this.GetSettingsCompletedevent;
                EventHandler<GetSettingsCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetSettingsCompletedEventArgs> newHandler = (EventHandler<GetSettingsCompletedEventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetSettingsCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove {
                EventHandler<GetSettingsCompletedEventArgs> handler = this.GetSettingsCompletedevent;
                EventHandler<GetSettingsCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetSettingsCompletedEventArgs> newHandler = (EventHandler<GetSettingsCompletedEventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetSettingsCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }
        
        public event EventHandler<GetEnumValueCompletedEventArgs> GetEnumValueCompleted {
            add {
                EventHandler<GetEnumValueCompletedEventArgs> handler = this.GetEnumValueCompletedevent;
                EventHandler<GetEnumValueCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetEnumValueCompletedEventArgs> newHandler = (EventHandler<GetEnumValueCompletedEventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetEnumValueCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove {
                EventHandler<GetEnumValueCompletedEventArgs> handler = this.GetEnumValueCompletedevent;
                EventHandler<GetEnumValueCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetEnumValueCompletedEventArgs> newHandler = (EventHandler<GetEnumValueCompletedEventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetEnumValueCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }
        
        public event EventHandler<SetValueCompletedEventArgs> SetValueCompleted {
            add {
                EventHandler<SetValueCompletedEventArgs> handler = this.SetValueCompletedevent;
                EventHandler<SetValueCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<SetValueCompletedEventArgs> newHandler = (EventHandler<SetValueCompletedEventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.SetValueCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove {
                EventHandler<SetValueCompletedEventArgs> handler = this.SetValueCompletedevent;
                EventHandler<SetValueCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<SetValueCompletedEventArgs> newHandler = (EventHandler<SetValueCompletedEventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.SetValueCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }
        
        public event EventHandler<GetAllBillingPeriodsCompletedEventArgs> GetAllBillingPeriodsCompleted {
            add {
                EventHandler<GetAllBillingPeriodsCompletedEventArgs> handler = this.GetAllBillingPeriodsCompletedevent;
                EventHandler<GetAllBillingPeriodsCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetAllBillingPeriodsCompletedEventArgs> newHandler = (EventHandler<GetAllBillingPeriodsCompletedEventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetAllBillingPeriodsCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove {
                EventHandler<GetAllBillingPeriodsCompletedEventArgs> handler = this.GetAllBillingPeriodsCompletedevent;
                EventHandler<GetAllBillingPeriodsCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetAllBillingPeriodsCompletedEventArgs> newHandler = (EventHandler<GetAllBillingPeriodsCompletedEventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetAllBillingPeriodsCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }
        
        public event EventHandler<GetDbVersionCompletedEventArgs> GetDbVersionCompleted {
            add {
                EventHandler<GetDbVersionCompletedEventArgs> handler = this.GetDbVersionCompletedevent;
                EventHandler<GetDbVersionCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetDbVersionCompletedEventArgs> newHandler = (EventHandler<GetDbVersionCompletedEventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetDbVersionCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove {
                EventHandler<GetDbVersionCompletedEventArgs> handler = this.GetDbVersionCompletedevent;
                EventHandler<GetDbVersionCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<GetDbVersionCompletedEventArgs> newHandler = (EventHandler<GetDbVersionCompletedEventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.GetDbVersionCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }
        
        public event EventHandler<AsyncCompletedEventArgs> OpenCompleted {
            add {
                EventHandler<AsyncCompletedEventArgs> handler = this.OpenCompletedevent;
                EventHandler<AsyncCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<AsyncCompletedEventArgs> newHandler = (EventHandler<AsyncCompletedEventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.OpenCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove {
                EventHandler<AsyncCompletedEventArgs> handler = this.OpenCompletedevent;
                EventHandler<AsyncCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<AsyncCompletedEventArgs> newHandler = (EventHandler<AsyncCompletedEventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.OpenCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }
        
        public event EventHandler<AsyncCompletedEventArgs> CloseCompleted {
            add {
                EventHandler<AsyncCompletedEventArgs> handler = this.CloseCompletedevent;
                EventHandler<AsyncCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<AsyncCompletedEventArgs> newHandler = (EventHandler<AsyncCompletedEventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.CloseCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
            remove {
                EventHandler<AsyncCompletedEventArgs> handler = this.CloseCompletedevent;
                EventHandler<AsyncCompletedEventArgs> comparand;
                do {
                    comparand = handler;
                    EventHandler<AsyncCompletedEventArgs> newHandler = (EventHandler<AsyncCompletedEventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.CloseCompletedevent, newHandler, comparand);
                } while ((object)handler != (object)comparand);
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult SettingsService.BeginGetSettingGroups(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSettingGroups(callback, asyncState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ServiceResult<System.Collections.Generic.List<AnalyserSetting>> SettingsService.EndGetSettingGroups(System.IAsyncResult result) {
            return base.Channel.EndGetSettingGroups(result);
        }
        
        private System.IAsyncResult OnBeginGetSettingGroups(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((SettingsService)(this)).BeginGetSettingGroups(callback, asyncState);
        }
        
        private object[] OnEndGetSettingGroups(System.IAsyncResult result) {
            ServiceResult<System.Collections.Generic.List<AnalyserSetting>> retVal = ((SettingsService)(this)).EndGetSettingGroups(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSettingGroupsCompleted(object state) {
            if ((this.GetSettingGroupsCompletedevent != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSettingGroupsCompletedevent(this, new GetSettingGroupsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSettingGroupsAsync() {
            this.GetSettingGroupsAsync(null);
        }
        
        public void GetSettingGroupsAsync(object userState) {
            if ((this.onBeginGetSettingGroupsDelegate == null)) {
                this.onBeginGetSettingGroupsDelegate = new BeginOperationDelegate(this.OnBeginGetSettingGroups);
            }
            if ((this.onEndGetSettingGroupsDelegate == null)) {
                this.onEndGetSettingGroupsDelegate = new EndOperationDelegate(this.OnEndGetSettingGroups);
            }
            if ((this.onGetSettingGroupsCompletedDelegate == null)) {
                this.onGetSettingGroupsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSettingGroupsCompleted);
            }
            base.InvokeAsync(this.onBeginGetSettingGroupsDelegate, null, this.onEndGetSettingGroupsDelegate, this.onGetSettingGroupsCompletedDelegate, userState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult SettingsService.BeginGetSettings(long parentId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSettings(parentId, callback, asyncState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ServiceResult<GetSettingsResult> SettingsService.EndGetSettings(System.IAsyncResult result) {
            return base.Channel.EndGetSettings(result);
        }
        
        private System.IAsyncResult OnBeginGetSettings(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long parentId = ((long)(inValues[0]));
            return ((SettingsService)(this)).BeginGetSettings(parentId, callback, asyncState);
        }
        
        private object[] OnEndGetSettings(System.IAsyncResult result) {
            ServiceResult<GetSettingsResult> retVal = ((SettingsService)(this)).EndGetSettings(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSettingsCompleted(object state) {
            if ((this.GetSettingsCompletedevent != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetSettingsCompletedevent(this, new GetSettingsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSettingsAsync(long parentId) {
            this.GetSettingsAsync(parentId, null);
        }
        
        public void GetSettingsAsync(long parentId, object userState) {
            if ((this.onBeginGetSettingsDelegate == null)) {
                this.onBeginGetSettingsDelegate = new BeginOperationDelegate(this.OnBeginGetSettings);
            }
            if ((this.onEndGetSettingsDelegate == null)) {
                this.onEndGetSettingsDelegate = new EndOperationDelegate(this.OnEndGetSettings);
            }
            if ((this.onGetSettingsCompletedDelegate == null)) {
                this.onGetSettingsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSettingsCompleted);
            }
            base.InvokeAsync(this.onBeginGetSettingsDelegate, new object[] {
                        parentId}, this.onEndGetSettingsDelegate, this.onGetSettingsCompletedDelegate, userState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult SettingsService.BeginGetEnumValue(long id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetEnumValue(id, callback, asyncState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ServiceResult<System.Collections.Generic.List<string>> SettingsService.EndGetEnumValue(System.IAsyncResult result) {
            return base.Channel.EndGetEnumValue(result);
        }
        
        private System.IAsyncResult OnBeginGetEnumValue(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long id = ((long)(inValues[0]));
            return ((SettingsService)(this)).BeginGetEnumValue(id, callback, asyncState);
        }
        
        private object[] OnEndGetEnumValue(System.IAsyncResult result) {
            ServiceResult<System.Collections.Generic.List<string>> retVal = ((SettingsService)(this)).EndGetEnumValue(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetEnumValueCompleted(object state) {
            if ((this.GetEnumValueCompletedevent != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetEnumValueCompletedevent(this, new GetEnumValueCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetEnumValueAsync(long id) {
            this.GetEnumValueAsync(id, null);
        }
        
        public void GetEnumValueAsync(long id, object userState) {
            if ((this.onBeginGetEnumValueDelegate == null)) {
                this.onBeginGetEnumValueDelegate = new BeginOperationDelegate(this.OnBeginGetEnumValue);
            }
            if ((this.onEndGetEnumValueDelegate == null)) {
                this.onEndGetEnumValueDelegate = new EndOperationDelegate(this.OnEndGetEnumValue);
            }
            if ((this.onGetEnumValueCompletedDelegate == null)) {
                this.onGetEnumValueCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetEnumValueCompleted);
            }
            base.InvokeAsync(this.onBeginGetEnumValueDelegate, new object[] {
                        id}, this.onEndGetEnumValueDelegate, this.onGetEnumValueCompletedDelegate, userState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult SettingsService.BeginSetValue(long id, System.Nullable<double> vn, string vv, System.Nullable<System.DateTime> vd, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSetValue(id, vn, vv, vd, callback, asyncState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ServiceResult<SetSettingsValueResult> SettingsService.EndSetValue(System.IAsyncResult result) {
            return base.Channel.EndSetValue(result);
        }
        
        private System.IAsyncResult OnBeginSetValue(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long id = ((long)(inValues[0]));
            System.Nullable<double> vn = ((System.Nullable<double>)(inValues[1]));
            string vv = ((string)(inValues[2]));
            System.Nullable<System.DateTime> vd = ((System.Nullable<System.DateTime>)(inValues[3]));
            return ((SettingsService)(this)).BeginSetValue(id, vn, vv, vd, callback, asyncState);
        }
        
        private object[] OnEndSetValue(System.IAsyncResult result) {
            ServiceResult<SetSettingsValueResult> retVal = ((SettingsService)(this)).EndSetValue(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSetValueCompleted(object state) {
            if ((this.SetValueCompletedevent != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SetValueCompletedevent(this, new SetValueCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SetValueAsync(long id, System.Nullable<double> vn, string vv, System.Nullable<System.DateTime> vd) {
            this.SetValueAsync(id, vn, vv, vd, null);
        }
        
        public void SetValueAsync(long id, System.Nullable<double> vn, string vv, System.Nullable<System.DateTime> vd, object userState) {
            if ((this.onBeginSetValueDelegate == null)) {
                this.onBeginSetValueDelegate = new BeginOperationDelegate(this.OnBeginSetValue);
            }
            if ((this.onEndSetValueDelegate == null)) {
                this.onEndSetValueDelegate = new EndOperationDelegate(this.OnEndSetValue);
            }
            if ((this.onSetValueCompletedDelegate == null)) {
                this.onSetValueCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetValueCompleted);
            }
            base.InvokeAsync(this.onBeginSetValueDelegate, new object[] {
                        id,
                        vn,
                        vv,
                        vd}, this.onEndSetValueDelegate, this.onSetValueCompletedDelegate, userState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult SettingsService.BeginGetAllBillingPeriods(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllBillingPeriods(callback, asyncState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ServiceResult<System.Collections.Generic.List<telmeViaResources.Data.BillingPeriod>> SettingsService.EndGetAllBillingPeriods(System.IAsyncResult result) {
            return base.Channel.EndGetAllBillingPeriods(result);
        }
        
        private System.IAsyncResult OnBeginGetAllBillingPeriods(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((SettingsService)(this)).BeginGetAllBillingPeriods(callback, asyncState);
        }
        
        private object[] OnEndGetAllBillingPeriods(System.IAsyncResult result) {
            ServiceResult<System.Collections.Generic.List<telmeViaResources.Data.BillingPeriod>> retVal = ((SettingsService)(this)).EndGetAllBillingPeriods(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAllBillingPeriodsCompleted(object state) {
            if ((this.GetAllBillingPeriodsCompletedevent != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAllBillingPeriodsCompletedevent(this, new GetAllBillingPeriodsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllBillingPeriodsAsync() {
            this.GetAllBillingPeriodsAsync(null);
        }
        
        public void GetAllBillingPeriodsAsync(object userState) {
            if ((this.onBeginGetAllBillingPeriodsDelegate == null)) {
                this.onBeginGetAllBillingPeriodsDelegate = new BeginOperationDelegate(this.OnBeginGetAllBillingPeriods);
            }
            if ((this.onEndGetAllBillingPeriodsDelegate == null)) {
                this.onEndGetAllBillingPeriodsDelegate = new EndOperationDelegate(this.OnEndGetAllBillingPeriods);
            }
            if ((this.onGetAllBillingPeriodsCompletedDelegate == null)) {
                this.onGetAllBillingPeriodsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllBillingPeriodsCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllBillingPeriodsDelegate, null, this.onEndGetAllBillingPeriodsDelegate, this.onGetAllBillingPeriodsCompletedDelegate, userState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.IAsyncResult SettingsService.BeginGetDbVersion(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDbVersion(callback, asyncState);
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ServiceResult<string> SettingsService.EndGetDbVersion(System.IAsyncResult result) {
            return base.Channel.EndGetDbVersion(result);
        }
        
        private System.IAsyncResult OnBeginGetDbVersion(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((SettingsService)(this)).BeginGetDbVersion(callback, asyncState);
        }
        
        private object[] OnEndGetDbVersion(System.IAsyncResult result) {
            ServiceResult<string> retVal = ((SettingsService)(this)).EndGetDbVersion(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDbVersionCompleted(object state) {
            if ((this.GetDbVersionCompletedevent != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDbVersionCompletedevent(this, new GetDbVersionCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDbVersionAsync() {
            this.GetDbVersionAsync(null);
        }
        
        public void GetDbVersionAsync(object userState) {
            if ((this.onBeginGetDbVersionDelegate == null)) {
                this.onBeginGetDbVersionDelegate = new BeginOperationDelegate(this.OnBeginGetDbVersion);
            }
            if ((this.onEndGetDbVersionDelegate == null)) {
                this.onEndGetDbVersionDelegate = new EndOperationDelegate(this.OnEndGetDbVersion);
            }
            if ((this.onGetDbVersionCompletedDelegate == null)) {
                this.onGetDbVersionCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDbVersionCompleted);
            }
            base.InvokeAsync(this.onBeginGetDbVersionDelegate, null, this.onEndGetDbVersionDelegate, this.onGetDbVersionCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompletedevent != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompletedevent(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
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
            if ((this.CloseCompletedevent != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompletedevent(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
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
        
        protected override SettingsService CreateChannel() {
            return new SettingsServiceClientChannel(this);
        }
        
        private class SettingsServiceClientChannel : ChannelBase<SettingsService>, SettingsService {
            
            public SettingsServiceClientChannel(System.ServiceModel.ClientBase<SettingsService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetSettingGroups(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetSettingGroups", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceResult<System.Collections.Generic.List<AnalyserSetting>> EndGetSettingGroups(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceResult<System.Collections.Generic.List<AnalyserSetting>> _result = ((ServiceResult<System.Collections.Generic.List<AnalyserSetting>>)(base.EndInvoke("GetSettingGroups", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetSettings(long parentId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = parentId;
                System.IAsyncResult _result = base.BeginInvoke("GetSettings", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceResult<GetSettingsResult> EndGetSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceResult<GetSettingsResult> _result = ((ServiceResult<GetSettingsResult>)(base.EndInvoke("GetSettings", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetEnumValue(long id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetEnumValue", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceResult<System.Collections.Generic.List<string>> EndGetEnumValue(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceResult<System.Collections.Generic.List<string>> _result = ((ServiceResult<System.Collections.Generic.List<string>>)(base.EndInvoke("GetEnumValue", _args, result)));
                return _result;
            }

            public System.IAsyncResult BeginSetValue(long id, System.Nullable<double> vn, string vv, System.Nullable<System.DateTime> vd, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = id;
                _args[1] = vn;
                _args[2] = vv;
                _args[3] = vd;
                System.IAsyncResult _result = base.BeginInvoke("SetValue", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceResult<SetSettingsValueResult> EndSetValue(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceResult<SetSettingsValueResult> _result = ((ServiceResult<SetSettingsValueResult>)(base.EndInvoke("SetValue", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAllBillingPeriods(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetAllBillingPeriods", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceResult<System.Collections.Generic.List<telmeViaResources.Data.BillingPeriod>> EndGetAllBillingPeriods(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceResult<System.Collections.Generic.List<telmeViaResources.Data.BillingPeriod>> _result = ((ServiceResult<System.Collections.Generic.List<telmeViaResources.Data.BillingPeriod>>)(base.EndInvoke("GetAllBillingPeriods", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDbVersion(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetDbVersion", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceResult<string> EndGetDbVersion(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceResult<string> _result = ((ServiceResult<string>)(base.EndInvoke("GetDbVersion", _args, result)));
                return _result;
            }
        }
    }
}
