namespace telmeVia.ImportFilesService {
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using CrossCompileSharing.Data;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ImportFilesServiceClient : System.ServiceModel.ClientBase<ImportFilesService>, ImportFilesService {
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginCloseProtocolDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndCloseProtocolDelegate;
        
        private System.Threading.SendOrPostCallback onCloseProtocolCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginInsertBillDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndInsertBillDelegate;
        
        private System.Threading.SendOrPostCallback onInsertBillCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginPrepareInsertCallsDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndPrepareInsertCallsDelegate;
        
        private System.Threading.SendOrPostCallback onPrepareInsertCallsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginAddCallsToListForInsertDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndAddCallsToListForInsertDelegate;
        
        private System.Threading.SendOrPostCallback onAddCallsToListForInsertCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginInsertCallsMassDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndInsertCallsMassDelegate;
        
        private System.Threading.SendOrPostCallback onInsertCallsMassCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginInsertCallsCsvDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndInsertCallsCsvDelegate;
        
        private System.Threading.SendOrPostCallback onInsertCallsCsvCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginUploadListServicesDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndUploadListServicesDelegate;
        
        private System.Threading.SendOrPostCallback onUploadListServicesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginInsertServicesDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndInsertServicesDelegate;
        
        private System.Threading.SendOrPostCallback onInsertServicesCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBegininsertServicePublicDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndinsertServicePublicDelegate;
        
        private System.Threading.SendOrPostCallback oninsertServicePublicCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBegingetPhoneIdPublicDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndgetPhoneIdPublicDelegate;
        
        private System.Threading.SendOrPostCallback ongetPhoneIdPublicCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public ImportFilesServiceClient() {
        }
        
        public ImportFilesServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ImportFilesServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ImportFilesServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ImportFilesServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCook" +
                            "ieContainerBindingElement.");
                }
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<CloseProtocolCompletedEventArgs> CloseProtocolCompleted;
        
        /// <remarks/>
        public event System.EventHandler<InsertBillCompletedEventArgs> InsertBillCompleted;
        
        /// <remarks/>
        public event System.EventHandler<PrepareInsertCallsCompletedEventArgs> PrepareInsertCallsCompleted;
        
        /// <remarks/>
        public event System.EventHandler<AddCallsToListForInsertCompletedEventArgs> AddCallsToListForInsertCompleted;
        
        /// <remarks/>
        public event System.EventHandler<InsertCallsMassCompletedEventArgs> InsertCallsMassCompleted;
        
        /// <remarks/>
        public event System.EventHandler<InsertCallsCsvCompletedEventArgs> InsertCallsCsvCompleted;
        
        /// <remarks/>
        public event System.EventHandler<UploadListServicesCompletedEventArgs> UploadListServicesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<InsertServicesCompletedEventArgs> InsertServicesCompleted;
        
        /// <remarks/>
        public event System.EventHandler<insertServicePublicCompletedEventArgs> insertServicePublicCompleted;
        
        /// <remarks/>
        public event System.EventHandler<getPhoneIdPublicCompletedEventArgs> getPhoneIdPublicCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BeginCloseProtocol(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCloseProtocol(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> ImportFilesService.EndCloseProtocol(System.IAsyncResult result) {
            return base.Channel.EndCloseProtocol(result);
        }
        
        private System.IAsyncResult OnBeginCloseProtocol(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ImportFilesService)(this)).BeginCloseProtocol(callback, asyncState);
        }
        
        private object[] OnEndCloseProtocol(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((ImportFilesService)(this)).EndCloseProtocol(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCloseProtocolCompleted(object state) {
            if ((this.CloseProtocolCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseProtocolCompleted(this, new CloseProtocolCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CloseProtocolAsync() {
            this.CloseProtocolAsync(null);
        }
        
        /// <remarks/>
        public void CloseProtocolAsync(object userState) {
            if ((this.onBeginCloseProtocolDelegate == null)) {
                this.onBeginCloseProtocolDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginCloseProtocol);
            }
            if ((this.onEndCloseProtocolDelegate == null)) {
                this.onEndCloseProtocolDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndCloseProtocol);
            }
            if ((this.onCloseProtocolCompletedDelegate == null)) {
                this.onCloseProtocolCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseProtocolCompleted);
            }
            base.InvokeAsync(this.onBeginCloseProtocolDelegate, null, this.onEndCloseProtocolDelegate, this.onCloseProtocolCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BeginInsertBill(telmeVia.ImportFilesService.BillInfoAttributes billInfoAttributes, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertBill(billInfoAttributes, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<BillInfoAttributes> ImportFilesService.EndInsertBill(System.IAsyncResult result) {
            return base.Channel.EndInsertBill(result);
        }
        
        private System.IAsyncResult OnBeginInsertBill(object[] inValues, System.AsyncCallback callback, object asyncState) {
            telmeVia.ImportFilesService.BillInfoAttributes billInfoAttributes = ((telmeVia.ImportFilesService.BillInfoAttributes)(inValues[0]));
            return ((ImportFilesService)(this)).BeginInsertBill(billInfoAttributes, callback, asyncState);
        }
        
        private object[] OnEndInsertBill(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<BillInfoAttributes> retVal = ((ImportFilesService)(this)).EndInsertBill(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInsertBillCompleted(object state) {
            if ((this.InsertBillCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.InsertBillCompleted(this, new InsertBillCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void InsertBillAsync(telmeVia.ImportFilesService.BillInfoAttributes billInfoAttributes) {
            this.InsertBillAsync(billInfoAttributes, null);
        }
        
        /// <remarks/>
        public void InsertBillAsync(telmeVia.ImportFilesService.BillInfoAttributes billInfoAttributes, object userState) {
            if ((this.onBeginInsertBillDelegate == null)) {
                this.onBeginInsertBillDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginInsertBill);
            }
            if ((this.onEndInsertBillDelegate == null)) {
                this.onEndInsertBillDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndInsertBill);
            }
            if ((this.onInsertBillCompletedDelegate == null)) {
                this.onInsertBillCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertBillCompleted);
            }
            base.InvokeAsync(this.onBeginInsertBillDelegate, new object[] {
                        billInfoAttributes}, this.onEndInsertBillDelegate, this.onInsertBillCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BeginPrepareInsertCalls(string numberPhone, string tariff, string personaBill, int numberCalls, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPrepareInsertCalls(numberPhone, tariff, personaBill, numberCalls, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> ImportFilesService.EndPrepareInsertCalls(System.IAsyncResult result) {
            return base.Channel.EndPrepareInsertCalls(result);
        }
        
        private System.IAsyncResult OnBeginPrepareInsertCalls(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string numberPhone = ((string)(inValues[0]));
            string tariff = ((string)(inValues[1]));
            string personaBill = ((string)(inValues[2]));
            int numberCalls = ((int)(inValues[3]));
            return ((ImportFilesService)(this)).BeginPrepareInsertCalls(numberPhone, tariff, personaBill, numberCalls, callback, asyncState);
        }
        
        private object[] OnEndPrepareInsertCalls(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((ImportFilesService)(this)).EndPrepareInsertCalls(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPrepareInsertCallsCompleted(object state) {
            if ((this.PrepareInsertCallsCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.PrepareInsertCallsCompleted(this, new PrepareInsertCallsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void PrepareInsertCallsAsync(string numberPhone, string tariff, string personaBill, int numberCalls) {
            this.PrepareInsertCallsAsync(numberPhone, tariff, personaBill, numberCalls, null);
        }
        
        /// <remarks/>
        public void PrepareInsertCallsAsync(string numberPhone, string tariff, string personaBill, int numberCalls, object userState) {
            if ((this.onBeginPrepareInsertCallsDelegate == null)) {
                this.onBeginPrepareInsertCallsDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginPrepareInsertCalls);
            }
            if ((this.onEndPrepareInsertCallsDelegate == null)) {
                this.onEndPrepareInsertCallsDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndPrepareInsertCalls);
            }
            if ((this.onPrepareInsertCallsCompletedDelegate == null)) {
                this.onPrepareInsertCallsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPrepareInsertCallsCompleted);
            }
            base.InvokeAsync(this.onBeginPrepareInsertCallsDelegate, new object[] {
                        numberPhone,
                        tariff,
                        personaBill,
                        numberCalls}, this.onEndPrepareInsertCallsDelegate, this.onPrepareInsertCallsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BeginAddCallsToListForInsert(System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributes> listCalls, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddCallsToListForInsert(listCalls, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> ImportFilesService.EndAddCallsToListForInsert(System.IAsyncResult result) {
            return base.Channel.EndAddCallsToListForInsert(result);
        }
        
        private System.IAsyncResult OnBeginAddCallsToListForInsert(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributes> listCalls = ((System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributes>)(inValues[0]));
            return ((ImportFilesService)(this)).BeginAddCallsToListForInsert(listCalls, callback, asyncState);
        }
        
        private object[] OnEndAddCallsToListForInsert(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((ImportFilesService)(this)).EndAddCallsToListForInsert(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddCallsToListForInsertCompleted(object state) {
            if ((this.AddCallsToListForInsertCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.AddCallsToListForInsertCompleted(this, new AddCallsToListForInsertCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void AddCallsToListForInsertAsync(System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributes> listCalls) {
            this.AddCallsToListForInsertAsync(listCalls, null);
        }
        
        /// <remarks/>
        public void AddCallsToListForInsertAsync(System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributes> listCalls, object userState) {
            if ((this.onBeginAddCallsToListForInsertDelegate == null)) {
                this.onBeginAddCallsToListForInsertDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginAddCallsToListForInsert);
            }
            if ((this.onEndAddCallsToListForInsertDelegate == null)) {
                this.onEndAddCallsToListForInsertDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndAddCallsToListForInsert);
            }
            if ((this.onAddCallsToListForInsertCompletedDelegate == null)) {
                this.onAddCallsToListForInsertCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddCallsToListForInsertCompleted);
            }
            base.InvokeAsync(this.onBeginAddCallsToListForInsertDelegate, new object[] {
                        listCalls}, this.onEndAddCallsToListForInsertDelegate, this.onAddCallsToListForInsertCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BeginInsertCallsMass(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertCallsMass(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.ResultInsertCalls> ImportFilesService.EndInsertCallsMass(System.IAsyncResult result) {
            return base.Channel.EndInsertCallsMass(result);
        }
        
        private System.IAsyncResult OnBeginInsertCallsMass(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((ImportFilesService)(this)).BeginInsertCallsMass(callback, asyncState);
        }
        
        private object[] OnEndInsertCallsMass(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.ResultInsertCalls> retVal = ((ImportFilesService)(this)).EndInsertCallsMass(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInsertCallsMassCompleted(object state) {
            if ((this.InsertCallsMassCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.InsertCallsMassCompleted(this, new InsertCallsMassCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void InsertCallsMassAsync() {
            this.InsertCallsMassAsync(null);
        }
        
        /// <remarks/>
        public void InsertCallsMassAsync(object userState) {
            if ((this.onBeginInsertCallsMassDelegate == null)) {
                this.onBeginInsertCallsMassDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginInsertCallsMass);
            }
            if ((this.onEndInsertCallsMassDelegate == null)) {
                this.onEndInsertCallsMassDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndInsertCallsMass);
            }
            if ((this.onInsertCallsMassCompletedDelegate == null)) {
                this.onInsertCallsMassCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertCallsMassCompleted);
            }
            base.InvokeAsync(this.onBeginInsertCallsMassDelegate, null, this.onEndInsertCallsMassDelegate, this.onInsertCallsMassCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BeginInsertCallsCsv(System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributesCsv> listCalls, string tariff, string personalBill, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertCallsCsv(listCalls, tariff, personalBill, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<int> ImportFilesService.EndInsertCallsCsv(System.IAsyncResult result) {
            return base.Channel.EndInsertCallsCsv(result);
        }
        
        private System.IAsyncResult OnBeginInsertCallsCsv(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributesCsv> listCalls = ((System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributesCsv>)(inValues[0]));
            string tariff = ((string)(inValues[1]));
            string personalBill = ((string)(inValues[2]));
            return ((ImportFilesService)(this)).BeginInsertCallsCsv(listCalls, tariff, personalBill, callback, asyncState);
        }
        
        private object[] OnEndInsertCallsCsv(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<int> retVal = ((ImportFilesService)(this)).EndInsertCallsCsv(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInsertCallsCsvCompleted(object state) {
            if ((this.InsertCallsCsvCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.InsertCallsCsvCompleted(this, new InsertCallsCsvCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void InsertCallsCsvAsync(System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributesCsv> listCalls, string tariff, string personalBill) {
            this.InsertCallsCsvAsync(listCalls, tariff, personalBill, null);
        }
        
        /// <remarks/>
        public void InsertCallsCsvAsync(System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributesCsv> listCalls, string tariff, string personalBill, object userState) {
            if ((this.onBeginInsertCallsCsvDelegate == null)) {
                this.onBeginInsertCallsCsvDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginInsertCallsCsv);
            }
            if ((this.onEndInsertCallsCsvDelegate == null)) {
                this.onEndInsertCallsCsvDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndInsertCallsCsv);
            }
            if ((this.onInsertCallsCsvCompletedDelegate == null)) {
                this.onInsertCallsCsvCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertCallsCsvCompleted);
            }
            base.InvokeAsync(this.onBeginInsertCallsCsvDelegate, new object[] {
                        listCalls,
                        tariff,
                        personalBill}, this.onEndInsertCallsCsvDelegate, this.onInsertCallsCsvCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BeginUploadListServices(telmeVia.ImportFilesService.BillInfoAttributes currentBill, System.Collections.Generic.List<telmeVia.ImportFilesService.ListServicesInfo> listServicesInfo, bool replaceService, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadListServices(currentBill, listServicesInfo, replaceService, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> ImportFilesService.EndUploadListServices(System.IAsyncResult result) {
            return base.Channel.EndUploadListServices(result);
        }
        
        private System.IAsyncResult OnBeginUploadListServices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            telmeVia.ImportFilesService.BillInfoAttributes currentBill = ((telmeVia.ImportFilesService.BillInfoAttributes)(inValues[0]));
            System.Collections.Generic.List<telmeVia.ImportFilesService.ListServicesInfo> listServicesInfo = ((System.Collections.Generic.List<telmeVia.ImportFilesService.ListServicesInfo>)(inValues[1]));
            bool replaceService = ((bool)(inValues[2]));
            return ((ImportFilesService)(this)).BeginUploadListServices(currentBill, listServicesInfo, replaceService, callback, asyncState);
        }
        
        private object[] OnEndUploadListServices(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((ImportFilesService)(this)).EndUploadListServices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUploadListServicesCompleted(object state) {
            if ((this.UploadListServicesCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.UploadListServicesCompleted(this, new UploadListServicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void UploadListServicesAsync(telmeVia.ImportFilesService.BillInfoAttributes currentBill, System.Collections.Generic.List<telmeVia.ImportFilesService.ListServicesInfo> listServicesInfo, bool replaceService) {
            this.UploadListServicesAsync(currentBill, listServicesInfo, replaceService, null);
        }
        
        /// <remarks/>
        public void UploadListServicesAsync(telmeVia.ImportFilesService.BillInfoAttributes currentBill, System.Collections.Generic.List<telmeVia.ImportFilesService.ListServicesInfo> listServicesInfo, bool replaceService, object userState) {
            if ((this.onBeginUploadListServicesDelegate == null)) {
                this.onBeginUploadListServicesDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginUploadListServices);
            }
            if ((this.onEndUploadListServicesDelegate == null)) {
                this.onEndUploadListServicesDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndUploadListServices);
            }
            if ((this.onUploadListServicesCompletedDelegate == null)) {
                this.onUploadListServicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUploadListServicesCompleted);
            }
            base.InvokeAsync(this.onBeginUploadListServicesDelegate, new object[] {
                        currentBill,
                        listServicesInfo,
                        replaceService}, this.onEndUploadListServicesDelegate, this.onUploadListServicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BeginInsertServices(long importKey, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertServices(importKey, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> ImportFilesService.EndInsertServices(System.IAsyncResult result) {
            return base.Channel.EndInsertServices(result);
        }
        
        private System.IAsyncResult OnBeginInsertServices(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long importKey = ((long)(inValues[0]));
            return ((ImportFilesService)(this)).BeginInsertServices(importKey, callback, asyncState);
        }
        
        private object[] OnEndInsertServices(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((ImportFilesService)(this)).EndInsertServices(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInsertServicesCompleted(object state) {
            if ((this.InsertServicesCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.InsertServicesCompleted(this, new InsertServicesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void InsertServicesAsync(long importKey) {
            this.InsertServicesAsync(importKey, null);
        }
        
        /// <remarks/>
        public void InsertServicesAsync(long importKey, object userState) {
            if ((this.onBeginInsertServicesDelegate == null)) {
                this.onBeginInsertServicesDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginInsertServices);
            }
            if ((this.onEndInsertServicesDelegate == null)) {
                this.onEndInsertServicesDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndInsertServices);
            }
            if ((this.onInsertServicesCompletedDelegate == null)) {
                this.onInsertServicesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertServicesCompleted);
            }
            base.InvokeAsync(this.onBeginInsertServicesDelegate, new object[] {
                        importKey}, this.onEndInsertServicesDelegate, this.onInsertServicesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BegininsertServicePublic(long idBill, string service_name, int service_type, long idPhone, string dur, string cost_nds, string cost, long importKey, System.DateTime period, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegininsertServicePublic(idBill, service_name, service_type, idPhone, dur, cost_nds, cost, importKey, period, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<object> ImportFilesService.EndinsertServicePublic(System.IAsyncResult result) {
            return base.Channel.EndinsertServicePublic(result);
        }
        
        private System.IAsyncResult OnBegininsertServicePublic(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long idBill = ((long)(inValues[0]));
            string service_name = ((string)(inValues[1]));
            int service_type = ((int)(inValues[2]));
            long idPhone = ((long)(inValues[3]));
            string dur = ((string)(inValues[4]));
            string cost_nds = ((string)(inValues[5]));
            string cost = ((string)(inValues[6]));
            long importKey = ((long)(inValues[7]));
            System.DateTime period = ((System.DateTime)(inValues[8]));
            return ((ImportFilesService)(this)).BegininsertServicePublic(idBill, service_name, service_type, idPhone, dur, cost_nds, cost, importKey, period, callback, asyncState);
        }
        
        private object[] OnEndinsertServicePublic(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<object> retVal = ((ImportFilesService)(this)).EndinsertServicePublic(result);
            return new object[] {
                    retVal};
        }
        
        private void OninsertServicePublicCompleted(object state) {
            if ((this.insertServicePublicCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.insertServicePublicCompleted(this, new insertServicePublicCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void insertServicePublicAsync(long idBill, string service_name, int service_type, long idPhone, string dur, string cost_nds, string cost, long importKey, System.DateTime period) {
            this.insertServicePublicAsync(idBill, service_name, service_type, idPhone, dur, cost_nds, cost, importKey, period, null);
        }
        
        /// <remarks/>
        public void insertServicePublicAsync(long idBill, string service_name, int service_type, long idPhone, string dur, string cost_nds, string cost, long importKey, System.DateTime period, object userState) {
            if ((this.onBegininsertServicePublicDelegate == null)) {
                this.onBegininsertServicePublicDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBegininsertServicePublic);
            }
            if ((this.onEndinsertServicePublicDelegate == null)) {
                this.onEndinsertServicePublicDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndinsertServicePublic);
            }
            if ((this.oninsertServicePublicCompletedDelegate == null)) {
                this.oninsertServicePublicCompletedDelegate = new System.Threading.SendOrPostCallback(this.OninsertServicePublicCompleted);
            }
            base.InvokeAsync(this.onBegininsertServicePublicDelegate, new object[] {
                        idBill,
                        service_name,
                        service_type,
                        idPhone,
                        dur,
                        cost_nds,
                        cost,
                        importKey,
                        period}, this.onEndinsertServicePublicDelegate, this.oninsertServicePublicCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ImportFilesService.BegingetPhoneIdPublic(string account, string phone, string tariff, bool isUpdate, string abonentId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetPhoneIdPublic(account, phone, tariff, isUpdate, abonentId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<long> ImportFilesService.EndgetPhoneIdPublic(System.IAsyncResult result) {
            return base.Channel.EndgetPhoneIdPublic(result);
        }
        
        private System.IAsyncResult OnBegingetPhoneIdPublic(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string account = ((string)(inValues[0]));
            string phone = ((string)(inValues[1]));
            string tariff = ((string)(inValues[2]));
            bool isUpdate = ((bool)(inValues[3]));
            string abonentId = ((string)(inValues[4]));
            return ((ImportFilesService)(this)).BegingetPhoneIdPublic(account, phone, tariff, isUpdate, abonentId, callback, asyncState);
        }
        
        private object[] OnEndgetPhoneIdPublic(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<long> retVal = ((ImportFilesService)(this)).EndgetPhoneIdPublic(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetPhoneIdPublicCompleted(object state) {
            if ((this.getPhoneIdPublicCompleted != null)) {
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.getPhoneIdPublicCompleted(this, new getPhoneIdPublicCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void getPhoneIdPublicAsync(string account, string phone, string tariff, bool isUpdate, string abonentId) {
            this.getPhoneIdPublicAsync(account, phone, tariff, isUpdate, abonentId, null);
        }
        
        /// <remarks/>
        public void getPhoneIdPublicAsync(string account, string phone, string tariff, bool isUpdate, string abonentId, object userState) {
            if ((this.onBegingetPhoneIdPublicDelegate == null)) {
                this.onBegingetPhoneIdPublicDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBegingetPhoneIdPublic);
            }
            if ((this.onEndgetPhoneIdPublicDelegate == null)) {
                this.onEndgetPhoneIdPublicDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndgetPhoneIdPublic);
            }
            if ((this.ongetPhoneIdPublicCompletedDelegate == null)) {
                this.ongetPhoneIdPublicCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetPhoneIdPublicCompleted);
            }
            base.InvokeAsync(this.onBegingetPhoneIdPublicDelegate, new object[] {
                        account,
                        phone,
                        tariff,
                        isUpdate,
                        abonentId}, this.onEndgetPhoneIdPublicDelegate, this.ongetPhoneIdPublicCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <remarks/>
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ImportFilesService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <remarks/>
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<ImportFilesService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override ImportFilesService CreateChannel() {
            return new ImportFilesServiceClientChannel(this);
        }
        
        private class ImportFilesServiceClientChannel : ImportFilesServiceClient.ChannelBase<ImportFilesService>, ImportFilesService {
            
            public ImportFilesServiceClientChannel(System.ServiceModel.ClientBase<ImportFilesService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginCloseProtocol(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("CloseProtocol", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndCloseProtocol(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("CloseProtocol", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInsertBill(telmeVia.ImportFilesService.BillInfoAttributes billInfoAttributes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = billInfoAttributes;
                System.IAsyncResult _result = base.BeginInvoke("InsertBill", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<BillInfoAttributes> EndInsertBill(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<BillInfoAttributes> _result = ((CrossCompileSharing.Data.ServiceResult<BillInfoAttributes>)(base.EndInvoke("InsertBill", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginPrepareInsertCalls(string numberPhone, string tariff, string personaBill, int numberCalls, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = numberPhone;
                _args[1] = tariff;
                _args[2] = personaBill;
                _args[3] = numberCalls;
                System.IAsyncResult _result = base.BeginInvoke("PrepareInsertCalls", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndPrepareInsertCalls(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("PrepareInsertCalls", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddCallsToListForInsert(System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributes> listCalls, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = listCalls;
                System.IAsyncResult _result = base.BeginInvoke("AddCallsToListForInsert", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndAddCallsToListForInsert(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("AddCallsToListForInsert", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInsertCallsMass(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("InsertCallsMass", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.ResultInsertCalls> EndInsertCallsMass(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.ResultInsertCalls> _result = ((CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.ResultInsertCalls>)(base.EndInvoke("InsertCallsMass", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInsertCallsCsv(System.Collections.Generic.List<telmeVia.ImportFilesService.DetailCallAttributesCsv> listCalls, string tariff, string personalBill, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = listCalls;
                _args[1] = tariff;
                _args[2] = personalBill;
                System.IAsyncResult _result = base.BeginInvoke("InsertCallsCsv", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<int> EndInsertCallsCsv(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<int> _result = ((CrossCompileSharing.Data.ServiceResult<int>)(base.EndInvoke("InsertCallsCsv", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUploadListServices(telmeVia.ImportFilesService.BillInfoAttributes currentBill, System.Collections.Generic.List<telmeVia.ImportFilesService.ListServicesInfo> listServicesInfo, bool replaceService, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = currentBill;
                _args[1] = listServicesInfo;
                _args[2] = replaceService;
                System.IAsyncResult _result = base.BeginInvoke("UploadListServices", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndUploadListServices(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("UploadListServices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInsertServices(long importKey, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = importKey;
                System.IAsyncResult _result = base.BeginInvoke("InsertServices", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndInsertServices(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("InsertServices", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BegininsertServicePublic(long idBill, string service_name, int service_type, long idPhone, string dur, string cost_nds, string cost, long importKey, System.DateTime period, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[9];
                _args[0] = idBill;
                _args[1] = service_name;
                _args[2] = service_type;
                _args[3] = idPhone;
                _args[4] = dur;
                _args[5] = cost_nds;
                _args[6] = cost;
                _args[7] = importKey;
                _args[8] = period;
                System.IAsyncResult _result = base.BeginInvoke("insertServicePublic", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<object> EndinsertServicePublic(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<object> _result = ((CrossCompileSharing.Data.ServiceResult<object>)(base.EndInvoke("insertServicePublic", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BegingetPhoneIdPublic(string account, string phone, string tariff, bool isUpdate, string abonentId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = account;
                _args[1] = phone;
                _args[2] = tariff;
                _args[3] = isUpdate;
                _args[4] = abonentId;
                System.IAsyncResult _result = base.BeginInvoke("getPhoneIdPublic", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<long> EndgetPhoneIdPublic(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<long> _result = ((CrossCompileSharing.Data.ServiceResult<long>)(base.EndInvoke("getPhoneIdPublic", _args, result)));
                return _result;
            }
        }
        
        internal static void ProcessCloseProtocol(ServiceData<ImportFilesServiceClient, System.ComponentModel.AsyncCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, System.ComponentModel.AsyncCompletedEventArgs>(serviceData, svcClient);
            svcClient.CloseProtocolCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessInsertBill(ServiceData<ImportFilesServiceClient, InsertBillCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, InsertBillCompletedEventArgs>(serviceData, svcClient);
            svcClient.InsertBillCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessPrepareInsertCalls(ServiceData<ImportFilesServiceClient, PrepareInsertCallsCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, PrepareInsertCallsCompletedEventArgs>(serviceData, svcClient);
            svcClient.PrepareInsertCallsCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessAddCallsToListForInsert(ServiceData<ImportFilesServiceClient, AddCallsToListForInsertCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, AddCallsToListForInsertCompletedEventArgs>(serviceData, svcClient);
            svcClient.AddCallsToListForInsertCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessInsertCallsMass(ServiceData<ImportFilesServiceClient, InsertCallsMassCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, InsertCallsMassCompletedEventArgs>(serviceData, svcClient);
            svcClient.InsertCallsMassCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessInsertCallsCsv(ServiceData<ImportFilesServiceClient, InsertCallsCsvCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, InsertCallsCsvCompletedEventArgs>(serviceData, svcClient);
            svcClient.InsertCallsCsvCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessInsertServices(ServiceData<ImportFilesServiceClient, InsertServicesCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, InsertServicesCompletedEventArgs>(serviceData, svcClient);
            svcClient.InsertServicesCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessUploadListServices(ServiceData<ImportFilesServiceClient, UploadListServicesCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, UploadListServicesCompletedEventArgs>(serviceData, svcClient);
            svcClient.UploadListServicesCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessInsertServicePublic(ServiceData<ImportFilesServiceClient, insertServicePublicCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, insertServicePublicCompletedEventArgs>(serviceData, svcClient);
            svcClient.insertServicePublicCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessGetPhoneIdPublic(ServiceData<ImportFilesServiceClient, getPhoneIdPublicCompletedEventArgs> serviceData) {
            var svcClient = GetServiceClient();
            var proc = new ServiceProcessor<ImportFilesServiceClient, getPhoneIdPublicCompletedEventArgs>(serviceData, svcClient);
            svcClient.getPhoneIdPublicCompleted += proc.ServiceCompletedEventHandler;
            proc.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        private static ImportFilesServiceClient GetServiceClient() {
            ImportFilesServiceClient retSvcClient = new ImportFilesServiceClient("CustomBinding_ImportFilesService", ServiceUtils.RootRelativeAppUrl + "ImportFilesService.svc");
            return retSvcClient;
        }
    }
}
