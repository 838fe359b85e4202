namespace telmeVia.BillsService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Bill", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class Bill : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrencyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberPhoneField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime PeriodField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SumField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumberPhoneIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long BillIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCheckedField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SumDedField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FioField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> BillChargesIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeptField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SumMasterField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> BillMasterIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentNotPhoneField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentTo11Field;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Nullable<int> PositionField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Nullable<int> PositionNotPhoneField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Nullable<int> PositionTo11Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepartmentField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasChangesDedField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BeforeSumDedField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsOwnerField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsVisibleField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTransitField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                this.CurrencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberPhone {
            get {
                return this.NumberPhoneField;
            }
            set {
                this.NumberPhoneField = value;
                this.RaisePropertyChanged("NumberPhone");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Period {
            get {
                return this.PeriodField;
            }
            set {
                this.PeriodField = value;
                this.RaisePropertyChanged("Period");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Sum {
            get {
                return this.SumField;
            }
            set {
                this.SumField = value;
                this.RaisePropertyChanged("Sum");
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long NumberPhoneId {
            get {
                return this.NumberPhoneIdField;
            }
            set {
                this.NumberPhoneIdField = value;
                this.RaisePropertyChanged("NumberPhoneId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long BillId {
            get {
                return this.BillIdField;
            }
            set {
                this.BillIdField = value;
                this.RaisePropertyChanged("BillId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsChecked {
            get {
                return this.IsCheckedField;
            }
            set {
                this.IsCheckedField = value;
                this.RaisePropertyChanged("IsChecked");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SumDed {
            get {
                return this.SumDedField;
            }
            set {
                this.SumDedField = value;
                this.RaisePropertyChanged("SumDed");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fio {
            get {
                return this.FioField;
            }
            set {
                this.FioField = value;
                this.RaisePropertyChanged("Fio");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> BillChargesId {
            get {
                return this.BillChargesIdField;
            }
            set {
                this.BillChargesIdField = value;
                this.RaisePropertyChanged("BillChargesId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Dept {
            get {
                return this.DeptField;
            }
            set {
                this.DeptField = value;
                this.RaisePropertyChanged("Dept");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SumMaster {
            get {
                return this.SumMasterField;
            }
            set {
                this.SumMasterField = value;
                this.RaisePropertyChanged("SumMaster");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> BillMasterId {
            get {
                return this.BillMasterIdField;
            }
            set {
                this.BillMasterIdField = value;
                this.RaisePropertyChanged("BillMasterId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
                this.RaisePropertyChanged("Comment");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommentNotPhone {
            get {
                return this.CommentNotPhoneField;
            }
            set {
                this.CommentNotPhoneField = value;
                this.RaisePropertyChanged("CommentNotPhone");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommentTo11 {
            get {
                return this.CommentTo11Field;
            }
            set {
                this.CommentTo11Field = value;
                this.RaisePropertyChanged("CommentTo11");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
                this.RaisePropertyChanged("Position");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> PositionNotPhone {
            get {
                return this.PositionNotPhoneField;
            }
            set {
                this.PositionNotPhoneField = value;
                this.RaisePropertyChanged("PositionNotPhone");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> PositionTo11 {
            get {
                return this.PositionTo11Field;
            }
            set {
                this.PositionTo11Field = value;
                this.RaisePropertyChanged("PositionTo11");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Department {
            get {
                return this.DepartmentField;
            }
            set {
                this.DepartmentField = value;
                this.RaisePropertyChanged("Department");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasChangesDed {
            get {
                return this.HasChangesDedField;
            }
            set {
                this.HasChangesDedField = value;
                this.RaisePropertyChanged("HasChangesDed");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BeforeSumDed {
            get {
                return this.BeforeSumDedField;
            }
            set {
                this.BeforeSumDedField = value;
                this.RaisePropertyChanged("BeforeSumDed");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsOwner {
            get {
                return this.IsOwnerField;
            }
            set {
                this.IsOwnerField = value;
                this.RaisePropertyChanged("IsOwner");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsVisible {
            get {
                return this.IsVisibleField;
            }
            set {
                this.IsVisibleField = value;
                this.RaisePropertyChanged("IsVisible");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTransit {
            get {
                return this.IsTransitField;
            }
            set {
                this.IsTransitField = value;
                this.RaisePropertyChanged("IsTransit");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BillService", Namespace="http://schemas.datacontract.org/2004/07/BillAnalyserWebApp.Code.Data")]
    public partial class BillService : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrencyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FioField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FristFieldField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FristFieldNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsMasterField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NumberPhoneField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumberPhoneIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime PeriodField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime PeriodLastServiceDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property1Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property1NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property2NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property3Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property3NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property4Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property4NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property5Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property5NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property6Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Property6NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SchemeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SumField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double VatField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsChecked;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SumLocalField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long BillIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> SumDedField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long BillChargesIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SumMasterField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> BillMasterIdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentMasterField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentTransitField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentNotPhoneField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GettedFromThirdField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GettedFromThirdMasterField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GettedFromThirdTransitField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GettedFromThirdNotPhoneField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepartmentField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepartmentMasterField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepartmentTransitField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepartmentNotPhoneField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PositionField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PositionMasterField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PositionTransitField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PositionNotPhoneField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double BeforeSumDedField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                this.CurrencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fio {
            get {
                return this.FioField;
            }
            set {
                this.FioField = value;
                this.RaisePropertyChanged("Fio");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FristField {
            get {
                return this.FristFieldField;
            }
            set {
                this.FristFieldField = value;
                this.RaisePropertyChanged("FristField");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FristFieldName {
            get {
                return this.FristFieldNameField;
            }
            set {
                this.FristFieldNameField = value;
                this.RaisePropertyChanged("FristFieldName");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
                this.RaisePropertyChanged("Id");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsMaster {
            get {
                return this.IsMasterField;
            }
            set {
                this.IsMasterField = value;
                this.RaisePropertyChanged("IsMaster");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Last {
            get {
                return this.LastField;
            }
            set {
                this.LastField = value;
                this.RaisePropertyChanged("Last");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NumberPhone {
            get {
                return this.NumberPhoneField;
            }
            set {
                this.NumberPhoneField = value;
                this.RaisePropertyChanged("NumberPhone");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long NumberPhoneId {
            get {
                return this.NumberPhoneIdField;
            }
            set {
                this.NumberPhoneIdField = value;
                this.RaisePropertyChanged("NumberPhoneId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Period {
            get {
                return this.PeriodField;
            }
            set {
                this.PeriodField = value;
                this.RaisePropertyChanged("Period");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime PeriodLastServiceDate {
            get {
                return this.PeriodLastServiceDateField;
            }
            set {
                this.PeriodLastServiceDateField = value;
                this.RaisePropertyChanged("PeriodLastServiceDate");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property1 {
            get {
                return this.Property1Field;
            }
            set {
                this.Property1Field = value;
                this.RaisePropertyChanged("Property1");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property1Name {
            get {
                return this.Property1NameField;
            }
            set {
                this.Property1NameField = value;
                this.RaisePropertyChanged("Property1Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property2 {
            get {
                return this.Property2Field;
            }
            set {
                this.Property2Field = value;
                this.RaisePropertyChanged("Property2");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property2Name {
            get {
                return this.Property2NameField;
            }
            set {
                this.Property2NameField = value;
                this.RaisePropertyChanged("Property2Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property3 {
            get {
                return this.Property3Field;
            }
            set {
                this.Property3Field = value;
                this.RaisePropertyChanged("Property3");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property3Name {
            get {
                return this.Property3NameField;
            }
            set {
                this.Property3NameField = value;
                this.RaisePropertyChanged("Property3Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property4 {
            get {
                return this.Property4Field;
            }
            set {
                this.Property4Field = value;
                this.RaisePropertyChanged("Property4");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property4Name {
            get {
                return this.Property4NameField;
            }
            set {
                this.Property4NameField = value;
                this.RaisePropertyChanged("Property4Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property5 {
            get {
                return this.Property5Field;
            }
            set {
                this.Property5Field = value;
                this.RaisePropertyChanged("Property5");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property5Name {
            get {
                return this.Property5NameField;
            }
            set {
                this.Property5NameField = value;
                this.RaisePropertyChanged("Property5Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property6 {
            get {
                return this.Property6Field;
            }
            set {
                this.Property6Field = value;
                this.RaisePropertyChanged("Property6");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Property6Name {
            get {
                return this.Property6NameField;
            }
            set {
                this.Property6NameField = value;
                this.RaisePropertyChanged("Property6Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Scheme {
            get {
                return this.SchemeField;
            }
            set {
                this.SchemeField = value;
                this.RaisePropertyChanged("Scheme");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Sum {
            get {
                return this.SumField;
            }
            set {
                this.SumField = value;
                this.RaisePropertyChanged("Sum");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Vat {
            get {
                return this.VatField;
            }
            set {
                this.VatField = value;
                this.RaisePropertyChanged("Vat");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsChecked1 {
            get {
                return this.IsChecked;
            }
            set {
                this.IsChecked = value;
                this.RaisePropertyChanged("IsChecked1");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SumLocal {
            get {
                return this.SumLocalField;
            }
            set {
                this.SumLocalField = value;
                this.RaisePropertyChanged("SumLocal");
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long BillId {
            get {
                return this.BillIdField;
            }
            set {
                this.BillIdField = value;
                this.RaisePropertyChanged("BillId");
            }
        }
        
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<double> SumDed {
            get {
                return this.SumDedField;
            }
            set {
                this.SumDedField = value;
                this.RaisePropertyChanged("SumDed");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long BillChargesId {
            get {
                return this.BillChargesIdField;
            }
            set {
                this.BillChargesIdField = value;
                this.RaisePropertyChanged("BillChargesId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double SumMaster {
            get {
                return this.SumMasterField;
            }
            set {
                this.SumMasterField = value;
                this.RaisePropertyChanged("SumMaster");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> BillMasterId {
            get {
                return this.BillMasterIdField;
            }
            set {
                this.BillMasterIdField = value;
                this.RaisePropertyChanged("BillMasterId");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
                this.RaisePropertyChanged("Comment");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommentMaster {
            get {
                return this.CommentMasterField;
            }
            set {
                this.CommentMasterField = value;
                this.RaisePropertyChanged("CommentMaster");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommentTransit {
            get {
                return this.CommentTransitField;
            }
            set {
                this.CommentTransitField = value;
                this.RaisePropertyChanged("CommentTransit");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommentNotPhone {
            get {
                return this.CommentNotPhoneField;
            }
            set {
                this.CommentNotPhoneField = value;
                this.RaisePropertyChanged("CommentNotPhone");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GettedFromThird {
            get {
                return this.GettedFromThirdField;
            }
            set {
                this.GettedFromThirdField = value;
                this.RaisePropertyChanged("GettedFromThird");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GettedFromThirdMaster {
            get {
                return this.GettedFromThirdMasterField;
            }
            set {
                this.GettedFromThirdMasterField = value;
                this.RaisePropertyChanged("GettedFromThirdMaster");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GettedFromThirdTransit {
            get {
                return this.GettedFromThirdTransitField;
            }
            set {
                this.GettedFromThirdTransitField = value;
                this.RaisePropertyChanged("GettedFromThirdTransit");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GettedFromThirdNotPhone {
            get {
                return this.GettedFromThirdNotPhoneField;
            }
            set {
                this.GettedFromThirdNotPhoneField = value;
                this.RaisePropertyChanged("GettedFromThirdNotPhone");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Department {
            get {
                return this.DepartmentField;
            }
            set {
                this.DepartmentField = value;
                this.RaisePropertyChanged("Department");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepartmentMaster {
            get {
                return this.DepartmentMasterField;
            }
            set {
                this.DepartmentMasterField = value;
                this.RaisePropertyChanged("DepartmentMaster");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepartmentTransit {
            get {
                return this.DepartmentTransitField;
            }
            set {
                this.DepartmentTransitField = value;
                this.RaisePropertyChanged("DepartmentTransit");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepartmentNotPhone {
            get {
                return this.DepartmentNotPhoneField;
            }
            set {
                this.DepartmentNotPhoneField = value;
                this.RaisePropertyChanged("DepartmentNotPhone");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Position {
            get {
                return this.PositionField;
            }
            set {
                this.PositionField = value;
                this.RaisePropertyChanged("Position");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PositionMaster {
            get {
                return this.PositionMasterField;
            }
            set {
                this.PositionMasterField = value;
                this.RaisePropertyChanged("PositionMaster");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PositionTransit {
            get {
                return this.PositionTransitField;
            }
            set {
                this.PositionTransitField = value;
                this.RaisePropertyChanged("PositionTransit");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PositionNotPhone {
            get {
                return this.PositionNotPhoneField;
            }
            set {
                this.PositionNotPhoneField = value;
                this.RaisePropertyChanged("PositionNotPhone");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double BeforeSumDed {
            get {
                return this.BeforeSumDedField;
            }
            set {
                this.BeforeSumDedField = value;
                this.RaisePropertyChanged("BeforeSumDed");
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

namespace telmeVia.BillsService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.ServiceContractAttribute(Namespace="eldaVoBillService", ConfigurationName="BillsService.BillsService")]
    public interface BillsService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/GetBills", ReplyAction="eldaVoBillService/BillsService/GetBillsResponse")]
        System.IAsyncResult BeginGetBills(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> EndGetBills(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/GetBillService", ReplyAction="eldaVoBillService/BillsService/GetBillServiceResponse")]
        System.IAsyncResult BeginGetBillService(System.Nullable<long> idBill, System.Nullable<long> idPhone, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> EndGetBillService(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/GetBillCharges", ReplyAction="eldaVoBillService/BillsService/GetBillChargesResponse")]
        System.IAsyncResult BeginGetBillCharges(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> EndGetBillCharges(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/GetBillChargesService", ReplyAction="eldaVoBillService/BillsService/GetBillChargesServiceResponse")]
        System.IAsyncResult BeginGetBillChargesService(System.Nullable<long> idBill, System.Nullable<long> idPhone, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> EndGetBillChargesService(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="eldaVoBillService/BillsService/UpdateSumDed", ReplyAction="eldaVoBillService/BillsService/UpdateSumDedResponse")]
        System.IAsyncResult BeginUpdateSumDed(long billChargesId, double newValueDed, System.AsyncCallback callback, object asyncState);
        
        CrossCompileSharing.Data.ServiceResult<bool> EndUpdateSumDed(System.IAsyncResult result);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface BillsServiceChannel : telmeVia.BillsService.BillsService, System.ServiceModel.IClientChannel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class BillsServiceClient : System.ServiceModel.ClientBase<telmeVia.BillsService.BillsService>, telmeVia.BillsService.BillsService {
        
        private BeginOperationDelegate onBeginGetBillsDelegate;
        
        private EndOperationDelegate onEndGetBillsDelegate;
        
        private System.Threading.SendOrPostCallback onGetBillsCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetBillServiceDelegate;
        
        private EndOperationDelegate onEndGetBillServiceDelegate;
        
        private System.Threading.SendOrPostCallback onGetBillServiceCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetBillChargesDelegate;
        
        private EndOperationDelegate onEndGetBillChargesDelegate;
        
        private System.Threading.SendOrPostCallback onGetBillChargesCompletedDelegate;
        
        private BeginOperationDelegate onBeginGetBillChargesServiceDelegate;
        
        private EndOperationDelegate onEndGetBillChargesServiceDelegate;
        
        private System.Threading.SendOrPostCallback onGetBillChargesServiceCompletedDelegate;
        
        private BeginOperationDelegate onBeginUpdateSumDedDelegate;
        
        private EndOperationDelegate onEndUpdateSumDedDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateSumDedCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        private static BillsServiceClient GetServiceClient()
        {
            BillsServiceClient serviceClient =
            new BillsServiceClient("CustomBinding_BillsService", ServiceUtils.RootRelativeAppUrl + "BillsService.svc");
            return serviceClient;
        }

        internal static void ProcessGetBillService(telmeVia.ServiceData<BillsServiceClient, telmeVia.BillsService.GetBillServiceCompletedEventArgs> serviceData)
        {
            BillsServiceClient serviceClient = GetServiceClient();
            telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.GetBillServiceCompletedEventArgs> serviceProcessor =
                new telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.GetBillServiceCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.GetBillServiceCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        
        internal static void ProcessGetBills(telmeVia.ServiceData<BillsServiceClient, telmeVia.BillsService.GetBillsCompletedEventArgs> serviceData)
        {
            BillsServiceClient serviceClient = GetServiceClient();
            telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.GetBillsCompletedEventArgs> serviceProcessor =
                new telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.GetBillsCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.GetBillsCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessGetBillChargesService(telmeVia.ServiceData<BillsServiceClient, telmeVia.BillsService.GetBillChargesServiceCompletedEventArgs> serviceData)
        {
            BillsServiceClient serviceClient = GetServiceClient();
            telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.GetBillChargesServiceCompletedEventArgs> serviceProcessor =
                new telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.GetBillChargesServiceCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.GetBillChargesServiceCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }
        internal static void ProcessUpdateSumDed(telmeVia.ServiceData<BillsServiceClient, telmeVia.BillsService.UpdateSumDedCompletedEventArgs> serviceData)
        {
            BillsServiceClient serviceClient = GetServiceClient();
            telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.UpdateSumDedCompletedEventArgs> serviceProcessor =
                new telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.UpdateSumDedCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.UpdateSumDedCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        public static void ProcessGetBillCharges(telmeVia.ServiceData<BillsServiceClient, telmeVia.BillsService.GetBillChargesCompletedEventArgs> serviceData)
        {
            BillsServiceClient serviceClient = GetServiceClient();
            telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.GetBillChargesCompletedEventArgs> serviceProcessor =
                new telmeVia.ServiceProcessor<BillsServiceClient, telmeVia.BillsService.GetBillChargesCompletedEventArgs>(serviceData, serviceClient);
            serviceClient.GetBillChargesCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        public BillsServiceClient() {
        }
        
        public BillsServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BillsServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BillsServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        public BillsServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
            : 
                base(binding, remoteAddress) 
        {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null))
                    return httpCookieContainerManager.CookieContainer;
                else
                    return null;
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null))
                    httpCookieContainerManager.CookieContainer = value;
                else
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an H" +
                            "ttpCookieContainerBindingElement.");
            }
        }
        
        public event System.EventHandler<GetBillsCompletedEventArgs> GetBillsCompleted;
        
        public event System.EventHandler<GetBillServiceCompletedEventArgs> GetBillServiceCompleted;
        
        public event System.EventHandler<GetBillChargesCompletedEventArgs> GetBillChargesCompleted;
        
        public event System.EventHandler<GetBillChargesServiceCompletedEventArgs> GetBillChargesServiceCompleted;
        
        public event System.EventHandler<UpdateSumDedCompletedEventArgs> UpdateSumDedCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.BillsService.BillsService.BeginGetBills(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBills(period, filter, isPhone, abonentid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> telmeVia.BillsService.BillsService.EndGetBills(System.IAsyncResult result) {
            return base.Channel.EndGetBills(result);
        }
        
        private System.IAsyncResult OnBeginGetBills(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<System.DateTime> period = ((System.Nullable<System.DateTime>)(inValues[0]));
            string filter = ((string)(inValues[1]));
            bool isPhone = ((bool)(inValues[2]));
            System.Nullable<long> abonentid = ((System.Nullable<long>)(inValues[3]));
            return ((telmeVia.BillsService.BillsService)(this)).BeginGetBills(period, filter, isPhone, abonentid, callback, asyncState);
        }
        
        private object[] OnEndGetBills(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> retVal = ((telmeVia.BillsService.BillsService)(this)).EndGetBills(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBillsCompleted(object state) {
            if ((this.GetBillsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBillsCompleted(this, new GetBillsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBillsAsync(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid) {
            this.GetBillsAsync(period, filter, isPhone, abonentid, null);
        }
        
        public void GetBillsAsync(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, object userState) {
            if ((this.onBeginGetBillsDelegate == null)) {
                this.onBeginGetBillsDelegate = new BeginOperationDelegate(this.OnBeginGetBills);
            }
            if ((this.onEndGetBillsDelegate == null)) {
                this.onEndGetBillsDelegate = new EndOperationDelegate(this.OnEndGetBills);
            }
            if ((this.onGetBillsCompletedDelegate == null)) {
                this.onGetBillsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBillsCompleted);
            }
            base.InvokeAsync(this.onBeginGetBillsDelegate, new object[] {
                        period,
                        filter,
                        isPhone,
                        abonentid}, this.onEndGetBillsDelegate, this.onGetBillsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult BillsService.BeginGetBillService(System.Nullable<long> idBill, System.Nullable<long> idPhone, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBillService(idBill, idPhone, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> telmeVia.BillsService.BillsService.EndGetBillService(System.IAsyncResult result) {
            return base.Channel.EndGetBillService(result);
        }
        
        private System.IAsyncResult OnBeginGetBillService(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<long> idBill = ((System.Nullable<long>)(inValues[0]));
            System.Nullable<long> idPhone = ((System.Nullable<long>)(inValues[1]));
            return ((telmeVia.BillsService.BillsService)(this)).BeginGetBillService(idBill, idPhone, callback, asyncState);
        }
        
        private object[] OnEndGetBillService(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> retVal = ((telmeVia.BillsService.BillsService)(this)).EndGetBillService(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBillServiceCompleted(object state) {
            if ((this.GetBillServiceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBillServiceCompleted(this, new GetBillServiceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBillServiceAsync(System.Nullable<long> idBill, System.Nullable<long> idPhone) {
            this.GetBillServiceAsync(idBill, idPhone, null);
        }
        
        public void GetBillServiceAsync(System.Nullable<long> idBill, System.Nullable<long> idPhone, object userState) {
            if ((this.onBeginGetBillServiceDelegate == null)) {
                this.onBeginGetBillServiceDelegate = new BeginOperationDelegate(this.OnBeginGetBillService);
            }
            if ((this.onEndGetBillServiceDelegate == null)) {
                this.onEndGetBillServiceDelegate = new EndOperationDelegate(this.OnEndGetBillService);
            }
            if ((this.onGetBillServiceCompletedDelegate == null)) {
                this.onGetBillServiceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBillServiceCompleted);
            }
            base.InvokeAsync(this.onBeginGetBillServiceDelegate, new object[] {
                        idBill,
                        idPhone}, this.onEndGetBillServiceDelegate, this.onGetBillServiceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.BillsService.BillsService.BeginGetBillCharges(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBillCharges(period, filter, isPhone, abonentid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> telmeVia.BillsService.BillsService.EndGetBillCharges(System.IAsyncResult result) {
            return base.Channel.EndGetBillCharges(result);
        }
        
        private System.IAsyncResult OnBeginGetBillCharges(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<System.DateTime> period = ((System.Nullable<System.DateTime>)(inValues[0]));
            string filter = ((string)(inValues[1]));
            bool isPhone = ((bool)(inValues[2]));
            System.Nullable<long> abonentid = ((System.Nullable<long>)(inValues[3]));
            return ((telmeVia.BillsService.BillsService)(this)).BeginGetBillCharges(period, filter, isPhone, abonentid, callback, asyncState);
        }
        
        private object[] OnEndGetBillCharges(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> retVal = ((telmeVia.BillsService.BillsService)(this)).EndGetBillCharges(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBillChargesCompleted(object state) {
            if ((this.GetBillChargesCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBillChargesCompleted(this, new GetBillChargesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBillChargesAsync(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid) {
            this.GetBillChargesAsync(period, filter, isPhone, abonentid, null);
        }
        
        public void GetBillChargesAsync(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, object userState) {
            if ((this.onBeginGetBillChargesDelegate == null)) {
                this.onBeginGetBillChargesDelegate = new BeginOperationDelegate(this.OnBeginGetBillCharges);
            }
            if ((this.onEndGetBillChargesDelegate == null)) {
                this.onEndGetBillChargesDelegate = new EndOperationDelegate(this.OnEndGetBillCharges);
            }
            if ((this.onGetBillChargesCompletedDelegate == null)) {
                this.onGetBillChargesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBillChargesCompleted);
            }
            base.InvokeAsync(this.onBeginGetBillChargesDelegate, new object[] {
                        period,
                        filter,
                        isPhone,
                        abonentid}, this.onEndGetBillChargesDelegate, this.onGetBillChargesCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult BillsService.BeginGetBillChargesService(System.Nullable<long> idBill, System.Nullable<long> idPhone, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBillChargesService(idBill, idPhone, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> telmeVia.BillsService.BillsService.EndGetBillChargesService(System.IAsyncResult result) {
            return base.Channel.EndGetBillChargesService(result);
        }
        
        private System.IAsyncResult OnBeginGetBillChargesService(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Nullable<long> idBill = ((System.Nullable<long>)(inValues[0]));
            System.Nullable<long> idPhone = ((System.Nullable<long>)(inValues[1]));
            return ((telmeVia.BillsService.BillsService)(this)).BeginGetBillChargesService(idBill, idPhone, callback, asyncState);
        }
        
        private object[] OnEndGetBillChargesService(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> retVal = ((telmeVia.BillsService.BillsService)(this)).EndGetBillChargesService(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetBillChargesServiceCompleted(object state) {
            if ((this.GetBillChargesServiceCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetBillChargesServiceCompleted(this, new GetBillChargesServiceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetBillChargesServiceAsync(System.Nullable<long> idBill, System.Nullable<long> idPhone) {
            this.GetBillChargesServiceAsync(idBill, idPhone, null);
        }
        
        public void GetBillChargesServiceAsync(System.Nullable<long> idBill, System.Nullable<long> idPhone, object userState) {
            if ((this.onBeginGetBillChargesServiceDelegate == null)) {
                this.onBeginGetBillChargesServiceDelegate = new BeginOperationDelegate(this.OnBeginGetBillChargesService);
            }
            if ((this.onEndGetBillChargesServiceDelegate == null)) {
                this.onEndGetBillChargesServiceDelegate = new EndOperationDelegate(this.OnEndGetBillChargesService);
            }
            if ((this.onGetBillChargesServiceCompletedDelegate == null)) {
                this.onGetBillChargesServiceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBillChargesServiceCompleted);
            }
            base.InvokeAsync(this.onBeginGetBillChargesServiceDelegate, new object[] {
                        idBill,
                        idPhone}, this.onEndGetBillChargesServiceDelegate, this.onGetBillChargesServiceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult telmeVia.BillsService.BillsService.BeginUpdateSumDed(long billChargesId, double newValueDed, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateSumDed(billChargesId, newValueDed, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CrossCompileSharing.Data.ServiceResult<bool> telmeVia.BillsService.BillsService.EndUpdateSumDed(System.IAsyncResult result) {
            return base.Channel.EndUpdateSumDed(result);
        }
        
        private System.IAsyncResult OnBeginUpdateSumDed(object[] inValues, System.AsyncCallback callback, object asyncState) {
            long billChargesId = ((long)(inValues[0]));
            double newValueDed = ((double)(inValues[1]));
            return ((telmeVia.BillsService.BillsService)(this)).BeginUpdateSumDed(billChargesId, newValueDed, callback, asyncState);
        }
        
        private object[] OnEndUpdateSumDed(System.IAsyncResult result) {
            CrossCompileSharing.Data.ServiceResult<bool> retVal = ((telmeVia.BillsService.BillsService)(this)).EndUpdateSumDed(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateSumDedCompleted(object state) {
            if ((this.UpdateSumDedCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateSumDedCompleted(this, new UpdateSumDedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateSumDedAsync(long billChargesId, double newValueDed) {
            this.UpdateSumDedAsync(billChargesId, newValueDed, null);
        }
        
        public void UpdateSumDedAsync(long billChargesId, double newValueDed, object userState) {
            if ((this.onBeginUpdateSumDedDelegate == null)) {
                this.onBeginUpdateSumDedDelegate = new BeginOperationDelegate(this.OnBeginUpdateSumDed);
            }
            if ((this.onEndUpdateSumDedDelegate == null)) {
                this.onEndUpdateSumDedDelegate = new EndOperationDelegate(this.OnEndUpdateSumDed);
            }
            if ((this.onUpdateSumDedCompletedDelegate == null)) {
                this.onUpdateSumDedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateSumDedCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateSumDedDelegate, new object[] {
                        billChargesId,
                        newValueDed}, this.onEndUpdateSumDedDelegate, this.onUpdateSumDedCompletedDelegate, userState);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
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
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override telmeVia.BillsService.BillsService CreateChannel() {
            return new BillsServiceClientChannel(this);
        }
        
        private class BillsServiceClientChannel : ChannelBase<telmeVia.BillsService.BillsService>, telmeVia.BillsService.BillsService {
            
            public BillsServiceClientChannel(System.ServiceModel.ClientBase<telmeVia.BillsService.BillsService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetBills(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = period;
                _args[1] = filter;
                _args[2] = isPhone;
                _args[3] = abonentid;
                System.IAsyncResult _result = base.BeginInvoke("GetBills", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> EndGetBills(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>>)(base.EndInvoke("GetBills", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetBillService(System.Nullable<long> idBill, System.Nullable<long> idPhone, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = idBill;
                _args[1] = idPhone;
                System.IAsyncResult _result = base.BeginInvoke("GetBillService", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> EndGetBillService(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>>)(base.EndInvoke("GetBillService", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetBillCharges(System.Nullable<System.DateTime> period, string filter, bool isPhone, System.Nullable<long> abonentid, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = period;
                _args[1] = filter;
                _args[2] = isPhone;
                _args[3] = abonentid;
                System.IAsyncResult _result = base.BeginInvoke("GetBillCharges", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> EndGetBillCharges(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<Bill>>)(base.EndInvoke("GetBillCharges", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetBillChargesService(System.Nullable<long> idBill, System.Nullable<long> idPhone, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = idBill;
                _args[1] = idPhone;
                System.IAsyncResult _result = base.BeginInvoke("GetBillChargesService", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> EndGetBillChargesService(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>> _result = ((CrossCompileSharing.Data.ServiceResult<System.Collections.Generic.List<BillService>>)(base.EndInvoke("GetBillChargesService", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateSumDed(long billChargesId, double newValueDed, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = billChargesId;
                _args[1] = newValueDed;
                System.IAsyncResult _result = base.BeginInvoke("UpdateSumDed", _args, callback, asyncState);
                return _result;
            }
            
            public CrossCompileSharing.Data.ServiceResult<bool> EndUpdateSumDed(System.IAsyncResult result) {
                object[] _args = new object[0];
                CrossCompileSharing.Data.ServiceResult<bool> _result = ((CrossCompileSharing.Data.ServiceResult<bool>)(base.EndInvoke("UpdateSumDed", _args, result)));
                return _result;
            }
        }
    }
}
