/*
 * Shows a tree of setting groups fetched from the settings service and, when a group is picked,
 * fills a grid with that group's settings so the user can edit one row at a time and save it back.
 * The nested EditState holds the row under edit: Set records the value before editing and unlocks
 * the row, SetOut locks it again, and UndoChanges puts the recorded value back. The edit/save
 * hyperlink handler either enters edit mode or, on a second click, leaves it and calls
 * SavePassword or SaveChange. Those send the value in the slot that matches its type and, on
 * success, reload the group into the grid and into the runtime settings. Cancel leaves edit mode
 * and restores the old value, and Set must run before setEditViewAndStates because the latter
 * reads the Setting id.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CrossCompileSharing.Data;
using telmeVia.Data;


namespace telmeVia.UserControls
{
    /// <summary>Класс разметки окна опций</summary>
    public partial class OptionsEditLayout : UserControl
    {
        /// <summary>
        /// Класс хелпер состояния редактирования.
        /// </summary>
        public class EditState
        {
            #region члены

            /// <summary>
            /// Имя настройки представляющей собой пароль.
            /// </summary>
            private const string PasswordSettingName = "пароль";

            /// <summary>
            /// Пользователи установил пароль для данной установки.
            /// </summary>
            private bool passwordChanged;

            #endregion

            #region Свойства

            /// <summary>
            /// Признак того, что редактируемая настройка - пароль.
            /// </summary>
            public bool IsPasswordSetting {
                get {
                    // Exact, case-sensitive match against the constant; Setting must already be
                    // assigned, so this is only read after Set.
                    return Setting.SettingName == PasswordSettingName;
                }
            }

            /// <summary>
            /// Признак того, что пароль был установлен.
            /// </summary>
            public bool PasswordChanged {
                get {
                    // Reset to false on every Set and made true only in
                    // passwordViewAndStatesUtilize when a non-empty new password was entered;
                    // SavePassword sends nothing while it is false.
                    return passwordChanged;
                }
            }


            /// <summary>Редактируемая настройка</summary>
            public AnalyserSettingUnit Setting { get; set; }

            /// <summary>Состояние хелпера, полученное как null</summary>
            public bool Empty
            {
                get
                {
                    // True until the first Set; nothing in this file assigns null afterwards, so
                    // once a row has been edited the helper stays non-empty and keeps pointing at
                    // that row.
                    return Setting == null;
                }
            }

            /// <summary>
            /// Пароль запоминается для дальнейшего сохранения.
            /// </summary>
            public string PasswordStringForSave { get; set; }

            #endregion

            #region Методы

            /// <summary>
            /// Отмена сделанных изменений.
            /// </summary>
            internal void UndoChanges()
            {
                // Without this guard an undo before any edit would dereference a missing row. For
                // a password the restored value is the mask text, not the real password, because
                // passwordViewAndStatesInit overwrote lastValue.
                if( Setting != null )
                    Setting.Value_V = lastValue;
            }

            /// <summary>
            /// Установить хелпер статуса редактирования.
            /// </summary>
            /// <param name="setting">редактируемая настройка</param>
            internal void Set( AnalyserSettingUnit setting )
            {
                Setting = setting;
                // A null value is stored as an empty string, so undo turns a null field into ""
                // rather than back into null.
                lastValue = Setting.Value_V ?? "";
                //
                // Общие действия
                //
                Setting.IsReadOnlyValue = false;
                // Unlocks the value and shows the cancel control for this row; SetOut reverses
                // both flags.
                Setting.IsVisibleCancel = true;
                //
                // Индивидуальные действия
                //
                passwordViewAndStatesInit();
            }

            /// <summary>
            /// Установить хелпер статуса редактирования по выходу из режима редактирования.
            /// </summary>
            internal void SetOut()
            {
                //
                // Общие действия
                //
                Setting.IsReadOnlyValue = true;
                // Mirrors Set: the value is locked again and the cancel control hidden, before any
                // save or undo takes place.
                Setting.IsVisibleCancel = false;
                //
                // Индивидуальные действия
                //
                passwordViewAndStatesUtilize();
            }

            /// <summary>Подготовка вида и состояния для редактирования пароля</summary>
            private void passwordViewAndStatesInit()
            {
                // Cleared on every Set so a password typed during an earlier edit can never be
                // sent with this one.
                PasswordStringForSave = null;
                passwordChanged = false;
                // Non-password settings keep the lastValue captured in Set and their field is left
                // as is.
                if( !IsPasswordSetting ) return;
                // Undo of a password edit therefore shows the mask again instead of any real
                // value.
                lastValue = PasswordMark.Value;
                // The user starts from a blank field and types the whole new password.
                Setting.Value_V = string.Empty;
            }

            /// <summary>Утилизация вида и состояния после редактирования пароля</summary>
            private void passwordViewAndStatesUtilize()
            {
                if( !IsPasswordSetting ) return;
                // The field was blanked on entry, so this only matches when the user typed the
                // mask text itself; that entry is refused and the mask is put back.
                if( Setting.Value_V == PasswordMark.Value ) {
                    // ничего не поменялось
                    UiUtils.GlobalInformer.ShowMessage( string.Format( "Значение пароля {0} недопустимо.", PasswordMark.Value ) );
                    UndoChanges();
                    return;
                }
                //
                passwordChanged = !string.IsNullOrEmpty( Setting.Value_V );
                // The typed text is kept aside for SavePassword, and the grid then shows only the
                // mask instead of the password.
                PasswordStringForSave = Setting.Value_V;
                Setting.Value_V = PasswordMark.Value;
            }
            #endregion

            #region члены

            /// <summary>
            /// Сохраненное перед редактированием значение.
            /// </summary>
            private string lastValue = string.Empty;

            #endregion
        }

        #region members

        /// <summary>
        /// One helper is reused for every row; it only ever describes the row most recently passed
        /// to Set.
        /// </summary>
        readonly EditState _editState = new EditState();
        /// <summary>
        /// Hyperlink of the row now in edit mode, or null when no row is being edited; its Tag
        /// holds that row's Id as text.
        /// </summary>
        HyperlinkButton _buttonEditOfEditing = null;

        #endregion

        #region Constructors

        /// <summary>Constructor</summary>
        public OptionsEditLayout()
        {
            // The group request runs asynchronously; InitTree is called only when the answer
            // arrives, so the tree starts out empty.
            InitializeComponent();
            // обработчик получения деревьев услуг
            SettingsService.SettingsServiceClient.ProcessGetSettingGroups( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.GetSettingGroupsCompletedEventArgs> {
                // атрибуты для вызова сервера
                ServiceInvokeAction = ( settingService => settingService.GetSettingGroupsAsync() ),
                //
                // Cценарий обработки бизнес ответа успешного выоплнения запроса
                BusinessOkAction = ( args => InitTree( args.Result.DataOrNullOrDefValue ) ),

                // Cценарий обработки бизнес ответа с ошибкой
                BusinessErrorAction = ( args => UiUtils.GlobalInformer.ShowMessage( "Невозможно получить данные из БД по счетам." ) ),
            } );
        }

        #endregion

        #region methods

        /// <summary>обработка древовидного списка группы настроек</summary>
        void InitTree( IEnumerable<AnalyserSetting> listSettings )
        {
            // Clearing first keeps repeated calls from duplicating nodes.
            treeSetting.Items.Clear();
            List<AnalyserSettingUnit> listSt = new List<AnalyserSettingUnit>();
            // Each server setting is copied field by field into a unit object used by the view.
            foreach( var item in listSettings ) {
                AnalyserSettingUnit _unitOfTree = new AnalyserSettingUnit();
                _unitOfTree.Dsc = item.Dsc;
                _unitOfTree.Id = item.Id;
                _unitOfTree.IsReadOnlyValue = item.IsReadOnlyValue;
                _unitOfTree.IsVisibleBox = item.IsVisibleBox;
                _unitOfTree.IsVisibleCancel = item.IsVisibleCancel;
                _unitOfTree.IsVisibleList = item.IsVisibleList;
                _unitOfTree.ListValues = item.ListValues;
                _unitOfTree.ParentId = item.ParentId;
                _unitOfTree.SelectedIndex = item.SelectedIndex;
                _unitOfTree.SettingName = item.SettingName;
                _unitOfTree.Value_D = item.Value_D;
                _unitOfTree.Value_N = item.Value_N;
                _unitOfTree.Value_type = item.Value_type;
                _unitOfTree.Value_V = item.Value_V;
                _unitOfTree.Values = item.Values;
                listSt.Add( _unitOfTree );
            }
            // Only top-level nodes are built; ParentId is copied but no nesting is formed from it.
            AddTreeItem( listSt );
        }

        /// <summary>Добавить новый элемент дерева</summary>
        void AddTreeItem( List<AnalyserSettingUnit> settings )
        {
            foreach( var item in settings ) {
                // Name carries the Id as text, which treeSetting_SelectedItemChanged turns back
                // into a number with Convert.ToInt64; Header shows the setting name.
                TreeViewItem tr = new TreeViewItem() {
                    Header = item.SettingName,
                    Name = item.Id.ToString()
                };
                treeSetting.Items.Add( tr );
            }
        }

        /// <summary>добавить список в dataGrid</summary>
        private void treeSetting_SelectedItemChanged( object sender, RoutedPropertyChangedEventArgs<object> e )
        {
            // Relies on every tree item being a TreeViewItem whose Name is a numeric Id, as
            // AddTreeItem builds them.
            long parentId = Convert.ToInt64( ( ( TreeViewItem )( treeSetting.SelectedItem ) ).Name );
            // Loads the selected group's settings; on success the same data feeds both the grid
            // and the runtime settings, in that order.
            SettingsService.SettingsServiceClient.ProcessGetSettings( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.GetSettingsCompletedEventArgs> {
                ServiceInvokeAction = ( settingService => settingService.GetSettingsAsync( parentId ) ),

                // Cценарий обработки бизнес ответа успешного выполнения запроса
                BusinessOkAction = ( okAction => {
                    fillDataGrid( okAction.Result.DataOrNullOrDefValue.Settings );
                    Settings.RuntimeSettings.Update( okAction.Result.DataOrNullOrDefValue.Settings, okAction.Result.DataOrNullOrDefValue.ParentSetting );
                } ),

                // Cценарий обработки бизнес ответа с ошибкой
                BusinessErrorAction = ( ( businessErrorArgs ) => {
                    // The flag is raised before this handler shows its own message built from
                    // fixed text and the server's error text.
                    businessErrorArgs.ShowBusinessErrorCanceled = true;
                    UiUtils.GlobalInformer.ShowMessage( string.Format( "{0}: {1}", "Невозможно получить настройки из БД", businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer ) );
                } )
            } );
        }

        /// <summary>
        /// Turns server settings into units, drops one by name, orders them by Id and binds the
        /// grid to a new list. Because ItemsSource is replaced, the unit held by EditState is no
        /// longer an item of the grid after a reload.
        /// </summary>
        void fillDataGrid( List<AnalyserSetting> listSettings )
        {
            List<AnalyserSettingUnit> list = new List<AnalyserSettingUnit>();
            foreach( var item in listSettings ) {
                AnalyserSettingUnit _unit = new AnalyserSettingUnit();
                _unit.Dsc = item.Dsc;
                _unit.Id = item.Id;
                _unit.IsReadOnlyValue = item.IsReadOnlyValue;
                _unit.IsVisibleBox = item.IsVisibleBox;
                _unit.IsVisibleCancel = item.IsVisibleCancel;
                _unit.IsVisibleList = item.IsVisibleList;
                _unit.ListValues = item.ListValues;
                _unit.ParentId = item.ParentId;
                _unit.SelectedIndex = item.SelectedIndex;
                _unit.SettingName = item.SettingName;
                _unit.Value_D = item.Value_D;
                _unit.Value_N = item.Value_N;
                _unit.Value_type = item.Value_type;
                _unit.Value_V = item.Value_V;
                _unit.Values = item.Values;
                // "Bill".ToLower() is "bill" and Equals is case-sensitive, so only a name written
                // exactly "bill" is dropped; SettingName must not be null here.
                if( _unit.SettingName.Equals( "Bill".ToLower() ) ) {
                    continue;
                }
                list.Add( _unit );
            }
            // Ascending by Id, e.g. Ids 5, 2, 9 end up as 2, 5, 9.
            list.Sort( ( first, second ) => {
                if( first.Id < second.Id ) {
                    return -1;
                }
                else
                    return 1;
            } );
            // Binding a fresh list refreshes the whole grid at once.
            dataGridSettings.ItemsSource = list;
        }

        /// <summary>редактированить и сохранить</summary>
        void EditAndSaveButton_Click( object sender, RoutedEventArgs e )
        {
            // The handler expects to be wired only to HyperlinkButton controls.
            var button = ( HyperlinkButton )sender;
            // While one row is in edit mode, any button with an empty Tag, that is any other row's
            // button, is ignored, so only one row can be edited at a time.
            if( _buttonEditOfEditing != null && ( ( button.Tag == null || button.Tag.ToString() == "" ) ) )
                return;
            //
            var item = ( AnalyserSettingUnit )dataGridSettings.SelectedItem;
            // Nothing happens when no grid row is selected.
            if( item == null )
                return;
            // The read-only flag doubles as the mode: true means the row is idle and this click
            // enters edit mode, false means it is being edited and this click saves it.
            bool isRed = item.IsReadOnlyValue;
            if( isRed ) {
                // enter in edit mode
                _editState.Set( item );
                // Must follow Set, since setEditViewAndStates stores _editState.Setting.Id in the
                // button's Tag.
                setEditViewAndStates( button, item );
            } else {
                // exit from edit mode
                if( setReadonlyViewAndStates( _buttonEditOfEditing ) ) {
                    // Runs only when the selected row is the one being edited. For a password,
                    // SetOut moves the typed text into PasswordStringForSave and shows the mask,
                    // which SavePassword then reads.
                    _editState.SetOut();
                    // The setting name is not changed by SetOut, so this is the same test as when
                    // editing started.
                    if( _editState.IsPasswordSetting ) {
                        // сохранение пароля
                        SavePassword();
                    } else {
                        // сохранение других настроек
                        SaveChange();
                    }
                }
            }
        }

        /// <summary>Отмена</summary>
        void CancelButton_Click( object sender, RoutedEventArgs e )
        {
            // If the selected row is not the one in edit mode nothing changes and the edit stays
            // open.
            if( setReadonlyViewAndStates( _buttonEditOfEditing ) ) {
                _editState.SetOut();
                // SetOut comes first so the row is locked, then the value captured at Set is
                // restored; for a password that captured value is the mask.
                _editState.UndoChanges();
            }
        }

        /// <summary>
        /// Сохранить пароль.
        /// </summary>
        private void SavePassword()
        {
            // An empty or refused password never reaches the server.
            if( !_editState.PasswordChanged )
                return;
            // сохраняем пароль, запомненный ранее в хелпере состояния.
            string newValue = _editState.PasswordStringForSave;
            // Cleared right after it is read so the helper no longer holds the typed password.
            _editState.PasswordStringForSave = null;
            // обработчик установки нового значения пароля
            SettingsService.SettingsServiceClient.ProcessSetValue( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.SetValueCompletedEventArgs> {
                ServiceInvokeAction = ( settingService => settingService.SetValueAsync( _editState.Setting.Id, _editState.Setting.Value_N, newValue, _editState.Setting.Value_D ) ),

                //
                // Cценарий обработки бизнес ответа успешного выоплнения запроса
                //
                BusinessOkAction = ( okArgs => {
                    // Missing data or a false Result counts as failure, and the row goes back to
                    // its value from before editing.
                    if( okArgs.Result.DataOrNullOrDefValue == null || okArgs.Result.DataOrNullOrDefValue.Result == false ) {
                        // редактирование настройки не удалось, что бы не вводить в заблуждение пользователя 
                        // отменяем все свои корректировки
                        _editState.UndoChanges();
                    } else {
                        // Получение списка настроек
                        SettingsService.SettingsServiceClient.ProcessGetSettings( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.GetSettingsCompletedEventArgs> {
                            ServiceInvokeAction = ( settingService => settingService.GetSettingsAsync( okArgs.Result.DataOrNullOrDefValue.ParentId ) ),

                            // Cценарий обработки бизнес ответа успешного выполнения запроса
                            BusinessOkAction = ( okAction => {
                                // The parent Id from the save reply selects which group is
                                // reloaded into the grid and the runtime settings.
                                fillDataGrid( okAction.Result.DataOrNullOrDefValue.Settings );
                                Settings.RuntimeSettings.Update( okAction.Result.DataOrNullOrDefValue.Settings, okAction.Result.DataOrNullOrDefValue.ParentSetting );
                            } ),

                            // Cценарий обработки бизнес ответа с ошибкой
                            BusinessErrorAction = ( ( businessErrorArgs ) => {
                                // Same handling as a failed group load in
                                // treeSetting_SelectedItemChanged.
                                businessErrorArgs.ShowBusinessErrorCanceled = true;
                                UiUtils.GlobalInformer.ShowMessage( string.Format( "{0}: {1}", "Невозможно получить настройки из БД", businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer ) );
                            } )
                        } );
                    }
                } ),
                //
                // Cценарий обработки бизнес ответа с ошибкой
                //
                BusinessErrorAction = ( ( businessErrorArgs ) => UiUtils.GlobalInformer.ShowMessage( "Невозможно установить новое значение настройки в БД" ) )
            } );
        }

        /// <summary>
        /// Сохранить настройку.
        /// </summary>
        void SaveChange()
        {
            // запоминаем просто введеное значение
            string newValue;
            // A list-backed setting sends its chosen entry, e.g. ListValues ["a","b"] with
            // SelectedIndex 1 gives "b"; otherwise the typed text is used, with null sent as "".
            if( _editState.Setting.ListValues != null && _editState.Setting.ListValues.Count != 0 && _editState.Setting.SelectedIndex != -1 )
                newValue = _editState.Setting.ListValues[ _editState.Setting.SelectedIndex ];
            else
                newValue = _editState.Setting.Value_V != null ? _editState.Setting.Value_V : "";

            // The lower-cased type picks which slot is sent; Value_type must not be null, and any
            // other type sends nothing, leaving the row as SetOut left it.
            switch( _editState.Setting.Value_type.ToLower() ) {
                case "n":
                    // обработчик установки нового значения атрибута типа double
                    double? doubleResult = null;
                    try {
                        // double.Parse reads the text with the current culture's number format.
                        doubleResult = double.Parse( newValue );
                    }
                    catch( Exception ) {
                        // не смогли преобразовать в нужный нам тип
                        if( newValue.Trim() != "" ) {
                            // Blank text skips this message and carries on with doubleResult null,
                            // so clearing a numeric setting sends null.
                            UiUtils.GlobalInformer.ShowMessage( string.Format( "Значение {0} не является числом.", newValue ) );
                            // Puts back the value from before editing so the row does not show
                            // text the server never accepted.
                            _editState.UndoChanges();
                            return;
                        }
                    }
                    // The number is sent together with the row's current string and date values.
                    SettingsService.SettingsServiceClient.ProcessSetValue( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.SetValueCompletedEventArgs>() {
                        ServiceInvokeAction = ( settingService => settingService.SetValueAsync( _editState.Setting.Id, doubleResult, _editState.Setting.Value_V, _editState.Setting.Value_D ) ),

                        //
                        // Cценарий обработки бизнес ответа успешного выоплнения запроса
                        //
                        BusinessOkAction = ( okArgs => {
                            // Failure handling is the same as in SavePassword: undo, and no
                            // reload.
                            if( okArgs.Result.DataOrNullOrDefValue == null || okArgs.Result.DataOrNullOrDefValue.Result == false ) {
                                // редактирование настройки не удалось, что бы не вводить в заблуждение пользователя 
                                // отменяем все свои корректировки
                                _editState.UndoChanges();
                            } else {
                                // Получение списка настроек
                                SettingsService.SettingsServiceClient.ProcessGetSettings( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.GetSettingsCompletedEventArgs> {
                                    ServiceInvokeAction = ( settingService => settingService.GetSettingsAsync( okArgs.Result.DataOrNullOrDefValue.ParentId ) ),

                                    // Cценарий обработки бизнес ответа успешного выполнения запроса
                                    BusinessOkAction = ( okAction => {
                                        // On success the grid and runtime settings are rebuilt
                                        // from the reloaded group.
                                        fillDataGrid( okAction.Result.DataOrNullOrDefValue.Settings );
                                        Settings.RuntimeSettings.Update( okAction.Result.DataOrNullOrDefValue.Settings, okAction.Result.DataOrNullOrDefValue.ParentSetting );
                                    } ),

                                    // Cценарий обработки бизнес ответа с ошибкой
                                    BusinessErrorAction = ( ( businessErrorArgs ) => {
                                        businessErrorArgs.ShowBusinessErrorCanceled = true;
                                        // The server's error text is appended to the fixed
                                        // message.
                                        UiUtils.GlobalInformer.ShowMessage( string.Format( "{0}: {1}", "Невозможно получить настройки из БД", businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer ) );
                                    } )
                                } );
                            }
                        } ),
                        //
                        // Cценарий обработки бизнес ответа с ошибкой
                        //
                        BusinessErrorAction = ( ( businessErrorArgs ) => UiUtils.GlobalInformer.ShowMessage( "Невозможно установить новое значение настройки в БД" ) )
                    } );
                    // Each case leaves the switch after starting its request; the answer is
                    // handled later in the callbacks.
                    break;

                // The string branch sends newValue, so a list choice or the typed text, with the
                // numeric and date values unchanged.
                case "v":
                    // обработчик установки нового значения атрибута типа string
                    SettingsService.SettingsServiceClient.ProcessSetValue( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.SetValueCompletedEventArgs> {
                        ServiceInvokeAction = ( settingService => settingService.SetValueAsync( _editState.Setting.Id, _editState.Setting.Value_N, newValue, _editState.Setting.Value_D ) ),

                        //
                        // Cценарий обработки бизнес ответа успешного выоплнения запроса
                        //
                        BusinessOkAction = ( okArgs => {
                            // A missing reply or a false Result rolls the row back instead of
                            // reloading.
                            if( okArgs.Result.DataOrNullOrDefValue == null || okArgs.Result.DataOrNullOrDefValue.Result == false ) {
                                // редактирование настройки не удалось, что бы не вводить в заблуждение пользователя 
                                // отменяем все свои корректировки
                                _editState.UndoChanges();
                            } else {
                                // Получение списка настроек
                                SettingsService.SettingsServiceClient.ProcessGetSettings( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.GetSettingsCompletedEventArgs> {
                                    ServiceInvokeAction = ( settingService => settingService.GetSettingsAsync( okArgs.Result.DataOrNullOrDefValue.ParentId ) ),

                                    // Cценарий обработки бизнес ответа успешного выполнения запроса
                                    BusinessOkAction = ( okAction => {
                                        // The group reload uses the parent Id returned by the save
                                        // reply.
                                        fillDataGrid( okAction.Result.DataOrNullOrDefValue.Settings );
                                        Settings.RuntimeSettings.Update( okAction.Result.DataOrNullOrDefValue.Settings, okAction.Result.DataOrNullOrDefValue.ParentSetting );
                                    } ),

                                    // Cценарий обработки бизнес ответа с ошибкой
                                    BusinessErrorAction = ( ( businessErrorArgs ) => {
                                        // The flag is raised before the message with the server's
                                        // error text is shown.
                                        businessErrorArgs.ShowBusinessErrorCanceled = true;
                                        UiUtils.GlobalInformer.ShowMessage( string.Format( "{0}: {1}", "Невозможно получить настройки из БД", businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer ) );
                                    } )
                                } );
                            }
                        } ),
                        //
                        // Cценарий обработки бизнес ответа с ошибкой
                        //
                        BusinessErrorAction = ( ( businessErrorArgs ) => UiUtils.GlobalInformer.ShowMessage( "Невозможно установить новое значение настройки в БД" ) )
                    } );
                    // Only the string slot differs from what the row already held.
                    break;

                // Blank text is accepted here and turns into a cleared date below.
                case "d":
                    // TryParse leaves value at DateTime.MinValue when it fails.
                    DateTime value;
                    // Only text that is non-blank and not a date is refused; parsing uses the
                    // current culture.
                    if( !DateTime.TryParse( newValue, out value ) && newValue.Trim() != "" ) {
                        UiUtils.GlobalInformer.ShowMessage( string.Format( "Значение {0} не является датой.", newValue ) );
                        _editState.UndoChanges();
                        return;
                    }
                    // DateTime.MinValue, which is what blank text yields, is sent as null; a
                    // parsed date equal to DateTime.MinValue is sent as null as well.
                    DateTime? dateResult = value == DateTime.MinValue ? null : new Nullable<DateTime>( value );
                    // The date is sent with the row's current numeric and string values.
                    SettingsService.SettingsServiceClient.ProcessSetValue( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.SetValueCompletedEventArgs>() {
                        ServiceInvokeAction = ( settingService => settingService.SetValueAsync( _editState.Setting.Id, _editState.Setting.Value_N, _editState.Setting.Value_V, dateResult ) ),

                        //
                        // Cценарий обработки бизнес ответа успешного выоплнения запроса
                        //
                        BusinessOkAction = ( ( okArgs ) => {
                            // Same success test as the other branches.
                            if( okArgs.Result.DataOrNullOrDefValue == null || okArgs.Result.DataOrNullOrDefValue.Result == false ) {
                                // редактирование настройки не удалось, что бы не вводить в заблуждение пользователя 
                                // отменяем все свои корректировки
                                _editState.UndoChanges();
                            } else {
                                // Получение списка настроек
                                SettingsService.SettingsServiceClient.ProcessGetSettings( new ServiceData<SettingsService.SettingsServiceClient, SettingsService.GetSettingsCompletedEventArgs> {
                                    ServiceInvokeAction = ( settingService => settingService.GetSettingsAsync( okArgs.Result.DataOrNullOrDefValue.ParentId ) ),

                                    // Cценарий обработки бизнес ответа успешного выполнения запроса
                                    BusinessOkAction = ( okAction => {
                                        // Reloads the group so the grid shows what the server
                                        // stored.
                                        fillDataGrid( okAction.Result.DataOrNullOrDefValue.Settings );
                                        Settings.RuntimeSettings.Update( okAction.Result.DataOrNullOrDefValue.Settings, okAction.Result.DataOrNullOrDefValue.ParentSetting );
                                    } ),

                                    // Cценарий обработки бизнес ответа с ошибкой
                                    BusinessErrorAction = ( ( businessErrorArgs ) => {
                                        businessErrorArgs.ShowBusinessErrorCanceled = true;
                                        // Shows the fixed text followed by the server's error
                                        // message.
                                        UiUtils.GlobalInformer.ShowMessage( string.Format( "{0}: {1}", "Невозможно получить настройки из БД", businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer ) );
                                    } )
                                } );
                            }
                        } ),
                        //
                        // Cценарий обработки бизнес ответа с ошибкой
                        //
                        BusinessErrorAction = ( ( businessErrorArgs ) => UiUtils.GlobalInformer.ShowMessage( "Невозможно установить новое значение настройки в БД" ) )
                    } );
                    // A date save ends here and its result arrives in the callbacks.
                    break;
            }
        }

        /// <summary>Преобразование режима вида при редактировании</summary>
        void setEditViewAndStates( HyperlinkButton bt, AnalyserSettingUnit setting )
        {
            // The label switches to the save text, and the Tag holding the Id is what both the
            // click guard and setReadonlyViewAndStates check.
            bt.Content = "Сохр.";
            bt.Tag = _editState.Setting.Id.ToString();
            _buttonEditOfEditing = bt;
        }

        /// <summary>Преобразование режима вида при чтении</summary>
        private bool setReadonlyViewAndStates( HyperlinkButton button )
        {
            // Returns false with no changes when no row is in edit mode, the helper is empty, or
            // the grid's selection differs from the edited row, so the user must select that row
            // again to save or cancel. When the other checks pass, a row must be selected.
            if( button == null || _editState.Empty || ( ( AnalyserSettingUnit )dataGridSettings.SelectedItem ).Id.ToString() != ( _buttonEditOfEditing.Tag ).ToString() )
                return false;
            // Ends any cell edit still open in the grid before the row is locked again.
            dataGridSettings.CancelEdit();
            button.Content = "Ред.";
            // An empty Tag marks the button as idle, which the guard in EditAndSaveButton_Click
            // relies on.
            button.Tag = "";
            _buttonEditOfEditing = null;
            // True tells the callers to go on with SetOut and then save or undo.
            return true;
        }

        private void dataGridSettings_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
        }

        #endregion

    }
}
