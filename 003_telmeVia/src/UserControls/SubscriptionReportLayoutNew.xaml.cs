/*
 * Builds a subscriber report screen. The user picks a group from either a department tree or an
 * account-group tree, may narrow it to one subscriber and one service, chooses a start and end
 * billing period and the report columns, then requests the report. The constructor starts the
 * loads of both trees and of the period list and builds the default column lists. Service-client
 * callbacks fill the controls when data arrives. Wherever both trees are read, a department
 * selection wins over an account-group selection, and switching trees clears the other tree's
 * selection. Report rows are wrapped as BindObject items in a paged grid, and that grid's source
 * feeds the bar chart and the tab-separated export; the rendered chart feeds the JPEG export.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Collections.ObjectModel;
using System.Windows.Browser;
using System.Windows.Media.Imaging;
using CrossCompileSharing.Data;
using FluxJpeg.Core;
using FluxJpeg.Core.Encoder;
using telmeVia.AccGroupReportService;
using telmeVia.CustomControls;
using telmeVia.Data;
using telmeVia.GroupReportService;
using telmeVia.ReportByEmpService;
using telmeVia.ServiceReportService;
using telmeVia.SubscriberReportService;
using telmeVia.PeriodReportService;
using telmeVia.UiUtils;
using System.Windows.Data;

#endregion

namespace telmeVia.UserControls
{
    public partial class SubscriptionReportLayoutNew : UserControl
    {
        #region Private variables
        /// <summary>
        /// Columns the user can still add, shown by AvailableColumnList. GetDefaultColumns replaces
        /// this collection rather than clearing it, so every list bound to it must be rebound after
        /// that call.
        /// </summary>
        private ObservableCollection<ColumnUnit> ColumnAvailable; // Доступные колонки
        /// <summary>
        /// Columns sent to the report service, in list order. Each ColumnName becomes a dictionary
        /// key and its ColumnLabel the value. Their default labels use the same text that
        /// ChartDisplay looks for among the report's column names.
        /// </summary>
        private ObservableCollection<ColumnUnit> ColumnSelected; // Выбранные колонки
        #endregion

        //Конструктор
        public SubscriptionReportLayoutNew()
        {
            //Инитит компоненты
            InitializeComponent();
            //Вставка в выпадающие деревья групп и аккаунтов значения из БД
            GetTreeData();                  //Получает данные групп из БД
            // These service loads are only started here, so the trees and period boxes stay empty
            // until their success callbacks run. The column lists below are built synchronously
            // and can be bound at once.
            GetAccountTreeData();           //Получает данные групп виртуальных аккаунтов из БД
            //Вставка в комбобоксы периодов значения из БД
            GetPeriodsData();               //Получает данные периодов  из БД
            //Вставка в листы колонок значений по умолчанию
            GetDefaultColumns();            //Заполняет колонки значениями по умолчанию
            // Binding must follow GetDefaultColumns, because that method creates both collections;
            // binding earlier would hand the lists null sources.
            AvailableColumnList.ItemsSource = ColumnAvailable;  // Чтение доступных колонок
            SelectedColumnList.ItemsSource = ColumnSelected;    // Чтение выбранных колонок
        }
        #region Get Account Tree View
        /// <summary>
        /// Loads the account groups. On a non-empty result it builds the account tree. On an empty
        /// result or a service error it only shows a message, and the tree keeps whatever source it
        /// had before.
        /// </summary>
        private void GetAccountTreeData()
        {
            // ServiceData pairs the call to start with the handlers for a business success and a
            // business error. The success handler reads Count from DataOrNullOrDefValue, so it
            // expects a collection there.
            AccGroupReportServiceClient.ProcessGetAccGroupsReport(
                new ServiceData<AccGroupReportServiceClient, GetAccGroupsReportCompletedEventArgs>()
                {
                    //Выполняется запрос к БД: "получить lic_groups"
                    ServiceInvokeAction = serviceClient => serviceClient.GetAccGroupsReportAsync(),
                    BusinessOkAction = okArgs =>
                    {
                        //Результат вставляется в переменную "dataAccGroups"
                        ServiceResult<ObservableCollection<GroupReport>> dataAccGroups = okArgs.Result;
                        //Если нет данных, то об этом сообщается
                        if (dataAccGroups.DataOrNullOrDefValue.Count == 0)
                        {
                            GlobalInformer.ShowMessage("Нет данных о группах абонентов");
                        }
                        else
                        {
                            //Иначе список lic_groups формируется в "одно дерево"
                            fillAccGroupTree(dataAccGroups.DataOrNullOrDefValue);
                        }
                    },
                    BusinessErrorAction = businessErrorArgs =>
                    {
                        //Если данные не пришли, то выдать сообщение об ошибке
                        GlobalInformer.ShowMessage("Невозможно загрузить группы");
                    }
                }
                );
        }
        //Выполняется при получении дерева групп с сервера
        public void fillAccGroupTree(ObservableCollection<GroupReport> accGroups)
        {
            //Получаем список групп, который пришел с сервера
            ObservableCollection<GroupReport> dataGroups = accGroups;
            //Формируем дерево групп со списка, приделяем к главному
            ObservableCollection<GroupUnit> currTreeModel = GroupUnit.generateTree(dataGroups);
            // Unlike fillGroupTree, nothing is preselected here. The first account group is
            // selected only when the user switches to this tree in SwitchToAcc.
            AccGroupTreeView.ItemsSource = currTreeModel;
        }
        //Переключает на дерево групп
        private void SwitchToDep(object sender, RoutedEventArgs e)
        {
            //1. Скрывается дерево виртуальных аккаунтов
            TreeViewScrollViewer.Visibility = Visibility.Visible;
            // Only one tree and its matching name box are visible at a time. The text boxes follow
            // the tree so the header shows which kind of group is being chosen.
            AccTreeViewScrollViewer.Visibility = Visibility.Collapsed;
            AccGroupNameTextBox.Visibility = Visibility.Collapsed;
            GroupNameTextBox.Visibility = Visibility.Visible;
            // Selecting the first department root gives that tree a selection, which the later
            // handlers check before the account tree. The item container may not have been
            // generated yet, so a null container just skips the selection.
            if (GroupTreeView.Items.Count > 0)
            {
                TreeViewItem item = GroupTreeView.GetContainerFromItem(GroupTreeView.Items[0]);
                if (item != null)
                    item.IsSelected = true;
            }
            // Dropping the account tree's selection keeps at most one tree selected. Otherwise
            // SelectSubscriber and GenerateButton_Click would still prefer the department group,
            // but a stale account selection could come back into play later.
            TreeViewItem item2 = AccGroupTreeView.GetContainerFromItem(AccGroupTreeView.SelectedItem);
            if (item2 != null) item2.IsSelected = false;
        }
        /// <summary>
        /// A subscriber chosen earlier belongs to the previous group, so a new account-group
        /// selection drops the grid selection, disables deletion and shows the placeholder text box
        /// again. A null selection, such as after SwitchToDep deselects this tree, changes nothing.
        /// </summary>
        private void SelectedAccGroup_Change(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The cast expects tree items of type GroupUnit, which is the type
            // GroupUnit.generateTree produces for ItemsSource.
            var currentSelectedAccGroup = (GroupUnit)AccGroupTreeView.SelectedItem;
            if (currentSelectedAccGroup != null)
            {

                SubscriberTextBox.Visibility = Visibility.Collapsed;
                SubscriberDefTextBox.Visibility = Visibility.Visible;
                SubsOfGroupDataGrid.SelectedItem = null;
                SubscriberHyperlinkDelete.IsEnabled = false;
            }
        }
        #endregion
        #region Get Tree View
        /// <summary>
        /// Loads the department groups. It has the same success, empty and error handling as
        /// GetAccountTreeData, but the success path also preselects the first root in
        /// fillGroupTree.
        /// </summary>
        private void GetTreeData()
        {
            GroupReportServiceClient.ProcessGetGroupsReport(
                new ServiceData<GroupReportServiceClient, GetGroupsReportCompletedEventArgs>()
                {
                    //Выполняется запрос к БД: "получить groups"
                    ServiceInvokeAction = serviceClient => serviceClient.GetGroupsReportAsync(true),
                    BusinessOkAction = okArgs =>
                    {
                        //Результат вставляется в переменную "dataGroups"
                        ServiceResult<ObservableCollection<GroupReport>> dataGroups = okArgs.Result;
                        //Если нет данных, то об этом сообщается
                        if (dataGroups.DataOrNullOrDefValue.Count == 0)
                        {
                            GlobalInformer.ShowMessage("Нет данных о группах абонентов");
                        }
                        else
                        {
                            //Иначе список groups формируется в "одно дерево"
                            fillGroupTree(dataGroups.DataOrNullOrDefValue);
                        }
                    },
                    BusinessErrorAction = businessErrorArgs =>
                    {
                        //Если данные не пришли, то выдать сообщение об ошибке
                        GlobalInformer.ShowMessage("Невозможно загрузить группы");
                    }
                }
                );
        }
        //Переключает на дерево групп аккаунтов
        private void SwitchToAcc(object sender, RoutedEventArgs e)
        {
            //1. Скрывается дерево филиальных групп 
            AccTreeViewScrollViewer.Visibility = Visibility.Visible;
            // Mirror of SwitchToDep, with the roles of the two trees swapped.
            TreeViewScrollViewer.Visibility = Visibility.Collapsed;
            GroupNameTextBox.Visibility = Visibility.Collapsed;
            AccGroupNameTextBox.Visibility = Visibility.Visible;
            // The account tree has only just been made visible. UpdateLayout runs layout now so
            // that item containers can exist before GetContainerFromItem looks up the first item.
            AccGroupTreeView.UpdateLayout();
            if (AccGroupTreeView.Items.Count > 0)
            {
                TreeViewItem item = AccGroupTreeView.GetContainerFromItem(AccGroupTreeView.Items[0]);
                if (item != null)
                    item.IsSelected = true;
            }
            // Clears the department selection so that the account group becomes the one every
            // later handler uses, since they check the department tree first.
            TreeViewItem item2 = GroupTreeView.GetContainerFromItem(GroupTreeView.SelectedItem);
            if (item2 != null) item2.IsSelected = false;
        }
        //Выполняется при получении дерева групп с сервера
        public void fillGroupTree(ObservableCollection<GroupReport> groups)
        {
            //Получаем список групп, который пришел с сервера
            ObservableCollection<GroupReport> dataGroups = groups;
            //Формируем дерево групп со списка, приделяем к главному
            ObservableCollection<GroupUnit> currTreeModel = GroupUnit.generateTree(dataGroups);
            // After rebinding, UpdateLayout lets the tree create containers so the first root can
            // be selected at once. This default selection lets a report be generated without the
            // user touching a tree.
            GroupTreeView.ItemsSource = currTreeModel;
            GroupTreeView.UpdateLayout();
            if (GroupTreeView.Items.Count > 0)
            {
                TreeViewItem item = GroupTreeView.GetContainerFromItem(GroupTreeView.Items[0]);
                if (item != null)
                    item.IsSelected = true;
            }
        }
        /// <summary>
        /// Same reset as SelectedAccGroup_Change: a new department group invalidates any subscriber
        /// selected from the previous group's list.
        /// </summary>
        private void SelectedGroup_Change(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            var currentSelectedGroup = (GroupUnit)GroupTreeView.SelectedItem;
            if (currentSelectedGroup != null)
            {

                SubscriberTextBox.Visibility = Visibility.Collapsed;
                SubscriberDefTextBox.Visibility = Visibility.Visible;
                SubsOfGroupDataGrid.SelectedItem = null;
                SubscriberHyperlinkDelete.IsEnabled = false;
            }

        }
        #endregion
        //Если пользователь нажал "Выбрать группу"
        private void SelectGroupName(object sender, RoutedEventArgs e)
        {
            // Reopens the tree that matches the current choice: the department tree if it has a
            // selection, otherwise the account tree, even when that tree has no selection either.
            var currentSelectedGroup = (GroupUnit)GroupTreeView.SelectedItem;
            var currentAccSelectedGroup = (GroupUnit)AccGroupTreeView.SelectedItem;
            if (currentSelectedGroup != null)
            {
                // 2.1 Закрывается дерево виртуальных аккаунтов
                TreeViewScrollViewer.Visibility = Visibility.Visible;
                AccTreeViewScrollViewer.Visibility = Visibility.Collapsed;
            }
            else
            {
                TreeViewScrollViewer.Visibility = Visibility.Collapsed;
                AccTreeViewScrollViewer.Visibility = Visibility.Visible;
            }
            // 2.3 Закрывается дерево абонентов
            SubscribersScrollViewer.Visibility = Visibility.Collapsed;
        }
        //Если пользователь нажал "Выбрать абонента"
        private void SelectSubscriber(object sender, RoutedEventArgs e)
        {
            //Дерево предыдущих абонентов сносится
            SubsOfGroupDataGrid.ItemsSource = null;
            // Re-enables the group link so the user can go back from the subscriber list to the
            // group tree.
            GroupNameHyperlink.IsEnabled = true;
            // 1. Закрываем дерево выбора группы
            SubscribersScrollViewer.Visibility = Visibility.Visible;
            // Both trees are hidden while the subscriber list is open; SelectGroupName or
            // DeleteSubscriber brings the right one back.
            TreeViewScrollViewer.Visibility = Visibility.Collapsed;
            AccTreeViewScrollViewer.Visibility = Visibility.Collapsed;
            // 2. Обработка для сервера
            SubscriberDefTextBox.Visibility = Visibility.Collapsed;
            SubscriberTextBox.Visibility = Visibility.Visible;
            // The department selection wins when both trees have one. A department group is sent
            // as its GroupId with accGroupID left at its initial value. An account group is sent
            // by its GroupName, not an id, with depGroupID left null.
            var currentSelectedGroup = (GroupUnit)GroupTreeView.SelectedItem;
            var currentSelectedAccGroup = (GroupUnit)AccGroupTreeView.SelectedItem;
            if (currentSelectedGroup != null || currentSelectedAccGroup != null)
            {
                // 3. Получаем выбранную группу
                long? depGroupID = null;
                String accGroupID = "";
                if (currentSelectedGroup != null) depGroupID = currentSelectedGroup.GroupId;
                else if (currentSelectedAccGroup != null) accGroupID = currentSelectedAccGroup.GroupName;
                // 4. Выгружаем из базы список абонентов и отображаем их в dataGridControl
                GetSubscribers(depGroupID, accGroupID, "");
            } // 2.3.2 Иначе выдаем сообщение в информером
            else
            {
                // The subscriber grid was already cleared above, so with no group selected the
                // list stays empty.
                GlobalInformer.ShowMessage("Не выбрана группа для загрузки абонентов");
            }
        }
        //Если пользователь нажал "Удалить абонента"
        private void DeleteSubscriber(object sender, RoutedEventArgs e)
        {
            //UI
            SubscriberTextBox.Visibility = Visibility.Collapsed;
            // Clearing the grid selection removes the subscriber from the report parameters,
            // because GenerateButton_Click reads SubsOfGroupDataGrid.SelectedItem. The loaded rows
            // stay in the grid.
            SubscriberDefTextBox.Visibility = Visibility.Visible;
            SubsOfGroupDataGrid.SelectedItem = null;
            SubscribersScrollViewer.Visibility = Visibility.Collapsed;
            // Показываем дерево групп
            var currentSelectedGroup = (GroupUnit)GroupTreeView.SelectedItem;
            var currentSelectedAccGroup = (GroupUnit)AccGroupTreeView.SelectedItem;
            // Reopens the tree in the same way as SelectGroupName: the department tree when it has
            // a selection, otherwise the account tree.
            if (currentSelectedGroup != null)
            {
                TreeViewScrollViewer.Visibility = Visibility.Visible;
                AccTreeViewScrollViewer.Visibility = Visibility.Collapsed;
            }
            else
            {
                TreeViewScrollViewer.Visibility = Visibility.Collapsed;
                AccTreeViewScrollViewer.Visibility = Visibility.Visible;
            }

            // !!! Блокируем кнопку
            SubscriberHyperlinkDelete.IsEnabled = false;
        }
        #region Get Subscribers 
        //Запрос абонентов
        private void GetSubscribers(long? depGroupID, String accGroupID, String filter)
        {
            //Заполняется таблица с абонентами выбранной группы, если при получения данных сервер ответил "ОК"
            SubscriberReportServiceClient.ProcessGetSubscribersReport(
                new ServiceData<SubscriberReportServiceClient, GetSubscribersReportCompletedEventArgs>()
                {
                    //Выполняется запрос к БД: "получить абонентов"
                    ServiceInvokeAction = serviceClient => serviceClient.GetSubscribersReportAsync(depGroupID, accGroupID, filter, filter),
                    BusinessOkAction = okArgs =>
                    {
                        //Результат вставляется в переменную "dataSubscribers"
                        ServiceResult<ObservableCollection<SubscriberReport>> dataSubscribers = okArgs.Result;
                        //Если нет данных, то об этом сообщается
                        if (dataSubscribers.DataOrNullOrDefValue.Count == 0)
                        {
                            // When the result is empty, the message depends on okArgs.UserState
                            // compared with the empty string. If they are equal, it reports that
                            // the group has no subscribers; otherwise it reports that nothing
                            // matches the filter.
                            if (okArgs.UserState.Equals(""))
                                GlobalInformer.ShowMessage("В выбранной группе нет абонентов");
                            else
                                GlobalInformer.ShowMessage("По заданному фильтру не найден ни один абонент");
                        }
                        else
                        {
                            //Иначе список абонентов формируется и отображается в таблице
                            fillGridView(dataSubscribers.DataOrNullOrDefValue);
                        }
                    },
                    BusinessErrorAction = businessErrorArgs =>
                    {
                        //Если данные не пришли, то выдать сообщение об ошибке
                        GlobalInformer.ShowMessage("Невозможно загрузить абонентов");
                    }
                }
                );
        }
        /// <summary>
        /// SelectSubscriber clears ItemsSource before requesting, so a group with no subscribers
        /// leaves the grid empty. This method is not called on an empty result, so a filtered
        /// request that finds nothing keeps the previous rows.
        /// </summary>
        public void fillGridView(ObservableCollection<SubscriberReport> subscribers)
        {
            //Справочник абоентов для dataGrid
            SubsOfGroupDataGrid.ItemsSource = new PagedCollectionView(subscribers);
        }
        //Получить отфильтрованных абонентов
        private void GetFilteredSubsButton_Click(object sender, RoutedEventArgs e)
        {
            // Same group resolution as SelectSubscriber, but it sends the filter text and does not
            // clear the grid first.
            var currentSelectedGroup = (GroupUnit)GroupTreeView.SelectedItem;
            var currentSelectedAccGroup = (GroupUnit)AccGroupTreeView.SelectedItem;
            if (currentSelectedGroup != null || currentSelectedAccGroup != null)
            {
                // 3. Получаем выбранную группу
                long? depGroupID = null;
                String accGroupID = "";
                if (currentSelectedGroup != null) depGroupID = currentSelectedGroup.GroupId;
                else if (currentSelectedAccGroup != null) accGroupID = currentSelectedAccGroup.GroupName;
                // 4. Выгружаем из базы список абонентов и отображаем их в dataGridControl
                GetSubscribers(depGroupID, accGroupID, FilterSubsTextBox.Text);
            } // 2.3.2 Иначе выдаем сообщение в информером
            else
            {
                GlobalInformer.ShowMessage("Не выбрана группа для загрузки абонентов");
            }
        }
        /// <summary>
        /// Any selection in the subscriber grid enables deletion. Only DeleteSubscriber and the two
        /// group selection handlers disable it again.
        /// </summary>
        private void Subs_Select(object sender, RoutedEventArgs e)
        {
            SubscriberHyperlinkDelete.IsEnabled = true;
        }
        #endregion

        #region Get Service Data
        //Загружает дерева-листа услуг, когда открывается меню услуг
        private void SelectService(object sender, RoutedEventArgs e)
        {
            // The service list is requested again on every opening. The combo box is rebound and
            // its first item selected in fillServiceList once the data arrives, not here.
            GetServiceData();
            ServiceDefTextBox.Visibility = Visibility.Collapsed;
            ServiceComboBox.Visibility = Visibility.Visible;
            ServiceHyperlinkDelete.IsEnabled = true;
            ServiceHyperlink.IsEnabled = false;
        }
        /// <summary>
        /// With SelectedItem null, GenerateButton_Click sends serviceID as null. The link states
        /// swap so that only one of select and delete is active.
        /// </summary>
        private void DeleteService(object sender, RoutedEventArgs e)
        {
            ServiceComboBox.SelectedItem = null;
            ServiceComboBox.Visibility = Visibility.Collapsed;
            ServiceDefTextBox.Visibility = Visibility.Visible;
            ServiceHyperlink.IsEnabled = true;
            ServiceHyperlinkDelete.IsEnabled = false;
        }
        /// <summary>
        /// Loads the service list with the same success, empty and error handling pattern as the
        /// tree loads. GetServicesReportAsync is called with true.
        /// </summary>
        private void GetServiceData()
        {
            ServiceReportServiceClient.ProcessGetServicesReport(
                new ServiceData<ServiceReportServiceClient, GetServicesReportCompletedEventArgs>()
                {
                    //Выполняется запрос к БД: "получить services"
                    ServiceInvokeAction = serviceClient => serviceClient.GetServicesReportAsync(true),
                    BusinessOkAction = okArgs =>
                    {
                        //Результат вставляется в переменную "dataServices"
                        ServiceResult<ObservableCollection<ServiceReport>> dataServices = okArgs.Result;
                        //Если нет данных, то об этом сообщается
                        if (dataServices.DataOrNullOrDefValue.Count == 0)
                        {
                            GlobalInformer.ShowMessage("Нет данных о группах услуг");
                        }
                        else
                        {
                            //Иначе список services формируется в "одно дерево"
                            fillServiceList(dataServices.DataOrNullOrDefValue);
                        }
                    },
                    BusinessErrorAction = businessErrorArgs =>
                    {
                        //Если данные не пришли, то выдать сообщение об ошибке
                        GlobalInformer.ShowMessage("Невозможно загрузить услуги");
                    }
                }
                );
        }
        //Выполняется при получении листа услуг с сервера
        public void fillServiceList(ObservableCollection<ServiceReport> services)
        {
            //Приделяем список услуг к комбобоксу
            ServiceComboBox.ItemsSource = services;
            // Preselecting the first service means that opening the service menu already puts a
            // service into the report parameters. An empty list leaves nothing selected.
            if (ServiceComboBox.Items.Count > 0)
            {
                ServiceComboBox.SelectedIndex = 0;
            }
        }
        #endregion
        #region Get Period Data
        /// <summary>
        /// Loads the billing periods that fill both period combo boxes. Nothing is selected until
        /// the callback runs, so GenerateButton_Click reports missing parameters if it is pressed
        /// before then.
        /// </summary>
        private void GetPeriodsData()
        {
            PeriodReportServiceClient.ProcessGetPeriodsReport(
                new ServiceData<PeriodReportServiceClient, GetPeriodsReportCompletedEventArgs>()
                {
                    //Выполняется запрос к БД: "получить периоды"
                    ServiceInvokeAction = serviceClient => serviceClient.GetPeriodsReportAsync(),
                    BusinessOkAction = okArgs =>
                    {
                        //Результат вставляется в переменную "dataPeriods"
                        ServiceResult<ObservableCollection<PeriodReport>> dataPeriods = okArgs.Result;
                        //Если нет данных, то об этом сообщается
                        if (dataPeriods.DataOrNullOrDefValue.Count == 0)
                        {
                            GlobalInformer.ShowMessage("Нет данных о расчетных периодах");
                        }
                        else
                        {
                            //Иначе список periods передается в комбобоксы
                            fillPeriodList(dataPeriods.DataOrNullOrDefValue);
                        }
                    },
                    BusinessErrorAction = businessErrorArgs =>
                    {
                        //Если данные не пришли, то выдать сообщение об ошибке
                        GlobalInformer.ShowMessage("Невозможно загрузить периоды");
                    }
                }
                );
        }
        //Выполняется при получении листа периодов с сервера
        public void fillPeriodList(ObservableCollection<PeriodReport> periods)
        {
            //Приделяем список периодов к комбобоксам
            StartPeriodComboBox.ItemsSource = periods;
            // Both combo boxes share one collection instance, so their item counts are always
            // equal.
            EndPeriodComboBox.ItemsSource = periods;
            if (StartPeriodComboBox.Items.Count > 0 && EndPeriodComboBox.Items.Count > 0)
            {
                // Both boxes select the last period. With 12 periods, both indexes become 11, so
                // start equals end and the default report covers one period while passing the
                // start-not-after-end check.
                StartPeriodComboBox.SelectedIndex = EndPeriodComboBox.Items.Count - 1;
                EndPeriodComboBox.SelectedIndex = EndPeriodComboBox.Items.Count - 1;
            }
        }
        #endregion
        #region Generate
        /// <summary>
        /// Collects the chosen parameters, validates them and calls GetReport. Subscriber and
        /// service stay null unless they are chosen; a group, both periods and at least one column
        /// are required.
        /// </summary>
        private void GenerateButton_Click(object sender, RoutedEventArgs e)
        {
            var currentSelectedDepGroup = (GroupUnit)GroupTreeView.SelectedItem;
            var currentSelectedAccGroup = (GroupUnit)AccGroupTreeView.SelectedItem;
            long? depGroupID = null;
            String accGroupID = "";
            long? subscriberID = null;
            long? serviceID = null;
            DateTime? startPeriod = null;
            DateTime? endPeriod = null;
            // Keys are ColumnName and values are ColumnLabel for each selected column, and this
            // dictionary goes to the report service unchanged.
            Dictionary<String, String> listColumns = new Dictionary<String, String>();
            PeriodReport selectedStartPeriod = (PeriodReport)StartPeriodComboBox.SelectedItem;
            if (selectedStartPeriod != null)
            {
                startPeriod = selectedStartPeriod.Period;
            }
            PeriodReport selectedEndPeriod = (PeriodReport)EndPeriodComboBox.SelectedItem;
            if (selectedEndPeriod != null)
            {
                endPeriod = selectedEndPeriod.Period;
            }
            ObservableCollection<ColumnUnit> selectedColumns = new ObservableCollection<ColumnUnit>();
            // Copies the selected list's items in their displayed order. Each item is cast to
            // ColumnUnit, which is the only type the column lists hold.
            if (SelectedColumnList.Items.Count > 0)
            {
                foreach (Object bitem in this.SelectedColumnList.Items)
                {
                    ColumnUnit column = (ColumnUnit)bitem;
                    selectedColumns.Add(column);

                }
            }
            SubscriberReport currentSelectedSubscriber = (SubscriberReport)SubsOfGroupDataGrid.SelectedItem;
            ServiceReport currentSelectedService = (ServiceReport)ServiceComboBox.SelectedItem;
            // With nullable DateTime, the start <= end comparison is false if either side is null,
            // but both nulls are already excluded by the checks before it.
            if ((currentSelectedDepGroup != null || currentSelectedAccGroup != null) && startPeriod != null && endPeriod != null && selectedColumns.Count > 0
                && startPeriod <= endPeriod)
            {
                if (currentSelectedDepGroup != null)
                {
                    depGroupID = currentSelectedDepGroup.GroupId;
                }
                else if (currentSelectedAccGroup != null)
                {
                    // An account group with this fixed name is not sent as an account group. The
                    // first root of the department tree is used instead, read from
                    // GroupTreeView.Items[0], so that tree must already hold at least one item.
                    if (currentSelectedAccGroup.GroupName.Equals("Все лицевые счета"))
                    {
                        currentSelectedDepGroup = (GroupUnit)GroupTreeView.Items[0];
                        depGroupID = currentSelectedDepGroup.GroupId;
                    }
                    else  accGroupID = currentSelectedAccGroup.GroupName;
                }
                // The subscriber comes from the grid's selected row as its PhoneId. Group changes
                // and DeleteSubscriber clear this selection, so a subscriber from an earlier group
                // is not sent.
                if (currentSelectedSubscriber != null)
                {
                    subscriberID = currentSelectedSubscriber.PhoneId;
                }
                if (currentSelectedService != null)
                {
                    serviceID = currentSelectedService.Id;
                }
                // Dictionary.Add throws on a repeated key, so the column names in the selected
                // list must be distinct. The default names are distinct, and the move handlers
                // transfer items between the lists rather than copying them.
                foreach (ColumnUnit column in selectedColumns)
                {
                    listColumns.Add(column.ColumnName, column.ColumnLabel);
                }
                // These values were already assigned from the same selected items above and were
                // null-checked by the condition.
                startPeriod = selectedStartPeriod.Period;
                endPeriod = selectedEndPeriod.Period;
                GetReport(depGroupID, accGroupID, subscriberID, serviceID, startPeriod, endPeriod, listColumns);
            }
            else
            {
                // Only a start strictly after the end gets the date message. For example, a start
                // of March and an end of January take this branch, while a missing group, period
                // or column falls to the generic message.
                if (startPeriod > endPeriod)
                {
                    GlobalInformer.ShowMessage("Дата окончания периода должна быть больше даты начала периода");
                }
                else
                {
                    GlobalInformer.ShowMessage("Не заданы значения обязательных параметров для загрузки отчета");
                }
            }
            
        }
        #endregion
        #region Get Report Data
        /// <summary>
        /// Requests the report and, on non-empty data, fills the grid, redraws or triggers the
        /// chart, and reveals the chart and pager controls.
        /// </summary>
        private void GetReport(long? depGroupID, String accGroupID, long? subsID, long? serviceID, DateTime? startPeriod, DateTime? endPeriod, Dictionary<String, String> listColumns)
        {
            ReportByEmpServiceClient.ProcessGetReportByEmp(
                new ServiceData<ReportByEmpServiceClient, GetReportByEmpCompletedEventArgs>()
                    {
                        ServiceInvokeAction = serviceClient => serviceClient.GetReportByEmpAsync(depGroupID, accGroupID, subsID, serviceID, startPeriod, endPeriod, listColumns),
                        BusinessOkAction = okArgs =>
                        {
                            ServiceResult<ReportByEmp> reportData = okArgs.Result;
                            // An empty AbonentReportData only shows a message and leaves the grid,
                            // chart and their controls as they were.
                            if (reportData.DataOrNullOrDefValue.AbonentReportData.Count == 0)
                            {
                                GlobalInformer.ShowMessage("Отсутствует информация по выбранным параметрам");
                            }
                            else
                            {
                                fillReportGridView(reportData.DataOrNullOrDefValue);
                                // The chart is brought back to the first chart type. When the
                                // index would change, the redraw is left to the combo box's
                                // selection change. When index 0 is already selected, assigning it
                                // raises no change, so ChartDisplay is called directly.
                                if (ChartTypeComboBox.SelectedItem == null)
                                {
                                    ChartTypeComboBox.SelectedIndex = 0;
                                }
                                else if (ChartTypeComboBox.SelectedIndex != 0)
                                {
                                    ChartTypeComboBox.SelectedIndex = 0;
                                }
                                else
                                {
                                    ChartDisplay("sum_add");
                                }
                                // These controls start out hidden and are revealed only after the
                                // first non-empty report. Later empty reports do not hide them
                                // again.
                                ChartTypeLabel.Visibility = Visibility.Visible;
                                ChartTypeComboBox.Visibility = Visibility.Visible;
                                dataGridReportPager.Visibility = Visibility.Visible;
                                InformationText.Visibility = Visibility.Visible;
                            }
                        },
                        BusinessErrorAction = businessErrorArgs => GlobalInformer.ShowMessage("Невозможно загрузить отчетные данные")
                    }
            );
        }
        #endregion
        #region Column Selector
        /// <summary>
        /// Opens the column selector panel and its two buttons. Moves between the lists take effect
        /// immediately; SaveSelectedColumns_Click only hides the panel.
        /// </summary>
        private void SelectColumnButton_Click(object sender, RoutedEventArgs e)
        {
            SelectionColumnsScrollViewer.Visibility = Visibility.Visible;
            GetDefaultSetting.Visibility = Visibility.Visible;
            SaveSelectedColumns.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Creates new collections: twelve available columns and six selected by default. Any
        /// earlier user moves are discarded, and callers must rebind the lists afterwards.
        /// </summary>
        private void GetDefaultColumns()
        {
            ColumnAvailable = new ObservableCollection<ColumnUnit>();
            ColumnSelected = new ObservableCollection<ColumnUnit>();
            ColumnAvailable.Add(new ColumnUnit("email", "E-mail"));
            ColumnAvailable.Add(new ColumnUnit("user_role", "Роль"));
            ColumnAvailable.Add(new ColumnUnit("post", "Должность"));
            ColumnAvailable.Add(new ColumnUnit("department", "Отдел"));
            ColumnAvailable.Add(new ColumnUnit("phone", "Телефон"));
            ColumnAvailable.Add(new ColumnUnit("compensation_group", "Группа лимитов"));
            ColumnAvailable.Add(new ColumnUnit("tarif", "Тариф"));
            ColumnAvailable.Add(new ColumnUnit("virtual_group", "CostCenter"));
            ColumnAvailable.Add(new ColumnUnit("add_field1", "Поле 1"));
            ColumnAvailable.Add(new ColumnUnit("add_field2", "Поле 2"));
            ColumnAvailable.Add(new ColumnUnit("add_field3", "Поле 3"));
            ColumnAvailable.Add(new ColumnUnit("add_field4", "Поле 4"));
            ColumnSelected.Add(new ColumnUnit("abonent_name", "ФИО"));
            ColumnSelected.Add(new ColumnUnit("sum_add", "Начисление"));
            ColumnSelected.Add(new ColumnUnit("sum_ded", "Удержание"));
            ColumnSelected.Add(new ColumnUnit("sum_comp", "Компенсация"));
            ColumnSelected.Add(new ColumnUnit("dur", "Объем"));
            ColumnSelected.Add(new ColumnUnit("add_percent", "% начислений"));
        }

        /// <summary>
        /// Only hides the selector. ColumnSelected already reflects every move and is read by
        /// GenerateButton_Click through SelectedColumnList.
        /// </summary>
        private void SaveSelectedColumns_Click(object sender, RoutedEventArgs e)
        {
            SelectionColumnsScrollViewer.Visibility = Visibility.Collapsed;
            GetDefaultSetting.Visibility = Visibility.Collapsed;
            SaveSelectedColumns.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Moves every highlighted available column to the selected list, appending it after the
        /// columns already there.
        /// </summary>
        private void MoveColumnRight_Click(object sender, RoutedEventArgs e)
        {
            if (AvailableColumnList.SelectedItems.Count > 0)
            {
                // SelectedItems is copied with ToList first, because removing an item from the
                // bound collection changes SelectedItems while it is being enumerated.
                foreach (var o in AvailableColumnList.SelectedItems.Cast<object>().ToList())
                {
                    ColumnUnit selectedcolumn = (ColumnUnit)o;
                    // If either collection is null, the defaults are rebuilt before the move. That
                    // creates new collection instances, which is why the lists are rebound after
                    // the loop.
                    if (ColumnAvailable != null && ColumnSelected != null)
                    {
                        ColumnAvailable.Remove(selectedcolumn);
                        ColumnSelected.Add(selectedcolumn);
                    }
                    else
                    {
                        GetDefaultColumns();
                        ColumnAvailable.Remove(selectedcolumn);
                        ColumnSelected.Add(selectedcolumn);
                    }
                }
                // Rebinding is needed only when the null branch replaced the collections.
                // Otherwise the ObservableCollections already notify the lists of each change.
                AvailableColumnList.ItemsSource = ColumnAvailable;
                SelectedColumnList.ItemsSource = ColumnSelected;
            }
        }
        /// <summary>
        /// Restores the default column split and rebinds both lists to the freshly created
        /// collections.
        /// </summary>
        private void GetDefaultColumns_Click(object sender, RoutedEventArgs e)
        {
            GetDefaultColumns();
            AvailableColumnList.ItemsSource = ColumnAvailable;
            SelectedColumnList.ItemsSource = ColumnSelected;
        }
        /// <summary>
        /// Mirror of MoveColumnRight_Click: highlighted selected columns go back to the available
        /// list, with the same snapshot and rebinding steps.
        /// </summary>
        private void MoveColumnLeft_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedColumnList.SelectedItems.Count > 0)
            {
                foreach (var o in SelectedColumnList.SelectedItems.Cast<object>().ToList())
                {
                    ColumnUnit selectedcolumn = (ColumnUnit)o;
                    if (ColumnAvailable != null && ColumnSelected != null)
                    {
                        ColumnSelected.Remove(selectedcolumn);
                        ColumnAvailable.Add(selectedcolumn);
                    }
                    else
                    {
                        GetDefaultColumns();
                        ColumnSelected.Remove(selectedcolumn);
                        ColumnAvailable.Add(selectedcolumn);
                    }
                }
                AvailableColumnList.ItemsSource = ColumnAvailable;
                SelectedColumnList.ItemsSource = ColumnSelected;
            }
        }
        #endregion

        #region Report Grid
        /// <summary>
        /// Converts the raw report into grid rows. Each inner collection of objects is one
        /// subscriber row, and each value is wrapped as BindObjectData.
        /// </summary>
        private void fillReportGridView(ReportByEmp reportData)
        {
            ObservableCollection<ObservableCollection<Object>> abonentConsolidatedData = reportData.AbonentReportData;
            ObservableCollection<String> reportColumnsName = reportData.ColumnNames;
            ObservableCollection<ObservableCollection<BindObjectData>> listBindObjectRows = new ObservableCollection<ObservableCollection<BindObjectData>>();
            ObservableCollection<BindObjectData> rowInReport = null;
            List<BindObject> reportSource = new List<BindObject>();
            // Every BindObject receives the same ColumnNames collection, so a value is paired with
            // its column name by position within the row.
            foreach (ObservableCollection<Object> subsRow in abonentConsolidatedData)
            {
                rowInReport = new ObservableCollection<BindObjectData>();
                foreach (Object subsColumn in subsRow)
                {
                    rowInReport.Add(new BindObjectData(subsColumn));
                }
                reportSource.Add(new BindObject(rowInReport, reportColumnsName));
            }
            // The List<BindObject> built here is the type that GenerateCSV_Click and ChartDisplay
            // cast SourceCollection back to.
            dataGridReport.ItemsSource = new PagedCollectionView(reportSource);
        }
        /// <summary>
        /// For each column the grid generates from BindObject, a BindObjectManager for this grid
        /// configures that column.
        /// </summary>
        private void ReportColumns_Generate(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            BindObjectManager manager = new BindObjectManager((DataGrid)sender);
            manager.InitDataGridColumt(e);
        }
        /// <summary>
        /// Writes the report grid's rows to a user-chosen file as tab-separated, quoted text.
        /// Nothing happens if the grid has no PagedCollectionView or no rows.
        /// </summary>
        private void GenerateCSV_Click(object sender, RoutedEventArgs e)
        {
            var data = dataGridReport.ItemsSource as PagedCollectionView;
            if (data != null)
            {
                // The cast holds because fillReportGridView wraps a List<BindObject>.
                List<BindObject> contacts =
                (List<BindObject>)data.SourceCollection;
                if (contacts.Count > 0)
                {
                    // Получаем имена колонок для заголовков
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "CSV Files (*.csv)|*.csv";
                    dialog.DefaultExt = ".csv";
                    bool? result = dialog.ShowDialog();
                    // The file is written only when the dialog returns true.
                    if (result.Value)
                    {
                        Stream fs = dialog.OpenFile();
                        String text = "";
                        String text_headers = "";
                        String headerValue = "";
                        int columnsVisible = 0;
                        // Header names are probed at property numbers 1 to 20 on the first row
                        // only. Each non-null name becomes a quoted header and is counted in
                        // columnsVisible.
                        for (int i = 0; i < 20; i++)
                        {
                            headerValue = contacts[0].GetColumnNameByPropertyNumber(i + 1);
                            if (headerValue != null)
                            {
                                // Quotes inside a value are doubled before the value is wrapped in
                                // quotes, so a"b becomes "a""b".
                                String headerMark = headerValue.Replace("\"", "\"\"");
                                text_headers += "\t\"" + headerMark + "\"";
                                columnsVisible++;
                            }
                        }
                        // Every field is written with a leading tab, so dropping the first
                        // character leaves fields separated by tabs without one in front.
                        text_headers = text_headers.Remove(0, 1);
                        String text_body = "";
                        foreach (BindObject row in contacts)
                        {
                            String row_text = "";
                            // The body reads properties 1 through columnsVisible. This lines up
                            // with the headers only when the named properties are numbered from 1
                            // without gaps.
                            for (int i = 0; i < columnsVisible; i++)
                            {
                                String propertyValue = row.GetPropertyDataByPropertyNumber(i + 1).ToString();
                                if (propertyValue != null)
                                {
                                    String propertyValueMark = propertyValue.Replace("\"", "\"\"");
                                    row_text += "\t\"" + propertyValueMark + "\"";
                                }
                            }
                            row_text = row_text.Remove(0, 1);
                            // Each row ends with a carriage return and line feed, matching the
                            // header line.
                            text_body += row_text + "\r\n";
                        }
                        // The file content is the header line, the body lines, and one extra empty
                        // line at the end.
                        text = text_headers + "\r\n" + text_body + "\r\n";
                        // These two bytes are written ahead of the text, which is encoded with
                        // Encoding.Unicode, that is, UTF-16 little-endian.
                        byte[] b = new byte[] { 0xFF, 0xFE };
                        byte[] buffer = System.Text.Encoding.Unicode.GetBytes(text);
                        fs.Write(b, 0, b.Length);
                        fs.Write(buffer, 0, buffer.Length);
                        // The stream is not in a using block, so this explicit Close is what
                        // releases the file.
                        fs.Close();
                    }
                }
            }
        }
        #endregion
        #region Bar Chart
        /// <summary>
        /// The chart type key is the Name of the chosen ComboBoxItem, so the item names must be the
        /// keys that ChartDisplay compares against.
        /// </summary>
        private void SelectedChartType_Change(object sender, RoutedEventArgs e)
        {
            if (ChartTypeComboBox.SelectedItem != null)
            {
                ComboBoxItem selectedChartType = (ComboBoxItem)ChartTypeComboBox.SelectedItem;
                String chartType = selectedChartType.Name.ToString();
                ChartDisplay(chartType);
            }
        }
        /// <summary>
        /// Builds the bar chart for one amount column. Rows are read from the report grid and
        /// paired with their subscriber names, sorted from largest to smallest, and anything beyond
        /// 25 bars is folded into a single rest bar.
        /// </summary>
        private void ChartDisplay(String chartType)
        {
            // Columns are found by their display name in the report, not by key. The subscriber
            // name column and each amount column must carry exactly these texts.
            String subsColumn = "ФИО";
            String amountColumn = "";
            String chartLabel = "";
            // For any other key, amountColumn and chartLabel keep their initial values, and the
            // series gets that empty title.
            if (chartType.Equals("sum_add"))
            {
                amountColumn = "Начисление";
                chartLabel = "Начисления";
            }
            else if (chartType.Equals("sum_ded"))
            {
                amountColumn = "Удержание";
                chartLabel = "Удержания";
            }
            else if (chartType.Equals("sum_comp"))
            {
                amountColumn = "Компенсация";
                chartLabel = "Компенсации";
            }
            else if (chartType.Equals("dur"))
            {
                amountColumn = "Объем";
                chartLabel = "Объем";
            }
            // Reads the rows back from the report grid, so a report must already be loaded into it
            // as a PagedCollectionView.
            var data = dataGridReport.ItemsSource as PagedCollectionView;
            List<BindObject> sourceData =
            (List<BindObject>)data.SourceCollection;
            if (sourceData.Count > 0)
            {
                List<ChartUnit> chartData = new List<ChartUnit>();
                foreach (BindObject row in sourceData)
                {
                    //receive row value
                    String subsName = "";
                    decimal? chartValue = null;
                    String currentColumn = "";
                    int columnsVisible = 0;
                    int maxOfColumns = 20;
                    // The visible column count is taken from the first row's names at property
                    // numbers 1 to 20, and it is recalculated for every row.
                    for (int i = 0; i < maxOfColumns; i++)
                    {
                        currentColumn = sourceData[0].GetColumnNameByPropertyNumber(i + 1);
                        if (currentColumn != null)
                        {
                            columnsVisible++;
                        }
                    }
                    for (int i = 0; i < columnsVisible; i++)
                    {
                        // Within the row, the name column supplies the label text and the amount
                        // column supplies the value.
                        if (row.GetColumnNameByPropertyNumber(i + 1) == subsColumn)
                        {
                            subsName = row.GetPropertyDataByPropertyNumber(i + 1).ToString();
                        }
                        else if (row.GetColumnNameByPropertyNumber(i + 1) == amountColumn)
                        {
                            BindObjectData amount = row.GetPropertyDataByPropertyNumber(i + 1);
                            // Only Decimal and Int32 values are charted, with Int32 converted to
                            // decimal. Any other type leaves chartValue null, so the row is
                            // skipped.
                            if (amount.IsDecimal)
                            {
                                chartValue = amount.DecimalValue;
                            }
                            else if (amount.IsInt32)
                            {
                                decimal castToInt32 = System.Convert.ToDecimal(amount.Int32Value);
                                chartValue = castToInt32;
                            }
                        }
                    }
                    // A row is charted only when both a non-empty name and a numeric value were
                    // found.
                    if (subsName != "" && chartValue != null)
                    {
                        chartData.Add(new ChartUnit(subsName, chartValue));
                    }
                }
                if (chartData.Count > 0)
                {
                    int maxBarsDisplaying = 25;
                    int barWidth = 25;
                    int defaultWidth = 300;
                    int  displayHeight = 380;
                    // Sorting by Value in descending order puts the largest amounts first, which
                    // is what the top-25 cut below relies on.
                    var sortedData =
                        from entry in chartData
                        orderby entry.Value descending
                        select entry;
                    List<ChartUnit> sortedChartData = sortedData.ToList();
                    List<ChartUnit> displayChartData = new List<ChartUnit>();
                    // With more than 25 entries, the first 25 are shown and the rest are summed
                    // into one extra bar. For example, 30 entries give 26 bars, the last holding
                    // the sum of entries 26 to 30.
                    if (sortedChartData.Count > maxBarsDisplaying)
                    {
                        // The sum starts at zero rather than null; it stays non-null because only
                        // entries with a non-null value were added to chartData.
                        decimal? restValue = new decimal(0);
                        for (int i = 0; i < maxBarsDisplaying; i++)
                        {
                            displayChartData.Add(sortedChartData[i]);
                        }
                        for (int i = maxBarsDisplaying; i < sortedChartData.Count; i++)
                        {
                            restValue = restValue + sortedChartData[i].Value;
                        }
                        displayChartData.Add(new ChartUnit("Остальное", restValue));
                        ColumnSeries series1 = this.ReportChart.Series[0] as ColumnSeries;
                        series1.Title = chartLabel;
                        series1.ItemsSource = displayChartData;
                        // Width follows the number of charted entries, not the number of bars
                        // shown. For 30 entries it is 30 × 25 + 300 = 1050, and height is fixed at
                        // 380.
                        this.ReportChart.Width = chartData.Count * barWidth + defaultWidth;
                        this.ReportChart.Height = displayHeight;
                    }
                    else
                    {
                        ColumnSeries series1 = this.ReportChart.Series[0] as ColumnSeries;
                        series1.Title = chartLabel;
                        series1.ItemsSource = sortedChartData;
                        // With 25 or fewer entries, every entry gets its own bar. For example, 10
                        // entries give a width of 10 × 25 + 300 = 550.
                        this.ReportChart.Width = chartData.Count * barWidth + defaultWidth;
                        this.ReportChart.Height = displayHeight;
                    }
                }
                else
                {
                    // When no row has both a name and a numeric value, the series keeps its new
                    // title but shows no bars. The chart size is left as it was.
                    ColumnSeries series1 = this.ReportChart.Series[0] as ColumnSeries;
                    series1.Title = chartLabel;
                    series1.ItemsSource = null;
                }
            }
            else
            {
                // Same clearing for a report grid with no rows.
                ColumnSeries series1 = this.ReportChart.Series[0] as ColumnSeries;
                series1.Title = chartLabel;
                series1.ItemsSource = null;
            }
        }
        /// <summary>
        /// Renders the chart control as it currently looks into a bitmap and saves it as a JPEG
        /// file the user chooses.
        /// </summary>
        private void SaveChartAsImage_Click(object sender, RoutedEventArgs e)
        {
            // A WriteableBitmap built from the chart element captures its current rendered size,
            // so the image size follows the Width and Height set by ChartDisplay.
            WriteableBitmap bitmap = new WriteableBitmap(this.ReportChart, null);
            if (bitmap != null)
            {
                SaveFileDialog dialog = new SaveFileDialog();

                dialog.Filter = "JPEG Files (*.jpeg)|*.jpeg";
                dialog.DefaultExt = ".jpeg";
                // The file is written only when the dialog returns true. The using block disposes
                // the stream after SaveToFile writes it.
                if (dialog.ShowDialog().Value)
                {
                    using (Stream fs = dialog.OpenFile())
                    {
                        SaveToFile(bitmap, fs);
                    }
                }
            }
        }
        /// <summary>
        /// Converts the bitmap's packed pixels into three byte planes, encodes them with FluxJpeg
        /// into memory, and copies the encoded bytes to the given stream.
        /// </summary>
        private static void SaveToFile(WriteableBitmap bitmap, System.IO.Stream fs)
        {
            int width = bitmap.PixelWidth;
            int height = bitmap.PixelHeight;
            // Three bands are used, so the alpha channel of each pixel is dropped.
            int bands = 3;
            byte[][,] raster = new byte[bands][,];
            for (int i = 0; i < bands; i++)
            {
                // Each plane is indexed [column, row], that is, x first, which is the order filled
                // in the loop below.
                raster[i] = new byte[width, height];
            }
            for (int row = 0; row < height; row++)
            {
                for (int col = 0; col < width; col++)
                {
                    // Pixels is stored row by row, so for a width of 400, row 2 and column 5 read
                    // index 400 × 2 + 5 = 805.
                    int pixel = bitmap.Pixels[width * row + col];
                    // Shifting and casting to byte keeps one channel each. For a pixel of
                    // 0xFF112233, the three bands get 0x11, 0x22 and 0x33.
                    raster[0][col, row] = (byte)(pixel >> 16);
                    raster[1][col, row] = (byte)(pixel >> 8);
                    raster[2][col, row] = (byte)pixel;
                }
            }
            ColorModel model = new ColorModel { colorspace = ColorSpace.RGB };
            FluxJpeg.Core.Image img = new FluxJpeg.Core.Image(model, raster);
            MemoryStream stream = new MemoryStream();
            // The encoder writes into the MemoryStream first, so the full encoded size is known
            // before anything goes to the file.
            JpegEncoder encoder = new JpegEncoder(img, 300, stream);
            encoder.Encode();
            // The memory stream is rewound to its start so the read below gets the encoded bytes
            // from the beginning.
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            byte[] Arr2 = new byte[stream.Length];
            long imgIn = stream.Read(Arr2, 0, (int)stream.Length);
            // The whole encoded image is written to the target stream in one call. Closing that
            // stream is left to the caller.
            fs.Write(Arr2, 0, Arr2.Length);
        }
        #endregion
        /// <summary>
        /// Returns to the list of reports by replacing this control in the host's RootGridView with
        /// ListOfReports.
        /// </summary>
        private void ReportList(object sender, RoutedEventArgs e)
        {
            // Walks up a fixed chain of parents: Grid, Grid, ScrollViewer, then ListReportLayout.
            // Each cast throws InvalidCastException if this control is hosted under any other
            // nesting.
            Grid parentGrid1 = (Grid)this.SubscriptionReportLayoutUserControl.Parent;  //LayoutRoot
            Grid parentGrid2 = (Grid)parentGrid1.Parent;                                //RootGridView
            ScrollViewer parentGrid3 = (ScrollViewer)parentGrid2.Parent;                          //ScrollView
            ListReportLayout parentReport = (ListReportLayout)parentGrid3.Parent;
            // Clearing the children removes this control from the view before the report list is
            // added back.
            parentReport.RootGridView.Children.Clear();                                     //ListReportLayout 
            parentReport.RootGridView.Children.Add(parentReport.ListOfReports);
        }
    }
}
