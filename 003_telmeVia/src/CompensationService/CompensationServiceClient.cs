namespace telmeVia.CompensationService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CompensationServiceClient : System.ServiceModel.ClientBase<CompensationService>, CompensationService {
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginPrepareCalcCompensationDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndPrepareCalcCompensationDelegate;
        
        private System.Threading.SendOrPostCallback onPrepareCalcCompensationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginAddCompensationsToCalcDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndAddCompensationsToCalcDelegate;
        
        private System.Threading.SendOrPostCallback onAddCompensationsToCalcCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginGetPercentCalcCompensationDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndGetPercentCalcCompensationDelegate;
        
        private System.Threading.SendOrPostCallback onGetPercentCalcCompensationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginCalcCompensationDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndCalcCompensationDelegate;
        
        private System.Threading.SendOrPostCallback onCalcCompensationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginins_ba_compensationsDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndins_ba_compensationsDelegate;
        
        private System.Threading.SendOrPostCallback onins_ba_compensationsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginTrmCompensationDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndTrmCompensationDelegate;
        
        private System.Threading.SendOrPostCallback onTrmCompensationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginGetCompensationGroupsDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndGetCompensationGroupsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompensationGroupsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginGetCompensationUnitsDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndGetCompensationUnitsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompensationUnitsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginGetCompensationsOfAbonentsDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndGetCompensationsOfAbonentsDelegate;
        
        private System.Threading.SendOrPostCallback onGetCompensationsOfAbonentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginChangeLinksPhoneToCompensationDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndChangeLinksPhoneToCompensationDelegate;
        
        private System.Threading.SendOrPostCallback onChangeLinksPhoneToCompensationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginChangServicesForCompDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndChangServicesForCompDelegate;
        
        private System.Threading.SendOrPostCallback onChangServicesForCompCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CompensationServiceClient"/> class.
        /// </summary>
        public CompensationServiceClient() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CompensationServiceClient"/> class.
        /// </summary>
        public CompensationServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CompensationServiceClient"/> class.
        /// </summary>
        public CompensationServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CompensationServiceClient"/> class.
        /// </summary>
        public CompensationServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CompensationServiceClient"/> class.
        /// </summary>
        public CompensationServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Gets or sets the cookie container.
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an Http" +
                            "CookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<PrepareCalcCompensationCompletedEventArgs> PrepareCalcCompensationCompleted;
        
        public event System.EventHandler<AddCompensationsToCalcCompletedEventArgs> AddCompensationsToCalcCompleted;
        
        public event System.EventHandler<GetPercentCalcCompensationCompletedEventArgs> GetPercentCalcCompensationCompleted;
        
        public event System.EventHandler<CalcCompensationCompletedEventArgs> CalcCompensationCompleted;
        
        public event System.EventHandler<ins_ba_compensationsCompletedEventArgs> ins_ba_compensationsCompleted;
        
        public event System.EventHandler<TrmCompensationCompletedEventArgs> TrmCompensationCompleted;
        
        public event System.EventHandler<GetCompensationGroupsCompletedEventArgs> GetCompensationGroupsCompleted;
        
        public event System.EventHandler<GetCompensationUnitsCompletedEventArgs> GetCompensationUnitsCompleted;
        
        public event System.EventHandler<GetCompensationsOfAbonentsCompletedEventArgs> GetCompensationsOfAbonentsCompleted;
        
        public event System.EventHandler<ChangeLinksPhoneToCompensationCompletedEventArgs> ChangeLinksPhoneToCompensationCompleted;
        
        public event System.EventHandler<ChangServicesForCompCompletedEventArgs> ChangServicesForCompCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginPrepareCalcCompensation(System.DateTime period, bool recalc, long numberAbonents, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPrepareCalcCompensation(period, recalc, numberAbonents, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<object> telmeVia.CompensationService.CompensationService.EndPrepareCalcCompensation(System.IAsyncResult result) {
            return base.Channel.EndPrepareCalcCompensation(result);
        }
        
        private System.IAsyncResult OnBeginPrepareCalcCompensation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.DateTime period = ((System.DateTime)(inValues[0]));
            bool recalc = ((bool)(inValues[1]));
            long numberAbonents = ((long)(inValues[2]));
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginPrepareCalcCompensation(period, recalc, numberAbonents, callback, asyncState);
        }
        
        private object[] OnEndPrepareCalcCompensation(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<object> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndPrepareCalcCompensation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPrepareCalcCompensationCompleted(object state) {
            if ((this.PrepareCalcCompensationCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.PrepareCalcCompensationCompleted(this, new PrepareCalcCompensationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PrepareCalcCompensationAsync(System.DateTime period, bool recalc, long numberAbonents) {
            this.PrepareCalcCompensationAsync(period, recalc, numberAbonents, null);
        }
        
        public void PrepareCalcCompensationAsync(System.DateTime period, bool recalc, long numberAbonents, object userState) {
            if ((this.onBeginPrepareCalcCompensationDelegate == null)) {
                this.onBeginPrepareCalcCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginPrepareCalcCompensation);
            }
            if ((this.onEndPrepareCalcCompensationDelegate == null)) {
                this.onEndPrepareCalcCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndPrepareCalcCompensation);
            }
            if ((this.onPrepareCalcCompensationCompletedDelegate == null)) {
                this.onPrepareCalcCompensationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPrepareCalcCompensationCompleted);
            }
            base.InvokeAsync(this.onBeginPrepareCalcCompensationDelegate, new object[] {
                        period,
                        recalc,
                        numberAbonents}, this.onEndPrepareCalcCompensationDelegate, this.onPrepareCalcCompensationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginAddCompensationsToCalc(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> list, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddCompensationsToCalc(list, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> telmeVia.CompensationService.CompensationService.EndAddCompensationsToCalc(System.IAsyncResult result) {
            return base.Channel.EndAddCompensationsToCalc(result);
        }
        
        private System.IAsyncResult OnBeginAddCompensationsToCalc(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> list = ((System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent>)(inValues[0]));
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginAddCompensationsToCalc(list, callback, asyncState);
        }
        
        private object[] OnEndAddCompensationsToCalc(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndAddCompensationsToCalc(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddCompensationsToCalcCompleted(object state) {
            if ((this.AddCompensationsToCalcCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddCompensationsToCalcCompleted(this, new AddCompensationsToCalcCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddCompensationsToCalcAsync(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> list) {
            this.AddCompensationsToCalcAsync(list, null);
        }
        
        public void AddCompensationsToCalcAsync(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> list, object userState) {
            if ((this.onBeginAddCompensationsToCalcDelegate == null)) {
                this.onBeginAddCompensationsToCalcDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginAddCompensationsToCalc);
            }
            if ((this.onEndAddCompensationsToCalcDelegate == null)) {
                this.onEndAddCompensationsToCalcDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndAddCompensationsToCalc);
            }
            if ((this.onAddCompensationsToCalcCompletedDelegate == null)) {
                this.onAddCompensationsToCalcCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddCompensationsToCalcCompleted);
            }
            base.InvokeAsync(this.onBeginAddCompensationsToCalcDelegate, new object[] {
                        list}, this.onEndAddCompensationsToCalcDelegate, this.onAddCompensationsToCalcCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginGetPercentCalcCompensation(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPercentCalcCompensation(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<int> telmeVia.CompensationService.CompensationService.EndGetPercentCalcCompensation(System.IAsyncResult result) {
            return base.Channel.EndGetPercentCalcCompensation(result);
        }
        
        private System.IAsyncResult OnBeginGetPercentCalcCompensation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginGetPercentCalcCompensation(callback, asyncState);
        }
        
        private object[] OnEndGetPercentCalcCompensation(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<int> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndGetPercentCalcCompensation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPercentCalcCompensationCompleted(object state) {
            if ((this.GetPercentCalcCompensationCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPercentCalcCompensationCompleted(this, new GetPercentCalcCompensationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPercentCalcCompensationAsync() {
            this.GetPercentCalcCompensationAsync(null);
        }
        
        public void GetPercentCalcCompensationAsync(object userState) {
            if ((this.onBeginGetPercentCalcCompensationDelegate == null)) {
                this.onBeginGetPercentCalcCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginGetPercentCalcCompensation);
            }
            if ((this.onEndGetPercentCalcCompensationDelegate == null)) {
                this.onEndGetPercentCalcCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndGetPercentCalcCompensation);
            }
            if ((this.onGetPercentCalcCompensationCompletedDelegate == null)) {
                this.onGetPercentCalcCompensationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPercentCalcCompensationCompleted);
            }
            base.InvokeAsync(this.onBeginGetPercentCalcCompensationDelegate, null, this.onEndGetPercentCalcCompensationDelegate, this.onGetPercentCalcCompensationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginCalcCompensation(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCalcCompensation(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> telmeVia.CompensationService.CompensationService.EndCalcCompensation(System.IAsyncResult result) {
            return base.Channel.EndCalcCompensation(result);
        }
        
        private System.IAsyncResult OnBeginCalcCompensation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginCalcCompensation(callback, asyncState);
        }
        
        private object[] OnEndCalcCompensation(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndCalcCompensation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCalcCompensationCompleted(object state) {
            if ((this.CalcCompensationCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.CalcCompensationCompleted(this, new CalcCompensationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CalcCompensationAsync() {
            this.CalcCompensationAsync(null);
        }
        
        public void CalcCompensationAsync(object userState) {
            if ((this.onBeginCalcCompensationDelegate == null)) {
                this.onBeginCalcCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginCalcCompensation);
            }
            if ((this.onEndCalcCompensationDelegate == null)) {
                this.onEndCalcCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndCalcCompensation);
            }
            if ((this.onCalcCompensationCompletedDelegate == null)) {
                this.onCalcCompensationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCalcCompensationCompleted);
            }
            base.InvokeAsync(this.onBeginCalcCompensationDelegate, null, this.onEndCalcCompensationDelegate, this.onCalcCompensationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.Beginins_ba_compensations(System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginins_ba_compensations(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<long> telmeVia.CompensationService.CompensationService.Endins_ba_compensations(System.IAsyncResult result) {
            return base.Channel.Endins_ba_compensations(result);
        }
        
        private System.IAsyncResult OnBeginins_ba_compensations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((telmeVia.CompensationService.CompensationService)(this)).Beginins_ba_compensations(callback, asyncState);
        }
        
        private object[] OnEndins_ba_compensations(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<long> retVal = ((telmeVia.CompensationService.CompensationService)(this)).Endins_ba_compensations(result);
            return new object[] {
                    retVal};
        }
        
        private void Onins_ba_compensationsCompleted(object state) {
            if ((this.ins_ba_compensationsCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.ins_ba_compensationsCompleted(this, new ins_ba_compensationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ins_ba_compensationsAsync() {
            this.ins_ba_compensationsAsync(null);
        }
        
        public void ins_ba_compensationsAsync(object userState) {
            if ((this.onBeginins_ba_compensationsDelegate == null)) {
                this.onBeginins_ba_compensationsDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginins_ba_compensations);
            }
            if ((this.onEndins_ba_compensationsDelegate == null)) {
                this.onEndins_ba_compensationsDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndins_ba_compensations);
            }
            if ((this.onins_ba_compensationsCompletedDelegate == null)) {
                this.onins_ba_compensationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.Onins_ba_compensationsCompleted);
            }
            base.InvokeAsync(this.onBeginins_ba_compensationsDelegate, null, this.onEndins_ba_compensationsDelegate, this.onins_ba_compensationsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginTrmCompensation(long id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginTrmCompensation(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> telmeVia.CompensationService.CompensationService.EndTrmCompensation(System.IAsyncResult result) {
            return base.Channel.EndTrmCompensation(result);
        }
        
        private System.IAsyncResult OnBeginTrmCompensation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long id = ((long)(inValues[0]));
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginTrmCompensation(id, callback, asyncState);
        }
        
        private object[] OnEndTrmCompensation(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndTrmCompensation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnTrmCompensationCompleted(object state) {
            if ((this.TrmCompensationCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.TrmCompensationCompleted(this, new TrmCompensationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void TrmCompensationAsync(long id) {
            this.TrmCompensationAsync(id, null);
        }
        
        public void TrmCompensationAsync(long id, object userState) {
            if ((this.onBeginTrmCompensationDelegate == null)) {
                this.onBeginTrmCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginTrmCompensation);
            }
            if ((this.onEndTrmCompensationDelegate == null)) {
                this.onEndTrmCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndTrmCompensation);
            }
            if ((this.onTrmCompensationCompletedDelegate == null)) {
                this.onTrmCompensationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTrmCompensationCompleted);
            }
            base.InvokeAsync(this.onBeginTrmCompensationDelegate, new object[] {
                        id}, this.onEndTrmCompensationDelegate, this.onTrmCompensationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginGetCompensationGroups(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompensationGroups(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> telmeVia.CompensationService.CompensationService.EndGetCompensationGroups(System.IAsyncResult result) {
            return base.Channel.EndGetCompensationGroups(result);
        }
        
        private System.IAsyncResult OnBeginGetCompensationGroups(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginGetCompensationGroups(callback, asyncState);
        }
        
        private object[] OnEndGetCompensationGroups(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndGetCompensationGroups(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompensationGroupsCompleted(object state) {
            if ((this.GetCompensationGroupsCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompensationGroupsCompleted(this, new GetCompensationGroupsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCompensationGroupsAsync() {
            this.GetCompensationGroupsAsync(null);
        }
        
        public void GetCompensationGroupsAsync(object userState) {
            if ((this.onBeginGetCompensationGroupsDelegate == null)) {
                this.onBeginGetCompensationGroupsDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginGetCompensationGroups);
            }
            if ((this.onEndGetCompensationGroupsDelegate == null)) {
                this.onEndGetCompensationGroupsDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndGetCompensationGroups);
            }
            if ((this.onGetCompensationGroupsCompletedDelegate == null)) {
                this.onGetCompensationGroupsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompensationGroupsCompleted);
            }
            base.InvokeAsync(this.onBeginGetCompensationGroupsDelegate, null, this.onEndGetCompensationGroupsDelegate, this.onGetCompensationGroupsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginGetCompensationUnits(long compensation_id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompensationUnits(compensation_id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.CompensationUnit>> telmeVia.CompensationService.CompensationService.EndGetCompensationUnits(System.IAsyncResult result) {
            return base.Channel.EndGetCompensationUnits(result);
        }
        
        private System.IAsyncResult OnBeginGetCompensationUnits(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long compensation_id = ((long)(inValues[0]));
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginGetCompensationUnits(compensation_id, callback, asyncState);
        }
        
        private object[] OnEndGetCompensationUnits(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.CompensationUnit>> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndGetCompensationUnits(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompensationUnitsCompleted(object state) {
            if ((this.GetCompensationUnitsCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompensationUnitsCompleted(this, new GetCompensationUnitsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCompensationUnitsAsync(long compensation_id) {
            this.GetCompensationUnitsAsync(compensation_id, null);
        }
        
        public void GetCompensationUnitsAsync(long compensation_id, object userState) {
            if ((this.onBeginGetCompensationUnitsDelegate == null)) {
                this.onBeginGetCompensationUnitsDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginGetCompensationUnits);
            }
            if ((this.onEndGetCompensationUnitsDelegate == null)) {
                this.onEndGetCompensationUnitsDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndGetCompensationUnits);
            }
            if ((this.onGetCompensationUnitsCompletedDelegate == null)) {
                this.onGetCompensationUnitsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompensationUnitsCompleted);
            }
            base.InvokeAsync(this.onBeginGetCompensationUnitsDelegate, new object[] {
                        compensation_id}, this.onEndGetCompensationUnitsDelegate, this.onGetCompensationUnitsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginGetCompensationsOfAbonents(long idCompensation, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetCompensationsOfAbonents(idCompensation, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent>> telmeVia.CompensationService.CompensationService.EndGetCompensationsOfAbonents(System.IAsyncResult result) {
            return base.Channel.EndGetCompensationsOfAbonents(result);
        }
        
        private System.IAsyncResult OnBeginGetCompensationsOfAbonents(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long idCompensation = ((long)(inValues[0]));
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginGetCompensationsOfAbonents(idCompensation, callback, asyncState);
        }
        
        private object[] OnEndGetCompensationsOfAbonents(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent>> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndGetCompensationsOfAbonents(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetCompensationsOfAbonentsCompleted(object state) {
            if ((this.GetCompensationsOfAbonentsCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetCompensationsOfAbonentsCompleted(this, new GetCompensationsOfAbonentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetCompensationsOfAbonentsAsync(long idCompensation) {
            this.GetCompensationsOfAbonentsAsync(idCompensation, null);
        }
        
        public void GetCompensationsOfAbonentsAsync(long idCompensation, object userState) {
            if ((this.onBeginGetCompensationsOfAbonentsDelegate == null)) {
                this.onBeginGetCompensationsOfAbonentsDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginGetCompensationsOfAbonents);
            }
            if ((this.onEndGetCompensationsOfAbonentsDelegate == null)) {
                this.onEndGetCompensationsOfAbonentsDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndGetCompensationsOfAbonents);
            }
            if ((this.onGetCompensationsOfAbonentsCompletedDelegate == null)) {
                this.onGetCompensationsOfAbonentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetCompensationsOfAbonentsCompleted);
            }
            base.InvokeAsync(this.onBeginGetCompensationsOfAbonentsDelegate, new object[] {
                        idCompensation}, this.onEndGetCompensationsOfAbonentsDelegate, this.onGetCompensationsOfAbonentsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginChangeLinksPhoneToCompensation(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForDelete, System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForAdd, System.Nullable<long> idComp, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangeLinksPhoneToCompensation(listForDelete, listForAdd, idComp, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> telmeVia.CompensationService.CompensationService.EndChangeLinksPhoneToCompensation(System.IAsyncResult result) {
            return base.Channel.EndChangeLinksPhoneToCompensation(result);
        }
        
        private System.IAsyncResult OnBeginChangeLinksPhoneToCompensation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForDelete = ((System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForAdd = ((System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent>)(inValues[1]));
            System.Nullable<long> idComp = ((System.Nullable<long>)(inValues[2]));
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginChangeLinksPhoneToCompensation(listForDelete, listForAdd, idComp, callback, asyncState);
        }
        
        private object[] OnEndChangeLinksPhoneToCompensation(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndChangeLinksPhoneToCompensation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnChangeLinksPhoneToCompensationCompleted(object state) {
            if ((this.ChangeLinksPhoneToCompensationCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.ChangeLinksPhoneToCompensationCompleted(this, new ChangeLinksPhoneToCompensationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ChangeLinksPhoneToCompensationAsync(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForDelete, System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForAdd, System.Nullable<long> idComp) {
            this.ChangeLinksPhoneToCompensationAsync(listForDelete, listForAdd, idComp, null);
        }
        
        public void ChangeLinksPhoneToCompensationAsync(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForDelete, System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForAdd, System.Nullable<long> idComp, object userState) {
            if ((this.onBeginChangeLinksPhoneToCompensationDelegate == null)) {
                this.onBeginChangeLinksPhoneToCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginChangeLinksPhoneToCompensation);
            }
            if ((this.onEndChangeLinksPhoneToCompensationDelegate == null)) {
                this.onEndChangeLinksPhoneToCompensationDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndChangeLinksPhoneToCompensation);
            }
            if ((this.onChangeLinksPhoneToCompensationCompletedDelegate == null)) {
                this.onChangeLinksPhoneToCompensationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangeLinksPhoneToCompensationCompleted);
            }
            base.InvokeAsync(this.onBeginChangeLinksPhoneToCompensationDelegate, new object[] {
                        listForDelete,
                        listForAdd,
                        idComp}, this.onEndChangeLinksPhoneToCompensationDelegate, this.onChangeLinksPhoneToCompensationCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.CompensationService.CompensationService.BeginChangServicesForComp(CrossCompileSharing.Data.CompensationsData compensationsData, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginChangServicesForComp(compensationsData, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.CompensationUnit>>> telmeVia.CompensationService.CompensationService.EndChangServicesForComp(System.IAsyncResult result) {
            return base.Channel.EndChangServicesForComp(result);
        }
        
        private System.IAsyncResult OnBeginChangServicesForComp(object[] inValues, System.AsyncCallback callback, object asyncState) {
            CrossCompileSharing.Data.CompensationsData compensationsData = ((CrossCompileSharing.Data.CompensationsData)(inValues[0]));
            return ((telmeVia.CompensationService.CompensationService)(this)).BeginChangServicesForComp(compensationsData, callback, asyncState);
        }
        
        private object[] OnEndChangServicesForComp(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.CompensationUnit>>> retVal = ((telmeVia.CompensationService.CompensationService)(this)).EndChangServicesForComp(result);
            return new object[] {
                    retVal};
        }
        
        private void OnChangServicesForCompCompleted(object state) {
            if ((this.ChangServicesForCompCompleted != null)) {
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.ChangServicesForCompCompleted(this, new ChangServicesForCompCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ChangServicesForCompAsync(CrossCompileSharing.Data.CompensationsData compensationsData) {
            this.ChangServicesForCompAsync(compensationsData, null);
        }
        
        public void ChangServicesForCompAsync(CrossCompileSharing.Data.CompensationsData compensationsData, object userState) {
            if ((this.onBeginChangServicesForCompDelegate == null)) {
                this.onBeginChangServicesForCompDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginChangServicesForComp);
            }
            if ((this.onEndChangServicesForCompDelegate == null)) {
                this.onEndChangServicesForCompDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndChangServicesForComp);
            }
            if ((this.onChangServicesForCompCompletedDelegate == null)) {
                this.onChangServicesForCompCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnChangServicesForCompCompleted);
            }
            base.InvokeAsync(this.onBeginChangServicesForCompDelegate, new object[] {
                        compensationsData}, this.onEndChangServicesForCompDelegate, this.onChangServicesForCompCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<telmeVia.CompensationService.CompensationService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<CompensationService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<CompensationService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override telmeVia.CompensationService.CompensationService CreateChannel() {
            return new CompensationServiceClientChannel(this);
        }
        
        private class CompensationServiceClientChannel : System.ServiceModel.ClientBase<CompensationService>.ChannelBase<CompensationService>, CompensationService {
            
            public CompensationServiceClientChannel(System.ServiceModel.ClientBase<CompensationService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginPrepareCalcCompensation(System.DateTime period, bool recalc, long numberAbonents, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = period;
                _args[1] = recalc;
                _args[2] = numberAbonents;
                System.IAsyncResult _result = base.BeginInvoke("PrepareCalcCompensation", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<object> EndPrepareCalcCompensation(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<object> _result = ((CrossCompileSharing.Data.ServiceResult<object>)(base.EndInvoke("PrepareCalcCompensation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddCompensationsToCalc(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> list, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = list;
                System.IAsyncResult _result = base.BeginInvoke("AddCompensationsToCalc", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndAddCompensationsToCalc(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("AddCompensationsToCalc", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPercentCalcCompensation(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetPercentCalcCompensation", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<int> EndGetPercentCalcCompensation(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<int> _result = ((CrossCompileSharing.Data.ServiceResult<int>)(base.EndInvoke("GetPercentCalcCompensation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCalcCompensation(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("CalcCompensation", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> EndCalcCompensation(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>>)(base.EndInvoke("CalcCompensation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginins_ba_compensations(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("ins_ba_compensations", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<long> Endins_ba_compensations(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<long> _result = ((CrossCompileSharing.Data.ServiceResult<long>)(base.EndInvoke("ins_ba_compensations", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginTrmCompensation(long id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("TrmCompensation", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndTrmCompensation(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("TrmCompensation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCompensationGroups(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetCompensationGroups", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> EndGetCompensationGroups(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Compensation>>)(base.EndInvoke("GetCompensationGroups", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCompensationUnits(long compensation_id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = compensation_id;
                System.IAsyncResult _result = base.BeginInvoke("GetCompensationUnits", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.CompensationUnit>> EndGetCompensationUnits(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.CompensationUnit>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.CompensationUnit>>)(base.EndInvoke("GetCompensationUnits", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetCompensationsOfAbonents(long idCompensation, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = idCompensation;
                System.IAsyncResult _result = base.BeginInvoke("GetCompensationsOfAbonents", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.CompensationService.CompensationOfAbonent>> EndGetCompensationsOfAbonents(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent>>)(base.EndInvoke("GetCompensationsOfAbonents", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginChangeLinksPhoneToCompensation(System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForDelete, System.Collections.ObjectModel.ObservableCollection<CompensationOfAbonent> listForAdd, System.Nullable<long> idComp, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = listForDelete;
                _args[1] = listForAdd;
                _args[2] = idComp;
                System.IAsyncResult _result = base.BeginInvoke("ChangeLinksPhoneToCompensation", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> EndChangeLinksPhoneToCompensation(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CompensationOfAbonentResult>>>)(base.EndInvoke("ChangeLinksPhoneToCompensation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginChangServicesForComp(CrossCompileSharing.Data.CompensationsData compensationsData, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = compensationsData;
                System.IAsyncResult _result = base.BeginInvoke("ChangServicesForComp", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.CompensationUnit>>> EndChangServicesForComp(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.CompensationUnit>>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<CrossCompileSharing.Data.ServiceResult<CrossCompileSharing.Data.CompensationUnit>>>)(base.EndInvoke("ChangServicesForComp", _args, result)));
                return _result;
            }
        }
        
        internal static void ProcessGetPercentCalcCompensation(ServiceData<CompensationServiceClient, GetPercentCalcCompensationCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, GetPercentCalcCompensationCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, GetPercentCalcCompensationCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.GetPercentCalcCompensationCompleted += new System.EventHandler<GetPercentCalcCompensationCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessCalcCompensation(ServiceData<CompensationServiceClient, CalcCompensationCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, CalcCompensationCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, CalcCompensationCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.CalcCompensationCompleted += new System.EventHandler<CalcCompensationCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessAddCompensationsToCalc(ServiceData<CompensationServiceClient, AddCompensationsToCalcCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, AddCompensationsToCalcCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, AddCompensationsToCalcCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.AddCompensationsToCalcCompleted += new System.EventHandler<AddCompensationsToCalcCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessPrepareCalcCompensation(ServiceData<CompensationServiceClient, System.ComponentModel.AsyncCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, System.ComponentModel.AsyncCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, System.ComponentModel.AsyncCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.PrepareCalcCompensationCompleted += new System.EventHandler<PrepareCalcCompensationCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessGetCompensationGroups(ServiceData<CompensationServiceClient, GetCompensationGroupsCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, GetCompensationGroupsCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, GetCompensationGroupsCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.GetCompensationGroupsCompleted += new System.EventHandler<GetCompensationGroupsCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessGetCompensationsOfAbonents(ServiceData<CompensationServiceClient, GetCompensationsOfAbonentsCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, GetCompensationsOfAbonentsCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, GetCompensationsOfAbonentsCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.GetCompensationsOfAbonentsCompleted += new System.EventHandler<GetCompensationsOfAbonentsCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessChangeLinksPhoneToCompensation(ServiceData<CompensationServiceClient, ChangeLinksPhoneToCompensationCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, ChangeLinksPhoneToCompensationCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, ChangeLinksPhoneToCompensationCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.ChangeLinksPhoneToCompensationCompleted += new System.EventHandler<ChangeLinksPhoneToCompensationCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessInsBaCompensations(ServiceData<CompensationServiceClient, ins_ba_compensationsCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, ins_ba_compensationsCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, ins_ba_compensationsCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.ins_ba_compensationsCompleted += new System.EventHandler<ins_ba_compensationsCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessChangServicesForComp(ServiceData<CompensationServiceClient, ChangServicesForCompCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, ChangServicesForCompCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, ChangServicesForCompCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.ChangServicesForCompCompleted += new System.EventHandler<ChangServicesForCompCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessTrmCompensation(ServiceData<CompensationServiceClient, TrmCompensationCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, TrmCompensationCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, TrmCompensationCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.TrmCompensationCompleted += new System.EventHandler<TrmCompensationCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessGetCompensationUnits(ServiceData<CompensationServiceClient, GetCompensationUnitsCompletedEventArgs> serviceData)
        {
            CompensationServiceClient serviceClient = GetServiceClient();
            ServiceProcessor<CompensationServiceClient, GetCompensationUnitsCompletedEventArgs> serviceProcessor = new ServiceProcessor<CompensationServiceClient, GetCompensationUnitsCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.GetCompensationUnitsCompleted += new System.EventHandler<GetCompensationUnitsCompletedEventArgs>(serviceProcessor.ServiceCompletedEventHandler);
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        private static CompensationServiceClient GetServiceClient() {
            CompensationServiceClient serviceClient = new CompensationServiceClient("CustomBinding_CompensationService", ServiceUtils.RootRelativeAppUrl + "CompensationService.svc");
            return serviceClient;
        }
    }
}
