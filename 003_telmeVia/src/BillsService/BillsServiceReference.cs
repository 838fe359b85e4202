namespace telmeVia.BillsService {
    
    
    public partial class Bill {
        
        private string PhoneField;
        
        private string AbonentField;
        
        private System.Nullable<double> ChargeField;
        
        private System.Nullable<double> CompensatedField;
        
        private string RetantionField;
        
        private string BillNumberField;
        
        private string BillDateField;
        
        private long PhoneIdField;
        
        private System.Nullable<long> AbonentIdField;
        
        private bool IsReadOnlyField;
        
        private bool IsVisibleCancelField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone {
            get {
                return this.PhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneField, value) != true)) {
                    this.PhoneField = value;
                    this.RaisePropertyChanged("Phone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Abonent {
            get {
                return this.AbonentField;
            }
            set {
                if ((object.ReferenceEquals(this.AbonentField, value) != true)) {
                    this.AbonentField = value;
                    this.RaisePropertyChanged("Abonent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Charge {
            get {
                return this.ChargeField;
            }
            set {
                if ((this.ChargeField.Equals(value) != true)) {
                    this.ChargeField = value;
                    this.RaisePropertyChanged("Charge");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> Compensated {
            get {
                return this.CompensatedField;
            }
            set {
                if ((this.CompensatedField.Equals(value) != true)) {
                    this.CompensatedField = value;
                    this.RaisePropertyChanged("Compensated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Retantion {
            get {
                return this.RetantionField;
            }
            set {
                if ((object.ReferenceEquals(this.RetantionField, value) != true)) {
                    this.RetantionField = value;
                    this.RaisePropertyChanged("Retantion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillNumber {
            get {
                return this.BillNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.BillNumberField, value) != true)) {
                    this.BillNumberField = value;
                    this.RaisePropertyChanged("BillNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillDate {
            get {
                return this.BillDateField;
            }
            set {
                if ((object.ReferenceEquals(this.BillDateField, value) != true)) {
                    this.BillDateField = value;
                    this.RaisePropertyChanged("BillDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PhoneId {
            get {
                return this.PhoneIdField;
            }
            set {
                if ((this.PhoneIdField.Equals(value) != true)) {
                    this.PhoneIdField = value;
                    this.RaisePropertyChanged("PhoneId");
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
        public bool IsReadOnly {
            get {
                return this.IsReadOnlyField;
            }
            set {
                if ((this.IsReadOnlyField.Equals(value) != true)) {
                    this.IsReadOnlyField = value;
                    this.RaisePropertyChanged("IsReadOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVisibleCancel {
            get {
                return this.IsVisibleCancelField;
            }
            set {
                if ((this.IsVisibleCancelField.Equals(value) != true)) {
                    this.IsVisibleCancelField = value;
                    this.RaisePropertyChanged("IsVisibleCancel");
                }
            }
        }
    }
    
    public partial class BillService {
        
        private string NameField;
        
        private System.Nullable<double> DurationField;
        
        private string DurationUnitField;
        
        private System.Nullable<double> SumAddField;
        
        private System.Nullable<double> SumCompField;
        
        private long PhoneIdField;
        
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
        public System.Nullable<double> Duration {
            get {
                return this.DurationField;
            }
            set {
                if ((this.DurationField.Equals(value) != true)) {
                    this.DurationField = value;
                    this.RaisePropertyChanged("Duration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DurationUnit {
            get {
                return this.DurationUnitField;
            }
            set {
                if ((object.ReferenceEquals(this.DurationUnitField, value) != true)) {
                    this.DurationUnitField = value;
                    this.RaisePropertyChanged("DurationUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> SumAdd {
            get {
                return this.SumAddField;
            }
            set {
                if ((this.SumAddField.Equals(value) != true)) {
                    this.SumAddField = value;
                    this.RaisePropertyChanged("SumAdd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> SumComp {
            get {
                return this.SumCompField;
            }
            set {
                if ((this.SumCompField.Equals(value) != true)) {
                    this.SumCompField = value;
                    this.RaisePropertyChanged("SumComp");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PhoneId {
            get {
                return this.PhoneIdField;
            }
            set {
                if ((this.PhoneIdField.Equals(value) != true)) {
                    this.PhoneIdField = value;
                    this.RaisePropertyChanged("PhoneId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBillsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetBillsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBillServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetBillServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBillChargesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetBillChargesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetBillChargesServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetBillChargesServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class UpdateSumDedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public UpdateSumDedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
}
