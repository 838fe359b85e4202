#pragma warning disable 1591

namespace telmeVia.SmtpService {
    using System;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.ServiceModel;
    using CrossCompileSharing.Data;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SmtpServiceClient : System.ServiceModel.ClientBase<SmtpService>, SmtpService {
        
        private BeginOperationDelegate onBeginPostBillsDelegate;
        
        private EndOperationDelegate onEndPostBillsDelegate;
        
        private System.Threading.SendOrPostCallback onPostBillsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetPercentDelegate;
        
        private EndOperationDelegate onEndGetPercentDelegate;
        
        private System.Threading.SendOrPostCallback onGetPercentCompletedDelegate;
        
        private BeginOperationDelegate onBeginTerminatePostBillsDelegate;
        
        private EndOperationDelegate onEndTerminatePostBillsDelegate;
        
        private System.Threading.SendOrPostCallback onTerminatePostBillsCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public event System.EventHandler<PostBillsCompletedEventArgs> PostBillsCompleted;
        
        public event System.EventHandler<GetPercentCompletedEventArgs> GetPercentCompleted;
        
        public event System.EventHandler<TerminatePostBillsCompletedEventArgs> TerminatePostBillsCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        public SmtpServiceClient() {
        }
        
        public SmtpServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SmtpServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SmtpServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SmtpServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Net.CookieContainer CookieContainer
        {
            get
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if (httpCookieContainerManager != null)
                    return httpCookieContainerManager.CookieContainer;
                else
                    return null;
            }
            set
            {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if (httpCookieContainerManager != null)
                    httpCookieContainerManager.CookieContainer = value;
                else
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SmtpService.BeginPostBills(System.Collections.ObjectModel.ObservableCollection<Abonent> abonents, System.DateTime period, string stateKey, bool useCostsForServices, bool useSubtotal, bool useDetalization, CallsViewModFor viewModFor, SmtpParameters smtpParameters, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPostBills(abonents, period, stateKey, useCostsForServices, useSubtotal, useDetalization, viewModFor, smtpParameters, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceResult<System.Collections.ObjectModel.ObservableCollection<PostResult>> SmtpService.EndPostBills(System.IAsyncResult result) {
            return base.Channel.EndPostBills(result);
        }
        
        private System.IAsyncResult OnBeginPostBills(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Abonent> abonents = ((System.Collections.ObjectModel.ObservableCollection<Abonent>)(inValues[0]));
            System.DateTime period = ((System.DateTime)(inValues[1]));
            string stateKey = ((string)(inValues[2]));
            bool useCostsForServices = ((bool)(inValues[3]));
            bool useSubtotal = ((bool)(inValues[4]));
            bool useDetalization = ((bool)(inValues[5]));
            CallsViewModFor viewModFor = ((CallsViewModFor)(inValues[6]));
            SmtpParameters smtpParameters = ((SmtpParameters)(inValues[7]));
            return ((SmtpService)(this)).BeginPostBills(abonents, period, stateKey, useCostsForServices, useSubtotal, useDetalization, viewModFor, smtpParameters, callback, asyncState);
        }
        
        private object[] OnEndPostBills(System.IAsyncResult result) {
            ServiceResult<System.Collections.ObjectModel.ObservableCollection<PostResult>> retVal = ((SmtpService)(this)).EndPostBills(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPostBillsCompleted(object state) {
            if ((this.PostBillsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PostBillsCompleted(this, new PostBillsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PostBillsAsync(System.Collections.ObjectModel.ObservableCollection<Abonent> abonents, System.DateTime period, string stateKey, bool useCostsForServices, bool useSubtotal, bool useDetalization, CallsViewModFor viewModFor, SmtpParameters smtpParameters) {
            this.PostBillsAsync(abonents, period, stateKey, useCostsForServices, useSubtotal, useDetalization, viewModFor, smtpParameters, null);
        }
        
        public void PostBillsAsync(System.Collections.ObjectModel.ObservableCollection<Abonent> abonents, System.DateTime period, string stateKey, bool useCostsForServices, bool useSubtotal, bool useDetalization, CallsViewModFor viewModFor, SmtpParameters smtpParameters, object userState) {
            if ((this.onBeginPostBillsDelegate == null)) {
                this.onBeginPostBillsDelegate = new BeginOperationDelegate(this.OnBeginPostBills);
            }
            if ((this.onEndPostBillsDelegate == null)) {
                this.onEndPostBillsDelegate = new EndOperationDelegate(this.OnEndPostBills);
            }
            if ((this.onPostBillsCompletedDelegate == null)) {
                this.onPostBillsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPostBillsCompleted);
            }
            base.InvokeAsync(this.onBeginPostBillsDelegate, new object[] {
                        abonents,
                        period,
                        stateKey,
                        useCostsForServices,
                        useSubtotal,
                        useDetalization,
                        viewModFor,
                        smtpParameters}, this.onEndPostBillsDelegate, this.onPostBillsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SmtpService.BeginGetPercent(string stateKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPercent(stateKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceResult<int> SmtpService.EndGetPercent(System.IAsyncResult result) {
            return base.Channel.EndGetPercent(result);
        }
        
        private System.IAsyncResult OnBeginGetPercent(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string stateKey = ((string)(inValues[0]));
            return ((SmtpService)(this)).BeginGetPercent(stateKey, callback, asyncState);
        }
        
        private object[] OnEndGetPercent(System.IAsyncResult result) {
            ServiceResult<int> retVal = ((SmtpService)(this)).EndGetPercent(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPercentCompleted(object state) {
            if ((this.GetPercentCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPercentCompleted(this, new GetPercentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPercentAsync(string stateKey) {
            this.GetPercentAsync(stateKey, null);
        }
        
        public void GetPercentAsync(string stateKey, object userState) {
            if ((this.onBeginGetPercentDelegate == null)) {
                this.onBeginGetPercentDelegate = new BeginOperationDelegate(this.OnBeginGetPercent);
            }
            if ((this.onEndGetPercentDelegate == null)) {
                this.onEndGetPercentDelegate = new EndOperationDelegate(this.OnEndGetPercent);
            }
            if ((this.onGetPercentCompletedDelegate == null)) {
                this.onGetPercentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPercentCompleted);
            }
            base.InvokeAsync(this.onBeginGetPercentDelegate, new object[] {
                        stateKey}, this.onEndGetPercentDelegate, this.onGetPercentCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SmtpService.BeginTerminatePostBills(string stateKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTerminatePostBills(stateKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ServiceResult<bool> SmtpService.EndTerminatePostBills(System.IAsyncResult result) {
            return base.Channel.EndTerminatePostBills(result);
        }
        
        private System.IAsyncResult OnBeginTerminatePostBills(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string stateKey = ((string)(inValues[0]));
            return ((SmtpService)(this)).BeginTerminatePostBills(stateKey, callback, asyncState);
        }
        
        private object[] OnEndTerminatePostBills(System.IAsyncResult result) {
            ServiceResult<bool> retVal = ((SmtpService)(this)).EndTerminatePostBills(result);
            return new object[] {
                    retVal};
        }
        
        private void OnTerminatePostBillsCompleted(object state) {
            if ((this.TerminatePostBillsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.TerminatePostBillsCompleted(this, new TerminatePostBillsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void TerminatePostBillsAsync(string stateKey) {
            this.TerminatePostBillsAsync(stateKey, null);
        }
        
        public void TerminatePostBillsAsync(string stateKey, object userState) {
            if ((this.onBeginTerminatePostBillsDelegate == null)) {
                this.onBeginTerminatePostBillsDelegate = new BeginOperationDelegate(this.OnBeginTerminatePostBills);
            }
            if ((this.onEndTerminatePostBillsDelegate == null)) {
                this.onEndTerminatePostBillsDelegate = new EndOperationDelegate(this.OnEndTerminatePostBills);
            }
            if ((this.onTerminatePostBillsCompletedDelegate == null)) {
                this.onTerminatePostBillsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTerminatePostBillsCompleted);
            }
            base.InvokeAsync(this.onBeginTerminatePostBillsDelegate, new object[] {
                        stateKey}, this.onEndTerminatePostBillsDelegate, this.onTerminatePostBillsCompletedDelegate, userState);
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
        
        protected override SmtpService CreateChannel() {
            return new SmtpServiceClientChannel(this);
        }
        
        private class SmtpServiceClientChannel : ChannelBase<SmtpService>, SmtpService {
            
            public SmtpServiceClientChannel(System.ServiceModel.ClientBase<SmtpService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginPostBills(System.Collections.ObjectModel.ObservableCollection<Abonent> abonents, System.DateTime period, string stateKey, bool useCostsForServices, bool useSubtotal, bool useDetalization, CallsViewModFor viewModFor, SmtpParameters smtpParameters, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[8];
                _args[0] = abonents;
                _args[1] = period;
                _args[2] = stateKey;
                _args[3] = useCostsForServices;
                _args[4] = useSubtotal;
                _args[5] = useDetalization;
                _args[6] = viewModFor;
                _args[7] = smtpParameters;
                System.IAsyncResult _result = base.BeginInvoke("PostBills", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceResult<System.Collections.ObjectModel.ObservableCollection<PostResult>> EndPostBills(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceResult<System.Collections.ObjectModel.ObservableCollection<PostResult>> _result = ((ServiceResult<System.Collections.ObjectModel.ObservableCollection<PostResult>>)(base.EndInvoke("PostBills", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPercent(string stateKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = stateKey;
                System.IAsyncResult _result = base.BeginInvoke("GetPercent", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceResult<int> EndGetPercent(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceResult<int> _result = ((ServiceResult<int>)(base.EndInvoke("GetPercent", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginTerminatePostBills(string stateKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = stateKey;
                System.IAsyncResult _result = base.BeginInvoke("TerminatePostBills", _args, callback, asyncState);
                return _result;
            }
            
            public ServiceResult<bool> EndTerminatePostBills(System.IAsyncResult result) {
                object[] _args = new object[0];
                ServiceResult<bool> _result = ((ServiceResult<bool>)(base.EndInvoke("TerminatePostBills", _args, result)));
                return _result;
            }
        }

        private static SmtpServiceClient GetServiceClient()
        {
            var serviceClient = new SmtpServiceClient("CustomBinding_SmtpService",
                ServiceUtils.RootRelativeAppUrl + "SmtpService.svc");
            return serviceClient;
        }

            

internal static void ProcessGetPercent(ServiceData<SmtpServiceClient, GetPercentCompletedEventArgs> serviceData)
{
    var serviceClient = GetServiceClient();

    var serviceProcessor = new ServiceProcessor<SmtpServiceClient, GetPercentCompletedEventArgs>(serviceData, serviceClient);
    serviceClient.GetPercentCompleted += serviceProcessor.ServiceCompletedEventHandler;
    serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
}

internal static void ProcessPostBills(ServiceData<SmtpServiceClient, PostBillsCompletedEventArgs> serviceData)
{
    var serviceClient = GetServiceClient();

    var serviceProcessor = new ServiceProcessor<SmtpServiceClient, PostBillsCompletedEventArgs>(serviceData, serviceClient);
    serviceClient.PostBillsCompleted += serviceProcessor.ServiceCompletedEventHandler;
    serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
}

internal static void TerminatePostBills(ServiceData<SmtpServiceClient, TerminatePostBillsCompletedEventArgs> serviceData)
{
    var serviceClient = GetServiceClient();

    var serviceProcessor = new ServiceProcessor<SmtpServiceClient, TerminatePostBillsCompletedEventArgs>(serviceData, serviceClient);
    serviceClient.TerminatePostBillsCompleted += serviceProcessor.ServiceCompletedEventHandler;
    serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
}
    }
}

#pragma warning restore 1591
