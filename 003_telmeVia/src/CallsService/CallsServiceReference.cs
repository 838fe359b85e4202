namespace telmeVia.CallsService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Call", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class Call : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private long PhoneIdField;
        
        private System.DateTime CallDateField;
        
        private string PhoneBField;
        
        private string ServiceNameField;
        
        private string ZonePSField;
        
        private string ZoneVTKField;
        
        private string DurField;
        
        private double CostField;
        
        private double CostNotVatField;
        
        private string AbonentField;
        
        private string AbonentPhoneField;
        
        private System.Nullable<long> AbonentIdField;
        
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
        public System.DateTime CallDate {
            get {
                return this.CallDateField;
            }
            set {
                if ((this.CallDateField.Equals(value) != true)) {
                    this.CallDateField = value;
                    this.RaisePropertyChanged("CallDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneB {
            get {
                return this.PhoneBField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneBField, value) != true)) {
                    this.PhoneBField = value;
                    this.RaisePropertyChanged("PhoneB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceName {
            get {
                return this.ServiceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceNameField, value) != true)) {
                    this.ServiceNameField = value;
                    this.RaisePropertyChanged("ServiceName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZonePS {
            get {
                return this.ZonePSField;
            }
            set {
                if ((object.ReferenceEquals(this.ZonePSField, value) != true)) {
                    this.ZonePSField = value;
                    this.RaisePropertyChanged("ZonePS");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZoneVTK {
            get {
                return this.ZoneVTKField;
            }
            set {
                if ((object.ReferenceEquals(this.ZoneVTKField, value) != true)) {
                    this.ZoneVTKField = value;
                    this.RaisePropertyChanged("ZoneVTK");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dur {
            get {
                return this.DurField;
            }
            set {
                if ((object.ReferenceEquals(this.DurField, value) != true)) {
                    this.DurField = value;
                    this.RaisePropertyChanged("Dur");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Cost {
            get {
                return this.CostField;
            }
            set {
                if ((this.CostField.Equals(value) != true)) {
                    this.CostField = value;
                    this.RaisePropertyChanged("Cost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CostNotVat {
            get {
                return this.CostNotVatField;
            }
            set {
                if ((this.CostNotVatField.Equals(value) != true)) {
                    this.CostNotVatField = value;
                    this.RaisePropertyChanged("CostNotVat");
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
        public string AbonentPhone {
            get {
                return this.AbonentPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.AbonentPhoneField, value) != true)) {
                    this.AbonentPhoneField = value;
                    this.RaisePropertyChanged("AbonentPhone");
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
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetCallsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetCallsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Call>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<Call>>)(this.results[0]));
            }
        }
    }
}
