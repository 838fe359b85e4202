namespace telmeVia.ImportFilesService {
    public partial class ListServicesInfo : object, System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    public partial class ServiceAttributes : object, System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace telmeVia.ImportFilesService {
    using System.Runtime.Serialization;
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListServicesInfo", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class ListServicesInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.List<telmeVia.ImportFilesService.ServiceAttributes> _listNotPeriodicalServicesField;

        private System.Collections.Generic.List<telmeVia.ImportFilesService.ServiceAttributes> _listPeriodicalServicesField;

        private string _nameTarifField;

        private string _numberPhoneField;

        private System.DateTime _periodField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<telmeVia.ImportFilesService.ServiceAttributes> _listNotPeriodicalServices {
            get {
                return this._listNotPeriodicalServicesField;
            }
            set {
                if ((object.ReferenceEquals(this._listNotPeriodicalServicesField, value) != true)) {
                    this._listNotPeriodicalServicesField = value;
                    this.RaisePropertyChanged("_listNotPeriodicalServices");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<telmeVia.ImportFilesService.ServiceAttributes> _listPeriodicalServices {
            get {
                return this._listPeriodicalServicesField;
            }
            set {
                if ((object.ReferenceEquals(this._listPeriodicalServicesField, value) != true)) {
                    this._listPeriodicalServicesField = value;
                    this.RaisePropertyChanged("_listPeriodicalServices");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _nameTarif {
            get {
                return this._nameTarifField;
            }
            set {
                if ((object.ReferenceEquals(this._nameTarifField, value) != true)) {
                    this._nameTarifField = value;
                    this.RaisePropertyChanged("_nameTarif");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string _numberPhone {
            get {
                return this._numberPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this._numberPhoneField, value) != true)) {
                    this._numberPhoneField = value;
                    this.RaisePropertyChanged("_numberPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime _period {
            get {
                return this._periodField;
            }
            set {
                if ((this._periodField.Equals(value) != true)) {
                    this._periodField = value;
                    this.RaisePropertyChanged("_period");
                }
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceAttributes", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class ServiceAttributes : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string report_tp_aField;

        private string report_tp_awtField;

        private string report_tp_cField;

        private string report_tp_nField;

        private string report_tp_od_aField;

        private string report_tp_od_awtField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_tp_a {
            get {
                return this.report_tp_aField;
            }
            set {
                if ((object.ReferenceEquals(this.report_tp_aField, value) != true)) {
                    this.report_tp_aField = value;
                    this.RaisePropertyChanged("report_tp_a");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_tp_awt {
            get {
                return this.report_tp_awtField;
            }
            set {
                if ((object.ReferenceEquals(this.report_tp_awtField, value) != true)) {
                    this.report_tp_awtField = value;
                    this.RaisePropertyChanged("report_tp_awt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_tp_c {
            get {
                return this.report_tp_cField;
            }
            set {
                if ((object.ReferenceEquals(this.report_tp_cField, value) != true)) {
                    this.report_tp_cField = value;
                    this.RaisePropertyChanged("report_tp_c");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_tp_n {
            get {
                return this.report_tp_nField;
            }
            set {
                if ((object.ReferenceEquals(this.report_tp_nField, value) != true)) {
                    this.report_tp_nField = value;
                    this.RaisePropertyChanged("report_tp_n");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_tp_od_a {
            get {
                return this.report_tp_od_aField;
            }
            set {
                if ((object.ReferenceEquals(this.report_tp_od_aField, value) != true)) {
                    this.report_tp_od_aField = value;
                    this.RaisePropertyChanged("report_tp_od_a");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string report_tp_od_awt {
            get {
                return this.report_tp_od_awtField;
            }
            set {
                if ((object.ReferenceEquals(this.report_tp_od_awtField, value) != true)) {
                    this.report_tp_od_awtField = value;
                    this.RaisePropertyChanged("report_tp_od_awt");
                }
            }
        }
    }
}
