/*
 * Wraps an organization unit received from the server (a group or an abonent) as an editable tree
 * node: edited fields live in private copies, while the OrgUnit instance holds the last saved
 * values. Each edit goes through SetEditedValue, which notifies bindings and recomputes IsChanged
 * against the saved values; when IsChanged flips, the owning Manager locks or unlocks the tree.
 * SaveTry sends a new OrgUnit built from the edits and, when the server confirms, copies them into
 * the saved instance; CleareChanges copies saved values back into the edits. Tree lookup,
 * selection and moving of nodes are delegated to the Manager, and server calls go through
 * SubscriptionServiceClient with ServiceData callbacks for success, business error and completion.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using telmeVia.SubscriptionService;
using telmeVia.UiUtils;

namespace telmeVia.Data
{
    /// <summary>
    /// Узел дерева организации (группа или абонент) экрана SubscriptionLayout.
    /// Сохраненное состояние - OrgUnit, полученный с сервера; правки хранятся в узле до SaveTry или CleareChanges.
    /// </summary>
    public partial class SubscriptionUnit : HierarhyObjectBase, INotifyPropertyChanged
    {
        #region states

        /// <summary>
        /// Состояние отвязки телефона от абонента.
        /// </summary>
        public class DeletePhoneState
        {
            /// <summary>
            /// After the server confirms, this phone is removed from Phones and passed, wrapped in
            /// a one-item collection, to AddNotLinkedPhoneInView.
            /// </summary>
            public Phone Phone { get; set; }
            public Action<ObservableCollection<Phone>> AddNotLinkedPhoneInView { get; set; }
            public SubscriptionUnit TargetSubscriptionUnit { get; set; }
        }

        /// <summary>
        /// Состояние переноса узлов в дочерние узлу ParentUnit.
        /// </summary>
        public class AddToChildTryState
        {
            public ObservableCollection<SubscriptionUnit> ChildUnits { get; set; }
            public SubscriptionUnit ParentUnit { get; set; }
            /// <summary>
            /// ViewLockAction runs before the request and ViewUnlockAction runs as the completion
            /// action; ViewSuccessDoneAction runs only after the server confirms and every unit has
            /// been moved.
            /// </summary>
            public Action ViewLockAction { get; set; }
            public Action ViewUnlockAction { get; set; }
            public Action<AddToChildTryState> ViewSuccessDoneAction { get; set; }
        }

        /// <summary>
        /// Состояние привязки телефонов к абоненту TargetUnit.
        /// </summary>
        public class UserPhoneLinksSetTryState
        {
            /// <summary>
            /// Sent to the server as is; AddPhoneLinksTry does not add them to Phones, that is left
            /// to ViewSuccessDoneAction.
            /// </summary>
            public ObservableCollection<Phone> PhonesForPastInTarget { get; set; }
            public SubscriptionUnit TargetUnit { get; set; }
            public Action ViewLockAction { get; set; }
            public Action ViewUnlockAction { get; set; }
            public Action<UserPhoneLinksSetTryState> ViewSuccessDoneAction { get; set; }
        }

        #endregion

        /// <summary>
        /// Роль обычного пользователя (абонента).
        /// </summary>
        private const int AbonentRoleId = 1;

        /// <summary>
        /// Роль администратора.
        /// </summary>
        private const int AdminRoleId = 2;

        /// <summary>
        /// Owner of all nodes: finds parents and selected units, moves units and locks or unlocks
        /// the tree view.
        /// </summary>
        private readonly Manager _manager;

        /// <summary>
        /// Сохраненное состояние узла. Пароль в нем всегда пустой: сервер его не отдает, а задается он только при сохранении.
        /// </summary>
        private readonly OrgUnit _orgUnit;

        /// <summary>
        /// Filled by whoever builds the tree; the setter replaces the whole collection and notifies
        /// without comparing.
        /// </summary>
        private ObservableCollection<HierarhyObjectBase> _childItems = new ObservableCollection<HierarhyObjectBase>();
        private bool _isSelectedData;
        private bool _isEnabled = true;
        /// <summary>
        /// Cached result of UpdateIsChanged; it changes only there, so the lock and unlock calls on
        /// the manager happen once per transition.
        /// </summary>
        private bool _isChanged;

        private string _name;
        private string _email;
        private string _appointment;
        /// <summary>
        /// Nullable: a saved null role reads as not admin.
        /// </summary>
        private int? _roleId;
        private string _code1C;
        private string _login;
        private string _password;
        private string _costCenter;
        private string _arbitraryParameter1;
        private string _arbitraryParameter2;
        private string _arbitraryParameter3;
        private string _arbitraryParameter4;

        /// <summary>
        /// Constructor: guarantees Phones is never null, clears the password and fills the edited
        /// fields from the saved state; IsChanged starts false because the copies equal the saved
        /// values and UpdateIsChanged is not called.
        /// </summary>
        internal SubscriptionUnit(Manager manager, OrgUnit orgUnit)
        {
            _manager = manager;
            _orgUnit = orgUnit;
            if (_orgUnit.Phones == null)
                _orgUnit.Phones = new ObservableCollection<Phone>();
            // Mutates the passed OrgUnit itself, so the caller's instance also loses its Password.
            _orgUnit.Password = null;
            CopyFromOrgUnit();
        }

        #region saved state

        public long Id
        {
            get { return _orgUnit.Id; }
        }

        public bool IsGroup
        {
            get { return _orgUnit.IsGroup; }
        }

        public bool IsAbonent
        {
            get { return !_orgUnit.IsGroup; }
        }

        /// <summary>
        /// Телефоны абонента.
        /// </summary>
        public ObservableCollection<Phone> Phones
        {
            // Returns the saved collection itself; DeletePhoneTry removes from it directly and
            // AddPhoneLinksTry leaves additions to the view.
            get { return _orgUnit.Phones; }
        }

        #endregion

        #region edited state

        public string Name
        {
            get { return _name; }
            set
            {
                // Dependent notifications are raised only when the name really changed, ignoring
                // the difference between null and empty.
                if (!SetEditedValue(ref _name, value, "Name"))
                    return;
                RaisePropertyChanged("TextForUI");
                RaisePropertyChanged("IsGroupNameChanged");
            }
        }

        public string Email
        {
            get { return _email; }
            set { SetEditedValue(ref _email, value, "Email"); }
        }

        /// <summary>
        /// Должность.
        /// </summary>
        public string Appointment
        {
            get { return _appointment; }
            set { SetEditedValue(ref _appointment, value, "Appointment"); }
        }

        public bool IsAdmin
        {
            get { return _roleId == AdminRoleId; }
            set
            {
                // Setting false always writes AbonentRoleId, so with a saved null role, IsAdmin =
                // false gives _roleId 1, which differs from null and marks the node changed.
                int? roleId = value ? AdminRoleId : AbonentRoleId;
                if (_roleId == roleId)
                    return;
                _roleId = roleId;
                RaisePropertyChanged("IsAdmin");
                // The role bypasses SetEditedValue because it is an int?, so IsChanged has to be
                // recomputed here explicitly.
                UpdateIsChanged();
            }
        }

        public string Code1C
        {
            get { return _code1C; }
            set { SetEditedValue(ref _code1C, value, "Code1C"); }
        }

        public string Login
        {
            get { return _login; }
            set { SetEditedValue(ref _login, value, "Login"); }
        }

        /// <summary>
        /// Новый пароль (пустой, если пароль не меняется).
        /// </summary>
        public string Password
        {
            // Never null for bindings; an empty value means no new password.
            get { return _password ?? string.Empty; }
            set
            {
                // The manager is told only when the password text actually changes.
                if (SetEditedValue(ref _password, value, "Password"))
                    _manager.ActionOnPasswordLoseFocus();
            }
        }

        public string CostCenter
        {
            get { return _costCenter; }
            set { SetEditedValue(ref _costCenter, value, "CostCenter"); }
        }

        public string ArbitraryParameter1
        {
            get { return _arbitraryParameter1; }
            set { SetEditedValue(ref _arbitraryParameter1, value, "ArbitraryParameter1"); }
        }

        public string ArbitraryParameter2
        {
            get { return _arbitraryParameter2; }
            set { SetEditedValue(ref _arbitraryParameter2, value, "ArbitraryParameter2"); }
        }

        public string ArbitraryParameter3
        {
            get { return _arbitraryParameter3; }
            set { SetEditedValue(ref _arbitraryParameter3, value, "ArbitraryParameter3"); }
        }

        public string ArbitraryParameter4
        {
            get { return _arbitraryParameter4; }
            set { SetEditedValue(ref _arbitraryParameter4, value, "ArbitraryParameter4"); }
        }

        /// <summary>
        /// Есть несохраненные изменения.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        /// <summary>
        /// Изменено наименование группы.
        /// </summary>
        public bool IsGroupNameChanged
        {
            // Always false for an abonent; for a group compares the edited name with the saved
            // one, treating null and empty as equal.
            get { return IsGroup && !IsSame(_name, _orgUnit.Name); }
        }

        /// <summary>
        /// Узел доступен для работы (из корневых узлов доступен только первый).
        /// </summary>
        public bool IsEnabled
        {
            // Not part of IsChanged and not saved to the server.
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value)
                    return;
                _isEnabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        #endregion

        #region HierarhyObjectBase

        public override long? ParentId
        {
            // Writes straight into the saved OrgUnit, bypassing edit tracking and raising no
            // notification.
            get { return _orgUnit.ParentId; }
            set { _orgUnit.ParentId = value; }
        }

        public override bool IsSelectedData
        {
            get { return _isSelectedData; }
            set
            {
                if (_isSelectedData == value)
                    return;
                _isSelectedData = value;
                RaisePropertyChanged("IsSelectedData");
            }
        }

        public override string TextForUI
        {
            get { return Name; }
        }

        /// <summary>
        /// Выбранные узлы всей организации (данные доступны через владельца - менеджер).
        /// </summary>
        public override IEnumerable<HierarhyObjectBase> GetSelectedItemsFromHierarhy()
        {
            // Selection of the whole organization from the manager, not only this node's subtree.
            return _manager.GetSelectedUnits();
        }

        public override ObservableCollection<HierarhyObjectBase> ChildItems
        {
            get { return _childItems; }
            set
            {
                _childItems = value;
                RaisePropertyChanged("ChildItems");
            }
        }

        public override HierarhyObjectBase GetParent()
        {
            return _manager.GetUnitOrNull(ParentId);
        }

        #endregion

        #region actions

        /// <summary>
        /// Отменить несохраненные изменения.
        /// </summary>
        public void CleareChanges()
        {
            // CopyFromOrgUnit resets fields without recomputing, so UpdateIsChanged is needed to
            // set IsChanged back to false and unlock the tree.
            CopyFromOrgUnit();
            UpdateIsChanged();
        }

        /// <summary>
        /// Сохранить изменения (OrgUnitUpdate; пароль задается, если введен).
        /// </summary>
        public void SaveTry()
        {
            // Snapshot is taken before the asynchronous call; edits made while the request is in
            // flight are not in it and stay pending after AcceptChanges.
            OrgUnit orgUnitForSave = GetOrgUnitWithChanges();
            SubscriptionServiceClient.ProcessOrgUnitUpdate(
                new ServiceData<SubscriptionServiceClient, OrgUnitUpdateCompletedEventArgs>
                {
                    ServiceInvokeAction = subscriptionClient => subscriptionClient.OrgUnitUpdateAsync(orgUnitForSave),
                    BusinessOkAction = okArgs =>
                    {
                        // On a negative answer the edits are kept and the tree stays locked, so
                        // the user can retry or cancel.
                        if (okArgs.Result.DataOrNullOrDefValue)
                            AcceptChanges(orgUnitForSave);
                        else
                            GlobalInformer.ShowMessage(string.Format("Изменения в \"{0}\" не сохранены.", orgUnitForSave.Name));
                    },
                    BusinessErrorAction = businessErrorArgs => GlobalInformer.ShowMessage("Невозможно сохранить изменения")
                });
        }

        /// <summary>
        /// Перенести узлы ChildUnits в дочерние этому узлу (OrgUnitAddToChilds).
        /// </summary>
        public void AddChildsTry(AddToChildTryState addToChildTryState)
        {
            // Sends the saved OrgUnit of each moved node; the private field of another instance is
            // reachable inside the class.
            var childOrgUnits = new ObservableCollection<OrgUnit>();
            foreach (SubscriptionUnit childUnit in addToChildTryState.ChildUnits)
            {
                childOrgUnits.Add(childUnit._orgUnit);
            }

            addToChildTryState.ViewLockAction();
            SubscriptionServiceClient.ProcessOrgUnitAddToChilds(
                new ServiceData<SubscriptionServiceClient, OrgUnitAddToChildsCompletedEventArgs>
                {
                    ServiceInvokeAction = subscriptionClient => subscriptionClient.OrgUnitAddToChildsAsync(childOrgUnits, _orgUnit),
                    BusinessOkAction = okArgs =>
                    {
                        if (okArgs.Result.DataOrNullOrDefValue)
                        {
                            // The local tree is changed only after the server confirms, one
                            // MoveUnit per node under this node.
                            foreach (SubscriptionUnit childUnit in addToChildTryState.ChildUnits)
                            {
                                _manager.MoveUnit(childUnit, this);
                            }
                            addToChildTryState.ViewSuccessDoneAction(addToChildTryState);
                        }
                        else
                        {
                            GlobalInformer.ShowMessage("Перенос не выполнен.");
                        }
                    },
                    BusinessErrorAction = businessErrorArgs => GlobalInformer.ShowMessage("Невозможно выполнить перенос"),
                    CompletedAction = addToChildTryState.ViewUnlockAction
                });
        }

        /// <summary>
        /// Привязать телефоны PhonesForPastInTarget к этому абоненту (UserPhoneLinksSet).
        /// Телефоны в список абонента добавляет ViewSuccessDoneAction.
        /// </summary>
        public void AddPhoneLinksTry(UserPhoneLinksSetTryState userPhoneLinksSetTryState)
        {
            userPhoneLinksSetTryState.ViewLockAction();
            SubscriptionServiceClient.ProcessUserPhoneLinksSet(
                new ServiceData<SubscriptionServiceClient, UserPhoneLinksSetCompletedEventArgs>
                {
                    ServiceInvokeAction = subscriptionClient =>
                        subscriptionClient.UserPhoneLinksSetAsync(userPhoneLinksSetTryState.PhonesForPastInTarget, _orgUnit),
                    BusinessOkAction = okArgs =>
                    {
                        if (okArgs.Result.DataOrNullOrDefValue)
                            userPhoneLinksSetTryState.ViewSuccessDoneAction(userPhoneLinksSetTryState);
                        else
                            GlobalInformer.ShowMessage("Телефоны не привязаны.");
                    },
                    BusinessErrorAction = businessErrorArgs => GlobalInformer.ShowMessage("Невозможно привязать телефоны"),
                    CompletedAction = userPhoneLinksSetTryState.ViewUnlockAction
                });
        }

        /// <summary>
        /// Отвязать телефон от этого абонента (UserPhoneLinkSet без абонента).
        /// </summary>
        public void DeletePhoneTry(DeletePhoneState deletePhoneState)
        {
            // A null abonent unlinks the phone; unlike the other actions, no view lock is applied
            // here.
            SubscriptionServiceClient.ProcessUserPhoneOneLinkSet(
                new ServiceData<SubscriptionServiceClient, UserPhoneLinkSetCompletedEventArgs>
                {
                    ServiceInvokeAction = subscriptionClient => subscriptionClient.UserPhoneLinkSetAsync(deletePhoneState.Phone, null),
                    BusinessOkAction = okArgs =>
                    {
                        if (okArgs.Result.DataOrNullOrDefValue)
                        {
                            // The phone leaves the saved collection only after the server
                            // confirms, then goes back to the view's list of free phones.
                            Phones.Remove(deletePhoneState.Phone);
                            deletePhoneState.AddNotLinkedPhoneInView(new ObservableCollection<Phone> { deletePhoneState.Phone });
                        }
                        else
                        {
                            GlobalInformer.ShowMessage("Телефон не отвязан.");
                        }
                    },
                    BusinessErrorAction = businessErrorArgs => GlobalInformer.ShowMessage("Невозможно отвязать телефон")
                });
        }

        #endregion

        #region utils

        /// <summary>
        /// Assigns the fields directly, skipping the setters, so neither per-field IsChanged
        /// updates nor manager calls happen; instead every bound property, including the derived
        /// TextForUI and IsGroupNameChanged, is notified once.
        /// </summary>
        private void CopyFromOrgUnit()
        {
            _name = _orgUnit.Name;
            _email = _orgUnit.Email;
            _appointment = _orgUnit.Appointment;
            _roleId = _orgUnit.RoleId;
            _code1C = _orgUnit.Code1C;
            _login = _orgUnit.Login;
            _password = null;
            _costCenter = _orgUnit.CostCenter;
            _arbitraryParameter1 = _orgUnit.ArbitraryParameter1;
            _arbitraryParameter2 = _orgUnit.ArbitraryParameter2;
            _arbitraryParameter3 = _orgUnit.ArbitraryParameter3;
            _arbitraryParameter4 = _orgUnit.ArbitraryParameter4;

            foreach (string propertyName in new[] { "Name", "TextForUI", "IsGroupNameChanged", "Email", "Appointment", "IsAdmin", "Code1C",
                "Login", "Password", "CostCenter", "ArbitraryParameter1", "ArbitraryParameter2", "ArbitraryParameter3", "ArbitraryParameter4" })
            {
                RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Builds a new object instead of changing _orgUnit, so the saved state stays intact if the
        /// save fails; Phones are not included, and Password is null unless one was entered.
        /// </summary>
        private OrgUnit GetOrgUnitWithChanges()
        {
            return new OrgUnit
            {
                Id = _orgUnit.Id,
                ParentId = _orgUnit.ParentId,
                IsGroup = _orgUnit.IsGroup,
                ExportType = _orgUnit.ExportType,
                Name = _name,
                Email = _email,
                Appointment = _appointment,
                RoleId = _roleId,
                Code1C = _code1C,
                Login = _login,
                Password = _password,
                CostCenter = _costCenter,
                ArbitraryParameter1 = _arbitraryParameter1,
                ArbitraryParameter2 = _arbitraryParameter2,
                ArbitraryParameter3 = _arbitraryParameter3,
                ArbitraryParameter4 = _arbitraryParameter4
            };
        }

        /// <summary>
        /// Copies only the editable fields from the snapshot; Password is never stored in the saved
        /// state, so afterwards a non-empty edited password still counts as a change.
        /// </summary>
        private void AcceptChanges(OrgUnit savedOrgUnit)
        {
            _orgUnit.Name = savedOrgUnit.Name;
            _orgUnit.Email = savedOrgUnit.Email;
            _orgUnit.Appointment = savedOrgUnit.Appointment;
            _orgUnit.RoleId = savedOrgUnit.RoleId;
            _orgUnit.Code1C = savedOrgUnit.Code1C;
            _orgUnit.Login = savedOrgUnit.Login;
            _orgUnit.CostCenter = savedOrgUnit.CostCenter;
            _orgUnit.ArbitraryParameter1 = savedOrgUnit.ArbitraryParameter1;
            _orgUnit.ArbitraryParameter2 = savedOrgUnit.ArbitraryParameter2;
            _orgUnit.ArbitraryParameter3 = savedOrgUnit.ArbitraryParameter3;
            _orgUnit.ArbitraryParameter4 = savedOrgUnit.ArbitraryParameter4;

            // The password is cleared only if it still equals what was sent; if the user typed
            // another one during the request, it stays and IsChanged remains true.
            if (IsSame(_password, savedOrgUnit.Password))
            {
                _password = null;
                RaisePropertyChanged("Password");
            }
            RaisePropertyChanged("IsGroupNameChanged");
            UpdateIsChanged();
        }

        /// <summary>
        /// Задать правку поля; false, если значение не изменилось.
        /// </summary>
        private bool SetEditedValue(ref string field, string value, string propertyName)
        {
            // Example: field null, value "" gives IsSame true, so nothing is assigned or raised
            // and false is returned.
            if (IsSame(field, value))
                return false;
            field = value;
            RaisePropertyChanged(propertyName);
            UpdateIsChanged();
            return true;
        }

        private void UpdateIsChanged()
        {
            // Any non-empty password counts as a change, because the saved password is always
            // null; the role is compared exactly, so null and 1 differ.
            bool isChanged = !IsSame(_name, _orgUnit.Name)
                             || !IsSame(_email, _orgUnit.Email)
                             || !IsSame(_appointment, _orgUnit.Appointment)
                             || _roleId != _orgUnit.RoleId
                             || !IsSame(_code1C, _orgUnit.Code1C)
                             || !IsSame(_login, _orgUnit.Login)
                             || !string.IsNullOrEmpty(_password)
                             || !IsSame(_costCenter, _orgUnit.CostCenter)
                             || !IsSame(_arbitraryParameter1, _orgUnit.ArbitraryParameter1)
                             || !IsSame(_arbitraryParameter2, _orgUnit.ArbitraryParameter2)
                             || !IsSame(_arbitraryParameter3, _orgUnit.ArbitraryParameter3)
                             || !IsSame(_arbitraryParameter4, _orgUnit.ArbitraryParameter4);
            // Repeated edits while already changed do not call ViewLock again; only the transition
            // notifies and locks or unlocks.
            if (isChanged == _isChanged)
                return;

            _isChanged = isChanged;
            RaisePropertyChanged("IsChanged");
            // пока есть несохраненные изменения, дерево организации заблокировано
            if (isChanged)
                _manager.ViewLock();
            else
                _manager.ViewUnlock();
        }

        /// <summary>
        /// Пустая строка и отсутствие значения не различаются (поле ввода отдает пустую строку).
        /// </summary>
        private static bool IsSame(string first, string second)
        {
            // Example: null and "" are equal, while " " and "" are not, since there is no
            // trimming.
            return (first ?? string.Empty) == (second ?? string.Empty);
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the check and the call cannot cause a
            // null invocation.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
