/*
 * Builds a detail report from several inputs: a department or account group, an optional
 * subscriber, a date range, hours, a day filter and a chosen set of columns. It then shows the
 * result as a paged grid and a column chart, and can export the grid to CSV or the chart to JPEG.
 * The group trees and the subscriber list load through asynchronous service clients, and each
 * success callback fills its control. GenerateButton_Click collects the selections and calls
 * GetReport. GetReport's success handler must run fillReportGridView before ChartDisplay, because
 * the chart reads the grid's ItemsSource. The two column collections are shared state that the
 * column editor's handlers change and the generate handler reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using CrossCompileSharing.Data;
using telmeVia.UiUtils;
using FluxJpeg.Core;
using FluxJpeg.Core.Encoder;
using telmeVia.SubscriberReportService;
using telmeVia.GroupReportService;
using telmeVia.AccGroupReportService;
using telmeVia.ReportByDetailService;
using telmeVia.eldaVoImportFilesService;
using telmeVia.Data;
namespace telmeVia.UserControls.WorkSpaces.Reports
{
    public partial class DetailReportLayout : UserControl
    {
        /// <summary>
        /// Columns the user can still add. The handlers move each ColumnUnit between this list and
        /// ColumnSelected, so the two lists do not share a column name.
        /// </summary>
        private ObservableCollection<ColumnUnit> ColumnAvailable;
        /// <summary>
        /// Columns sent with the report request. They become the keys of a Dictionary in
        /// GenerateButton_Click, so a column name that appeared twice would make Dictionary.Add
        /// throw.
        /// </summary>
        private ObservableCollection<ColumnUnit> ColumnSelected;

        public DetailReportLayout()
        {
            InitializeComponent();

            // Both tree loads are asynchronous and only start here. Their results fill the trees
            // later, in the service callbacks.
            GetTreeData();
            GetAccountTreeData();
            // The column lists must exist before they are bound on the next two lines.
            // GetDefaultColumns creates new collection instances rather than filling existing
            // ones.
            GetDefaultColumns();
            AvailableColumnList.ItemsSource = ColumnAvailable;
            SelectedColumnList.ItemsSource = ColumnSelected;
            DOWComboBox.SelectedIndex = 0;
            // Both date pickers start on their display date, so the report can be generated
            // without choosing a range first.
            dateStart.SelectedDate = dateStart.DisplayDate;
            dateEnd.SelectedDate = dateEnd.DisplayDate;
            WholeDayCheckBox.IsChecked = true;
        }

        private void GetAccountTreeData()
        {
            // Requests the account-group list. An empty result only shows a message and leaves
            // AccGroupTreeView without items.
            AccGroupReportServiceClient.ProcessGetAccGroupsReport(
                         new ServiceData<AccGroupReportServiceClient, GetAccGroupsReportCompletedEventArgs>
                         {
                             ServiceInvokeAction = (AccGroupReportServiceClient serviceClient) =>
                             {
                                 serviceClient.GetAccGroupsReportAsync();
                             },
                             BusinessOkAction = (GetAccGroupsReportCompletedEventArgs okArgs) =>
                             {
                                 var result = okArgs.Result;
                                 if (result.DataOrNullOrDefValue.Count == 0)
                                 {
                                     GlobalInformer.ShowMessage("Нет данных о группах абонентов");
                                 }
                                 else
                                 {
                                     fillAccGroupTree(result.DataOrNullOrDefValue);
                                 }
                             },
                             BusinessErrorAction = (ServiceErrorEventArgs<GetAccGroupsReportCompletedEventArgs> businessErrorArgs) =>
                                                       GlobalInformer.ShowMessage("Невозможно загрузить группы"),
                         });
        }

        /// <summary>
        /// Turns the flat service list into the hierarchy built by GroupUnit.generateTree and binds
        /// it to the account tree. Unlike fillGroupTree, it preselects nothing.
        /// </summary>
        public void fillAccGroupTree(ObservableCollection<GroupReport> accGroups)
        {
            ObservableCollection<GroupReport> _d = (ObservableCollection<GroupReport>)accGroups;
            ObservableCollection<GroupUnit> _h = GroupUnit.generateTree(_d);
            AccGroupTreeView.ItemsSource = _h;
        }

        /// <summary>
        /// Shows the department tree and hides the account tree. Only one tree is left with a
        /// selection: the first department root is selected and any account selection is cleared.
        /// This matters because SelectSubscriber and GenerateButton_Click use the department
        /// selection whenever it is non-null.
        /// </summary>
        private void SwitchToDep(object sender, RoutedEventArgs e)
        {
            TreeViewScrollViewer.Visibility = Visibility.Visible;
            AccTreeViewScrollViewer.Visibility = Visibility.Collapsed;
            AccGroupNameTextBox.Visibility = Visibility.Collapsed;
            GroupNameTextBox.Visibility = Visibility.Visible;

            // Forces the item containers to be generated. Without this, GetContainerFromItem can
            // return null for the root that was just shown.
            GroupTreeView.UpdateLayout();
            if (GroupTreeView.Items.Count > 0)
            {
                var thisTreeViewItem = GroupTreeView.GetContainerFromItem(GroupTreeView.Items[0]);
                if (thisTreeViewItem != null)
                {
                    thisTreeViewItem.IsSelected = true;
                }
            }

            // When the account tree has no selection, no container is found and the null check
            // skips the deselect.
            TreeViewItem thisTreeViewItemAcc = AccGroupTreeView.GetContainerFromItem(AccGroupTreeView.SelectedItem);
            if (thisTreeViewItemAcc != null)
            {
                thisTreeViewItemAcc.IsSelected = false;
            }
        }

        /// <summary>
        /// Choosing a different group drops any chosen subscriber. The report then covers the whole
        /// group, because GenerateButton_Click reads the subscriber only from the grid's
        /// SelectedItem.
        /// </summary>
        private void SelectedAccGroup_Change(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            GroupUnit selectedThing = (GroupUnit)AccGroupTreeView.SelectedItem;
            if (selectedThing != null)
            {
                SubscriberTextBox.Visibility = Visibility.Collapsed;
                SubscriberDefTextBox.Visibility = Visibility.Visible;
                SubsOfGroupDataGrid.SelectedItem = null;
                SubscriberHyperlinkDelete.IsEnabled = false;
            }
        }

        /// <summary>
        /// Requests the department-group list. The true argument is passed to GetGroupsReportAsync
        /// unchanged. Success with data goes to fillGroupTree.
        /// </summary>
        private void GetTreeData()
        {
              GroupReportServiceClient.ProcessGetGroupsReport(
                          new ServiceData<GroupReportServiceClient, GetGroupsReportCompletedEventArgs>
                          {
                              ServiceInvokeAction = (GroupReportServiceClient serviceClient) =>
                              {
                                  serviceClient.GetGroupsReportAsync(true);
                              },
                              BusinessOkAction = (GetGroupsReportCompletedEventArgs okArgs) =>
                              {
                                  var result = okArgs.Result;
                                  if (result.DataOrNullOrDefValue.Count == 0)
                                  {
                                      GlobalInformer.ShowMessage("Нет данных о группах абонентов");
                                  }
                                  else
                                  {
                                      fillGroupTree(result.DataOrNullOrDefValue);
                                  }
                              },
                              BusinessErrorAction = (ServiceErrorEventArgs<GetGroupsReportCompletedEventArgs> businessErrorArgs) =>
                                                        GlobalInformer.ShowMessage("Невозможно загрузить группы"),
                          });
        }

        /// <summary>
        /// Mirror of SwitchToDep. It shows the account tree, selects its first root and clears the
        /// department selection, so GenerateButton_Click falls through to the account branch.
        /// </summary>
        private void SwitchToAcc(object sender, RoutedEventArgs e)
        {
            AccTreeViewScrollViewer.Visibility = Visibility.Visible;
            TreeViewScrollViewer.Visibility = Visibility.Collapsed;
            GroupNameTextBox.Visibility = Visibility.Collapsed;
            AccGroupNameTextBox.Visibility = Visibility.Visible;

            AccGroupTreeView.UpdateLayout();
            if (AccGroupTreeView.Items.Count > 0)
            {
                var thisTreeViewItem = AccGroupTreeView.GetContainerFromItem(AccGroupTreeView.Items[0]);
                if (thisTreeViewItem != null)
                {
                    thisTreeViewItem.IsSelected = true;
                }
            }

            TreeViewItem thisTreeViewItemAcc = GroupTreeView.GetContainerFromItem(GroupTreeView.SelectedItem);
            if (thisTreeViewItemAcc != null)
            {
                thisTreeViewItemAcc.IsSelected = false;
            }
        }

        /// <summary>
        /// Binds the department hierarchy and selects its first root. Right after loading, a group
        /// is therefore already chosen and the report can be generated without touching the tree.
        /// </summary>
        public void fillGroupTree(ObservableCollection<GroupReport> groups)
        {
            ObservableCollection<GroupReport> _d = (ObservableCollection<GroupReport>)groups;
            ObservableCollection<GroupUnit> _h = GroupUnit.generateTree(_d);
            GroupTreeView.ItemsSource = _h;
            GroupTreeView.UpdateLayout();
            if (GroupTreeView.Items.Count > 0)
            {
                var thisTreeViewItem = GroupTreeView.GetContainerFromItem(GroupTreeView.Items[0]);
                if (thisTreeViewItem != null)
                {
                    thisTreeViewItem.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Same reset as SelectedAccGroup_Change, applied to the department tree.
        /// </summary>
        private void SelectedGroup_Change(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            GroupUnit selectedThing = (GroupUnit)GroupTreeView.SelectedItem;
            if (selectedThing != null)
            {
                SubscriberTextBox.Visibility = Visibility.Collapsed;
                SubscriberDefTextBox.Visibility = Visibility.Visible;
                SubsOfGroupDataGrid.SelectedItem = null;
                SubscriberHyperlinkDelete.IsEnabled = false;
            }            
       }

        /// <summary>
        /// Returns from the subscriber panel to whichever tree holds a selection. A non-null
        /// department selection wins; otherwise the account tree is shown.
        /// </summary>
        private void SelectGroupName(object sender, RoutedEventArgs e)
        {
            GroupUnit _g = (GroupUnit)GroupTreeView.SelectedItem;
            GroupUnit _a = (GroupUnit)AccGroupTreeView.SelectedItem;

            if (_g != null)
            {
                TreeViewScrollViewer.Visibility = Visibility.Visible;
                AccTreeViewScrollViewer.Visibility = Visibility.Collapsed;
            }
            else
            {
                TreeViewScrollViewer.Visibility = Visibility.Collapsed;
                AccTreeViewScrollViewer.Visibility = Visibility.Visible;
            }

            SubscribersScrollViewer.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the subscriber picker. The old grid source is cleared first, so rows from a
        /// previously chosen group are not shown while the new request is pending.
        /// </summary>
        private void SelectSubscriber(object sender, RoutedEventArgs e)
        {
            SubsOfGroupDataGrid.ItemsSource = null;
            GroupNameHyperlink.IsEnabled = true;
            SubscribersScrollViewer.Visibility = Visibility.Visible;
            TreeViewScrollViewer.Visibility = Visibility.Collapsed;
            AccTreeViewScrollViewer.Visibility = Visibility.Collapsed;
            SubscriberDefTextBox.Visibility = Visibility.Collapsed;
            SubscriberTextBox.Visibility = Visibility.Visible;
            
            GroupUnit _g = (GroupUnit)GroupTreeView.SelectedItem;
            GroupUnit _a = (GroupUnit)AccGroupTreeView.SelectedItem;
            
            // The department group is used when both trees have a selection. For example, with
            // department group 12 selected, the call is GetSubscribers(12, "", ""). With only an
            // account group selected, the call is GetSubscribers(null, thatGroupName, "").
            if (_g != null || _a != null)
            {
                Int64? _depGroupID = null;
                string _accGroupID = "";

                if (_g != null)
                    _depGroupID = _g.GroupId;
                else if (_a != null)
                    _accGroupID = _a.GroupName;

                GetSubscribers(_depGroupID, _accGroupID, "");
            }
            else
            {
                GlobalInformer.ShowMessage("Не выбрана группа для загрузки абонентов");
            }
        }
        
        /// <summary>
        /// Undoes a subscriber choice. It clears the grid selection, so GenerateButton_Click sees a
        /// null row, leaves _subsID null and requests the report for the whole group.
        /// </summary>
        private void DeleteSubscriber(object sender, RoutedEventArgs e)
        {
            SubscriberTextBox.Visibility = Visibility.Collapsed;
            SubscriberDefTextBox.Visibility = Visibility.Visible;
            SubsOfGroupDataGrid.SelectedItem = null;
            SubscribersScrollViewer.Visibility = Visibility.Collapsed;
            GroupUnit _g = (GroupUnit)GroupTreeView.SelectedItem;
            GroupUnit _a = (GroupUnit)AccGroupTreeView.SelectedItem;

            if (_g != null)
            {
                TreeViewScrollViewer.Visibility = Visibility.Visible;
                AccTreeViewScrollViewer.Visibility = Visibility.Collapsed;
            }
            else
            {
                TreeViewScrollViewer.Visibility = Visibility.Collapsed;
                AccTreeViewScrollViewer.Visibility = Visibility.Visible;
            }
            SubscriberHyperlinkDelete.IsEnabled = false;
        }

        /// <summary>
        /// Loads the subscribers of one group. Callers pass the department id or the account group
        /// name, never both, plus an optional text filter.
        /// </summary>
        private void GetSubscribers(Int64? depGroupID, string accGroupID, string filter)
        {
            SubscriberReportServiceClient.ProcessGetSubscribersReport(
                         new ServiceData<SubscriberReportServiceClient, GetSubscribersReportCompletedEventArgs>
                         {
                             ServiceInvokeAction = (SubscriberReportServiceClient serviceClient) =>
                             {
                                 // The filter is passed twice. The success handler compares
                                 // okArgs.UserState with an empty string to choose between the
                                 // empty-group message and the no-match message.
                                 serviceClient.GetSubscribersReportAsync(depGroupID, accGroupID, filter, filter);
                             },
                             BusinessOkAction = (GetSubscribersReportCompletedEventArgs okArgs) =>
                             {
                                 var result = okArgs.Result;
                                 if (result.DataOrNullOrDefValue.Count == 0)
                                 {
                                     if (okArgs.UserState.Equals(""))
                                     {
                                         GlobalInformer.ShowMessage("В выбранной группе нет абонентов");
                                     }
                                     else
                                     {
                                         GlobalInformer.ShowMessage("По заданному фильтру не найден ни один абонент");
                                     }
                                 }
                                 else
                                 {
                                     fillGridView(result.DataOrNullOrDefValue);
                                 }
                             },
                             BusinessErrorAction = (ServiceErrorEventArgs<GetSubscribersReportCompletedEventArgs> businessErrorArgs) =>
                                                       GlobalInformer.ShowMessage("Невозможно загрузить абонентов"),
                         });
        }

        public void fillGridView(ObservableCollection<SubscriberReport> subscribers)
        {
            // Wraps the list in a PagedCollectionView for the grid. The report grid is set up the
            // same way.
            SubsOfGroupDataGrid.ItemsSource = new PagedCollectionView(subscribers);
        }

        /// <summary>
        /// Same group resolution as SelectSubscriber, but it sends the text from FilterSubsTextBox
        /// as the filter.
        /// </summary>
        private void GetFilteredSubsButton_Click(object sender, RoutedEventArgs e) 
        {
            GroupUnit _g = (GroupUnit)GroupTreeView.SelectedItem;
            GroupUnit _a = (GroupUnit)AccGroupTreeView.SelectedItem;
            
            if (_g != null || _a != null)
            {
                Int64? _depGroupID = null;
                string _accGroupID = "";

                if (_g != null)
                    _depGroupID = _g.GroupId;
                else if (_a != null)
                    _accGroupID = _a.GroupName;

                GetSubscribers(_depGroupID, _accGroupID, FilterSubsTextBox.Text);
            }
            else
            {
                GlobalInformer.ShowMessage("Не выбрана группа для загрузки абонентов");
            }
        }

        /// <summary>
        /// A subscriber row is selected, so the link that removes that choice becomes usable.
        /// </summary>
        private void Subs_Select(object sender, RoutedEventArgs e)
        {
            SubscriberHyperlinkDelete.IsEnabled = true;
        }
        
        /// <summary>
        /// Limits the calendar's earliest displayable date to the picked start date. When the
        /// selection holds no added item, indexing AddedItems[0] throws. The catch then logs the
        /// exception, removes the limit and clears the picker text.
        /// </summary>
        private void OnDisplayDateStartSelected(object sender, SelectionChangedEventArgs e)
        {
            if (DetaileCalendar == null)
                return;

            try
            {
                DetaileCalendar.DisplayDateStart = e.AddedItems[0] as DateTime?;
            }
            catch (Exception exception)
            {
                CrossCompileSharing.Log.Logger.Write(exception);
                DetaileCalendar.DisplayDateStart = null;
                dateStart.Text = "";
            }
        }

        /// <summary>
        /// Counterpart of OnDisplayDateStartSelected for the calendar's latest displayable date and
        /// the end picker.
        /// </summary>
        private void OnDisplayDateEndSelected(object sender, SelectionChangedEventArgs e)
        {
            if (DetaileCalendar == null)
                return;

            try
            {
                DetaileCalendar.DisplayDateEnd = e.AddedItems[0] as DateTime?;
            }
            catch (Exception exception)
            {
                CrossCompileSharing.Log.Logger.Write(exception);
                DetaileCalendar.DisplayDateEnd = null;
                dateEnd.Text = "";
            }
        }

        /// <summary>
        /// Whole day fixes the time range to the first and the 24th item of the time lists, then
        /// locks both lists.
        /// </summary>
        private void WholeDay_Check(object sender, RoutedEventArgs e)
        {
            StartTimeComboBox.SelectedIndex = 0;
            EndTimeComboBox.SelectedIndex = 23;
            StartTimeComboBox.IsEnabled = false;
            EndTimeComboBox.IsEnabled = false;
        }

        /// <summary>
        /// Unlocking resets both lists to their first item. StartTime_Select and EndTime_Select
        /// then keep the end item from coming before the start item.
        /// </summary>
        private void WholeDay_UnCheck(object sender, RoutedEventArgs e)
        {
            StartTimeComboBox.SelectedIndex = 0;
            EndTimeComboBox.SelectedIndex = 0;
            StartTimeComboBox.IsEnabled = true;
            EndTimeComboBox.IsEnabled = true;
        }

        /// <summary>
        /// The weekend filter forces the day-of-week list back to its first item and disables it,
        /// so only one of the two day filters is active.
        /// </summary>
        private void Weekend_Check(object sender, RoutedEventArgs e)
        {
            DOWComboBox.SelectedIndex = 0;
            DOWComboBox.IsEnabled = false;
        }

        private void Weekend_UnCheck(object sender, RoutedEventArgs e)
        {
            DOWComboBox.IsEnabled = true;
        }

        /// <summary>
        /// Raising the start time past the end time drags the end up to match. For example, start
        /// index 9 with end index 5 sets end to 9. No message is shown in this case.
        /// </summary>
        private void StartTime_Select(object sender, RoutedEventArgs e)
        {
            if (WholeDayCheckBox.IsChecked == false)
            {
                if (StartTimeComboBox.SelectedIndex > EndTimeComboBox.SelectedIndex)
                {
                    EndTimeComboBox.SelectedIndex = StartTimeComboBox.SelectedIndex;
                }
            }
        }

        /// <summary>
        /// Lowering the end time below the start time shows a warning and snaps the end back to the
        /// start index. The two selections are equal afterwards, so the handler does not warn a
        /// second time.
        /// </summary>
        private void EndTime_Select(object sender, RoutedEventArgs e)
        {
            if (WholeDayCheckBox.IsChecked == false)
            {
                if (StartTimeComboBox.SelectedIndex > EndTimeComboBox.SelectedIndex)
                {
                    MessageBox.Show("\"Время по\" должно быть больше \"Время с\"");
                    EndTimeComboBox.SelectedIndex = StartTimeComboBox.SelectedIndex;
                }
            }
        }

        /// <summary>
        /// Collects every report parameter and calls GetReport only when all checks pass: a group
        /// in either tree, both dates, at least one selected column, and a start date no later than
        /// the end date.
        /// </summary>
        private void GenerateButton_Click(object sender, RoutedEventArgs e)
        {
            Int64? _depGroupID = null;
            string _accGroupID = "";
            Int64? _subsID = null;
            DateTime? _startDate;
            DateTime? _endDate;
            string _startTime;
            string _endTime;
            string _dayOfWeek;
            bool? _justWeekend;
            Dictionary<string, string> _listColumns = new Dictionary<string, string>();

            _startDate = dateStart.SelectedDate;
            _endDate = dateEnd.SelectedDate;
            // The casts need a selected ComboBoxItem in each time list. The constructor and the
            // whole-day handlers always set an index, which keeps a selection in place.
            _startTime  = ((ComboBoxItem)StartTimeComboBox.SelectedItem).Content.ToString();
            _endTime = ((ComboBoxItem)EndTimeComboBox.SelectedItem).Content.ToString();
            _justWeekend = WeekendCheckBox.IsChecked;
            _dayOfWeek = ((ComboBoxItem)DOWComboBox.SelectedItem).Content.ToString();
            GroupUnit _g = (GroupUnit)GroupTreeView.SelectedItem;
            GroupUnit _a = (GroupUnit)AccGroupTreeView.SelectedItem;            
            ObservableCollection<ColumnUnit> columns = new ObservableCollection<ColumnUnit>();
            if (SelectedColumnList.Items.Count > 0)
            {
                foreach (var item in SelectedColumnList.Items)
                {
                    var t = (ColumnUnit)item;
                    columns.Add(t);
                }
            }

            // The subscriber filter comes from the row selected in the subscriber grid. If no row
            // is selected, the report covers the whole group.
            var row = (SubscriberReport)SubsOfGroupDataGrid.SelectedItem;

            if ((_g != null || _a != null) && _startDate != null && _endDate != null && columns.Count > 0 && _startDate <= _endDate)
            {
                if (_g != null)
                    _depGroupID = _g.GroupId;
                else if (_a != null)
                {
                    // An account group whose name matches this literal is not sent as a name. The
                    // report uses the GroupId of the first root of the department tree instead.
                    if (_a.GroupName.Equals("Все лицевые счета"))
                    {
                        _g = (GroupUnit)GroupTreeView.Items[0];
                        _depGroupID = _g.GroupId;
                    }
                    else
                    {
                        _accGroupID = _a.GroupName;
                    }
                }

                if (row != null)
                {
                    _subsID = row.PhoneId;
                }

                foreach (var tcColumn in columns)
                {
                    // Maps each column's internal name to its display label. The service receives
                    // both.
                    _listColumns.Add(tcColumn.ColumnName, tcColumn.ColumnLabel);
                }

                GetReport(_depGroupID, _accGroupID, _subsID, _startDate, _endDate, _startTime, _endTime, _dayOfWeek, _justWeekend, _listColumns);
            }
            else if (_startDate > _endDate)
            {
                GlobalInformer.ShowMessage("Дата окончания периода должна быть больше даты начала периода");
            }
            else
            {
                GlobalInformer.ShowMessage("Не заданы значения обязательных параметров для загрузки отчета");
            }
        }

        /// <summary>
        /// Sends all parameters to the report service unchanged. An empty AbonentReportData only
        /// shows a message and leaves the previous grid and chart in place.
        /// </summary>
        private void GetReport(Int64? depGroupID, string accGroupID, Int64? subsID, DateTime? startDate, DateTime? endDate, string startTime, string endTime, string dayOfWeek, bool? justWeekend, Dictionary<string,string> listColumns)
        {
            ReportByDetailServiceClient.ProcessGetReportByDetail(
                         new ServiceData<ReportByDetailServiceClient, GetReportByDetailCompletedEventArgs>
                         {
                             ServiceInvokeAction = (ReportByDetailServiceClient serviceClient) =>
                             {
                                 serviceClient.GetReportByDetailAsync(depGroupID, accGroupID, subsID, startDate, endDate, startTime, endTime, dayOfWeek, justWeekend, listColumns);
                             },
                             BusinessOkAction = (GetReportByDetailCompletedEventArgs okArgs) =>
                             {
                                 var result = okArgs.Result;
                                 if (result.DataOrNullOrDefValue.AbonentReportData.Count == 0)
                                 {
                                     GlobalInformer.ShowMessage("Отсутствует информация по выбранным параметрам");
                                 }
                                 else
                                 {
                                     // The grid must be filled before ChartDisplay runs, because
                                     // the chart reads the grid's current ItemsSource. It then
                                     // reveals the pager and the information text.
                                     fillReportGridView(result.DataOrNullOrDefValue);
                                     ChartDisplay();
                                     dataGridReportPager.Visibility = Visibility.Visible;
                                     InformationText.Visibility = Visibility.Visible;
                                 }
                             },
                             BusinessErrorAction = (ServiceErrorEventArgs<GetReportByDetailCompletedEventArgs> businessErrorArgs) =>
                                                       GlobalInformer.ShowMessage("Невозможно загрузить отчетные данные"),
                         });
        }

        /// <summary>
        /// Shows the column editor panel and its two buttons. SaveSelectedColumns_Click hides them
        /// again.
        /// </summary>
        private void SelectColumnButton_Click(object sender, RoutedEventArgs e)
        {
            SelectionColumnsScrollViewer.Visibility = Visibility.Visible;
            GetDefaultSetting.Visibility = Visibility.Visible;
            SaveSelectedColumns.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Resets the editor to the defaults: seven optional columns and two preselected ones.
        /// Because new collection instances are created, every caller has to rebind both list boxes
        /// afterwards, as the constructor and the click handlers do.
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

            ColumnSelected.Add(new ColumnUnit("ABONENT_NAME", "ФИО"));
            ColumnSelected.Add(new ColumnUnit("abonent_summ_add", "Начисление"));
        }

        /// <summary>
        /// Only hides the editor. Moving columns changes ColumnSelected directly, so there is
        /// nothing left to save here.
        /// </summary>
        private void SaveSelectedColumns_Click(object sender, RoutedEventArgs e)
        {
            SelectionColumnsScrollViewer.Visibility = Visibility.Collapsed;
            GetDefaultSetting.Visibility = Visibility.Collapsed;
            SaveSelectedColumns.Visibility = Visibility.Collapsed;
        }        

        /// <summary>
        /// Moves each highlighted available column into the selected list.
        /// </summary>
        private void MoveColumnRight_Click(object sender, RoutedEventArgs e)
        {
            if (AvailableColumnList.SelectedItems.Count > 0)
            {
                // The selection is copied first. Removing an item from the bound collection also
                // removes it from SelectedItems, which would change that collection while the loop
                // runs over it.
                foreach (var item in AvailableColumnList.SelectedItems.Cast<object>().ToList())
                {
                    var t = (ColumnUnit)item;
                    if (ColumnAvailable != null && ColumnSelected != null)
                    {
                        ColumnAvailable.Remove(t);
                        ColumnSelected.Add(t);
                    }
                    else
                    {
                        // If either collection is null, both are rebuilt from the defaults before
                        // the move. The item is then moved between the new instances.
                        GetDefaultColumns();
                        ColumnAvailable.Remove(t);
                        ColumnSelected.Add(t);
                    }  
                }

                // Rebinding is needed because the fallback branch may have replaced the
                // collections.
                AvailableColumnList.ItemsSource = ColumnAvailable;
                SelectedColumnList.ItemsSource = ColumnSelected;
            }
        }

        /// <summary>
        /// Throws away the user's changes and restores the default column split.
        /// </summary>
        private void GetDefaultColumns_Click(object sender, RoutedEventArgs e)
        {
            GetDefaultColumns();
            AvailableColumnList.ItemsSource = ColumnAvailable;
            SelectedColumnList.ItemsSource = ColumnSelected;
        }

        /// <summary>
        /// Reverse of MoveColumnRight_Click: it moves highlighted selected columns back to the
        /// available list. It copies the selection for the same reason.
        /// </summary>
        private void MoveColumnLeft_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedColumnList.SelectedItems.Count > 0)
            {
                foreach (var item in SelectedColumnList.SelectedItems.Cast<object>().ToList())
                {
                    var t = (ColumnUnit)item;
                    if (ColumnAvailable != null && ColumnSelected != null )
                    {
                        ColumnSelected.Remove(t);
                        ColumnAvailable.Add(t);
                    }
                    else
                    {
                        GetDefaultColumns();
                        ColumnSelected.Remove(t);
                        ColumnAvailable.Add(t);
                    }
                }
                AvailableColumnList.ItemsSource = ColumnAvailable;
                SelectedColumnList.ItemsSource = ColumnSelected;
            }
        }
        
        /// <summary>
        /// Groups consecutive result rows with the same DetailesID value into one BindObject. That
        /// object holds the row's other fields plus a list of service type and sum pairs.
        /// </summary>
        private void fillReportGridView(ReportByEmp reportData)
        {
            ObservableCollection<ObservableCollection<object>> abonentReports = reportData.AbonentReportData;
            ObservableCollection<string> columnNames = reportData.ColumnNames;
            ObservableCollection<BindObjectData> data = null;
            List<BindObject> list_data = new List<BindObject>();
            ObservableCollection<ReportByDetail> details = null;
            ObservableCollection<object> tmpData = null;
            // Despite their names, these three indexes hold the positions of DetailesID,
            // ServiceType and ServiceSum in that order. They stay -1 when the column is absent.
            int id_serv_type = -1;
            int id_serv_val = -1;
            int id_abon_id = -1;
            // Starts at -1, so the first row always opens a new group and nothing is flushed
            // before it.
            long prev_id_abon = -1;
            long curr_id_abon = -1;
            for (int i = 0; i < columnNames.Count; i++)
            {
                if(columnNames[i].Equals("DetailesID"))
                {
                    id_serv_type = i;
                }
                else if (columnNames[i].Equals("ServiceType"))
                {
                    id_serv_val = i;
                }
                else if (columnNames[i].Equals("ServiceSum"))
                {
                    id_abon_id = i;
                }
            }
            // Rows are grouped only while they are adjacent. For example, rows (5, A, 10), (5, B,
            // 3), (7, A, 2) give two objects: id 5 with details A:10 and B:3, and id 7 with A:2.
            // If id 5 appeared again later, it would start a third object.
            foreach (var abonentReport in abonentReports)
            {
                curr_id_abon = Convert.ToInt64(abonentReport[id_serv_type]);
                if (prev_id_abon == curr_id_abon)
                {
                    var abonValue = Convert.ToDecimal(abonentReport[id_abon_id]);
                    string serviceType = abonentReport[id_serv_val].ToString();
                    details.Add(new ReportByDetail(serviceType, abonValue));
                }
                else
                {
                    // A new id closes the previous group. Its collected fields are wrapped in
                    // BindObjectData and stored with the column names and details.
                    if(tmpData != null)
                    {
                        data = new ObservableCollection<BindObjectData>();
                        foreach (var item in tmpData)
                        {
                            data.Add(new BindObjectData(item));
                        }
                        // This removes the three helper names from the list received from the
                        // service. Only the first call changes the list; later removals find
                        // nothing.
                        columnNames.Remove("ServiceType");
                        columnNames.Remove("ServiceSum");
                        columnNames.Remove("DetailesID");
                        if(details != null)
                            list_data.Add(new BindObject(data, columnNames, details));
                        else
                            list_data.Add(new BindObject(data, columnNames));
                    }
                    tmpData = new ObservableCollection<object>();
                    details = new ObservableCollection<ReportByDetail>();
                    // The row that opens a group also supplies that group's first service detail.
                    var abonValue = Convert.ToDecimal(abonentReport[id_abon_id]);
                    string serviceType = abonentReport[id_serv_val].ToString();
                    details.Add(new ReportByDetail(serviceType, abonValue));                    
                    // Stores every field except the service type and sum. The DetailesID value
                    // itself is kept.
                    for (int i = 0; i < abonentReport.Count; i++)
                    {
                        var item = abonentReport[i];
                        if ((i != id_serv_val) && (i != id_abon_id))
                        {
                            tmpData.Add(item);
                        }
                    }
                }
                prev_id_abon = curr_id_abon;
            }
            // Flushes the last group, which never meets a following different id inside the loop.
            if (tmpData != null)
            {
                data = new ObservableCollection<BindObjectData>();
                foreach (var item in tmpData)
                {
                    data.Add(new BindObjectData(item));
                }
                columnNames.Remove("ServiceType");
                columnNames.Remove("ServiceSum");
                columnNames.Remove("DetailesID");
                if (details != null)
                    list_data.Add(new BindObject(data, columnNames, details));
                else
                    list_data.Add(new BindObject(data, columnNames));
            }
            // The chart and the CSV export both cast this source back to List<BindObject>, so the
            // grid has to be given a PagedCollectionView over a List.
            dataGridReport.ItemsSource = new PagedCollectionView(list_data);
        } 

        private void ReportColumns_Generate(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            BindObjectManager manager = new BindObjectManager((DataGrid)sender);
            manager.InitDataGridColumt(e);            
            if (e.Column.Header.Equals("ФИО"))
            {
                e.Column.Width = new DataGridLength(250);
            }
            if(e.Column.Header.Equals("Начисление"))
            {
                e.Column.Width = new DataGridLength(250);
            }
        }

        /// <summary>
        /// Writes the report as tab-separated text with every field in double quotes. Each
        /// subscriber becomes one line per service detail, with the subscriber's fields repeated on
        /// every line.
        /// </summary>
        private void GenerateCSV_Click(object sender, RoutedEventArgs e)
        {
            PagedCollectionView grid_source = dataGridReport.ItemsSource as PagedCollectionView;
            if (grid_source != null)
            {
                List<BindObject> grid_data = (List<BindObject>)grid_source.SourceCollection;
                if (grid_data.Count > 0)
                {
                    SaveFileDialog saveDialog = new SaveFileDialog();
                    saveDialog.Filter = "CSV Files (*.csv)|*.csv";
                    saveDialog.DefaultExt = ".csv";

                    // ShowDialog returns a nullable bool, and .Value reads it directly. The file
                    // is written only when the user confirms.
                    bool result = saveDialog.ShowDialog().Value;

                    if (result)
                    {
                        Stream stream = saveDialog.OpenFile();                        
                        string header="";
                        string body="";
                        string tmp="";
                        int count_col = 0;
                        // Header names come only from the first object, checking property numbers
                        // 1 to 20. count_col, the number of names found, limits the value loop for
                        // every object.
                        for (int i = 0; i < 20; i++)
                        {
                           tmp = grid_data[0].GetColumnNameByPropertyNumber(i + 1);
                           if (tmp != null)
                           {
                               // Quotes inside a field are doubled, so a value containing a quote
                               // stays one field when the file is parsed.
                               string header_part = tmp.Replace("\"", "\"\"");
                               header += "\t\"" + header_part + "\"";
                               count_col++;
                           }
                        }
                        header += "\t\"Тип услуги\"" + "\t\"Начисление по услуге\"";
                        // Every field was written with a leading tab. Removing the first character
                        // of the joined line drops the extra tab at its start.
                        header = header.Remove(0, 1);
                        string abon_data = "";
                        string abon_line_data = "";
                        foreach (var bindable_item in grid_data)
                        {
                            string value = "";
                            for (int i = 0; i < count_col; i++)
                            {
                                var tmp1 = bindable_item.GetPropertyDataByPropertyNumber(i + 1).ToString();
                                if (tmp1 != null)
                                {
                                    string value_part = tmp1.Replace("\"", "\"\"");
                                    value += "\t\"" + value_part + "\"";
                                }
                            }
                            value = value.Remove(0, 1);
                            abon_data = value;
                            // A subscriber with two services writes two lines that differ only in
                            // the last two fields. A subscriber with no details writes no line.
                            foreach (var det_report in bindable_item.detailList)
                            {
                                abon_line_data += abon_data
                                + "\t\"" + det_report.ServiceType + "\""
                                + "\t\"" + det_report.ServiceValue + "\""
                                + "\r\n";
                            }
                        }
                        body = header + "\r\n" + abon_line_data + "\r\n";
                        // The file starts with the UTF-16 little-endian byte order mark, because
                        // Encoding.Unicode writes the body in that encoding.
                        byte[] utf_line ={ 0xFF, 0xFE };
                        byte[] data = System.Text.Encoding.Unicode.GetBytes(body);
                        stream.Write(utf_line, 0, utf_line.Length);
                        stream.Write(data, 0, data.Length);
                        stream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the chart from the grid data. It adds one column series per service type that
        /// has a nonzero amount for at least one subscriber, and the bars are subscriber names.
        /// </summary>
        private void ChartDisplay() 
        {
            if (ReportChart.Series.Count > 0)
                ReportChart.Series.Clear();
            string col_name_abon = "ФИО";
            string col_name_serv="";
            PagedCollectionView coll = dataGridReport.ItemsSource as PagedCollectionView;

            List<BindObject> list = (List<BindObject>)coll.SourceCollection;
            List<ChartUnit> chart_list_serv = new List<ChartUnit>();
            List<string> serv_list = new List<string>();
            if (list.Count > 0)
            {
                int widthAbonScreen = 20;
                int widthAbon = 300;
                int heightAbon = 380;
                // countScreen is the total bar budget per chart, shared equally among the
                // services.
                int countScreen = 30;
                foreach (var bindable_item in list)
                {
                    var list_det = bindable_item;
                    if (list_det.detailList != null)
                    {
                        // A service type is added once, the first time it appears with a nonzero
                        // value. A type whose value is zero for every subscriber gets no series.
                        foreach (var det_report in list_det.detailList)
                        {
                            if (!serv_list.Contains(det_report.ServiceType))
                            {
                                if(det_report.ServiceValue != 0)
                                serv_list.Add(det_report.ServiceType);
                            }
                        }
                    }
                }
                for (int i = 0; i < serv_list.Count; ++i)
                {
                    chart_list_serv = new List<ChartUnit>();
                    int id_col = 20;
                    col_name_serv = serv_list[i];
                    // Integer division splits the budget. For example, 3 services give 30 / 3 = 10
                    // bars each.
                    int countScreen1 = countScreen / serv_list.Count;
                    // With 25 subscribers and 10 bars per series, the first 10 subscribers get
                    // their own bars. The other 15 are summed into one extra bar under a fixed
                    // label. With 10 or fewer subscribers, every subscriber gets its own bar.
                    if (list.Count > countScreen1)
                    {
                        string abon_name = "";
                        decimal? abon_value = 0;
                        for (int j = 0; j < countScreen1; ++j)
                        {
                            abon_value = 0;
                            // The bar label is the value of the first property, numbers 1 to 20,
                            // whose column name matches col_name_abon. If none matches, the label
                            // keeps the previous subscriber's name.
                            for (int k = 0; k < id_col; ++k)
                            {
                                if (list[j].GetColumnNameByPropertyNumber(k + 1) == col_name_abon)
                                {
                                    abon_name = list[j].GetPropertyDataByPropertyNumber(k + 1).ToString();
                                    break;
                                }

                            }
                            // A subscriber without this service keeps the value 0. A subscriber
                            // with it takes the first matching detail's value.
                            foreach (var det_report in list[j].detailList)
                            {
                                if (det_report.ServiceType.Equals(col_name_serv))
                                {
                                    abon_value = det_report.ServiceValue;
                                    break;
                                }
                            }
                            chart_list_serv.Add(new ChartUnit(abon_name, abon_value));
                        }
                        abon_value = new decimal(0);
                        abon_name = "Остальное";
                        for (int j = countScreen1; j < list.Count; ++j)
                        {
                            foreach (var det_report in list[j].detailList)
                            {
                                if (det_report.ServiceType.Equals(col_name_serv))
                                {
                                    abon_value += det_report.ServiceValue;
                                    break;
                                }
                            }
                        }
                        chart_list_serv.Add(new ChartUnit(abon_name, abon_value));
                    }
                    else
                    {
                        foreach (var bindable_item in list)
                        {
                            var list_det = bindable_item;
                            string abon_name = "";
                            decimal? abon_value = 0;
                            for (int j = 0; j < id_col; ++j)
                            {
                                if (list_det.GetColumnNameByPropertyNumber(j+1) == col_name_abon)
                                {
                                    abon_name = list_det.GetPropertyDataByPropertyNumber(j+1).ToString();
                                    break;
                                }

                            }
                            foreach (var det_report in list_det.detailList)
                            {
                                if (det_report.ServiceType.Equals(col_name_serv))
                                {
                                    abon_value = det_report.ServiceValue;
                                    break;
                                }
                            }
                            chart_list_serv.Add(new ChartUnit(abon_name, abon_value));
                         }
                     }
                    if(chart_list_serv.Count>0)
                    {

                    // The new series is read back at index i, so this relies on Series.Count being
                    // equal to i when it is added.
                    ReportChart.Series.Add(new ColumnSeries());
                    ColumnSeries cs = ReportChart.Series[i] as ColumnSeries;
                    cs.Title = col_name_serv;
                    cs.ItemsSource = chart_list_serv;
                    // The series binds the bars to each ChartUnit's Key property for the label and
                    // its Value property for the height.
                    cs.IndependentValueBinding = new System.Windows.Data.Binding("Key");
                    cs.DependentValueBinding = new System.Windows.Data.Binding("Value");
                  }
                }
                // The width comes from the bar count of the last service processed. For example,
                // 11 bars with 3 services give 11 * 60 + 300 = 960 pixels.
                ReportChart.Width = chart_list_serv.Count * (serv_list.Count * widthAbonScreen) + widthAbon;
                ReportChart.Height = heightAbon;
                
            }
        }        

        /// <summary>
        /// Renders the chart control into a bitmap and saves it as JPEG to a file the user chooses.
        /// The using block closes the stream after SaveToFile.
        /// </summary>
        private void SaveChartAsImage_Click(object sender, RoutedEventArgs e)
        {
            WriteableBitmap wb = new WriteableBitmap(ReportChart, null);
            if (wb != null)
            {
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.Filter = "JPEG Files (*.jpeg)|*.jpeg";
                saveDialog.DefaultExt = ".jpeg";

                if (saveDialog.ShowDialog().Value)
                {
                    using (Stream stream = saveDialog.OpenFile())
                    {
                        SaveToFile(wb, stream);
                    }
                }
            }
        }
        
        /// <summary>
        /// Splits each 32-bit pixel into separate red, green and blue planes indexed [x, y], which
        /// is the layout FluxJpeg.Core.Image takes. It encodes into a memory stream and then copies
        /// all bytes to the target stream.
        /// </summary>
        private static void SaveToFile(WriteableBitmap bitmap, Stream fs)
        {
            int w = bitmap.PixelWidth;
            int h = bitmap.PixelHeight;

            int numComponents = 3;
            var pixelData = new byte[numComponents][,];
            for (int p = 0; p < numComponents; p++)
            {
                pixelData[p] = new byte[w, h];
            }
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // Pixels is row-major, so pixel (x, y) sits at y * w + x. The top byte of each
                    // int, the alpha, is dropped.
                    int i = bitmap.Pixels[(y * w) + x];
                    pixelData[0][x, y] = (byte)(i >> 0x10); //R
                    pixelData[1][x, y] = (byte)(i >> 8);   //G
                    pixelData[2][x, y] = (byte)i;     //B
                }
            }
            ColorModel model = new ColorModel { colorspace = ColorSpace.RGB };
           
            FluxJpeg.Core.Image flux_image = new FluxJpeg.Core.Image(model, pixelData);
            MemoryStream mStrm = new MemoryStream();
            // The encoder receives the value 300 exactly as shown and writes to mStrm. The buffer
            // is rewound below before it is copied out.
            JpegEncoder encoder = new JpegEncoder(flux_image, 300, mStrm);
            encoder.Encode();
            mStrm.Seek(0, System.IO.SeekOrigin.Begin);
            Byte[] newBytes = new Byte[mStrm.Length];
            int numBytesRead = mStrm.Read(newBytes, 0, (int)mStrm.Length);
            fs.Write(newBytes, 0, newBytes.Length);
        }
        
        /// <summary>
        /// Goes back to the report list by walking up a fixed parent chain: this control's Grid,
        /// its parent Grid, a ScrollViewer, then the ListReportLayout. It replaces the content of
        /// RootGridView with ListOfReports. Each cast throws if this control sits under different
        /// containers.
        /// </summary>
        private void ReportList(object sender, RoutedEventArgs e)
        {
            Grid sourceGrid = (Grid)SubscriptionReportLayoutUserControl.Parent;
            Grid targetGrid = (Grid)sourceGrid.Parent;
            ScrollViewer parentScrollViewer = (ScrollViewer)targetGrid.Parent;
            ListReportLayout parentObject = (ListReportLayout)parentScrollViewer.Parent;
            parentObject.RootGridView.Children.Clear();
            parentObject.RootGridView.Children.Add(parentObject.ListOfReports);
        }
    }
}
