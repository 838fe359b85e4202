/*
 * Loads the bills of the current billing period into one grid and the services of the selected
 * bill into a second grid, and can write either grid's rows to a file the user picks. Bills are
 * requested on construction, on each change of the current period and on the filter button, and
 * each reply replaces the bills grid's source with a paged view. Selecting a bill row requests
 * that bill's services. Both export handlers read the rows back from the grid sources, so they
 * rely on the fill methods having set those sources to the types they cast to.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using CrossCompileSharing.Log;
using CrossCompileSharing.UiStrings;
using telmeVia.Auth;
using telmeVia.BillsService;
using telmeVia.UiUtils;
using telmeViaResources.Data;
using System.IO;
using System.Text;


namespace telmeVia.UserControls
{
    public partial class BillLayout
    {
        #region Конструкторы, инициализация



        public BillLayout()
        {
            // Without a current period GetPeriod would throw on the null, so the control stays
            // collapsed, skips InitializeComponent and never subscribes or loads.
            if (BillingPeriod.Current == null)
            {
                Visibility = Visibility.Collapsed;
                GlobalInformer.ShowMessage(UiMessages.ДляОтображенияОбластиСначалаЗагрузитеДанныеВПрограмму);
            }
            else
            {
                InitializeComponent();
                BillingPeriod.CurrentChanged += BillingPeriod_CurrentChanged;
                // The first load must come after InitializeComponent because GetBillsFromService
                // reads TextBoxFilter.
                GetBillsFromService();
            }
        }

        void BillingPeriod_CurrentChanged(object sender, EventArgs e)
        {
           // A period change reruns the full bill query with whatever filter text is in the box at
           // that moment.
           GetBillsFromService();
        }

        #endregion
        private static DateTime GetPeriod()
        {
            return BillingPeriod.Current.Date;
        }

        #region Обновление данных

        /// <summary>
        /// Обновить данные в таблице по услугам
        /// </summary>
        /// <param name="services"></param>
        private void fillServicesDataGrid(List<BillService> services)
        {
            
                // The list itself becomes the source; ExportServices_Click casts ItemsSource
                // straight back to List<BillService>.
                dataGridServices.ItemsSource = services;
           
        }

        /// <summary>
        /// Обновить данные в таблице по счетам
        /// </summary>
        /// <param name="bills"></param>
        private void fillBillDataGrid(List<Bill> bills)
        {
            
                // The paged view keeps the list as its SourceCollection, which is what
                // ExportAbonents_Click unwraps.
                dataGridBills.ItemsSource = new PagedCollectionView(bills);
        }

        /// <summary>
        /// Обработка события выбора строки счета. Обновить данные в таблице с услугами
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridBills_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var index = dataGridBills.SelectedIndex;
            long? idBill = null;
            long? idPhone = null;
            // SelectedIndex is -1 when no row is selected, and then both ids stay null but the
            // request is still sent.
            if (index != -1)
            {
                var selectedBill = (Bill)dataGridBills.SelectedItem;
                idBill = selectedBill.BillId;
                idPhone = selectedBill.PhoneId;
            }
            BillsServiceClient.ProcessGetBillService(
                new ServiceData
                    <
                        BillsServiceClient,
                        GetBillServiceCompletedEventArgs
                    >()
                    {
                        ServiceInvokeAction = billService => billService.GetBillServiceAsync(idBill,idPhone),
                        BusinessOkAction = okArgs => fillServicesDataGrid(okArgs.Result.DataOrNullOrDefValue),
                        BusinessErrorAction =
                            businessErrorArgs => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                    }
                );
        }

        /// <summary>
        /// Обработка события "Применить фильтр". Произвести выборку из бд таблицы по счетам и тах по услугам, для них
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            GetBillsFromService();
        }

        private void GetBillsFromService()
        {
            // если заполнен фильтр по телефону, то строка должна состоять
            // цифр, символов подстановки или должна быть пустой
            bool isPhone = true;
            // Empty text passes, since the loop never runs; "79_%" gives true, while "79a" stops
            // at 'a' with false. The text is sent either way, and isPhone only tells the service
            // how to treat it.
            char[] filtetText = TextBoxFilter.Text.ToCharArray();
            for (int i = 0; i < filtetText.Length; i++)
            {
                char c = filtetText[i];
                if (!Char.IsDigit(c) && c != '%' && c != '_')
                {
                    isPhone = false;
                    break;
                }
            }
            // Admins send 0 as the abonent id; any other user sends their own AbonentId.
            long? abonentId = 0;
            // если не аднин, то в параметрах запроса передать id пользователя
            if (!Authentication.Current.CurrentUser.IsAdmin)
            {
                abonentId = Authentication.Current.CurrentUser.AbonentId;
            }
            // GetPeriod and TextBoxFilter.Text are read when the invoke action runs, while isPhone
            // and abonentId are the values computed above.
            BillsServiceClient.ProcessGetBills(
                new ServiceData
                    <
                        BillsServiceClient,
                        GetBillsCompletedEventArgs
                    >()
                    {
                        ServiceInvokeAction = billService => billService.GetBillsAsync(GetPeriod(), TextBoxFilter.Text, isPhone, abonentId),
                        BusinessOkAction = okArgs => fillBillDataGrid(okArgs.Result.DataOrNullOrDefValue),
                        BusinessErrorAction =
                            businessErrorArgs => GlobalInformer.ShowMessage("Невозможно получить данные из БД по счетам.")
                    }
                );
        }

        /// <summary>
        /// Экспорт таблицы абоентов в зависимости от выбранных фильтров в таблицу Excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportAbonents_Click(object sender, RoutedEventArgs e)
        {
            var billsView = dataGridBills.ItemsSource as PagedCollectionView;
            // Returns quietly when the bills grid has not yet been filled by fillBillDataGrid.
            if (billsView == null)
                return;

            // A direct cast: a source collection of any other type would throw here.
            var bills = (List<Bill>)billsView.SourceCollection;

            if (bills == null)
                return;

            var sfd = new SaveFileDialog { DefaultExt = ".csv", Filter = "CSV Files (*.csv)|*.csv" };

            if (sfd.ShowDialog() == true)
            {
                Stream stream = sfd.OpenFile();

                string collumnList = "";

                // Each bill becomes one line of five tab-separated fields (phone, abonent, charge,
                // bill number, bill date) ending in \n, with no header line.
                foreach (var item in bills)
                {
                    collumnList += string.Format("{0}\t{1}\t{2}\t{3}\t{4}\n", item.Phone,item.Abonent, item.Charge, item.BillNumber, item.BillDate);
                   
                }
                // This two-byte preamble is written ahead of the UTF-16 text produced by
                // Encoding.Unicode.
                var preamble = new byte[] { 0xFF, 0xFE };
                var textBytes = Encoding.Unicode.GetBytes(collumnList);
                
                stream.Write(preamble, 0, preamble.Length); 
                stream.Write(textBytes, 0, textBytes.Length);
               
                stream.Close();
            }
        }

        private void ExportServices_Click(object sender, RoutedEventArgs e)
        {

            // Null when no services have been loaded yet, which returns; a source of another type
            // would throw on the cast.
            var services = (List<BillService>)(dataGridServices.ItemsSource);

            if (services == null)
                return;

         
            SaveFileDialog sfd = new SaveFileDialog { DefaultExt = ".csv", Filter = "CSV Files (*.csv)|*.csv" };

            if (sfd.ShowDialog() == true)
            {
                Stream stream = sfd.OpenFile();
                string collumnList = "";

                foreach (var item in services)
                {
                    // Four tab-separated fields per service: name, duration, duration unit and
                    // added sum.
                    collumnList += string.Format("{0}\t{1}\t{2}\t{3}\n", item.Name, item.Duration, item.DurationUnit, item.SumAdd);
               }
                
                var preamble = new byte[] { 0xFF, 0xFE };
                var textBytes = Encoding.Unicode.GetBytes(collumnList);
                // Write failures are logged and not rethrown, and the finally block closes the
                // stream either way.
                try
                {
                    stream.Write(preamble, 0, preamble.Length);
                    stream.Write(textBytes, 0, textBytes.Length);
                }
                catch (Exception exc)
                {
                    Logger.Write(exc);
                }
                finally
                {
                    stream.Close();
                }
            }
        }
        
        #endregion
    }
}
