#pragma warning disable 1591

namespace telmeVia.SubscriptionService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SubscriptionService.SubscriptionsData", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp")]
    public partial class SubscriptionServiceSubscriptionsData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.ObjectModel.ObservableCollection<telmeVia.SubscriptionService.Phone> NotUsedPhonesField;
        
        private System.Collections.ObjectModel.ObservableCollection<telmeVia.SubscriptionService.OrgUnit> OrgUnitsField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<telmeVia.SubscriptionService.Phone> NotUsedPhones {
            get {
                return this.NotUsedPhonesField;
            }
            set {
                if ((object.ReferenceEquals(this.NotUsedPhonesField, value) != true)) {
                    this.NotUsedPhonesField = value;
                    this.RaisePropertyChanged("NotUsedPhones");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<telmeVia.SubscriptionService.OrgUnit> OrgUnits {
            get {
                return this.OrgUnitsField;
            }
            set {
                if ((object.ReferenceEquals(this.OrgUnitsField, value) != true)) {
                    this.OrgUnitsField = value;
                    this.RaisePropertyChanged("OrgUnits");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Phone", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class Phone : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private string PhoneStrField;
        
        private string TarifField;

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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
