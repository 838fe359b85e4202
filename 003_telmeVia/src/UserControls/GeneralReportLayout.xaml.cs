/*
 * Builds a general report screen. It loads billing periods from a service into two combo boxes,
 * lets the user move report columns between an available list and a selected list, and requests
 * report rows for the chosen period range and columns. Returned rows are wrapped into bindable
 * objects and shown in a paged data grid whose columns are generated on the fly. The loaded grid
 * data can then be exported as a tab-separated, quoted UTF-16 text file or as one JPEG that stacks
 * a snapshot of every grid page. The two column collections are shared state: the move and reset
 * handlers change them, and report generation reads the selected list's items in their current
 * order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;

using FluxJpeg.Core;
using FluxJpeg.Core.Encoder;

using telmeVia.CustomControls;
using telmeVia.Data;
using telmeVia.PeriodReportService;
using telmeVia.ReportGeneralService;
using telmeVia.UiUtils;

namespace telmeVia.UserControls {
    public partial class GeneralReportLayout : UserControl {
        //коллекции для списков колонок
        private ObservableCollection<ColumnUnit> ColumnAvailable;
        /// <summary>
        /// Holds the columns sent with the report request; its items, in list order, become the
        /// keys and labels of the column dictionary built on the Generate click.
        /// </summary>
        private ObservableCollection<ColumnUnit> ColumnSelected;

        /// <summary>
        /// The period request is only started here; its callback fills the combo boxes later.
        /// GetDefaultColumns must run before the ItemsSource assignments, otherwise both lists
        /// would be bound to null collections.
        /// </summary>
        public GeneralReportLayout() {
            InitializeComponent();
            GetPeriodsData();
            GetDefaultColumns();

            AvailableColumnList.ItemsSource = ColumnAvailable;
            SelectedColumnList.ItemsSource = ColumnSelected;
        }

        /// <summary>
        /// Метод получает данные о периодах
        /// </summary>
        private void GetPeriodsData() {
            // The call is asynchronous. ServiceInvokeAction issues the request, and one of the two
            // callbacks runs when it completes, either with the period list or with an error
            // message for the user.
            PeriodReportServiceClient.ProcessGetPeriodsReport(
                 new ServiceData<PeriodReportServiceClient, GetPeriodsReportCompletedEventArgs>() {
                     ServiceInvokeAction = (serviceClient) => {
                         serviceClient.GetPeriodsReportAsync();
                     },
                     BusinessOkAction = (okArgs) => {
                         var dataResult = okArgs.Result;                         
                         // An empty period list only shows a message and leaves both combo boxes
                         // without items, so a later Generate click reports missing parameters.
                         if (dataResult.DataOrNullOrDefValue.Count == 0) {
                             GlobalInformer.ShowMessage("Нет данных о расчетных периодах");
                         }
                         else {
                             fillPeriodList(dataResult.DataOrNullOrDefValue);
                         }
                     },
                     BusinessErrorAction = (businessErrorArgs) => {
                         GlobalInformer.ShowMessage("Невозможно загрузить периоды");
                     }
                 });
        }

        /// <summary>
        /// Метод заполняет ComboBox данными о расчетных периодах
        /// </summary>
        /// <param name="periods"></param>
        public void fillPeriodList(ObservableCollection<PeriodReport> periods) {
            // Both combo boxes are bound to the same collection, so their item counts are equal.
            // An index for the start box that is taken from the end box's count is therefore valid
            // for it too.
            StartPeriodComboBox.ItemsSource = periods;
            EndPeriodComboBox.ItemsSource = periods;
            if (StartPeriodComboBox.Items.Count > 0 && EndPeriodComboBox.Items.Count > 0) {
                // Both boxes preselect the last period, so by default the report covers a single
                // period; with 12 periods both get index 11.
                StartPeriodComboBox.SelectedIndex = EndPeriodComboBox.Items.Count - 1;
                EndPeriodComboBox.SelectedIndex = EndPeriodComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// Метод выполняет действия при нажатии кнопки "Сформировать отчет"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GenerateButton_Click(object sender, RoutedEventArgs e) {
            // Validates input and builds the request. Nothing is sent unless at least one column
            // is selected and both periods are chosen with the start not after the end.
            DateTime? startPeriod = null;
            DateTime? endPeriod = null;
            var listColumns = new Dictionary<string, string>();
            //получаем значение начального периода
            var startPeriodCmbValue = (PeriodReport)StartPeriodComboBox.SelectedItem;
            if (startPeriodCmbValue != null) {
                startPeriod = startPeriodCmbValue.Period;
            }
            //получаем значение конечного периода
            var endPeriodCmbValue = (PeriodReport)EndPeriodComboBox.SelectedItem;
            if (endPeriodCmbValue != null) {
                endPeriod = endPeriodCmbValue.Period;
            }
            //формируем список выбранных колонок
            var selectedColumns = new ObservableCollection<ColumnUnit>();
            // Columns are read from the list box items rather than from ColumnSelected, so their
            // order follows what the list currently shows.
            if (SelectedColumnList.Items.Count > 0) {
                foreach (var item in SelectedColumnList.Items) {
                    var selectedColumnUnit = (ColumnUnit)item;
                    selectedColumns.Add(selectedColumnUnit);
                }
            }
            //если все параметры для формирования запроса получены
            if (selectedColumns.Count > 0 && startPeriod != null && endPeriod != null && startPeriod <= endPeriod) {
                //заполняем непосредственно список колонок по которым будут происходить выборки
                foreach (var column in selectedColumns) {
                    // Dictionary.Add throws on a repeated key, so every ColumnName in the selected
                    // list must be unique; the default and available sets contain each name once.
                    listColumns.Add(column.ColumnName, column.ColumnLabel);
                }
                GetReport(startPeriod, endPeriod, listColumns);
            }
            else {
                // A lifted comparison of nullable dates is false when either side is null, so a
                // missing period falls through to the general message. Only two real dates in the
                // wrong order, such as start March and end January, give the date-order message.
                if (startPeriod > endPeriod) {
                    GlobalInformer.ShowMessage("Дата окончания периода должна быть больше даты начала периода");
                }
                else {
                    GlobalInformer.ShowMessage("Не заданы значения обязательных параметров для загрузки отчета");
                }
            }

        }

        /// <summary>
        /// Метод загружает отчетные данные
        /// </summary>
        /// <param name="startPeriod"></param>
        /// <param name="endPeriod"></param>
        private void GetReport(DateTime? startPeriod, DateTime? endPeriod, Dictionary<string, string> listColumns) {
            // Uses the same three-callback pattern as GetPeriodsData. startPeriod and endPeriod
            // are non-null here because GenerateButton_Click checks them before calling.
            ReportGeneralServiceClient.ProcessGetReportGeneral(
                 new ServiceData<ReportGeneralServiceClient, GetReportGeneralCompletedEventArgs>() {
                     ServiceInvokeAction = (serviceClient) => {
                         //метод который будет запускаться
                         serviceClient.GetReportGeneralAsync(startPeriod, endPeriod, listColumns);
                     },
                     BusinessOkAction = (okArgs) => {
                         var dataResult = okArgs.Result;
                         // The pager and the information text become visible only when rows come
                         // back; an empty result leaves the previous grid and its visibility as
                         // they are.
                         if (dataResult.DataOrNullOrDefValue.AbonentReportData.Count == 0) {
                             GlobalInformer.ShowMessage("Отсутствует информация по выбранным параметрам");
                         }
                         else {
                             fillReportGridView(dataResult.DataOrNullOrDefValue);
                             dataGridReportPager.Visibility = Visibility.Visible;
                             InformationText.Visibility = Visibility.Visible;

                         }
                     },
                     BusinessErrorAction = (businessErrorArgs) => {
                         GlobalInformer.ShowMessage("Невозможно загрузить отчетные данные");
                     }
                 });
        }

        /// <summary>
        /// Метод выполняет действия при нажатии кнопки "Выбор колонок"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectColumnButton_Click(object sender, RoutedEventArgs e) {
            // Only shows the column selection panel and its two buttons; the lists themselves keep
            // their state between openings.
            SelectionColumnsScrollViewer.Visibility = Visibility.Visible;
            GetDefaultSetting.Visibility = Visibility.Visible;
            SaveSelectedColumns.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Метод заполняет коллекции данными о доступных и выбранных колонках
        /// </summary>
        private void GetDefaultColumns() {
            // New collection instances are created on each call, so any earlier moves are
            // discarded and callers must rebind the list boxes to the new instances.
            ColumnAvailable = new ObservableCollection<ColumnUnit>();
            ColumnSelected = new ObservableCollection<ColumnUnit>();
            //******************************************************************
            //   Список доступных колонок
            //******************************************************************            
            ColumnAvailable.Add(new ColumnUnit("email", "E-mail"));
            ColumnAvailable.Add(new ColumnUnit("user_role", "Роль"));
            ColumnAvailable.Add(new ColumnUnit("post", "Должность"));
            ColumnAvailable.Add(new ColumnUnit("abonent_group", "Отдел"));
            ColumnAvailable.Add(new ColumnUnit("compensation_group", "Группа лимитов"));
            ColumnAvailable.Add(new ColumnUnit("dur_dim", "Единица"));
            //******************************************************************
            //   Список выбранных колонок
            //******************************************************************            
            ColumnSelected.Add(new ColumnUnit("period", "Период"));
            ColumnSelected.Add(new ColumnUnit("abonent_name", "ФИО"));
            ColumnSelected.Add(new ColumnUnit("phone", "Телефон"));
            ColumnSelected.Add(new ColumnUnit("agg_name", "Группа услуг"));
            ColumnSelected.Add(new ColumnUnit("sum_add", "Начисление"));
            ColumnSelected.Add(new ColumnUnit("sum_ded", "Удержание"));
            ColumnSelected.Add(new ColumnUnit("sum_comp", "Компенсация"));
            ColumnSelected.Add(new ColumnUnit("dur", "Объем"));
            ColumnSelected.Add(new ColumnUnit("tariff", "Тариф"));
            ColumnSelected.Add(new ColumnUnit("account", "Лицевой счет"));
        }

        /// <summary>
        /// Метод обрабатывает событие нажатия кнопки "Сохранить"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveSelectedColumns_Click(object sender, RoutedEventArgs e) {
            // Hides the panel only. The chosen columns already live in ColumnSelected, so nothing
            // else needs to be stored.
            SelectionColumnsScrollViewer.Visibility = Visibility.Collapsed;
            GetDefaultSetting.Visibility = Visibility.Collapsed;
            SaveSelectedColumns.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Метод обрабатывает событие нажатия кнопки ">"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveColumnRight_Click(object sender, RoutedEventArgs e) {
            if (AvailableColumnList.SelectedItems.Count > 0) {
                // The selection is copied to an array first. Removing an item from ColumnAvailable
                // also drops it from SelectedItems, which would change the collection while it is
                // being looped over.
                var items = new object[AvailableColumnList.SelectedItems.Count];
                AvailableColumnList.SelectedItems.CopyTo(items, 0);
                foreach (var item in items) {
                    var columnUnit = (ColumnUnit)item;
                    // If either collection is missing, the defaults are rebuilt before the move so
                    // that the Remove and Add calls have collections to act on.
                    if (ColumnAvailable != null && ColumnSelected != null) {
                        ColumnAvailable.Remove(columnUnit);
                        ColumnSelected.Add(columnUnit);
                    }
                    else {
                        GetDefaultColumns();
                        ColumnAvailable.Remove(columnUnit);
                        ColumnSelected.Add(columnUnit);
                    }
                }
                // Rebinding makes the list boxes show the current instances, which matters when
                // GetDefaultColumns has replaced them inside the loop.
                AvailableColumnList.ItemsSource = ColumnAvailable;
                SelectedColumnList.ItemsSource = ColumnSelected;
            }
        }

        /// <summary>
        /// Метод обрабатывает событие нажатия кнопки "Восстановить умолчания"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetDefaultColumns_Click(object sender, RoutedEventArgs e) {
            // Rebinding is required because GetDefaultColumns creates new collections that the
            // list boxes are not yet bound to.
            GetDefaultColumns();
            AvailableColumnList.ItemsSource = ColumnAvailable;
            SelectedColumnList.ItemsSource = ColumnSelected;
        }

        /// <summary>
        /// Метод обрабатывает событие нажатия кнопки "<"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveColumnLeft_Click(object sender, RoutedEventArgs e) {
            if (SelectedColumnList.SelectedItems.Count > 0) {
                // Mirrors MoveColumnRight_Click in the opposite direction, with the same reason
                // for copying the selection first and for rebinding afterwards.
                var items = new object[SelectedColumnList.SelectedItems.Count];
                SelectedColumnList.SelectedItems.CopyTo(items, 0);
                foreach (var item in items) {
                    var columnUnit = (ColumnUnit)item;
                    if (ColumnAvailable != null && ColumnSelected != null) {
                        ColumnSelected.Remove(columnUnit);
                        ColumnAvailable.Add(columnUnit);
                    }
                    else {
                        GetDefaultColumns();
                        ColumnSelected.Remove(columnUnit);
                        ColumnAvailable.Add(columnUnit);
                    }
                }
                AvailableColumnList.ItemsSource = ColumnAvailable;
                SelectedColumnList.ItemsSource = ColumnSelected;
            }
        }

        /// <summary>
        /// Метод заполняет отчетную таблицу данными
        /// </summary>
        /// <param name="reportData"></param>
        private void fillReportGridView(ReportByEmp reportData) {
            // Each server row is a list of raw values. Each value is wrapped in a BindObjectData,
            // and the row together with the shared column name list becomes one BindObject for the
            // grid.
            ObservableCollection<ObservableCollection<object>> data = reportData.AbonentReportData;
            ObservableCollection<string> columnNames = reportData.ColumnNames;
            ObservableCollection<ObservableCollection<BindObjectData>> rows = new ObservableCollection<ObservableCollection<BindObjectData>>();
            ObservableCollection<BindObjectData> row = null;
            List<BindObject> dataSource = new List<BindObject>();

            foreach (ObservableCollection<object> rowElements in data) {
                row = new ObservableCollection<BindObjectData>();
                foreach (var item in rowElements) {
                    row.Add(new BindObjectData(item));
                }
                dataSource.Add(new BindObject(row, columnNames));
            }
            // Wrapping the list in a PagedCollectionView lets the pager split the rows into pages;
            // the CSV export later reads this same list back through SourceCollection.
            dataGridReport.ItemsSource = new PagedCollectionView(dataSource);
        }

        /// <summary>
        /// Метод формирует колонки для отчета
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReportColumns_Generate(object sender, DataGridAutoGeneratingColumnEventArgs e) {
            // Runs for every column the grid generates automatically. A new manager is created for
            // each call and handles the column through the event arguments.
            BindObjectManager manager = new BindObjectManager((DataGrid)sender);
            manager.InitDataGridColumt(e);
        }

        /// <summary>
        /// Метод формирует CSV файл
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GenerateCSV_Click(object sender, RoutedEventArgs e) {
            // Export works only after a report has been loaded. Before that the grid has no
            // PagedCollectionView source, and the handler does nothing.
            var v = (dataGridReport.ItemsSource as PagedCollectionView);
            if (v != null) {
                // SourceCollection is the List<BindObject> built in fillReportGridView, so the
                // cast holds for any grid filled there.
                List<BindObject> reportData = (List<BindObject>)v.SourceCollection;
                if (reportData.Count > 0) {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.Filter = "CSV Files (*.csv)|*.csv";
                    saveFileDialog1.DefaultExt = ".csv";
                    bool restult = saveFileDialog1.ShowDialog().Value;
                    if (restult) {
                        Stream fs = saveFileDialog1.OpenFile();
                        string csv = "";
                        string headerCsvString = String.Empty;
                        string reportColumnHeader = String.Empty;
                        int numberColumns = 0;
                        string stringRowCsv = String.Empty;
                        string bodyCsvString = String.Empty;
                        //формируем заголовки колонок таблицы для csv файла
                        for (int i = 0; i < 20; i++) {
                            reportColumnHeader = reportData[0].GetColumnNameByPropertyNumber(i + 1);//получаем текст заголовка колонки
                            if (reportColumnHeader != null) {
                                // Fields are wrapped in quotes, with inner quotes doubled, and
                                // joined by tabs; for example, a header Sum "total" becomes "Sum
                                // ""total""" in the file.
                                string reportColumnHeaderNew = reportColumnHeader.Replace("\"", "\"\"");
                                headerCsvString = headerCsvString + "\t" + "\"" + reportColumnHeaderNew + "\"";
                                numberColumns++;
                            }
                        }
                        // Every field is written with a leading tab, so the first character is cut
                        // off to leave tabs only between fields.
                        headerCsvString = headerCsvString.Remove(0, 1);
                        string dataBodyCsvString = "";
                        string currentValue;
                        string newValue;
                        foreach (BindObject item in reportData) {
                            stringRowCsv = "";
                            for (int elemNumber = 0; elemNumber < numberColumns; elemNumber++) {
                                // Values for each row are read by the same property numbers
                                // starting at 1, so body column i lines up with header i.
                                currentValue = item.GetPropertyDataByPropertyNumber(elemNumber + 1).ToString();
                                if (currentValue != null) {
                                    newValue = currentValue.Replace("\"", "\"\"");
                                    stringRowCsv = stringRowCsv + "\t" + "\"" + newValue + "\"";
                                }
                            }
                            stringRowCsv = stringRowCsv.Remove(0, 1);
                            // row + new line
                            dataBodyCsvString = dataBodyCsvString + stringRowCsv + "\r\n";
                        }
                        // Rows end with CRLF, and one more CRLF follows the last row.
                        csv = headerCsvString + "\r\n" + dataBodyCsvString + "\r\n";
                        // These two bytes are the UTF-16 little-endian byte order mark, written
                        // before the Encoding.Unicode bytes so that readers of the file can detect
                        // its encoding.
                        byte[] unicodeBytes = new byte[] { 0xFF, 0xFE };
                        byte[] utf16Bytes = Encoding.Unicode.GetBytes(csv);
                        fs.Write(unicodeBytes, 0, unicodeBytes.Length);
                        fs.Write(utf16Bytes, 0, utf16Bytes.Length);
                        fs.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Метод формирует картинку с содержимым таблицы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GeneratePicture_Click(object sender, RoutedEventArgs e) {
            List<WriteableBitmap> bitmapReportList = new List<WriteableBitmap>();
            // Each page is selected in the pager in turn, and the grid is captured as a bitmap;
            // after the loop the pager stays on the last page.
            if (dataGridReportPager.PageCount > 1) {
                for (int i = 0; i < dataGridReportPager.PageCount; i++) {
                    dataGridReportPager.PageIndex = i;
                    WriteableBitmap wbmp = new WriteableBitmap(dataGridReport, null);
                    bitmapReportList.Add(wbmp);
                }
            }
            else {
                // With one page or none, the grid is captured once as it is currently shown.
                bitmapReportList.Add(new WriteableBitmap(dataGridReport, null));
            }
            if (bitmapReportList != null) {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Filter = "JPEG Files (*.jpeg)|*.jpeg";
                saveFileDialog1.DefaultExt = ".jpeg";
                bool restult = saveFileDialog1.ShowDialog().Value;
                if (restult) {
                    using (Stream fs = saveFileDialog1.OpenFile()) {
                        SaveToFile(bitmapReportList, fs);
                    }
                }
            }
        }

        /// <summary>
        /// Stacks all page bitmaps vertically into one three-band raster and encodes it as JPEG
        /// into a memory stream, which is then copied to the output stream. The caller owns and
        /// disposes fs.
        /// </summary>
        private static void SaveToFile(List<WriteableBitmap> bitmap, Stream fs) {
            var ms = new MemoryStream();
            byte[] buffer = null;
            int width = 0;
            int height = 0;
            foreach (var page in bitmap) {
                // The image is as wide as the widest page and as tall as all pages together. Pages
                // of 800x600 and 780x400 give 800x1000, and the 20 pixel columns to the right of
                // the narrower page stay zero.
                width = Math.Max(width, page.PixelWidth);
                height += page.PixelHeight;
            }
            int bands = 3;
            // One byte plane is kept per colour band, indexed [x, y] over the full combined size.
            byte[][,] raster = new byte[bands][,];
            for (int i = 0; i < bands; i++) {
                raster[i] = new byte[width, height];
            }
            int offset = 0;
            foreach (var page in bitmap) {
                for (int y = 0; y < page.PixelHeight; y++) {
                    for (int x = 0; x < page.PixelWidth; x++) {
                        // Pixels holds one packed int per pixel in row-major order. Shifting by
                        // 16, 8 and 0 and truncating to a byte yields the red, green and blue
                        // bytes, and the top alpha byte is dropped.
                        int pixel = page.Pixels[page.PixelWidth * y + x];
                        raster[0][x, offset + y] = (byte)(pixel >> 16);
                        raster[1][x, offset + y] = (byte)(pixel >> 8);
                        raster[2][x, offset + y] = (byte)pixel;
                    }
                }
                // offset moves down by the page height so that the next page is written directly
                // below this one.
                offset += page.PixelHeight;
            }
            // Compose a FluxJpeg.Core.Image object consisting of 3 bands
            ColorModel cm = new ColorModel { colorspace = ColorSpace.RGB };
            FluxJpeg.Core.Image img = new FluxJpeg.Core.Image(cm, raster);
            // Encode the image as a JPEG
            JpegEncoder encoder = new JpegEncoder(img, 1000, ms);
            encoder.Encode();
            // Write the image to the output stream
            ms.Seek(0, SeekOrigin.Begin);
            buffer = new byte[ms.Length];
            long filelen = ms.Read(buffer, 0, (int)ms.Length);
            fs.Write(buffer, 0, buffer.Length);
        }

        private void ReportList(object sender, RoutedEventArgs e) {
            // Walks up a fixed chain of parents from this layout's control: Grid, Grid,
            // ScrollViewer, then ListReportLayout. Any change to that nesting makes one of these
            // casts or parent lookups fail.
            var grid1 = (Grid)SubscriptionReportLayoutUserControl.Parent;
            var grid2 = (Grid)grid1.Parent;
            var scrollViewer = (ScrollViewer)grid2.Parent;
            var listReportLayout = (ListReportLayout)scrollViewer.Parent;
            // Replaces whatever the root grid shows with the report list, taking the user from
            // this report back to the list of reports.
            listReportLayout.RootGridView.Children.Clear();
            listReportLayout.RootGridView.Children.Add(listReportLayout.ListOfReports);
        }



    }
}
