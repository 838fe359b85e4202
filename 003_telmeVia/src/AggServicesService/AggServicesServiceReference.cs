namespace telmeVia.AggServicesService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AggService", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class AggService : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Nullable<long> IdAggField;
        
        private System.Nullable<long> IdServiceField;
        
        private string NameField;
        
        private bool IsAggField;
        
        private System.Nullable<long> IdUnitField;
        
        private string NameUnitField;
        
        private string MaskField;
        
        private string DscField;
        
        private bool IsSelectedField;
        
        private System.Collections.ObjectModel.ObservableCollection<AggService> ChildServicesField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> IdAgg {
            get {
                return this.IdAggField;
            }
            set {
                if ((this.IdAggField.Equals(value) != true)) {
                    this.IdAggField = value;
                    this.RaisePropertyChanged("IdAgg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> IdService {
            get {
                return this.IdServiceField;
            }
            set {
                if ((this.IdServiceField.Equals(value) != true)) {
                    this.IdServiceField = value;
                    this.RaisePropertyChanged("IdService");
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
        public bool IsAgg {
            get {
                return this.IsAggField;
            }
            set {
                if ((this.IsAggField.Equals(value) != true)) {
                    this.IsAggField = value;
                    this.RaisePropertyChanged("IsAgg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> IdUnit {
            get {
                return this.IdUnitField;
            }
            set {
                if ((this.IdUnitField.Equals(value) != true)) {
                    this.IdUnitField = value;
                    this.RaisePropertyChanged("IdUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameUnit {
            get {
                return this.NameUnitField;
            }
            set {
                if ((object.ReferenceEquals(this.NameUnitField, value) != true)) {
                    this.NameUnitField = value;
                    this.RaisePropertyChanged("NameUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mask {
            get {
                return this.MaskField;
            }
            set {
                if ((object.ReferenceEquals(this.MaskField, value) != true)) {
                    this.MaskField = value;
                    this.RaisePropertyChanged("Mask");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dsc {
            get {
                return this.DscField;
            }
            set {
                if ((object.ReferenceEquals(this.DscField, value) != true)) {
                    this.DscField = value;
                    this.RaisePropertyChanged("Dsc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSelected {
            get {
                return this.IsSelectedField;
            }
            set {
                if ((this.IsSelectedField.Equals(value) != true)) {
                    this.IsSelectedField = value;
                    this.RaisePropertyChanged("IsSelected");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.ObjectModel.ObservableCollection<AggService> ChildServices {
            get {
                return this.ChildServicesField;
            }
            set {
                if ((object.ReferenceEquals(this.ChildServicesField, value) != true)) {
                    this.ChildServicesField = value;
                    this.RaisePropertyChanged("ChildServices");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AggUnit", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class AggUnit : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private string NameField;
        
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
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceMoveInfo", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class ServiceMoveInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long id_serviceField;
        
        private long id_source_aggField;
        
        private long id_target_aggField;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long id_service {
            get {
                return this.id_serviceField;
            }
            set {
                if ((this.id_serviceField.Equals(value) != true)) {
                    this.id_serviceField = value;
                    this.RaisePropertyChanged("id_service");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long id_source_agg {
            get {
                return this.id_source_aggField;
            }
            set {
                if ((this.id_source_aggField.Equals(value) != true)) {
                    this.id_source_aggField = value;
                    this.RaisePropertyChanged("id_source_agg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long id_target_agg {
            get {
                return this.id_target_aggField;
            }
            set {
                if ((this.id_target_aggField.Equals(value) != true)) {
                    this.id_target_aggField = value;
                    this.RaisePropertyChanged("id_target_agg");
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
    public partial class GetAggServicesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAggServicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.AggServicesService.AggService>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.AggServicesService.AggService>>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetAggServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAggServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<telmeVia.AggServicesService.AggService> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<telmeVia.AggServicesService.AggService>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetAggUnitsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAggUnitsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.AggServicesService.AggUnit>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.ObjectModel.ObservableCollection<telmeVia.AggServicesService.AggUnit>>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SetServiceAggCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public SetServiceAggCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class update_aggCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public update_aggCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class delete_aggCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public delete_aggCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    public partial class insert_aggCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public insert_aggCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
