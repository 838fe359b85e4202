/*
 * A workspace for editing an organisation tree of groups and abonents and linking phones and
 * compensations to them. The constructor builds a SubscriptionUnit.Manager with lock, unlock and
 * binding-push callbacks, attaches multi-drag to the tree, and starts an asynchronous service
 * read. When that read succeeds, it fills both the tree and the unlinked-phones grid. Every action
 * that can discard edits first calls NotSavingProcessed, which opens a confirmation dialog and
 * aborts the action while the selected unit has unsaved changes. Destructive or renaming steps run
 * only after a ChildWindowEldaVo dialog closes with DialogResult true, carrying their state in the
 * window's Tag or a closure.
 */
#region usings

#region referenced dll using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows;

#endregion

#region silverlight using

using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.ObjectModel;

#endregion

using Authentication = telmeVia.Auth.Authentication;
using CrossCompileSharing.Log;
using telmeVia.Data;
using telmeVia.SubscriptionService;
using telmeVia.UiUtils;

#endregion

namespace telmeVia.UserControls.WorkSpaces {
  public partial class SubscriptionLayout {
    #region static

    #region UiAccer

    #region Part of ControlAccesor code 

    /// <summary>
    /// Must run after InitializeComponent, because the named XAML fields are null before it. It
    /// hands the locker border, tree and grids to a SubscriptionLayoutUiAccessor, and the static
    /// helpers below reach the border and tree through that type's static members instead of an
    /// instance.
    /// </summary>
    private void SetUiAccessorAfterInitializeComponent() {
      SubscriptionLayoutUiAccessor subscriptionLayoutUiAccessor = new SubscriptionLayoutUiAccessor();
      subscriptionLayoutUiAccessor.ActionUILockerBorder = ActionUILockerBorder;
      subscriptionLayoutUiAccessor.OrgTreeView = OrgTreeView;
      subscriptionLayoutUiAccessor.CompensationsDataGrid = CompensationsDataGrid;
      subscriptionLayoutUiAccessor.PhonesDataGrid = PhonesDataGrid;
    }

    #endregion

    /// <summary>
    /// Shows the locker border over the tree. The visibility check skips a redundant property set
    /// when it is already visible. Being static, it can be passed as a plain Action to the manager
    /// and to drag-drop states.
    /// </summary>
    public static void OrgTreeViewLockerSwitchOn() {
      if (SubscriptionLayoutUiAccessor.ActionUILockerBorderStatic.Visibility != Visibility.Visible) {
        SubscriptionLayoutUiAccessor.ActionUILockerBorderStatic.Visibility = Visibility.Visible;
      }
    }

    /// <summary>
    /// Collapses the locker border again, mirroring OrgTreeViewLockerSwitchOn, and likewise does
    /// nothing when the border is already collapsed.
    /// </summary>
    public static void OrgTreeViewLockerSwitchOff() {
      if (SubscriptionLayoutUiAccessor.ActionUILockerBorderStatic.Visibility != Visibility.Collapsed) {
        SubscriptionLayoutUiAccessor.ActionUILockerBorderStatic.Visibility = Visibility.Collapsed;
      }
    }

    #endregion

    #endregion

    #region Subscriptions

    /// <summary>
    /// Backing list of phones linked to no abonent; starts empty, is replaced by the server's list
    /// on load and is prepended to by AddNotLinkedPhonesInListBox.
    /// </summary>
    private ObservableCollection<Phone> _notLinkedPhonesDataGridItemsSource = new ObservableCollection<Phone>();

    #endregion

    #region manager

    private readonly SubscriptionUnit.Manager _subscriptionUnitManager;

    #endregion

    #region constractor

    /// <summary>
    /// The order matters: the popup timer wiring and the manager's password action touch XAML
    /// controls, so they come after InitializeComponent, and data reading is started last so the
    /// tree, the manager and the accessor exist when the asynchronous callback fills them.
    /// </summary>
    public SubscriptionLayout() {
      InitializeComponent();
      InitTimerForPopupInCtor();
      Action orgTreeViewLockerSwitchOn = OrgTreeViewLockerSwitchOn;
      Action orgTreeViewLockerSwitchOff = OrgTreeViewLockerSwitchOff;
      // Pushes the password and login bindings to their source explicitly, so values typed there
      // reach the bound unit when the manager invokes this action.
      Action uiPartOfActionOnPasswordLoseFocus = () => {
        AbonentPasswordBox.GetBindingExpression(PasswordBox.PasswordProperty).UpdateSource();
        AbonentLoginTextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
      };
      _subscriptionUnitManager 
        = new SubscriptionUnit.Manager(
          orgTreeViewLockerSwitchOn, 
          orgTreeViewLockerSwitchOff,
          uiPartOfActionOnPasswordLoseFocus);
      // Enables dragging several tree items at once; drops are routed to
      // OrgTreeViewDragDropTarget_Drop.
      TreeViewMultiDragManager.AttachMultiDrag(
        typeof(SubscriptionLayout).Name + " :: Дерево абонентов.",
        typeof(SubscriptionUnit), 
        OrgTreeView, 
        OrgTreeViewDragDropTarget,
        OrgTreeViewDragDropTarget_Drop);
      SetUiAccessorAfterInitializeComponent();
      StartDataReadingAfterInitializeComponent();
    }

    #endregion

    /// <summary>
    /// Requests subscription data asynchronously. On success, it fills the tree from OrgUnits and
    /// the unlinked-phones grid from NotUsedPhones; on error or cancel, it only shows a message, so
    /// the tree stays unbound and _isOrgTreeViewBindDone stays false.
    /// </summary>
    private void StartDataReadingAfterInitializeComponent() {
      SubscriptionService.SubscriptionServiceClient.ProcessGetSubscriptionData(
        new ServiceData<
          SubscriptionService.SubscriptionServiceClient,
          SubscriptionService.GetSubscriptionDataCompletedEventArgs> {
            ServiceInvokeAction = subscriptionClient => subscriptionClient.GetSubscriptionDataAsync(),
            BusinessOkAction = okArgs => {
              FillOrgTree(okArgs.Result.DataOrNullOrDefValue.OrgUnits);
              FillNotLinkedPhonesListBox(okArgs.Result.DataOrNullOrDefValue.NotUsedPhones);
            },
            BusinessErrorAction = errorOrCancelArgs =>
              GlobalInformer.ShowMessage("Невозможно загрузить абонентов")
          });
    }

    #region OrgTreeView

    /// <summary>
    /// The manager turns the flat server units into the hierarchy that becomes the tree's
    /// ItemsSource; enabling of root items is then adjusted after the tree generates its
    /// containers.
    /// </summary>
    private void FillOrgTree(ObservableCollection<OrgUnit> observableCollection) {
      ObservableCollection<HierarhyObjectBase> orgStructure = _subscriptionUnitManager.PrepareOrgStructure(observableCollection);
      OrgTreeView.ItemsSource = orgStructure;
      SetOrgTreeViewSuccessfullyBinded();
    }

    /// <summary>
    /// Set once the post-bind pass has run; add and search refuse to work until then.
    /// </summary>
    private bool _isOrgTreeViewBindDone = false;
    private void SetOrgTreeViewSuccessfullyBinded() {
      try {
        // Deferred through the dispatcher so the TreeView has generated item containers for the
        // new ItemsSource before GetContainerFromItem is used.
        this.Dispatcher.BeginInvoke(() => {
          try {
            bool isFirstGroup = true;
            // Only the first root item that is a group stays enabled; every other root is disabled
            // both on the data unit and on its container. Example: roots [GroupA, Abonent1,
            // GroupB] leave GroupA enabled and disable Abonent1 and GroupB; roots [Abonent1,
            // GroupA] disable Abonent1 and keep GroupA.
            foreach (SubscriptionUnit unit in OrgTreeView.Items) {
              if (unit.IsGroup && isFirstGroup) {
                isFirstGroup = false;
              } else {
                //Интересует только первый элемент
                //Все другие корневые элементы дерева (которые есть только у админов, не могут быть Абсолютно свойоными
                // для данного пользователя или для данного рабочего места (управления по департаментами например)
                unit.IsEnabled = false;
                TreeViewItem tvi = OrgTreeView.GetContainerFromItem(unit);
                if (tvi != null) {
                  tvi.IsEnabled = false;
                } else {
                  // A missing container ends the pass, leaving any later roots untouched.
                  break;
                }
              }
            }
          } catch (Exception exception) {
            Logger.Write(exception);
          } finally {
            // Set in finally, so add and search become available even if the enabling pass threw
            // and was only logged.
            _isOrgTreeViewBindDone = true;
          }
        });
      } catch (Exception exception) {
        Logger.Write(exception);
      }
    }

    #endregion

    #region NotUsedPhones

    /// <summary>
    /// Keeps a reference to the server collection itself, so later inserts go into the same list
    /// that the new PagedCollectionView wraps.
    /// </summary>
    private void FillNotLinkedPhonesListBox(ObservableCollection<Phone> phones) {
      _notLinkedPhonesDataGridItemsSource = phones;
      NotLinkedPhonesDataGrid.ItemsSource = new PagedCollectionView(_notLinkedPhonesDataGridItemsSource);
    }

    #endregion

    #region not saved info 

    /// <summary>
    /// A click on the locker border while it is shown offers to discard the pending changes.
    /// </summary>
    private void OrgTreeViewLockerBorder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
      ShowNotSavedChildWindow();
    }

    private void ShowNotSavedChildWindow() {
      ChildWindowEldaVo cwif = new ChildWindowEldaVo();
      cwif.Closed += NotSavedChildWindowClosed;
      cwif.Content = "Изменения не сохранены. Отменить изменения?";
      cwif.Show();
    }

    /// <summary>
    /// Proceeds only when the dialog was confirmed (DialogResult true); false or null keeps the
    /// edits and the lock. Confirming unlocks the tree and reverts the selected unit.
    /// </summary>
    private void NotSavedChildWindowClosed(object sender, EventArgs e) {
      ChildWindowEldaVo childWindow = (ChildWindowEldaVo) sender;
      if (childWindow.DialogResult.GetValueOrDefault() &&
          childWindow.DialogResult != null) {
        SubscriptionUnit subscriptionUnit = GetCurrentDetailedSubscriptionUnit();
        if (subscriptionUnit != null) {
          OrgTreeViewLockerSwitchOff();
          subscriptionUnit.CleareChanges();
        }
      }
    }

    /// <summary>
    /// Leaving an item and entering an item both revert that unit's edits, so neither the old nor
    /// the new selection carries unsaved changes after a selection switch. Null on either side (no
    /// selection) is skipped.
    /// </summary>
    private void OrgTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
      SubscriptionUnit oldSubscriptionUnit = (SubscriptionUnit) e.OldValue;
      if (oldSubscriptionUnit != null) {
        oldSubscriptionUnit.CleareChanges();
      }
      SubscriptionUnit subscriptionUnit = (SubscriptionUnit) e.NewValue;
      if (subscriptionUnit != null) {
        subscriptionUnit.CleareChanges();
      }
    }

    #endregion

    #region Save

    /// <summary>
    /// Checks run in a fixed order, and only the first failing one reports: validation errors, no
    /// selection, nothing changed, group rename, password without login, then editing one's own
    /// record.
    /// </summary>
    private void SaveUnitButton_Click(object sender, RoutedEventArgs e) {
      if (ErrorsInDetailValidationSummary.HasErrors) {
        GlobalInformer.ShowMessage("Некоторые поля заполнены неправильно, исправьте ошибки и сохраните снова.");
        return;
      }

      SubscriptionUnit currentSubscriptionUnit = GetCurrentDetailedSubscriptionUnit();
      if (currentSubscriptionUnit == null) {
        GlobalInformer.ShowMessage("Ничего не выбрано");
      } else if (!currentSubscriptionUnit.IsChanged) {
        GlobalInformer.ShowMessage("Изменения отсутствуют.");
      } else if (currentSubscriptionUnit.IsGroup && currentSubscriptionUnit.IsGroupNameChanged) {
        ChildWindowEldaVo childWindowEldaVo = new ChildWindowEldaVo { Content = "Вы уверены, что хотите изменить наименование группы?" };
        childWindowEldaVo.Closed += SaveGroupChildWindowClosed;
        childWindowEldaVo.Tag = currentSubscriptionUnit;
        childWindowEldaVo.Show();
      } else if (
        !string.IsNullOrEmpty(currentSubscriptionUnit.Password) && string.IsNullOrEmpty(currentSubscriptionUnit.Login)) {
        GlobalInformer.ShowMessage("При изменении пароля должен быть задан логин");
      } else {
        // When the edited unit is the signed-in user's own abonent record, saving is refused
        // unless the unit is still marked admin.
        User myUser = Authentication.Current.CurrentUser;
        if (myUser.AbonentId == currentSubscriptionUnit.Id) {
          if (!currentSubscriptionUnit.IsAdmin) {
            GlobalInformer.ShowMessage("Вы не можете поменять роль сами себе.");
            return;
          }
        }
        UiUtilsCommon.TrySetFocusOnRootVisual();
        SaveStoryboard.Begin();
        // Starts the save animation, then hands saving to the unit itself.
        currentSubscriptionUnit.SaveTry();
      }
    }


    /// <summary>
    /// The unit travels in the dialog's Tag. Confirming saves it; any other result reverts its
    /// edits, so a declined rename also drops any other pending changes of that unit.
    /// </summary>
    private static void SaveGroupChildWindowClosed(object sender, EventArgs e) {
      ChildWindow childWindow = (ChildWindow) sender;
      SubscriptionUnit subscriptionUnit = (SubscriptionUnit) childWindow.Tag;
      if (childWindow.DialogResult.GetValueOrDefault() &&
          childWindow.DialogResult != null) {
        subscriptionUnit.SaveTry();
      } else {
        subscriptionUnit.CleareChanges();
      }
    }

    #endregion

    #region Delete 

    /// <summary>
    /// Refuses to delete while the current unit has unsaved edits, an empty selection, or a
    /// selection that includes the signed-in user's own abonent.
    /// </summary>
    private void DeleteButton_Click(object sender, RoutedEventArgs e) {
      if (NotSavingProcessed())
        return;

      IEnumerable<HierarhyObjectBase> selectedItems = HierarhyObjectBase.GetSelectedDataObjectsFromTreeView(OrgTreeView);
      if (selectedItems.Count() == 0) {
        GlobalInformer.ShowMessage("Ничего не выбрано");
        return;
      }

      User currentUser = Authentication.Current.CurrentUser;
      // Casts every selected item to SubscriptionUnit and compares its Id with the user's
      // AbonentId.
      bool isCircularDelete = selectedItems.Any(hierarhyObject => ((SubscriptionUnit) hierarhyObject).Id == currentUser.AbonentId);
      if (isCircularDelete) {
        GlobalInformer.ShowMessage("Вы не можете удалить сами себе");
        return;
      }
      UiUtilsCommon.TrySetFocusOnRootVisual();
      DeleteStoryboard.Begin();
      AskForDelete(selectedItems);
    }

    /// <summary>
    /// Returns true, after opening the discard dialog, only when a unit is selected and has
    /// changes. Callers must then stop. Example: a selected abonent with an edited name returns
    /// true and the delete, add, search or export aborts; no selection returns false.
    /// </summary>
    private bool NotSavingProcessed() {
      SubscriptionUnit subscriptionUnit = GetCurrentDetailedSubscriptionUnit();
      bool notSavingProcessedReturnedValue = false;
      if (subscriptionUnit != null) {
        if (subscriptionUnit.IsChanged) {
          ShowNotSavedChildWindow();
          notSavingProcessedReturnedValue = true;
        }
      }
      return notSavingProcessedReturnedValue;
    }

    /// <summary>
    /// The Closed handler captures selectedItems directly. On confirmation, the manager gets the
    /// units plus AddNotLinkedPhonesInListBox as its view callback, whose effect here is to prepend
    /// phones to the unlinked list.
    /// </summary>
    private void AskForDelete(IEnumerable<HierarhyObjectBase> selectedItems) {
      ChildWindowEldaVo askForDeleteChildWindow 
        = new ChildWindowEldaVo { Content = "Удалить выбранное?", Tag = selectedItems };
      askForDeleteChildWindow.Closed += (sender, e) => {
        ChildWindow childWindow = (ChildWindow)sender;
        //Естественное поведения для диалога, это bool?
        if (childWindow.DialogResult.GetValueOrDefault() &&
          childWindow.DialogResult != null) {
          _subscriptionUnitManager
            .DeleteTry(new SubscriptionUnit.Manager.DeleteOrgUnitState {
              UnitsForDelete = selectedItems,
              ViewAction = AddNotLinkedPhonesInListBox
            });
        }
      };
      askForDeleteChildWindow.Show();

    }

    #endregion

    #region Utils(Part of SaveUnitButton_Click)

    /// <summary>
    /// The tree's SelectedValue is the unit shown in the detail pane; null when nothing is
    /// selected.
    /// </summary>
    private SubscriptionUnit GetCurrentDetailedSubscriptionUnit() {
      SubscriptionUnit subscriptionUnit = (SubscriptionUnit) OrgTreeView.SelectedValue;
      return subscriptionUnit;
    }

    /// <summary>
    /// When a failed save concerns the unit still selected, its edits are kept so the user can
    /// retry. Otherwise they are reverted and the user is told which unit's changes were discarded.
    /// </summary>
    internal static void SetUiOnFailureSave(SubscriptionUnit subscriptionUnit) {
      if (SubscriptionLayoutUiAccessor.OrgTreeViewStatic.SelectedValue == subscriptionUnit) {
        return;
      }

      subscriptionUnit.CleareChanges();

      GlobalInformer.ShowMessage(
        string.Format("Изменения в \"{0}\" отброшены, т.к. сохранение не удалось, а вы в данных момент не редактируете этот элемент.", subscriptionUnit.Name));
    }

    #endregion

    #region popup menu

    /// <summary>
    /// Close delay for the add menu: leaving the button or popup starts it and entering either
    /// stops it, so moving from the button into the popup within 300 ms keeps the menu open.
    /// </summary>
    private readonly DispatcherTimer _closeAddMenuPopupTimer
      = new DispatcherTimer {
        Interval = TimeSpan.FromMilliseconds(300)
      };

    private void InitTimerForPopupInCtor() {
      _closeAddMenuPopupTimer.Tick += AddPopupTimerTick;

      AddButton.MouseEnter += Add_MouseEnter;
      AddButton.MouseLeave += Add_MouseLeave;

      AddPopupRootLayout.MouseEnter += Add_MouseEnter;
      AddPopupRootLayout.MouseLeave += Add_MouseLeave;
    }

    private void Add_MouseEnter(object sender, MouseEventArgs e) {
      _closeAddMenuPopupTimer.Stop();
    }

    /// <summary>
    /// Fires once per leave: the timer stops itself before closing the popup.
    /// </summary>
    private void AddPopupTimerTick(object sender, EventArgs e) {
      _closeAddMenuPopupTimer.Stop();
      AddPopup.IsOpen = false;
    }

    private void Add_MouseLeave(object sender, MouseEventArgs e) {
      _closeAddMenuPopupTimer.Start();
    }

    /// <summary>
    /// Toggles the menu, so a second click closes it without waiting for the timer.
    /// </summary>
    private void AddButton_Click(object sender, RoutedEventArgs e) {
      AddPopup.IsOpen = !AddPopup.IsOpen;
      UiUtilsCommon.TrySetFocusOnRootVisual();
    }

    #endregion

    #region add items

    private void AddGtoup_Click(object sender, RoutedEventArgs e) {
      ManageAddAction(SubscriptionUnit.Manager.AddMode.AddGroup);
    }

    private void AddAbonent_Click(object sender, RoutedEventArgs e) {
      ManageAddAction(SubscriptionUnit.Manager.AddMode.AddAbonent);
    }

    /// <summary>
    /// Closes the menu first, then refuses to add while unsaved edits exist or before the tree is
    /// bound. The new unit's parent is the current selection, or null when nothing is selected.
    /// </summary>
    private void ManageAddAction(SubscriptionUnit.Manager.AddMode addType) {
      AddPopup.IsOpen = false;
      if (NotSavingProcessed())
        return;
      UiUtilsCommon.TrySetFocusOnRootVisual();
      if (_isOrgTreeViewBindDone) {
        _subscriptionUnitManager.AddSubscriptionUnit(new SubscriptionUnit.Manager.AddOrgUnitState { 
          ParentUnitOrNull = GetCurrentDetailedSubscriptionUnit(),
          AddNewOrgUnitActionInView = SelectSubscriptionUnit,
          AddType = addType
        });
      } else {
        GlobalInformer.ShowMessage("Дерево Организации еще не заполнено!");
      }
    }

    /// <summary>
    /// Selects a unit in the tree by climbing from it to the root through GetParent. Once selected,
    /// it focuses the group-name box for groups or the full-name box for abonents, selecting any
    /// existing text so typing replaces it.
    /// </summary>
    private void SelectSubscriptionUnit(SubscriptionUnit unitForSelect) {
      new TreeViewSingleActionManager(
        OrgTreeView,
        null,
        unitForSelect, 
        dataItem => {
          SubscriptionUnit subscriptionUnit = (SubscriptionUnit)dataItem;
          return subscriptionUnit.GetParent();
        }) {
        DoneAction = startElement => {
          if (startElement is SubscriptionUnit) {
            SubscriptionUnit unit = (SubscriptionUnit)startElement;
            if (unit.IsGroup) {
              GroupNameTextBox.Focus();
              if (!string.IsNullOrEmpty(GroupNameTextBox.Text)) {
                GroupNameTextBox.Select(0, GroupNameTextBox.Text.Length);
              }
            } else {
              FioTextBox.Focus();
              if (!string.IsNullOrEmpty(FioTextBox.Text)) {
                FioTextBox.Select(0, FioTextBox.Text.Length);
              }
            }
          }
        }
      }.Action__SelectTreeViewItemByDataItem();
    }

    #endregion

    #region Phones&Compensations manipulation

    /// <summary>
    /// Carries the compensation and the grid collection it should be removed from through a
    /// dialog's Tag. Being a struct, it is boxed there and unboxed on close.
    /// </summary>
    private struct CompensationsRemoveState {
      public Compensation Compensation { get; set; }
      public ObservableCollection<Compensation> Compensations { get; set; }
    }

    /// <summary>
    /// The clicked button's DataContext is the row's phone. Both a phone and a selected unit are
    /// required before the unlink dialog is shown.
    /// </summary>
    private void RemovePhoneFromAbonentButton_Click(object sender, RoutedEventArgs e) {
      Button currentDeleteCompensationButton = (Button)sender;
      Phone phone = currentDeleteCompensationButton.DataContext as Phone;
      SubscriptionUnit subscriptionUnit = GetCurrentDetailedSubscriptionUnit();
      if (subscriptionUnit != null && phone != null) {
        AskForRemovePhoneFromAbonent(new SubscriptionUnit.DeletePhoneState {
          Phone = phone,
          AddNotLinkedPhoneInView = AddNotLinkedPhonesInListBox,
          TargetSubscriptionUnit = subscriptionUnit
        });
      } else {
        GlobalInformer.ShowMessage("Ничего не выбрано");
      }
    }

    private static void AskForRemovePhoneFromAbonent(SubscriptionUnit.DeletePhoneState deletePhoneState) {
      ChildWindowEldaVo childWindowEldaVo = new ChildWindowEldaVo { Content = "Отвязать телефон от абонента?" };
      childWindowEldaVo.Closed += AskForRemovePhoneFromAbonentChildWindowClosed;
      childWindowEldaVo.Tag = deletePhoneState;
      childWindowEldaVo.Show();
    }

    /// <summary>
    /// Only a confirmed dialog unlinks; the state built at click time, taken from Tag, names both
    /// the phone and the owning unit.
    /// </summary>
    private static void AskForRemovePhoneFromAbonentChildWindowClosed(object sender, EventArgs e) {
      ChildWindow childWindow = (ChildWindow)sender;
      if (childWindow.DialogResult.GetValueOrDefault() &&
          childWindow.DialogResult != null) {
        SubscriptionUnit.DeletePhoneState deletePhoneState
          = (SubscriptionUnit.DeletePhoneState)childWindow.Tag;
        deletePhoneState.TargetSubscriptionUnit.DeletePhoneTry(deletePhoneState);
      }
    }

    /// <summary>
    /// Walking backwards while inserting at index 0 keeps the incoming order at the top of the
    /// list. Example: existing [X] plus [A, B, C] inserts C, B, then A, giving [A, B, C, X]. The
    /// view is then rebuilt over the updated list.
    /// </summary>
    private void AddNotLinkedPhonesInListBox(ObservableCollection<Phone> phones) {
      for (int index = phones.Count - 1; 0 <= index; index--) {
        Phone unlinkedPhon = phones[index];
        _notLinkedPhonesDataGridItemsSource.Insert(0, unlinkedPhon);
      }
      NotLinkedPhonesDataGrid.ItemsSource = new PagedCollectionView(_notLinkedPhonesDataGridItemsSource);
    }

    /// <summary>
    /// Removes from whatever collection the compensations grid currently shows, captured at click
    /// time rather than when the dialog closes.
    /// </summary>
    private void RemoveCompensationFromPhoneButton_Click(object sender, RoutedEventArgs e) {
      Button currentDeleteCompensationButton = (Button)sender;
      Compensation compensation = currentDeleteCompensationButton.DataContext as Compensation;
      if (compensation != null) {
        AskForRemoveCompensationFromPhone(new CompensationsRemoveState {
          Compensation = compensation,
          Compensations = CompensationsDataGrid.ItemsSource as ObservableCollection<Compensation>
        });
      } else {
        GlobalInformer.ShowMessage("Ничего не выбрано");
      }
    }

    private static void AskForRemoveCompensationFromPhone(CompensationsRemoveState compensationsRemoveState) {
      ChildWindowEldaVo childWindowEldaVo = new ChildWindowEldaVo { Content = "Отвязать лимит от телефона?" };
      childWindowEldaVo.Closed += AskForRemoveCompensationChildWindowClosed;
      childWindowEldaVo.Tag = compensationsRemoveState;
      childWindowEldaVo.Show();
    }

    private static void AskForRemoveCompensationChildWindowClosed(object sender, EventArgs e) {
      ChildWindow childWindow = (ChildWindow)sender;
      if (childWindow.DialogResult.GetValueOrDefault() &&
          childWindow.DialogResult != null) {
        CompensationsRemoveState compensationsRemoveState 
          = (CompensationsRemoveState)childWindow.Tag;
        CompensationsRemoveTry(compensationsRemoveState);
      }
    }

    /// <summary>
    /// The service returns a bool; true removes the compensation from the captured grid collection.
    /// False opens an error window, and a service-level error only shows a message, leaving the
    /// grid unchanged in both cases.
    /// </summary>
    private static void CompensationsRemoveTry(CompensationsRemoveState compensationsRemoveState) {
      SubscriptionServiceClient.ProcessCompensationsRemove(
        new ServiceData<SubscriptionServiceClient, CompensationsRemoveCompletedEventArgs> {
          ServiceInvokeAction =
            subscriptionClient =>
            subscriptionClient.CompensationsRemoveAsync(compensationsRemoveState.Compensation),
          BusinessOkAction = okArgs => {
            if (okArgs.Result.DataOrNullOrDefValue) {
              compensationsRemoveState.Compensations.Remove(compensationsRemoveState.Compensation);
            } else {
              ChildWindowMediator.Show("Ошибка при удалении", ChildWindowMediator.HideOkButton.Hide);
            }
          },
          BusinessErrorAction = businessErrorArgs => GlobalInformer.ShowMessage("Ошибка при удалении")
        });
    }

    #endregion

    #region multidrap manipulation

    // Executes when the user drops an item on the drop target.
    private void OrgTreeViewDragDropTarget_Drop(object sender, Microsoft.Windows.DragEventArgs e) {
      // 2 handled. Иначе MultyDragManager начинает тоже обрабатывать сообщение об окончании драг-дроп.
      // чтобы не летели эксепшены
      e.Effects = Microsoft.Windows.DragDropEffects.None;
      // The drop target is the data item under the pointer; drops outside any unit, where the
      // DataContext is null, are ignored.
      e.Handled = true;

      FrameworkElement targetTarget = (FrameworkElement)e.OriginalSource;
      SubscriptionUnit targetUnit = (SubscriptionUnit) targetTarget.DataContext;
      if (targetUnit == null)
        return;

      // Get the Data from them/it. I'll pick the first format.
      Microsoft.Windows.IDataObject dataObject = e.Data;
      // Only the first data format offered by the drag is read.
      object untypedData = dataObject.GetData(e.Data.GetFormats().First());
      SelectionCollection selectionCollectionData = untypedData as SelectionCollection;
      if (selectionCollectionData != null) {
        // A SelectionCollection counts as a phone drop only when its first item is a Phone; any
        // non-phone items after it are filtered out by OfType.
        object item = selectionCollectionData.First().Item;
        if (item is Phone) {
          //Gets the phone only
          List<Phone> phones = (from selection in selectionCollectionData select selection.Item).OfType<Phone>().ToList();
          ObservableCollection<Phone> phonesForPast = new ObservableCollection<Phone>();
          foreach (Phone phone in phones) {
            phonesForPast.Add(phone);
          }
          AddPhonesToAbonent(targetUnit, phonesForPast);
        }
      } else {
        // Otherwise the data is taken as tree items being moved. Dropping onto one of the moved
        // units cancels silently, and an abonent target rejects any group among them.
        IEnumerable<HierarhyObjectBase> itemsToBeMoved = untypedData as IEnumerable<HierarhyObjectBase>;
        if (itemsToBeMoved != null) {
          if (itemsToBeMoved.Count() == 0) {
            GlobalInformer.ShowMessage("Ничего не выбрано");
          } else {
            ObservableCollection<SubscriptionUnit> childUnitsForInsertObsColl 
              = new ObservableCollection<SubscriptionUnit>();
            foreach (HierarhyObjectBase hierarhyObjectBase in itemsToBeMoved) {
              childUnitsForInsertObsColl.Add((SubscriptionUnit) hierarhyObjectBase);
            }
            //Не надо перемещать в себя.
            if (childUnitsForInsertObsColl.Any(insertUnit => targetUnit.Id == insertUnit.Id))
              return;
            //Абоненту нельзя в себя псиюючить скомопироный объект
            bool isCanCopy = true;
            if (targetUnit.IsAbonent) {
              isCanCopy = !childUnitsForInsertObsColl.Any(insertUnit => insertUnit.IsGroup);
            }
            if (!isCanCopy) {
              GlobalInformer.ShowMessage("Группа не может быть потомком абонента. Перенос отменен.");
              return;
            }
            SubscriptionUnit parentUnit = targetUnit;
            parentUnit.AddChildsTry(
              new SubscriptionUnit.AddToChildTryState {
                ChildUnits = childUnitsForInsertObsColl,
                ParentUnit = targetUnit,
                ViewLockAction = OrgTreeViewLockerSwitchOn,
                ViewUnlockAction = OrgTreeViewLockerSwitchOff,
                ViewSuccessDoneAction = addToChildTryState => {
                  // After a successful move, the target's container is expanded together with its
                  // ancestor path so the moved units are visible.
                  TreeViewItem targetTreeViewItem = OrgTreeView.GetContainerFromItem(addToChildTryState.ParentUnit);
                  targetTreeViewItem.IsExpanded = true;
                  targetTreeViewItem.ExpandPath();
                }
              });
          }
        }
      }
    }

    /// <summary>
    /// Only abonents receive phones; a group target is ignored without a message. The tree is
    /// locked while the request runs and unlocked through the passed actions.
    /// </summary>
    private void AddPhonesToAbonent(SubscriptionUnit targetUnit, ObservableCollection<Phone> phonesForPast) {
      if (targetUnit.IsAbonent) {
        SubscriptionUnit targetTreeUnit = targetUnit;
        targetTreeUnit.AddPhoneLinksTry(
          new SubscriptionUnit.UserPhoneLinksSetTryState {
            PhonesForPastInTarget = phonesForPast,
            TargetUnit = targetUnit,
            ViewLockAction = OrgTreeViewLockerSwitchOn,
            ViewUnlockAction = OrgTreeViewLockerSwitchOff,
            ViewSuccessDoneAction = userPhoneLinksSetTryState => {
              // Each phone is inserted at index 0, so several phones end up in reverse drop order.
              // Example: dropping [P1, P2] makes the list start P2, P1.
              foreach (Phone phoneForPast in userPhoneLinksSetTryState.PhonesForPastInTarget) {
                userPhoneLinksSetTryState.TargetUnit.Phones.Insert(0, phoneForPast);
              }
              PagedCollectionView notLinkedPhonesCollectionView = NotLinkedPhonesDataGrid.ItemsSource as PagedCollectionView;
              // Pending grid edits are committed first, since the collection view does not allow
              // Remove while an edit transaction is open.
              notLinkedPhonesCollectionView.CommitEdit();
              foreach (Phone phoneForPast in userPhoneLinksSetTryState.PhonesForPastInTarget) {
                notLinkedPhonesCollectionView.Remove(phoneForPast);
              }
              // Reselects the target abonent so the detail pane shows its new phones.
              new TreeViewSingleActionManager(
                OrgTreeView,
                null,
                userPhoneLinksSetTryState.TargetUnit,
                dataItem => {
                  SubscriptionUnit subscriptionUnit = (SubscriptionUnit)dataItem;
                  return subscriptionUnit.GetParent();
                }).Action__SelectTreeViewItemByDataItem();
            }
          });
      }
    }

    #endregion

    #region export

    private void ExportButton_Click(object sender, RoutedEventArgs e) {
      if (NotSavingProcessed())
        return;
    }

    #endregion

    #region search

    private void SearchButton_Click(object sender, RoutedEventArgs e) {
      SearchProcess();
    }

    /// <summary>
    /// Enter moves focus to the search button before searching, taking it off the text box.
    /// </summary>
    private void SearchTextBox_KeyUp(object sender, KeyEventArgs e) {
      if (e.Key == Key.Enter) {
        SearchButton.Focus();
        SearchProcess();
      }
    }

    /// <summary>
    /// Searching requires a bound tree and no unsaved edits, since selecting the result changes the
    /// current unit.
    /// </summary>
    private void SearchProcess() {
      if (!_isOrgTreeViewBindDone) {
        GlobalInformer.ShowMessage("Дерево Организации еще не заполнено!");
        return;
      }

      if (NotSavingProcessed())
        return;

      ShowSearchResult();
    }

    /// <summary>
    /// The text is lower-cased before matching. No match leaves the selection unchanged and shows
    /// nothing.
    /// </summary>
    private void ShowSearchResult() {
      string preparedSearchString = SearchTextBox.Text.ToLower();
      SubscriptionUnit foundOrgUnit = _subscriptionUnitManager.GetSearchResult(preparedSearchString);
      if (foundOrgUnit == null)
        return;

      new TreeViewSingleActionManager(
        OrgTreeView,
        null,
        foundOrgUnit,
        dataItem => {
          SubscriptionUnit subscriptionUnit = (SubscriptionUnit)dataItem;
          return subscriptionUnit.GetParent();
        }).Action__SelectTreeViewItemByDataItem();
    }

    #endregion

    #region AbonentsAutoCompleteBox

    /// <summary>
    /// The items source is a deferred LINQ query over the manager's dictionary, so abonents in the
    /// dictionary at enumeration time are offered; groups are excluded.
    /// </summary>
    private void abonentsAutoCompleteBox_Loaded(object sender, RoutedEventArgs e) {
      AutoCompleteBox acb = sender as AutoCompleteBox;
      acb.ItemsSource = _subscriptionUnitManager.SubscriptionUnitDict
        .Where(keyVal => keyVal.Value.IsAbonent)
        .Select( keyVal => keyVal.Value);
      acb.Populated += CompleteBoxPopulated;
      acb.SelectionChanged += AbonentsAutoCompleteBox_SelectionChanged;
    }

    /// <summary>
    /// Clearing Tag after each population lets the next selection be accepted.
    /// </summary>
    private static void CompleteBoxPopulated(object sender, PopulatedEventArgs e) {
      AutoCompleteBox acb = sender as AutoCompleteBox;
      acb.Tag = null;
    }

    private static void AbonentsAutoCompleteBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
      CorrectStateAndDoWorkOnAutoCompleteBoxSelectionChanged(sender);
    }

    /// <summary>
    /// After a population, the first selection is stored in Tag; later selections that differ from
    /// it are reverted to it until the next population. Example: populate, pick A (stored), then a
    /// change to B is set back to A.
    /// </summary>
    private static void CorrectStateAndDoWorkOnAutoCompleteBoxSelectionChanged(object sender) {
      AutoCompleteBox acb = sender as AutoCompleteBox;
      if (acb.Tag == null) {
        acb.Tag = acb.SelectedItem;
      } else {
        if (acb.SelectedItem != acb.Tag) {
          acb.SelectedItem = acb.Tag;
          return;
        }
      }
    }

    #endregion

    #region unusedPhones

    private void moveUnusedPhoneButton_Click(object sender, RoutedEventArgs e) {
      Button moveUnusedPhone = sender as Button;
      Phone phone = moveUnusedPhone.DataContext as Phone;
      // The abonent box is looked up by name from the button's parent, so the button and box must
      // share that parent's name scope, for example within the same row template.
      AutoCompleteBox abonenAutoCompleteBox = (moveUnusedPhone.Parent as FrameworkElement).FindName("AbonentsAutoCompleteBox") as AutoCompleteBox;
      SubscriptionUnit targetUnit = abonenAutoCompleteBox.SelectedItem as SubscriptionUnit;
      if (targetUnit == null) {
        GlobalInformer.ShowMessage("Выберите абонента!");
        return;
      } else if (!targetUnit.IsAbonent) {
        GlobalInformer.ShowMessage("Ошибка! Группы не должны попадать в список выбора.");
        return;
      }

      // Reuses the drag-drop path with a one-phone list, so the same abonent-only rule, locking
      // and view updates apply.
      ObservableCollection<Phone> phonesForPast = new ObservableCollection<Phone> { phone };
      AddPhonesToAbonent(targetUnit, phonesForPast);
    }

    #endregion
  }
}
