namespace telmeVia.AbonentsService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Phone", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class Phone : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private string PhoneStrField;
        
        private string TarifField;
        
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
        public string PhoneStr {
            get {
                return this.PhoneStrField;
            }
            set {
                if ((object.ReferenceEquals(this.PhoneStrField, value) != true)) {
                    this.PhoneStrField = value;
                    this.RaisePropertyChanged("PhoneStr");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tarif {
            get {
                return this.TarifField;
            }
            set {
                if ((object.ReferenceEquals(this.TarifField, value) != true)) {
                    this.TarifField = value;
                    this.RaisePropertyChanged("Tarif");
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
}
