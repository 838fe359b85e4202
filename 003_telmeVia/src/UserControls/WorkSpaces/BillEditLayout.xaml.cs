/*
 * Loads bill charges for the current billing period from the bills service into dataGridBills,
 * again whenever the period changes or the filter is applied; selecting a bill loads its service
 * charges into dataGridServices. Retention is edited as Edit, then Save or Cancel, and
 * _billOfEditing allows one bill at a time until SetReadOnly clears it. Save parses the entered
 * text, locks the row, sends the update, reloads the list on success and restores the old text on
 * failure. Without a current period the control collapses and shows a message instead of loading.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CrossCompileSharing.UiStrings;
using telmeVia.Auth;
using telmeVia.BillsService;
using telmeVia.UiUtils;
using telmeVia.ValueConverters;
using telmeViaResources.Data;

namespace telmeVia.UserControls.WorkSpaces
{
    /// <summary>
    /// Начисления по счетам за расчетный период: начислено, компенсировано, удержано; правка суммы удержания.
    /// </summary>
    public partial class BillEditLayout : UserControl
    {
        /// <summary>
        /// Счет, удержание по которому редактируется (одновременно - только один).
        /// </summary>
        private Bill _billOfEditing;

        /// <summary>
        /// Удержание до начала редактирования (для отмены).
        /// </summary>
        private string _retantionBeforeEditing;

        public BillEditLayout()
        {
            // Here InitializeComponent is never called, so the named grids and text box stay null
            // and no data is requested.
            if (BillingPeriod.Current == null)
            {
                Visibility = Visibility.Collapsed;
                GlobalInformer.ShowMessage(UiMessages.ДляОтображенияОбластиСначалаЗагрузитеДанныеВПрограмму);
            }
            else
            {
                InitializeComponent();
                BillingPeriod.CurrentChanged += BillingPeriod_CurrentChanged;
                GetBillChargesFromService();
            }
        }

        void BillingPeriod_CurrentChanged(object sender, EventArgs e)
        {
            GetBillChargesFromService();
        }

        private static DateTime GetPeriod()
        {
            // Requires BillingPeriod.Current to be non-null; the constructor checks this only
            // once, at creation.
            return BillingPeriod.Current.Date;
        }

        private void ApplyFilter_Click(object sender, RoutedEventArgs e)
        {
            GetBillChargesFromService();
        }

        private void GetBillChargesFromService()
        {
            // фильтр из цифр и символов подстановки - по телефону, иначе - по абоненту
            bool isPhone = true;
            // Example: "9161%" has only digits and wildcards, so isPhone stays true; "Ivan%" fails
            // at 'I', so it becomes false. Empty text skips the loop and counts as a phone filter.
            foreach (char c in TextBoxFilter.Text)
            {
                if (!Char.IsDigit(c) && c != '%' && c != '_')
                {
                    isPhone = false;
                    break;
                }
            }
            // Admins send 0; other users send their own AbonentId, so the request is limited to
            // that user.
            long? abonentId = 0;
            // если не админ, то в параметрах запроса передать id пользователя
            if (!Authentication.Current.CurrentUser.IsAdmin)
            {
                abonentId = Authentication.Current.CurrentUser.AbonentId;
            }
            BillsServiceClient.ProcessGetBillCharges(
                new ServiceData<BillsServiceClient, GetBillChargesCompletedEventArgs>
                {
                    ServiceInvokeAction = billService => billService.GetBillChargesAsync(GetPeriod(), TextBoxFilter.Text, isPhone, abonentId),
                    BusinessOkAction = okArgs => fillBillDataGrid(okArgs.Result.DataOrNullOrDefValue),
                    BusinessErrorAction =
                        businessErrorArgs => GlobalInformer.ShowMessage("Невозможно получить данные из БД по начислениям.")
                });
        }

        /// <summary>
        /// A new list replaces the bill objects, so any edit in progress is dropped and the
        /// services grid is cleared because it belonged to the old selection.
        /// </summary>
        private void fillBillDataGrid(List<Bill> bills)
        {
            _billOfEditing = null;
            dataGridBills.ItemsSource = new PagedCollectionView(bills);
            dataGridServices.ItemsSource = null;
        }

        /// <summary>
        /// Выбор счета: начисления по агрегатам услуг этого счета и телефона.
        /// </summary>
        private void dataGridBills_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selectedBill = dataGridBills.SelectedItem as Bill;
            if (selectedBill == null)
                return;

            // The ids are copied now so the request uses the bill selected at this moment.
            long? idBill = selectedBill.BillId;
            long? idPhone = selectedBill.PhoneId;
            BillsServiceClient.ProcessGetBillChargesService(
                new ServiceData<BillsServiceClient, GetBillChargesServiceCompletedEventArgs>
                {
                    ServiceInvokeAction = billService => billService.GetBillChargesServiceAsync(idBill, idPhone),
                    BusinessOkAction = okArgs => dataGridServices.ItemsSource = okArgs.Result.DataOrNullOrDefValue,
                    BusinessErrorAction =
                        businessErrorArgs => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                });
        }

        private void EditButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the Bill of the row it sits in.
            var bill = (Bill)((FrameworkElement)sender).DataContext;
            // A second Edit shows a message and leaves the first edit untouched.
            if (_billOfEditing != null)
            {
                GlobalInformer.ShowMessage("Сначала сохраните или отмените изменение удержания.");
                return;
            }
            _billOfEditing = bill;
            // Kept so Cancel, or a failed save, can put the old text back.
            _retantionBeforeEditing = bill.Retantion;
            bill.IsReadOnly = false;
            bill.IsVisibleCancel = true;
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            var bill = (Bill)((FrameworkElement)sender).DataContext;
            // Save pressed on any row other than the one being edited does nothing.
            if (bill != _billOfEditing)
                return;

            // введенное значение передается в счет при потере фокуса
            UiUtilsCommon.TrySetFocusOnRootVisual();
            // Focus has to move first: the text box passes its value into bill.Retantion only when
            // it loses focus.
            double newValueDed;
            try
            {
                newValueDed = bill.Retantion.ToDouble();
            }
            catch (Exception)
            {
                // On bad input the row stays editable and _billOfEditing is unchanged, so the user
                // can correct the value.
                GlobalInformer.ShowMessage(UiMessages.Введен_некорректный_числовой_параметр);
                return;
            }

            // Copied to locals because SetReadOnly clears the edit state and the callbacks run
            // later, when another edit may already have started.
            string retantionBeforeEditing = _retantionBeforeEditing;
            long billChargesId = (long)bill.BillChargesId;
            // The row is locked before the reply arrives, so a new edit can begin meanwhile.
            SetReadOnly(bill);
            BillsServiceClient.ProcessUpdateSumDed(
                new ServiceData<BillsServiceClient, UpdateSumDedCompletedEventArgs>
                {
                    ServiceInvokeAction = billService => billService.UpdateSumDedAsync(billChargesId, newValueDed),
                    BusinessOkAction = okArgs =>
                    {
                        // A false result means the service did not store the value, so the old
                        // text is restored.
                        if (okArgs.Result.DataOrNullOrDefValue)
                        {
                            // On success the whole list is reloaded, which also refreshes the
                            // other totals.
                            GetBillChargesFromService();
                        }
                        else
                        {
                            bill.Retantion = retantionBeforeEditing;
                            GlobalInformer.ShowMessage("Удержание не сохранено.");
                        }
                    },
                    BusinessErrorAction = businessErrorArgs =>
                    {
                        bill.Retantion = retantionBeforeEditing;
                        GlobalInformer.ShowMessage("Невозможно сохранить удержание.");
                    }
                });
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            var bill = (Bill)((FrameworkElement)sender).DataContext;
            if (bill != _billOfEditing)
                return;

            // Cancel only restores the text and locks the row; no request is sent.
            bill.Retantion = _retantionBeforeEditing;
            SetReadOnly(bill);
        }

        private void SetReadOnly(Bill bill)
        {
            bill.IsReadOnly = true;
            bill.IsVisibleCancel = false;
            // Clearing this ends the edit and lets Edit be used on any bill again.
            _billOfEditing = null;
        }
    }
}
