namespace telmeVia.Auth {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PwdResult", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class PwdResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string NameField;
        
        private bool IsAuthField;
        
        private System.Nullable<long> AbonentIdField;
        
        private telmeVia.Auth.UserRole RoleField;
        
        private System.Collections.Generic.List<CrossCompileSharing.Data.AnalyserSetting> SettingsField;
        
        private System.Collections.Generic.List<CrossCompileSharing.Data.AnalyserSetting> SettingGroupsField;
        
        private System.Collections.Generic.List<telmeViaResources.Data.BillingPeriod> AllBillingPeriodsField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAuth {
            get {
                return this.IsAuthField;
            }
            set {
                if ((this.IsAuthField.Equals(value) != true)) {
                    this.IsAuthField = value;
                    this.RaisePropertyChanged("IsAuth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> AbonentId {
            get {
                return this.AbonentIdField;
            }
            set {
                if ((this.AbonentIdField.Equals(value) != true)) {
                    this.AbonentIdField = value;
                    this.RaisePropertyChanged("AbonentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public telmeVia.Auth.UserRole Role {
            get {
                return this.RoleField;
            }
            set {
                if ((this.RoleField.Equals(value) != true)) {
                    this.RoleField = value;
                    this.RaisePropertyChanged("Role");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CrossCompileSharing.Data.AnalyserSetting> Settings {
            get {
                return this.SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingsField, value) != true)) {
                    this.SettingsField = value;
                    this.RaisePropertyChanged("Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<CrossCompileSharing.Data.AnalyserSetting> SettingGroups {
            get {
                return this.SettingGroupsField;
            }
            set {
                if ((object.ReferenceEquals(this.SettingGroupsField, value) != true)) {
                    this.SettingGroupsField = value;
                    this.RaisePropertyChanged("SettingGroups");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<telmeViaResources.Data.BillingPeriod> AllBillingPeriods {
            get {
                return this.AllBillingPeriodsField;
            }
            set {
                if ((object.ReferenceEquals(this.AllBillingPeriodsField, value) != true)) {
                    this.AllBillingPeriodsField = value;
                    this.RaisePropertyChanged("AllBillingPeriods");
                }
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AuthClient : System.ServiceModel.ClientBase<Auth>, Auth {
        
        private System.ServiceModel.ClientBase<Auth>.BeginOperationDelegate onBeginCheckPwdDelegate;
        
        private System.ServiceModel.ClientBase<Auth>.EndOperationDelegate onEndCheckPwdDelegate;
        
        private System.Threading.SendOrPostCallback onCheckPwdCompletedDelegate;
        
        private static AuthClient GetServiceClient() {
            AuthClient client = new AuthClient("CustomBinding_Auth", ServiceUtils.RootRelativeAppUrl + "AuthWebService.svc");
            return client;
        }
        
        internal static void ProcessCheckPwd(ServiceData<AuthClient, CheckPwdCompletedEventArgs> serviceData) {
            AuthClient client = GetServiceClient();
            ServiceProcessor<AuthClient, CheckPwdCompletedEventArgs> serviceProcessor = new ServiceProcessor<AuthClient, CheckPwdCompletedEventArgs>(serviceData, client);
            client.CheckPwdCompleted += new System.EventHandler<CheckPwdCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public AuthClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public event System.EventHandler<CheckPwdCompletedEventArgs> CheckPwdCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Auth.BeginCheckPwd(string login, string pwd, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCheckPwd(login, pwd, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<telmeVia.Auth.PwdResult> Auth.EndCheckPwd(System.IAsyncResult result) {
            return base.Channel.EndCheckPwd(result);
        }
        
        private System.IAsyncResult OnBeginCheckPwd(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string login = ((string)(inValues[0]));
            string pwd = ((string)(inValues[1]));
            return ((Auth)(this)).BeginCheckPwd(login, pwd, callback, asyncState);
        }
        
        private object[] OnEndCheckPwd(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<telmeVia.Auth.PwdResult> retVal = ((Auth)(this)).EndCheckPwd(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCheckPwdCompleted(object state) {
            if ((this.CheckPwdCompleted != null)) {
                System.ServiceModel.ClientBase<Auth>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Auth>.InvokeAsyncCompletedEventArgs)(state));
                this.CheckPwdCompleted(this, new CheckPwdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CheckPwdAsync(string login, string pwd) {
            this.CheckPwdAsync(login, pwd, null);
        }
        
        public void CheckPwdAsync(string login, string pwd, object userState) {
            if ((this.onBeginCheckPwdDelegate == null)) {
                this.onBeginCheckPwdDelegate = new System.ServiceModel.ClientBase<Auth>.BeginOperationDelegate(this.OnBeginCheckPwd);
            }
            if ((this.onEndCheckPwdDelegate == null)) {
                this.onEndCheckPwdDelegate = new System.ServiceModel.ClientBase<Auth>.EndOperationDelegate(this.OnEndCheckPwd);
            }
            if ((this.onCheckPwdCompletedDelegate == null)) {
                this.onCheckPwdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCheckPwdCompleted);
            }
            base.InvokeAsync(this.onBeginCheckPwdDelegate, new object[] {
                        login,
                        pwd}, this.onEndCheckPwdDelegate, this.onCheckPwdCompletedDelegate, userState);
        }
        
        protected override Auth CreateChannel() {
            return new AuthClientChannel(this);
        }
        
        private class AuthClientChannel : System.ServiceModel.ClientBase<Auth>.ChannelBase<Auth>, Auth {
            
            public AuthClientChannel(System.ServiceModel.ClientBase<Auth> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginCheckPwd(string login, string pwd, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = login;
                _args[1] = pwd;
                System.IAsyncResult _result = base.BeginInvoke("CheckPwd", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<telmeVia.Auth.PwdResult> EndCheckPwd(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<telmeVia.Auth.PwdResult> _result = ((CrossCompileSharing.Data.ServiceResult<telmeVia.Auth.PwdResult>)(base.EndInvoke("CheckPwd", _args, result)));
                return _result;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CheckPwdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CheckPwdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<telmeVia.Auth.PwdResult> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<telmeVia.Auth.PwdResult>)(this.results[0]));
            }
        }
    }
}
