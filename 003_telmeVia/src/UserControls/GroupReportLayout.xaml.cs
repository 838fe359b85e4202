/*
 * Drives a report screen where the user picks a dep group or an Acc group from one of two trees,
 * an optional service and a range of billing periods, then asks for a grouped report. The report
 * is shown as a paged grid and a column chart, and can be saved as a tab-separated text file or as
 * a JPEG image of the chart. The constructor starts three service loads, and their success
 * callbacks fill the two trees and the period combo boxes; the service list loads only when the
 * user asks for it. GenerateButton_Click checks the choices and calls GetReport, whose callback
 * fills the grid first and then triggers ChartDisplay, because the chart and the export both read
 * their rows back from the grid's PagedCollectionView as a List<BindObject>. The two trees share
 * one group-level check box, and switching trees clears the selection in the hidden one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using telmeVia.UiUtils;
using CrossCompileSharing.Data;
using telmeVia.GroupReportService;
using System.Windows.Data;
using telmeVia.Data;
using System.IO;
using System.Windows.Media.Imaging;
using FluxJpeg.Core;
using System.Windows.Browser;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Printing;
using telmeVia.ReportByGroupService;

namespace telmeVia.UserControls
{
    public partial class GroupReportLayout : UserControl
    {
        /// <summary>
        /// Starts the dep tree, Acc tree and period loads one after another. Each one fills its
        /// controls only from its own success callback, so a tree or combo box stays empty until
        /// its reply arrives, and stays empty with a message when the reply has no rows.
        /// </summary>
        public GroupReportLayout()
        {
            // Required to initialize variables
            InitializeComponent();
            GetTreeData();
            GetAccountTreeData();
            GetPeriodsData();
        }
        #region LoadingTree

        // Подключение услуги AccGroupReportService, получение данных и их распределение по дереву
        private void GetAccountTreeData()
        {
            // ProcessGetAccGroupsReport is given the call to make plus separate handlers for a
            // successful reply and for a business error. An empty list only shows a message and
            // leaves the items already in AccGroupTreeView as they are.
            AccGroupReportService.AccGroupReportServiceClient.ProcessGetAccGroupsReport(
                new ServiceData<AccGroupReportService.AccGroupReportServiceClient, AccGroupReportService.GetAccGroupsReportCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient => serviceClient.GetAccGroupsReportAsync(),
                    BusinessOkAction = okArgs =>
                    {
                        ServiceResult<ObservableCollection<GroupReport>> serviceResult =
                            okArgs.Result;
                        if (serviceResult.DataOrNullOrDefValue.Count == 0)
                        {
                            UiUtils.GlobalInformer.ShowMessage("Нет данных о группах абонентов");
                        }
                        else
                        {
                            fillAccGroupTree(serviceResult.DataOrNullOrDefValue);
                        }
                    },
                    BusinessErrorAction = businessErrorArgs =>
                        UiUtils.GlobalInformer.ShowMessage("Невозможно загрузить группы")
                }
            );
        }
        //Заполнить дерево данными.
        public void fillAccGroupTree(ObservableCollection<GroupReport> accGroups)
        {
            ObservableCollection<GroupReport> unitList = accGroups;
            // The flat GroupReport list goes through GroupUnit.generateTree, and its result,
            // GroupUnit nodes whose Children the selection handlers read, becomes the tree's
            // items.
            ObservableCollection<GroupUnit> unitTreeList = GroupUnit.generateTree(unitList);
            AccGroupTreeView.ItemsSource = unitTreeList;
        }
        
        // Подключение услуги GroupReportService, получение данных и их распределение по дереву
        private void GetTreeData()
        {
            // GetGroupsReportAsync is called with true. After a non-empty reply, fillGroupTree
            // also selects the first node, so the dep tree starts with a selection while the Acc
            // tree starts without one.
            GroupReportServiceClient.ProcessGetGroupsReport(
                new ServiceData<GroupReportServiceClient, GroupReportService.GetGroupsReportCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient => serviceClient.GetGroupsReportAsync(true),
                    BusinessOkAction = okArgs =>
                    {
                        ServiceResult<ObservableCollection<GroupReport>> serviceResult =
                            okArgs.Result;
                        if (serviceResult.DataOrNullOrDefValue.Count == 0)
                        {
                            UiUtils.GlobalInformer.ShowMessage("Нет данных о группах абонентов");
                        }
                        else
                        {
                            fillGroupTree(serviceResult.DataOrNullOrDefValue);
                        }
                    },
                    BusinessErrorAction = businessErrorArgs =>
                        UiUtils.GlobalInformer.ShowMessage("Невозможно загрузить группы")
                }
            );
        }

        // switch to Groups (dep) tree
        private void SwitchToDep(object sender, RoutedEventArgs e)
        {
            // Shows the dep tree and its name box and hides the Acc ones. The hidden tree keeps
            // its items; only its selection is cleared at the end.
            TreeViewScrollViewer.Visibility = System.Windows.Visibility.Visible;
            AccTreeViewScrollViewer.Visibility = System.Windows.

                Visibility.Collapsed;
            AccGroupNameTextBox.Visibility = System.Windows.Visibility.Collapsed;
            GroupNameTextBox.Visibility = System.Windows.Visibility.Visible;

            //select the first element
            GroupTreeView.UpdateLayout();
            // UpdateLayout runs first so the tree has generated its item containers; otherwise
            // GetContainerFromItem can return null and nothing gets selected.
            if (GroupTreeView.Items.Count > 0)
            {
                TreeViewItem elementToSelect =
                    GroupTreeView.GetContainerFromItem(GroupTreeView.Items[0]);
                if (elementToSelect != null) elementToSelect.IsSelected = true;
            }

            // Clearing the selected container in the hidden Acc tree keeps GenerateButton_Click
            // from picking up an Acc group that is no longer shown. The null check covers an item
            // that has no container.
            TreeViewItem oldElementToSelect =
                    AccGroupTreeView.GetContainerFromItem(AccGroupTreeView.SelectedItem);
            if (oldElementToSelect != null) oldElementToSelect.IsSelected = false;
        }

        /// <summary>
        /// Keeps the shared GroupLevelCheckBox in step with the Acc tree. A leaf node turns it off
        /// and disables it; a node with children turns it on and enables it. Its state becomes the
        /// groupLevel argument of GetReport. A null selection, as after a tree switch, leaves the
        /// box unchanged.
        /// </summary>
        private void SelectedAccGroup_Change(object sender, RoutedEventArgs e)
        {
            GroupUnit gorupUnit =
               (GroupUnit)AccGroupTreeView.SelectedItem;
            if (gorupUnit != null)
            {
                if (gorupUnit.Children.Count == 0)
                {
                    GroupLevelCheckBox.IsChecked = false;
                    GroupLevelCheckBox.IsEnabled = false;
                }
                else
                {
                    GroupLevelCheckBox.IsChecked = true;
                    GroupLevelCheckBox.IsEnabled = true;
                }
            }
        }

        //Заполнить дерево данными.
        public void fillGroupTree(ObservableCollection<GroupReport> groups)
        {
            ObservableCollection<GroupReport> unitList = groups;
            ObservableCollection<GroupUnit> unitTreeList = GroupUnit.generateTree(unitList);
            // Same steps as fillAccGroupTree, followed by selecting the first node after a forced
            // layout pass so that containers exist.
            GroupTreeView.ItemsSource = unitTreeList;

            //select the first element
            GroupTreeView.UpdateLayout();
            // The first top-level node is selected so a report can be generated right away without
            // touching the tree.
            if (GroupTreeView.Items.Count > 0)
            {
                TreeViewItem elementToSelect =
                    GroupTreeView.GetContainerFromItem(GroupTreeView.Items[0]);
                if (elementToSelect != null) elementToSelect.IsSelected = true;
            }

        }
        /// <summary>
        /// Same rule as SelectedAccGroup_Change, applied to the dep tree. Because both handlers
        /// write one check box, it reflects whichever tree last got a non-null selection.
        /// </summary>
        private void SelectedGroup_Change(object sender, RoutedEventArgs e)
        {
            GroupUnit gorupUnit =
               (GroupUnit)GroupTreeView.SelectedItem;
            if (gorupUnit != null)
            {
                if (gorupUnit.Children.Count == 0)
                {
                    GroupLevelCheckBox.IsChecked = false;
                    GroupLevelCheckBox.IsEnabled = false;
                }
                else
                {
                    GroupLevelCheckBox.IsChecked = true;
                    GroupLevelCheckBox.IsEnabled = true;
                }
            }
        }
        // switch to tree of Accounts
        private void SwitchToAcc(object sender, RoutedEventArgs e)
        {
            // Mirror of SwitchToDep: shows the Acc tree, selects its first node after forcing
            // layout, then clears the dep tree's selected container.
            AccTreeViewScrollViewer.Visibility = System.Windows.Visibility.Visible;
            TreeViewScrollViewer.Visibility = System.Windows.Visibility.Collapsed;
            GroupNameTextBox.Visibility = System.Windows.Visibility.Collapsed;
            AccGroupNameTextBox.Visibility = System.Windows.Visibility.Visible;

            //select the first element
            AccGroupTreeView.UpdateLayout();
            if (AccGroupTreeView.Items.Count > 0)
            {
                TreeViewItem elementToSelect =
                    AccGroupTreeView.GetContainerFromItem(AccGroupTreeView.Items[0]);
                if (elementToSelect != null) elementToSelect.IsSelected = true;
            }

            TreeViewItem oldElementToSelect =
                   GroupTreeView.GetContainerFromItem(GroupTreeView.SelectedItem);
            if (oldElementToSelect != null) oldElementToSelect.IsSelected = false;


        }

        //Choose service
        private void SelectService(object sender, RoutedEventArgs e)
        {
            // Each click calls the service again and rebinds ServiceComboBox, which then
            // preselects its first entry. The two links are toggled so only the delete link is
            // active while the combo box is shown.
            GetServiceData();
            ServiceDefTextBox.Visibility = System.Windows.Visibility.Collapsed;
            ServiceComboBox.Visibility = System.Windows.Visibility.Visible;
            ServiceHyperlinkDelete.IsEnabled = true;
            ServiceHyperlink.IsEnabled = false;
            
        }

        //DeleteService
        private void DeleteService(object sender, RoutedEventArgs e)
        {
            // Clearing SelectedItem is what drops the service filter: GenerateButton_Click then
            // finds no selected ServiceReport and passes a null serviceID to GetReport.
            ServiceComboBox.SelectedItem = null;
            ServiceComboBox.Visibility = System.Windows.Visibility.Collapsed;
            ServiceDefTextBox.Visibility = System.Windows.Visibility.Visible;
            ServiceHyperlink.IsEnabled = true;
            ServiceHyperlinkDelete.IsEnabled = false;
        }

        //Invoke service to get data for ServiceComboBox
        private void GetServiceData()
        {
            // GetServicesReportAsync is called with true. An empty reply only shows a message and
            // leaves the combo box's earlier items bound.
            ServiceReportService.ServiceReportServiceClient.ProcessGetServicesReport(
            new ServiceData<ServiceReportService.ServiceReportServiceClient, ServiceReportService.GetServicesReportCompletedEventArgs>
            {
                ServiceInvokeAction = serviceClient => serviceClient.GetServicesReportAsync(true),
                BusinessOkAction = okArgs =>
                {
                    ServiceResult<ObservableCollection<ServiceReportService.ServiceReport>> serviceResult =
                        okArgs.Result;
                    if (serviceResult.DataOrNullOrDefValue.Count == 0)
                    {
                        UiUtils.GlobalInformer.ShowMessage("Нет данных о группах услуг");
                    }
                    else
                    {
                        fillServiceList(serviceResult.DataOrNullOrDefValue);
                    }
                },
                BusinessErrorAction = businessErrorArgs =>
                    UiUtils.GlobalInformer.ShowMessage("Невозможно загрузить услуги")
            }
        );
        }

        //Fill ServiceComboBox
        public void fillServiceList(ObservableCollection<ServiceReportService.ServiceReport> services)
        {
            // Selecting index 0 means a service counts as chosen as soon as the list arrives, so
            // just opening the combo box already sets a service for the report.
            ServiceComboBox.ItemsSource = services;
            if (ServiceComboBox.Items.Count > 0)
            {
                ServiceComboBox.SelectedIndex = 0;
            }
        }

        //Загрузить периоды
        private void GetPeriodsData()
        {
            // On success, both period combo boxes are filled by fillPeriodList from the one reply.
            PeriodReportService.PeriodReportServiceClient.ProcessGetPeriodsReport
            (
                new ServiceData<PeriodReportService.PeriodReportServiceClient, PeriodReportService.GetPeriodsReportCompletedEventArgs>
                {

                    ServiceInvokeAction = serviceClient => serviceClient.GetPeriodsReportAsync(),
                    BusinessOkAction = okArgs =>
                    {


                        ServiceResult<ObservableCollection<PeriodReportService.PeriodReport>> serviceResult =
                            okArgs.Result;
                        if (serviceResult.DataOrNullOrDefValue.Count == 0)
                        {
                            UiUtils.GlobalInformer.ShowMessage("Нет данных о расчетных периодах");
                        }
                        else
                        {
                            fillPeriodList(serviceResult.DataOrNullOrDefValue);
                        }

                    },
                    BusinessErrorAction = businessErrorArgs =>
                        UiUtils.GlobalInformer.ShowMessage("Невозможно загрузить периоды")
                }
            );
        }

        public void fillPeriodList(ObservableCollection<PeriodReportService.PeriodReport> periods)
        {
            // Both combo boxes are bound to the same collection, so EndPeriodComboBox's count also
            // indexes the start list. Both preselect the last item: with 12 periods both get index
            // 11, a one-period range that passes the start-before-end check in
            // GenerateButton_Click.
            StartPeriodComboBox.ItemsSource = periods;
            EndPeriodComboBox.ItemsSource = periods;
            if (StartPeriodComboBox.Items.Count > 0 && EndPeriodComboBox.Items.Count > 0)
            {
                StartPeriodComboBox.SelectedIndex = EndPeriodComboBox.Items.Count - 1;
                EndPeriodComboBox.SelectedIndex = EndPeriodComboBox.Items.Count - 1;
            }
        }
        #endregion

        #region GenerateReport
        //Обработка нажатия кнопки GenerateReport
        private void GenerateButton_Click(object sender, RoutedEventArgs e)
        {
            // Values sent when nothing is chosen: no dep group ID, an empty Acc group string and
            // no service ID.
            long? depGroupID = null;
            string accGroupID = "";
            long? serviceID = null;
            DateTime? startPeriod = null;
            DateTime? endPeriod = null;

            // Maps each report column key to its label. It is filled from columnList only after
            // validation and then handed to the service.
            Dictionary<string, string> listColumns = new Dictionary<string, string>();

            //get Data for report
            GroupUnit selectDepGroup = (GroupUnit)GroupTreeView.SelectedItem;
            GroupUnit selectAccGroup = (GroupUnit)AccGroupTreeView.SelectedItem;
            PeriodReportService.PeriodReport selectStartPeriod = (PeriodReportService.PeriodReport)StartPeriodComboBox.SelectedItem;
            // Each selected PeriodReport's Period becomes a range bound. An unselected combo box
            // leaves the bound null, which fails the check below.
            if (selectStartPeriod != null)
            {
                startPeriod = selectStartPeriod.Period;
            }
            PeriodReportService.PeriodReport selectEndPeriod = (PeriodReportService.PeriodReport)EndPeriodComboBox.SelectedItem;
            if (selectEndPeriod != null)
            {
                endPeriod = selectEndPeriod.Period;
            }

            //Создание списка колонок для отчета

            ObservableCollection<ColumnUnit> columnList = new ObservableCollection<ColumnUnit>();
            // The dep group wins when both trees have a selection: its column set starts with
            // ABONENT_NAME, while the Acc set starts with account, and the other four columns
            // match. The labels matter beyond the header, because ChartDisplay finds the group
            // column by the label Группа and the values by the label it maps from the chart key. A
            // label changed here needs the same change there.
            if (selectDepGroup != null)
            {
                columnList.Add(new ColumnUnit("ABONENT_NAME", "Группа"));
                columnList.Add(new ColumnUnit("sum_add", "Начисление"));
                columnList.Add(new ColumnUnit("sum_ded", "Удержание"));
                columnList.Add(new ColumnUnit("sum_comp", "Компенсация"));
                columnList.Add(new ColumnUnit("dur", "Объем"));
            }
            else if (selectAccGroup != null)
            {
                columnList.Add(new ColumnUnit("account", "Группа"));
                columnList.Add(new ColumnUnit("sum_add", "Начисление"));
                columnList.Add(new ColumnUnit("sum_ded", "Удержание"));
                columnList.Add(new ColumnUnit("sum_comp", "Компенсация"));
                columnList.Add(new ColumnUnit("dur", "Объем"));
            }
            ServiceReportService.ServiceReport selectServiceID = (ServiceReportService.ServiceReport)ServiceComboBox.SelectedItem;
            bool groupLevel = false;
            // IsChecked is a bool?, so comparing with true treats both unchecked and indeterminate
            // (null) as false.
            if (GroupLevelCheckBox.IsChecked == true)
            {
                groupLevel = true;
            }
            //get Report
            if ((selectDepGroup != null || selectAccGroup != null) && startPeriod != null
                    && endPeriod != null && columnList.Count > 0 && startPeriod <= endPeriod) 

            {
                // Both IDs are filled when both trees have a selection, and the Acc group is sent
                // by its GroupName rather than an ID. Example: dep group 7 selected and nothing in
                // the Acc tree gives depGroupID 7 and accGroupID "".
                if (selectDepGroup != null)
                {
                    depGroupID = selectDepGroup.GroupId;
                }
                if (selectAccGroup != null)
                {
                    accGroupID = selectAccGroup.GroupName;
                }
                if (selectServiceID != null)
                {
                    serviceID = selectServiceID.Id;
                }
                // Dictionary.Add throws on a duplicate key, so the column keys within each set
                // above must stay distinct.
                foreach (ColumnUnit currentColumn in columnList)
                {
                    listColumns.Add(currentColumn.ColumnName, currentColumn.ColumnLabel);
                }

                GetReport(accGroupID, depGroupID, serviceID, startPeriod, endPeriod, listColumns, groupLevel);
            }
            else
            {
                // When either bound is null, the lifted comparison is false and the generic
                // message is shown. Only two real dates in the wrong order, such as a March start
                // with a January end, get the date-order message.
                if (startPeriod > endPeriod)
                {
                    UiUtils.GlobalInformer.ShowMessage("Дата окончания периода должна быть больше даты начала периода");
                }
                else
                {
                    UiUtils.GlobalInformer.ShowMessage("Не заданы значения обязательных параметров для загрузки отчета");
                }

            }
        }

        //Загрузить отчет
        private void GetReport(string accGroupID, long? depGroupID, long? serviceID, DateTime? startPeriod, DateTime? endPeriod, Dictionary<string, string> listColumns, bool groupLevel)
        {

            // The reply's AbonentReportData holds the rows and ColumnNames the matching header. An
            // empty row list only shows a message, leaving the previous grid and chart in place.
            ReportByGroupServiceClient.ProcessGetReportGroup
            (
            new ServiceData<ReportByGroupServiceClient, GetReportGroupCompletedEventArgs>
            {
                ServiceInvokeAction = serviceClient => serviceClient.GetReportGroupAsync(accGroupID, depGroupID,
                        serviceID, startPeriod, endPeriod, listColumns, groupLevel),
                BusinessOkAction = okArgs =>
                {
                    ServiceResult<ReportByEmp> serviceResult =
                            okArgs.Result;
                    if (serviceResult.DataOrNullOrDefValue.AbonentReportData.Count == 0)
                    {
                        UiUtils.GlobalInformer.ShowMessage("Отсутствует информация по выбранным параметрам");
                    }
                    else
                    {
                       //Заполнение таблицы
                        fillReportGridView(serviceResult.DataOrNullOrDefValue);
                        
                        //Заполнение графика
                        if (ChartTypeComboBox.SelectedItem == null)
                        {
                            // The grid is filled before the chart because ChartDisplay reads its
                            // rows from dataGridReport.ItemsSource. Setting the index when nothing
                            // is selected raises the combo box's selection change, which reaches
                            // SelectedChartType_Change and draws the chart.
                            ChartTypeComboBox.SelectedIndex = 0;
                        }
                        else
                        {
                            //В случае, если группа боксу изменено значение, то тригер на выборку для выведения графика, то в
                            //результате выведется первый график. Если изменения не было, обновим график.
                            if (ChartTypeComboBox.SelectedIndex != 0)
                            {
                                // Moving back to index 0 redraws through the selection handler.
                                // When index 0 is already selected, no change event fires, so the
                                // else branch calls ChartDisplay directly with sum_add as the
                                // first chart.
                                ChartTypeComboBox.SelectedIndex = 0;
                            }
                            else
                            {
                                ChartDisplay("sum_add");
                            }
                            
                        }
                        //изменение видимости элементов
                        ChartTypeLabel.Visibility = Visibility.Visible;
                        // The chart choice, the pager and the information text become visible only
                        // after a report with rows has arrived.
                        ChartTypeComboBox.Visibility = Visibility.Visible;
                        dataGridReportPager.Visibility = Visibility.Visible;
                        InformationText.Visibility = Visibility.Visible;
                    }
                },
                BusinessErrorAction = businessErrorArgs =>
                    UiUtils.GlobalInformer.ShowMessage("Невозможно загрузить отчетные данные")
            }
            );

        }

        //Заоплнить отчет данными
        private void fillReportGridView(ReportByGroupService.ReportByEmp reportData)
        {
            // Turns the reply into the grid's row objects: each cell value is wrapped in a
            // BindObjectData, and each row becomes a BindObject that pairs those cells with the
            // shared ColumnNames list.
            ObservableCollection<ObservableCollection<object>> rowData = reportData.AbonentReportData;
            ObservableCollection<string> columnData = reportData.ColumnNames;
            ObservableCollection<ObservableCollection<BindObjectData>> rowsOfReportBinders
                    = new ObservableCollection<ObservableCollection<BindObjectData>>();
            ObservableCollection<BindObjectData> rowDataBinder = null;
            List<BindObject> reportBinder = new List<BindObject>();


            foreach (ObservableCollection<object> row in rowData)
            {
                rowDataBinder = new ObservableCollection<BindObjectData>();
                foreach (object propertyBinder in row)
                {
                    rowDataBinder.Add(new BindObjectData(propertyBinder));
                }

                reportBinder.Add(new BindObject(rowDataBinder, columnData));
            }
            // The List<BindObject> has to stay the PagedCollectionView's source, because
            // GenerateCSV_Click and ChartDisplay cast SourceCollection back to List<BindObject>.
            dataGridReport.ItemsSource = new PagedCollectionView(reportBinder);

        }

        //Заполнить столбцы таблици 
        private void ReportColumns_Generate(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            BindObjectManager bindObjectManager = new BindObjectManager((DataGrid)sender);
            bindObjectManager.InitDataGridColumt(e);
        }
        #endregion

        #region GeneratingCSVFile
        //Загрузка CSV файла
        private void GenerateCSV_Click(object sender, RoutedEventArgs e)
        {
            // Before any report is loaded, ItemsSource is not a PagedCollectionView and the click
            // does nothing.
            PagedCollectionView collectionViewSourceObject = dataGridReport.ItemsSource as PagedCollectionView;
            if (collectionViewSourceObject != null)
            {

                List<BindObject> bObjects = (List<BindObject>)collectionViewSourceObject.SourceCollection;

                if (bObjects.Count > 0)
                {
                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.Filter = "CSV Files (*.csv)|*.csv";
                    dialog.DefaultExt = ".csv";
                    // ShowDialog returns a bool?, and its Value is true only when the user
                    // confirmed a file name.
                    if (dialog.ShowDialog().Value)
                    {
                        Stream fileStream = dialog.OpenFile();


                        // Builds tab-separated text despite the .csv extension. Every field is
                        // wrapped in double quotes with inner quotes doubled, so a value He said
                        // "hi" is written as "He said ""hi""".
                        string columnNames = "";
                        string outputCsv = "";
                        string columnName = "";
                        int columnCounter = 0;

                        //Получение заголовкад столбцов
                        for (int columnIndex = 0; columnIndex < 20; columnIndex++)
                        {

                            // Header names come from the first row only, probing property numbers
                            // 1 through 20; the lookup methods are 1-based, hence the +1. Each
                            // non-null name is counted in columnCounter.
                            columnName = bObjects[0].GetColumnNameByPropertyNumber(columnIndex + 1);
                            if (columnName != null)
                            {
                                string tempStrColName = columnName.Replace("\"", "\"\"");
                                columnNames += "\t" + "\"" + tempStrColName + "\"";
                                columnCounter++;
                            }

                        }
                        // Removes the leading tab, since each field puts a tab in front of itself.
                        columnNames = columnNames.Remove(0, 1);

                        //получение значений столбцов
                        string rowData = "";
                        // Each row reads property numbers 1 through columnCounter, so the data
                        // lines up with the header when the named columns sit at the lowest
                        // numbers.
                        foreach (var rowBinder in bObjects)
                        {


                            string colData = "";
                            for (int colNumber = 0; colNumber < columnCounter; colNumber++)
                            {
                                string tempStrColValue =
                                        rowBinder.GetPropertyDataByPropertyNumber(colNumber + 1).ToString();
                                if (tempStrColValue != null)
                                {
                                    string tempStrColValue2 = tempStrColValue.Replace("\"", "\"\"");
                                    colData += "\t" + "\"" + tempStrColValue2 + "\"";
                                }
                            }
                            // Same leading-tab removal for the row, which then gets a CRLF ending.
                            colData = colData.Remove(0, 1);
                            rowData += colData + "\r\n";

                        }

                        //Получение общего файла
                        outputCsv = columnNames + "\r\n" + rowData + "\r\n";

                        //байты для корректного отображения букв в Эксел
                        byte[] ucs2LeBom = { 0xFF, 0xFE };
                        

                        // Save the file
                        byte[] fileContent = System.Text.Encoding.Unicode.GetBytes(outputCsv);
                        
                        // The two-byte mark declared above is written ahead of the
                        // Encoding.Unicode bytes, which are UTF-16 little-endian. The text is the
                        // header row, the data rows and one extra CRLF. The stream is closed here
                        // rather than by a using block.
                        fileStream.Write(ucs2LeBom, 0, ucs2LeBom.Length);
                        fileStream.Write(fileContent, 0, fileContent.Length);
                        fileStream.Close();
                       
                    }
                }
            }
        }
        #endregion

        #region Chart
        //Выбор графика для отображения
        private void SelectedChartType_Change(object sender, RoutedEventArgs e)
        {
            // The selected ComboBoxItem's Name is used as the chart key, so item names need to
            // match the keys ChartDisplay knows: sum_add, sum_ded, sum_comp and dur.
            if (ChartTypeComboBox.SelectedItem != null)
            {
                ComboBoxItem item = (ComboBoxItem)ChartTypeComboBox.SelectedItem;
                string nameOfGraph = item.Name.ToString();
                ChartDisplay(nameOfGraph);
            }
        }

        // Отрисовка графика
        private void ChartDisplay(string chartType)
        {
            //Инициализация имени колонки для графика
            const string GROUEPNAME_LAB = "Группа";
            // Maps the chart key to the grid column label whose values are charted and to the
            // series title. An unknown key leaves both empty, so no column matches and the chart
            // ends up cleared.
            string columnLabel = "";
            string graphLabel = "";
            if (chartType.Equals("sum_add"))
            {
                columnLabel = "Начисление";
                graphLabel = "Начисления";
            }
            else
            {
                if (chartType.Equals("sum_ded"))
                {
                    columnLabel = "Удержание";
                    graphLabel = "Удержания";
                }
                else
                {
                    if (chartType.Equals("sum_comp"))
                    {
                        columnLabel = "Компенсация";
                        graphLabel = "Компенсации";
                    }
                    else
                    {
                        if (chartType.Equals("dur"))
                        {
                            columnLabel = "Объем";
                            graphLabel = "Объем";
                        }
                    }
                }
            }

            //Получить данные об отоброжаемой таблице BindObject
            PagedCollectionView listObjects = dataGridReport.ItemsSource as PagedCollectionView;
            // Rows come from the grid's current source, so fillReportGridView must have run before
            // this.
            List<BindObject> listToGraph = (List<BindObject>)listObjects.SourceCollection;
            //Заполнить данные графика
            const int COUNT_PROPERTY = 20;

             if (listToGraph.Count > 0)
            {
                //Преобразовать данные из BindObject в ChartUnit
                List<ChartUnit> chartUnits = new List<ChartUnit>();
                //Number of cols
                int settedPropertyAmount = COUNT_PROPERTY;
                // For each row, counts the first row's named columns among property numbers 1 to
                // 20, then scans those numbers for two columns. The column labelled Группа gives
                // the bar name, and the column matching columnLabel gives the bar height from a
                // decimal or Int32 value. A row with an empty name, or with a value of neither
                // type, gets no bar.
                foreach (BindObject item in listToGraph)
                {
                    //Получить наименование группы и значение для графика, затем добавить её в набор
                    //для построения
                    string propGroupName = "";
                    decimal? propValue = null;
                    string nameColumName = "";
                    int counterColumn = 0;
                    for (int i = 0; i < settedPropertyAmount; i++)
                    {
                        nameColumName = listToGraph[0].GetColumnNameByPropertyNumber(i + 1);
                        if (nameColumName != null)
                        {
                            counterColumn++;
                        }
                    }
                    for (int i = 0; i < counterColumn; i++)
                    {
                        if (item.GetColumnNameByPropertyNumber(i + 1) == GROUEPNAME_LAB)
                        {
                            propGroupName = item.GetPropertyDataByPropertyNumber(i + 1).ToString();
                        }
                        else
                        {
                            if (item.GetColumnNameByPropertyNumber(i + 1) == columnLabel)
                            {
                                BindObjectData data = item.GetPropertyDataByPropertyNumber(i + 1);
                                if (data.IsDecimal)
                                {
                                    propValue = data.DecimalValue;
                                }
                                else
                                {
                                    if (data.IsInt32)
                                    {
                                        decimal dp = Convert.ToDecimal(data.Int32Value);
                                        propValue = dp;
                                    }
                                }
                            }
                        }
                    }
                    if (propGroupName != "" && propValue != null)
                    {
                        chartUnits.Add(new ChartUnit(propGroupName, propValue));
                    }

                }
                if (chartUnits.Count > 0)
                {
                //Создать столбецчатую классификацию для графика по убыванию

                //Количество столбцов визуализации графика
                const int columnsCount = 25;

                //растояние между столбцами графика
                const int columnMargin = 25;

                //Ширина диаграммы без графика
                const int widthGraphCommon = 300;
                //высота диаграммы
                const int heightGraphCommon = 380;

                    // Bars are ordered from the largest value to the smallest.
                    List<ChartUnit> elementsSortByElements = chartUnits.OrderByDescending(entry => entry.Value).ToList();
                    List<ChartUnit> tempList = new List<ChartUnit>();

                    //Если столбцов больше 25, то выводить первые 25, а остальные объединить.
                    if (elementsSortByElements.Count > columnsCount)
                    {
                        // Above 25 units, only the largest 25 keep their own bar and the rest are
                        // summed into one extra bar. With 30 units the chart shows 26 bars, the
                        // last holding the sum of the five smallest values. Every unit had a
                        // non-null value, so the sum stays a number.
                        decimal? elseValue = 0;
                        for (int i = 0; i < columnsCount; i++)
                        {
                            tempList.Add(elementsSortByElements[i]);
                        }
                        //для остальных получить сумму
                        for (int i = columnsCount; i < elementsSortByElements.Count; i++)
                        {
                            elseValue += elementsSortByElements[i].Value;
                        }
                        tempList.Add(new ChartUnit("Остальное", elseValue));
                        //Построить на основании списка график с соотвествующими углами графика 
                        ColumnSeries sortSeriesForRevenue =
                            ReportChart.Series[0] as ColumnSeries;
                        // Series[0] of ReportChart is used as a ColumnSeries. The width is 25 per
                        // unit plus a fixed 300, so 30 units give 30 * 25 + 300 = 1050; the height
                        // is fixed at 380.
                        sortSeriesForRevenue.Title = graphLabel;
                        sortSeriesForRevenue.ItemsSource = tempList;
                        ReportChart.Width = chartUnits.Count * columnMargin + widthGraphCommon;
                        ReportChart.Height = heightGraphCommon;
                    }
                    else
                    {
                        //Если столбцов меньше, чем определено константой, то обычно строим
                        ColumnSeries sortSeriesForRevenue =
                            ReportChart.Series[0] as ColumnSeries;
                        // Up to 25 units are shown as sorted; 10 units give a width of 10 * 25 +
                        // 300 = 550.
                        sortSeriesForRevenue.Title = graphLabel;
                        sortSeriesForRevenue.ItemsSource = elementsSortByElements;
                        ReportChart.Width = chartUnits.Count * columnMargin + widthGraphCommon;
                        ReportChart.Height = heightGraphCommon;
                    }
                }
                else
                {
                    //если список не валиден, то очистить график
                    ColumnSeries sortSeriesForRevenue =
                            ReportChart.Series[0] as ColumnSeries;
                    // When no row yielded a usable unit, the title still follows the chart key but
                    // the bars are removed.
                    sortSeriesForRevenue.Title = graphLabel;
                    sortSeriesForRevenue.ItemsSource = null;
                }
            }
             else
             {
                 //если список не валиден, то очистить график
                 ColumnSeries sortSeriesForRevenue =
                         ReportChart.Series[0] as ColumnSeries;
                 // A report with no rows clears the bars in the same way.
                 sortSeriesForRevenue.Title = graphLabel;
                 sortSeriesForRevenue.ItemsSource = null;
             }
        }
        #endregion

        #region saveImage
        //Сохранить картинку
        private void SaveChartAsImage_Click(object sender, RoutedEventArgs e)
        {
            //скопируем визуальное представление графика в отдельную битовую карту.
            var img = new WriteableBitmap(ReportChart, null);
            // Renders ReportChart, as currently laid out, into a bitmap. SaveToFile writes it as
            // JPEG into the stream opened from the chosen file, and the using block closes that
            // stream afterwards.
            if (img != null)
            {
                SaveFileDialog dialog = new SaveFileDialog();

                dialog.Filter = "JPEG Files (*.jpeg)|*.jpeg";
                dialog.DefaultExt = ".jpeg";
                if (dialog.ShowDialog().Value)
                {
                    using (Stream fileStream = dialog.OpenFile())
                    {
                        SaveToFile(img, fileStream);
                    }
                }
            }
        }

        //Сохранить полученную картинку в файл
        static void SaveToFile(WriteableBitmap bitmap, Stream fs)
        {
            //разброс пиксело внутри фигуры
            int witdth = bitmap.PixelWidth;
            // Splits each pixel into three byte planes indexed [x, y]. WriteableBitmap.Pixels
            // holds one ARGB int per pixel in row-major order, so shifting by 16 and 8 and casting
            // to byte keeps red, green and blue and drops alpha. Example: 0xFF336699 gives red
            // 0x33, green 0x66 and blue 0x99.
            int height = bitmap.PixelHeight;
            int bands = 3;

            byte[][,] pixelData = new byte[bands][,];
            for (int i = 0; i < bands; ++i)
                pixelData[i] = new byte[witdth, height];
            for (int y = 0; y < height; ++y)
                for (int xx = 0; xx < witdth; ++xx)
                {
                    int pixel = bitmap.Pixels[witdth * y + xx];

                    pixelData[0][xx, y] = (byte)(pixel >> 16);
                    pixelData[1][xx, y] = (byte)(pixel >> 8);
                    pixelData[2][xx, y] = (byte)pixel;
                }
            //задать цветовое представление модели для конвертирования в воходной поток
            ColorModel colorModel = new ColorModel { colorspace = ColorSpace.RGB };

            //формировка побитового образа для переведенияв выходной файл
            FluxJpeg.Core.Image pixelImage = new FluxJpeg.Core.Image(colorModel, pixelData);

            //поток в памяти для прередачи объекта записи и получения результата.
            MemoryStream memoryStream = new MemoryStream();

            //задать конвертацию заданных точек графика в поток, для записи в файл
            FluxJpeg.Core.Encoder.JpegEncoder encoder = new FluxJpeg.Core.Encoder.JpegEncoder(pixelImage, 300, memoryStream);
            //задать конвертирование из памяти в записываемый поток.
            encoder.Encode();
            // The encoder has written into the memory stream, which is rewound to its start so its
            // whole content can be copied into one buffer and written to fs. This method does not
            // close fs; the caller does.
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

            //Поток с результатом конвертирования. Конвертирован в массив потбитовых файла, для записи в файл
            byte[] buffer = new byte[memoryStream.Length];
            long dataLength = memoryStream.Read(buffer, 0, (int)memoryStream.Length);

            //запись в файл
            fs.Write(buffer, 0, buffer.Length);
        }
        #endregion

        #region EmptyButtonCode
        /// <summary>
        /// Goes back to the report list by walking up three parents from the element named
        /// SubscriptionReportLayoutUserControl: Grid, then Grid, then ScrollViewer, reaching a
        /// ListReportLayout. Each cast throws if the visual tree is arranged differently. The list
        /// layout's RootGridView is then emptied and given its ListOfReports element again.
        /// </summary>
        private void ReportList(object sender, RoutedEventArgs e)
        {
            Grid mainGrid = (Grid)SubscriptionReportLayoutUserControl.Parent;
            Grid rootGridView = (Grid)mainGrid.Parent;
            ScrollViewer scrolViewer = (ScrollViewer)rootGridView.Parent;
            ListReportLayout reportLayout = (ListReportLayout)scrolViewer.Parent;
            reportLayout.RootGridView.Children.Clear();
            reportLayout.RootGridView.Children.Add(reportLayout.ListOfReports);
        }
        #endregion

    }
}
