namespace telmeVia.AbonentsService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Abonent", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class Abonent : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long IdField;
        
        private System.Nullable<long> ParentIdField;
        
        private string NameField;
        
        private bool IsGroupField;
        
        private string EmailField;
        
        private string AppointmentField;
        
        private System.Nullable<int> RoleIdField;
        
        private System.Nullable<int> ExportTypeField;
        
        private string Code1CField;
        
        private string LoginField;
        
        private short CheckedField;
        
        private System.Nullable<bool> HasChildField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Appointment {
            get {
                return this.AppointmentField;
            }
            set {
                if ((object.ReferenceEquals(this.AppointmentField, value) != true)) {
                    this.AppointmentField = value;
                    this.RaisePropertyChanged("Appointment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> RoleId {
            get {
                return this.RoleIdField;
            }
            set {
                if ((this.RoleIdField.Equals(value) != true)) {
                    this.RoleIdField = value;
                    this.RaisePropertyChanged("RoleId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> ExportType {
            get {
                return this.ExportTypeField;
            }
            set {
                if ((this.ExportTypeField.Equals(value) != true)) {
                    this.ExportTypeField = value;
                    this.RaisePropertyChanged("ExportType");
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
        public string Login {
            get {
                return this.LoginField;
            }
            set {
                if ((object.ReferenceEquals(this.LoginField, value) != true)) {
                    this.LoginField = value;
                    this.RaisePropertyChanged("Login");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short Checked {
            get {
                return this.CheckedField;
            }
            set {
                if ((this.CheckedField.Equals(value) != true)) {
                    this.CheckedField = value;
                    this.RaisePropertyChanged("Checked");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> HasChild {
            get {
                return this.HasChildField;
            }
            set {
                if ((this.HasChildField.Equals(value) != true)) {
                    this.HasChildField = value;
                    this.RaisePropertyChanged("HasChild");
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
    public partial class GetAbonentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAbonentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Abonent>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Abonent>>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetAbonentGroupsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAbonentGroupsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Abonent>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Abonent>>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetAbonentGroupsWithCompensationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetAbonentGroupsWithCompensationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Abonent>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Abonent>>)(this.results[0]));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetPhonesByAbonentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public GetPhonesByAbonentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Phone>> Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<telmeVia.AbonentsService.Phone>>)(this.results[0]));
            }
        }
    }
}
