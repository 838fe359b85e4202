/*
 * Shows the call records of the current billing period in a paged grid and reloads them whenever
 * the period, the filter or the view mode changes. Each reload reads the filter text boxes and the
 * user's rights, then sends one asynchronous request whose success handler replaces the grid
 * source. Both export actions read the calls back from that grid source. One writes them as
 * tab-separated text in UTF-16, the other as an HTML table, each to a file the user picks.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using telmeVia.Auth;
using telmeVia.CallsService;
using telmeVia.UiUtils;
using telmeViaResources.Data;

#endregion

namespace telmeVia.UserControls
{
    public partial class DetailedLayout
    {
        public DetailedLayout()
        {
            // Without a loaded period the control hides itself and returns before
            // InitializeComponent. In that case no event is subscribed and no request is sent.
            if (BillingPeriod.Current == null)
            {
                Visibility = Visibility.Collapsed;
                GlobalInformer.ShowMessage(CrossCompileSharing.UiStrings.UiMessages.ДляОтображенияОбластиСначалаЗагрузитеДанныеВПрограмму);
                return;
            }

            InitializeComponent();
            // Subscribed before the first load so that every later period change reloads the grid.
            BillingPeriod.CurrentChanged += BillingPeriod_CurrentChanged;

            GetCallsFromService();
        }

        private void BillingPeriod_CurrentChanged(object sender, EventArgs e)
        {
            GetCallsFromService();
        }

        /// <summary>
        /// Read at request time, so each reload uses whatever period is current at that moment.
        /// </summary>
        private static DateTime? GetPeriod()
        {
            return BillingPeriod.Current.Date;
        }

        private void fillCallDataGrid(ObservableCollection<Call> calls)
        {
            // Wrapping in PagedCollectionView is what the export methods rely on when they cast
            // ItemsSource back and take its SourceCollection.
            dataGridDetailed.ItemsSource = new PagedCollectionView(calls);
        }

        private void ApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            GetCallsFromService();
        }

        private void ViewModComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Guards the case where the selection event fires before the combo box field has been
            // assigned.
            if (ViewModComboBox == null)
                return;

            GetCallsFromService();
        }

        private void GetCallsFromService()
        {
            // Starts true, so an empty filter text counts as a phone filter. Digits together with
            // the wildcard characters '%' and '_' keep it numeric; example: "7%12" searches by
            // phone, while "Ivan" searches by subscriber.
            bool isNumberCallsFilter = true;
            { // Проверяем является ли строка фильтра числом.
                // Если текст фильтра это число, то мы ищем по номеру телефона.
                // Если текст фильтра не число, то мы ищем по Абоненту.
                foreach (char c in TextBoxFilter.Text.ToCharArray())
                    if (!(char.IsDigit(c) || c == '%' || c == '_'))
                    {
                        isNumberCallsFilter = false;
                        break;
                    }
            }

            // По умолчанию критерий отсутствует. Критерием для запроса может быть только абонентId ниже.
            // Если не указать критерий, то при запросе где-нибудь должно быть или подставлено нулевое значение или условие "ИстиннаОн"
            long? abonentId = 0;

            // Если пользователь не является администратором, то запрашиваем детализации только по его абоненту.
            if (!Authentication.Current.CurrentUser.IsAdmin)
            {
                // Non-admin users are limited to their own subscriber; admins keep 0, which means
                // no restriction.
                abonentId = Authentication.Current.CurrentUser.AbonentId;
            }

            // Критерий варианта фильтра (по номеру телефона или по абоненту)
            CallsFilterBy callsFilterBy = isNumberCallsFilter ? CallsFilterBy.Phone : CallsFilterBy.Abonent;

            // Критерий вида отображения
            CallsViewModFor callsViewModFor = ViewModComboBox.SelectedIndex == 0 ? CallsViewModFor.Date : CallsViewModFor.Period;

            // The grid is replaced only in the success handler; on error or cancel the previous
            // rows stay and a message is shown.
            CallsServiceClient.ProcessGetCalls(new ServiceData<CallsServiceClient, GetCallsCompletedEventArgs>
            {
                ServiceInvokeAction = callsService =>
                                      callsService.GetCallsAsync(
                                          GetPeriod(),
                                          TextBoxFilter.Text,
                                          callsFilterBy,
                                          NumberBFilterTextBox.Text,
                                          callsViewModFor,
                                          abonentId),
                BusinessOkAction = okArgs =>
                                   fillCallDataGrid(okArgs.Result.DataOrNullOrDefValue),
                BusinessErrorAction = errorOrCanceledAgrs =>
                    GlobalInformer.ShowMessage("Невозможно получить данные по детализациям.")
            });
        }

        private void ExportHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing has been loaded yet, because no successful request has set the grid source.
            if (dataGridDetailed.ItemsSource == null)
            {
                GlobalInformer.ShowMessage("Исходные данные отсутствуют");
                return;
            }

            // A source collection of any other type makes the export return without any message.
            var calls = ((PagedCollectionView) dataGridDetailed.ItemsSource).SourceCollection as ObservableCollection<Call>;
            if (calls == null)
                return;

            var saveFileDialog = new SaveFileDialog
            {
                DefaultExt = ".csv",
                Filter = "CSV Files (*.csv)|*.csv"
            };

            // Value is false when the user cancels, so no file is opened.
            if (saveFileDialog.ShowDialog().Value)
            {
                System.IO.Stream stream = saveFileDialog.OpenFile();
                // Fields are separated by tabs and each record ends with "\n", with the column
                // order matching the header row.
                string csvOutput = string.Empty;

                // Header:
                csvOutput +=
                    string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\n",
                        "Абонент", "Номер", "Дата,время", "Номер В.", "Зона ПС", "Зона ВТК", "Услуга", "Длительность", "Стоимость без НДС", "Стоимость с НДС"
                        );

                // Data:
                foreach (Call call in calls)
                {
                    csvOutput +=
                        string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\n",
                            /* "Абонент" */ call.Abonent,
                            /* "Номер" */ call.AbonentPhone,
                            /* "Дата,время" */ call.CallDate,
                            /* "Номер В." */ call.PhoneB,
                            /* "Зона ПС" */ call.ZonePS,
                            /* "Зона ВТК" */ call.ZoneVTK,
                            /* "Услуга" */ call.ServiceName,
                            /* "Длительность" */ call.Dur,
                            /* "Стоимость без НДС" */ call.CostNotVat,
                            /* "Стоимость с НДС" */ call.Cost
                            );
                }

                // These two bytes are the UTF-16 little-endian byte order mark and match
                // Encoding.Unicode below. Spreadsheet programs use it to detect the encoding of
                // the Cyrillic text.
                var preamble = new byte[] { 255, 254 };
                var toWrite = Encoding.Unicode.GetBytes(csvOutput);

                stream.Write(preamble, 0, preamble.Length);
                stream.Write(toWrite, 0, toWrite.Length);
                // Close is called only after both writes succeed.
                stream.Close();
            }
        }

        private void PrintHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            createHtmlFileForPrinting();
            return;
        }

        private void createHtmlFileForPrinting()
        {
            if (dataGridDetailed.ItemsSource == null)
            {
                GlobalInformer.ShowMessage("Исходные данные отсутствуют");
                return;
            }

            // Same read-back as the export, but a wrong type here shows a message instead of
            // returning silently.
            var calls = ((PagedCollectionView)dataGridDetailed.ItemsSource).SourceCollection as ObservableCollection<Call>;
            if (calls == null)
            {
                GlobalInformer.ShowMessage("Ошибка");
                return;
            }

            var saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ".htm";
            saveFileDialog.Filter = "HTML Files (*.htm,*.html)|*.htm;*.html|All Files (*.*)|*.*";

            Boolean folderIsSelected = (saveFileDialog.ShowDialog()).Value;
            if (!folderIsSelected)
            {
                return;
            }


            // The same header text serves as the page title and the visible heading. It names the
            // period month in Russian, for example "январь 2012", and gives the creation time.
            var header = new StringBuilder("Детализация. Период ")
                .Append(BillingPeriod.Current.Date.ToString("MMMM yyyy", new CultureInfo("Ru-RU")))
                .Append(". Создано ")
                .Append(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"))
                .Append(". Оператор-Пример - Анализатор Счета");

			var htmlSb = new StringBuilder("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n<head>\r\n\t<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\r\n    <title>").Append(header).Append("</title>\r\n    <meta) http-equiv=\"Refresh\" content=\"0; URL=Default.aspx\" />\r\n\t<style type=\"text/css\">\r\n\t\ttable {border-collapse:collapse; font-size:11pt;}\r\n\t\tth {font-size:9pt;}\r\n\t\ttd, th {border:1px ridge lightgray; padding:0px 3px;}\r\n\t</style>\r\n</head>\r\n<body>\r\n\r\n<h3>").Append(header).Append("</h3>\r\n\r\n<table>\r\n\t<tr>\r\n");
            htmlSb.Append(string.Format("\t\t<th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th><th>{5}</th><th>{6}</th><th>{7}</th><th>{8}</th><th>{9}</th>",
                /* "Абонент" */ "Абонент",
                /* "Номер" */ "Номер",
                /* "Дата,время" */ "Дата,время",
                /* "Номер В." */ "Номер В.",
                /* "Зона ПС" */ "Зона ПС",
                /* "Зона ВТК" */ "Зона ВТК",
                /* "Услуга" */ "Услуга",
                /* "Длительность" */ "Длительность",
                /* "Стоимость без НДС" */ "Стоимость без НДС",
                /* "Стоимость с НДС" */ "Стоимость с НДС"));
            htmlSb.Append("\r\n\t</tr>");

            // Data:
            foreach (Call call in calls)
            {
                htmlSb.Append("\r\n\t<tr>\r\n");
                // The call date is formatted to minutes here, while the tab-separated export
                // writes the DateTime with its default formatting.
                htmlSb.Append(string.Format("\t\t<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td>",
                    /* "Абонент" */ HtmlPrepare(call.Abonent),
                    /* "Номер" */ HtmlPrepare(call.AbonentPhone),
                    /* "Дата,время" */ HtmlPrepare(call.CallDate.ToString("dd.MM.yyyy HH:mm")),
                    /* "Номер В." */ HtmlPrepare(call.PhoneB),
                    /* "Зона ПС" */ HtmlPrepare(call.ZonePS),
                    /* "Зона ВТК" */ HtmlPrepare(call.ZoneVTK),
                    /* "Услуга" */ HtmlPrepare(call.ServiceName),
                    /* "Длительность" */ HtmlPrepare(call.Dur),
                    /* "Стоимость без НДС" */ HtmlPrepare(call.CostNotVat),
                    /* "Стоимость с НДС" */ HtmlPrepare(call.Cost)));
                htmlSb.Append("\r\n\t</tr>");
            }

            htmlSb.Append("\r\n</table>\r\n\r\n</body>\r\n</html>\r\n\r\n");

            // StreamWriter writes UTF-8 by default, which matches the charset declared in the
            // page's meta tag. Disposing the writer flushes and closes the file stream.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(saveFileDialog.OpenFile()))
            {
                writer.Write(htmlSb);
            }
        }

        /// <summary>
        /// Turns a number into text with the current culture's formatting, then applies the string
        /// rule below.
        /// </summary>
        private object HtmlPrepare(double data)
        {
            return HtmlPrepare(data.ToString());
        }

        private string HtmlPrepare(string data)
        {
            // Null or empty text becomes null, which string.Format writes as an empty cell. Any
            // other value is returned unchanged.
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }
            return data;
        }
    }
}
