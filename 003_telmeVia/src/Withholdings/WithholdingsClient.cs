namespace telmeVia.Withholdings {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Withholding", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class Withholding : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private System.Nullable<long> ParentIdField;
        
        private string NameField;
        
        private string Code1CField;
        
        private System.Nullable<decimal> WithholdingAmmountField;
        
        private bool IsGroupField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> ParentId {
            get {
                return this.ParentIdField;
            }
            set {
                if ((this.ParentIdField.Equals(value) != true)) {
                    this.ParentIdField = value;
                    this.RaisePropertyChanged("ParentId");
                }
            }
        }
        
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
        public string Code1C {
            get {
                return this.Code1CField;
            }
            set {
                if ((object.ReferenceEquals(this.Code1CField, value) != true)) {
                    this.Code1CField = value;
                    this.RaisePropertyChanged("Code1C");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<decimal> WithholdingAmmount {
            get {
                return this.WithholdingAmmountField;
            }
            set {
                if ((this.WithholdingAmmountField.Equals(value) != true)) {
                    this.WithholdingAmmountField = value;
                    this.RaisePropertyChanged("WithholdingAmmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGroup {
            get {
                return this.IsGroupField;
            }
            set {
                if ((this.IsGroupField.Equals(value) != true)) {
                    this.IsGroupField = value;
                    this.RaisePropertyChanged("IsGroup");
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
    public partial class WithholdingsClient : System.ServiceModel.ClientBase<Withholdings>, Withholdings {
        
        private System.ServiceModel.ClientBase<Withholdings>.BeginOperationDelegate onBeginGetAllWithholdingsByPeriodDelegate;
        
        private System.ServiceModel.ClientBase<Withholdings>.EndOperationDelegate onEndGetAllWithholdingsByPeriodDelegate;
        
        private System.Threading.SendOrPostCallback onGetAllWithholdingsByPeriodCompletedDelegate;
        
        private static WithholdingsClient GetServiceClient() {
            WithholdingsClient client = new WithholdingsClient("CustomBinding_Withholdings", ServiceUtils.RootRelativeAppUrl + "Withholdings.svc");
            return client;
        }
        
        internal static void ProcessGetAllWithholdingsByPeriod(ServiceData<WithholdingsClient, GetAllWithholdingsByPeriodCompletedEventArgs> serviceData) {
            WithholdingsClient client = GetServiceClient();
            ServiceProcessor<WithholdingsClient, GetAllWithholdingsByPeriodCompletedEventArgs> serviceProcessor = new ServiceProcessor<WithholdingsClient, GetAllWithholdingsByPeriodCompletedEventArgs>(serviceData, client);
            client.GetAllWithholdingsByPeriodCompleted += new System.EventHandler<GetAllWithholdingsByPeriodCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        public WithholdingsClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public event System.EventHandler<GetAllWithholdingsByPeriodCompletedEventArgs> GetAllWithholdingsByPeriodCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Withholdings.BeginGetAllWithholdingsByPeriod(System.DateTime period, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAllWithholdingsByPeriod(period, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.Withholdings.Withholding>> Withholdings.EndGetAllWithholdingsByPeriod(System.IAsyncResult result) {
            return base.Channel.EndGetAllWithholdingsByPeriod(result);
        }
        
        private System.IAsyncResult OnBeginGetAllWithholdingsByPeriod(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime period = ((System.DateTime)(inValues[0]));
            return ((Withholdings)(this)).BeginGetAllWithholdingsByPeriod(period, callback, asyncState);
        }
        
        private object[] OnEndGetAllWithholdingsByPeriod(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.Withholdings.Withholding>> retVal = ((Withholdings)(this)).EndGetAllWithholdingsByPeriod(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAllWithholdingsByPeriodCompleted(object state) {
            if ((this.GetAllWithholdingsByPeriodCompleted != null)) {
                System.ServiceModel.ClientBase<Withholdings>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<Withholdings>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAllWithholdingsByPeriodCompleted(this, new GetAllWithholdingsByPeriodCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAllWithholdingsByPeriodAsync(System.DateTime period) {
            this.GetAllWithholdingsByPeriodAsync(period, null);
        }
        
        public void GetAllWithholdingsByPeriodAsync(System.DateTime period, object userState) {
            if ((this.onBeginGetAllWithholdingsByPeriodDelegate == null)) {
                this.onBeginGetAllWithholdingsByPeriodDelegate = new System.ServiceModel.ClientBase<Withholdings>.BeginOperationDelegate(this.OnBeginGetAllWithholdingsByPeriod);
            }
            if ((this.onEndGetAllWithholdingsByPeriodDelegate == null)) {
                this.onEndGetAllWithholdingsByPeriodDelegate = new System.ServiceModel.ClientBase<Withholdings>.EndOperationDelegate(this.OnEndGetAllWithholdingsByPeriod);
            }
            if ((this.onGetAllWithholdingsByPeriodCompletedDelegate == null)) {
                this.onGetAllWithholdingsByPeriodCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllWithholdingsByPeriodCompleted);
            }
            base.InvokeAsync(this.onBeginGetAllWithholdingsByPeriodDelegate, new object[] {
                        period}, this.onEndGetAllWithholdingsByPeriodDelegate, this.onGetAllWithholdingsByPeriodCompletedDelegate, userState);
        }
        
        protected override Withholdings CreateChannel() {
            return new WithholdingsClientChannel(this);
        }
        
        private class WithholdingsClientChannel : System.ServiceModel.ClientBase<Withholdings>.ChannelBase<Withholdings>, Withholdings {
            
            public WithholdingsClientChannel(System.ServiceModel.ClientBase<Withholdings> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetAllWithholdingsByPeriod(System.DateTime period, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = period;
                System.IAsyncResult _result = base.BeginInvoke("GetAllWithholdingsByPeriod", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.Withholdings.Withholding>> EndGetAllWithholdingsByPeriod(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.Withholdings.Withholding>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.Withholdings.Withholding>>)(base.EndInvoke("GetAllWithholdingsByPeriod", _args, result)));
                return _result;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetAllWithholdingsByPeriodCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAllWithholdingsByPeriodCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.Withholdings.Withholding>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.Withholdings.Withholding>>)(this.results[0]));
            }
        }
    }
}
