namespace telmeVia.ImportFilesService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BillInfoAttributes", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class BillInfoAttributes : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime ReportBSdField;
        
        private System.DateTime ReportBEdField;
        
        private string ReportBBnField;
        
        private string ReportBAnField;
        
        private long ImportKeyField;
        
        private long IDField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ReportBSd {
            get {
                return this.ReportBSdField;
            }
            set {
                if ((this.ReportBSdField.Equals(value) != true)) {
                    this.ReportBSdField = value;
                    this.RaisePropertyChanged("ReportBSd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ReportBEd {
            get {
                return this.ReportBEdField;
            }
            set {
                if ((this.ReportBEdField.Equals(value) != true)) {
                    this.ReportBEdField = value;
                    this.RaisePropertyChanged("ReportBEd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportBBn {
            get {
                return this.ReportBBnField;
            }
            set {
                if ((object.ReferenceEquals(this.ReportBBnField, value) != true)) {
                    this.ReportBBnField = value;
                    this.RaisePropertyChanged("ReportBBn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportBAn {
            get {
                return this.ReportBAnField;
            }
            set {
                if ((object.ReferenceEquals(this.ReportBAnField, value) != true)) {
                    this.ReportBAnField = value;
                    this.RaisePropertyChanged("ReportBAn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ImportKey {
            get {
                return this.ImportKeyField;
            }
            set {
                if ((this.ImportKeyField.Equals(value) != true)) {
                    this.ImportKeyField = value;
                    this.RaisePropertyChanged("ImportKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DetailCallAttributes", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class DetailCallAttributes : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.DateTime period_start_dateField;
        
        private string report_ds_i_dField;
        
        private string report_ds_i_tField;
        
        private string report_ds_i_nField;
        
        private string report_ds_i_zpField;
        
        private string report_ds_i_zvField;
        
        private string report_ds_i_sField;
        
        private string report_ds_i_duField;
        
        private string report_ds_i_сField;
        
        private string report_ds_i_dupField;
        
        private string report_ds_i_fField;
        
        private double factor_ndsField;
        
        private int IDField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime period_start_date {
            get {
                return this.period_start_dateField;
            }
            set {
                if ((this.period_start_dateField.Equals(value) != true)) {
                    this.period_start_dateField = value;
                    this.RaisePropertyChanged("period_start_date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_d {
            get {
                return this.report_ds_i_dField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_dField, value) != true)) {
                    this.report_ds_i_dField = value;
                    this.RaisePropertyChanged("report_ds_i_d");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_t {
            get {
                return this.report_ds_i_tField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_tField, value) != true)) {
                    this.report_ds_i_tField = value;
                    this.RaisePropertyChanged("report_ds_i_t");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_n {
            get {
                return this.report_ds_i_nField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_nField, value) != true)) {
                    this.report_ds_i_nField = value;
                    this.RaisePropertyChanged("report_ds_i_n");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_zp {
            get {
                return this.report_ds_i_zpField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_zpField, value) != true)) {
                    this.report_ds_i_zpField = value;
                    this.RaisePropertyChanged("report_ds_i_zp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_zv {
            get {
                return this.report_ds_i_zvField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_zvField, value) != true)) {
                    this.report_ds_i_zvField = value;
                    this.RaisePropertyChanged("report_ds_i_zv");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_s {
            get {
                return this.report_ds_i_sField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_sField, value) != true)) {
                    this.report_ds_i_sField = value;
                    this.RaisePropertyChanged("report_ds_i_s");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_du {
            get {
                return this.report_ds_i_duField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_duField, value) != true)) {
                    this.report_ds_i_duField = value;
                    this.RaisePropertyChanged("report_ds_i_du");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_с {
            get {
                return this.report_ds_i_сField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_сField, value) != true)) {
                    this.report_ds_i_сField = value;
                    this.RaisePropertyChanged("report_ds_i_с");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_dup {
            get {
                return this.report_ds_i_dupField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_dupField, value) != true)) {
                    this.report_ds_i_dupField = value;
                    this.RaisePropertyChanged("report_ds_i_dup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_ds_i_f {
            get {
                return this.report_ds_i_fField;
            }
            set {
                if ((object.ReferenceEquals(this.report_ds_i_fField, value) != true)) {
                    this.report_ds_i_fField = value;
                    this.RaisePropertyChanged("report_ds_i_f");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double factor_nds {
            get {
                return this.factor_ndsField;
            }
            set {
                if ((this.factor_ndsField.Equals(value) != true)) {
                    this.factor_ndsField = value;
                    this.RaisePropertyChanged("factor_nds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DetailCallAttributesCsv", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class DetailCallAttributesCsv : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IDField;
        
        private string number_aField;
        
        private System.DateTime date_callField;
        
        private string durField;
        
        private string number_bField;
        
        private string type_callField;
        
        private string rouming_zoneField;
        
        private string international_zoneField;
        
        private string service_nameField;
        
        private string costField;
        
        private double factor_ndsField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string number_a {
            get {
                return this.number_aField;
            }
            set {
                if ((object.ReferenceEquals(this.number_aField, value) != true)) {
                    this.number_aField = value;
                    this.RaisePropertyChanged("number_a");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime date_call {
            get {
                return this.date_callField;
            }
            set {
                if ((this.date_callField.Equals(value) != true)) {
                    this.date_callField = value;
                    this.RaisePropertyChanged("date_call");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string dur {
            get {
                return this.durField;
            }
            set {
                if ((object.ReferenceEquals(this.durField, value) != true)) {
                    this.durField = value;
                    this.RaisePropertyChanged("dur");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string number_b {
            get {
                return this.number_bField;
            }
            set {
                if ((object.ReferenceEquals(this.number_bField, value) != true)) {
                    this.number_bField = value;
                    this.RaisePropertyChanged("number_b");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string type_call {
            get {
                return this.type_callField;
            }
            set {
                if ((object.ReferenceEquals(this.type_callField, value) != true)) {
                    this.type_callField = value;
                    this.RaisePropertyChanged("type_call");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string rouming_zone {
            get {
                return this.rouming_zoneField;
            }
            set {
                if ((object.ReferenceEquals(this.rouming_zoneField, value) != true)) {
                    this.rouming_zoneField = value;
                    this.RaisePropertyChanged("rouming_zone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string international_zone {
            get {
                return this.international_zoneField;
            }
            set {
                if ((object.ReferenceEquals(this.international_zoneField, value) != true)) {
                    this.international_zoneField = value;
                    this.RaisePropertyChanged("international_zone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string service_name {
            get {
                return this.service_nameField;
            }
            set {
                if ((object.ReferenceEquals(this.service_nameField, value) != true)) {
                    this.service_nameField = value;
                    this.RaisePropertyChanged("service_name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string cost {
            get {
                return this.costField;
            }
            set {
                if ((object.ReferenceEquals(this.costField, value) != true)) {
                    this.costField = value;
                    this.RaisePropertyChanged("cost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double factor_nds {
            get {
                return this.factor_ndsField;
            }
            set {
                if ((this.factor_ndsField.Equals(value) != true)) {
                    this.factor_ndsField = value;
                    this.RaisePropertyChanged("factor_nds");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResultInsertCalls", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class ResultInsertCalls : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string NumberPhoneField;
        
        private int CountSucceffulInsertedCallsField;
        
        private int CountUnsucceffulInsertedCallsField;
        
        private int CountAlreadyInsertedField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberPhone {
            get {
                return this.NumberPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.NumberPhoneField, value) != true)) {
                    this.NumberPhoneField = value;
                    this.RaisePropertyChanged("NumberPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CountSucceffulInsertedCalls {
            get {
                return this.CountSucceffulInsertedCallsField;
            }
            set {
                if ((this.CountSucceffulInsertedCallsField.Equals(value) != true)) {
                    this.CountSucceffulInsertedCallsField = value;
                    this.RaisePropertyChanged("CountSucceffulInsertedCalls");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CountUnsucceffulInsertedCalls {
            get {
                return this.CountUnsucceffulInsertedCallsField;
            }
            set {
                if ((this.CountUnsucceffulInsertedCallsField.Equals(value) != true)) {
                    this.CountUnsucceffulInsertedCallsField = value;
                    this.RaisePropertyChanged("CountUnsucceffulInsertedCalls");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CountAlreadyInserted {
            get {
                return this.CountAlreadyInsertedField;
            }
            set {
                if ((this.CountAlreadyInsertedField.Equals(value) != true)) {
                    this.CountAlreadyInsertedField = value;
                    this.RaisePropertyChanged("CountAlreadyInserted");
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
    public partial class CloseProtocolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CloseProtocolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<bool> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<bool>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class InsertBillCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public InsertBillCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.BillInfoAttributes> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.BillInfoAttributes>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PrepareInsertCallsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public PrepareInsertCallsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<bool> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<bool>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AddCallsToListForInsertCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public AddCallsToListForInsertCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<bool> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<bool>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class InsertCallsMassCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public InsertCallsMassCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.ResultInsertCalls> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<telmeVia.ImportFilesService.ResultInsertCalls>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class InsertCallsCsvCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public InsertCallsCsvCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<int> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<int>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UploadListServicesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public UploadListServicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<bool> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<bool>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class InsertServicesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public InsertServicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<bool> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<bool>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class insertServicePublicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public insertServicePublicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<object> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<object>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class getPhoneIdPublicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public getPhoneIdPublicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<long> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<long>)(this.results[0]));
            }
        }
    }
}
