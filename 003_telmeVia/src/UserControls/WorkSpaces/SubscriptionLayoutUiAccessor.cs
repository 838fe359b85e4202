/*
 * Keeps one shared set of WPF controls in static fields and uses them in a value converter that
 * loads compensations for the phone selected in the phones grid. Each instance property reads and
 * writes the same static field as its static twin. Setting a control through any instance
 * therefore makes it visible to the converter. The grids must be assigned before a binding calls
 * the converter, because it uses them directly. Convert returns null on both of its paths. Its
 * real effect is to clear the compensations grid and refill it when the asynchronous request
 * succeeds.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using telmeVia.SubscriptionService;
using System.Collections.ObjectModel;
using telmeVia.UiUtils;
using System;

namespace telmeVia.UserControls.WorkSpaces
{
    public class SubscriptionLayoutUiAccessor
    {
        #region OrgTreeView Accessing
        /// <summary>
        /// This single backing field serves both OrgTreeViewStatic and OrgTreeView, so the process
        /// holds one tree view however many accessors exist.
        /// </summary>
        static TreeView treeView;
        public static TreeView OrgTreeViewStatic { get => treeView; set => treeView = value; }
        public TreeView OrgTreeView { get => SubscriptionLayoutUiAccessor.OrgTreeViewStatic; set => SubscriptionLayoutUiAccessor.OrgTreeViewStatic = value; }
        #endregion

        #region ActionUILockerBorder Accessing
        static Border actionUILockerBorder;
        public static Border ActionUILockerBorderStatic { get => actionUILockerBorder; set => actionUILockerBorder = value; }
        public Border ActionUILockerBorder { get => SubscriptionLayoutUiAccessor.ActionUILockerBorderStatic; set => SubscriptionLayoutUiAccessor.ActionUILockerBorderStatic = value; }
        #endregion

        #region CompensationsDataGrid Accessing
        static DataGrid compensationsDataGrid;
        public static DataGrid CompensationsDataGridStatic { get => compensationsDataGrid; set => compensationsDataGrid = value; }
        public DataGrid CompensationsDataGrid { get => SubscriptionLayoutUiAccessor.CompensationsDataGridStatic; set => SubscriptionLayoutUiAccessor.CompensationsDataGridStatic = value; }
        #endregion

        #region Phone
        static DataGrid phonesDataGrid;
        public static DataGrid PhonesDataGridStatic { get => phonesDataGrid; set => phonesDataGrid = value; }
        public DataGrid PhonesDataGrid { get => SubscriptionLayoutUiAccessor.PhonesDataGridStatic; set => SubscriptionLayoutUiAccessor.PhonesDataGridStatic = value; }
        #endregion
    }

    #region ValueConverters
    public class CompensationForPhoneValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The grid is cleared first so it shows no rows while the request runs. It stays empty
            // if no phone is selected or the request fails.
            SubscriptionLayoutUiAccessor.CompensationsDataGridStatic.ItemsSource = new ObservableCollection<FormCompensation> { };

            if (SubscriptionLayoutUiAccessor.PhonesDataGridStatic.SelectedItem == null) return null;
            // The cast throws if the selected row is not a Phone. The id is captured by the
            // service lambda below.
            var phoneId = ((Phone)SubscriptionLayoutUiAccessor.PhonesDataGridStatic.SelectedItem).Id;
            SubscriptionServiceClient.ProcessCompensationsGet(new ServiceData<SubscriptionServiceClient, CompensationsGetCompletedEventArgs>
            {
                ServiceInvokeAction = subscriptionClient => subscriptionClient.CompensationsGetAsync(phoneId),
                BusinessOkAction = (okArgs) =>
                {
                    var formCompensationsList = new ObservableCollection<Compensation> { };
                    // The result rows are copied into a fresh collection, which then replaces the
                    // grid's source.
                    foreach (var row in okArgs.Result.DataOrNullOrDefValue) formCompensationsList.Add(row);
                    SubscriptionLayoutUiAccessor.CompensationsDataGridStatic.ItemsSource = formCompensationsList;
                },
                BusinessErrorAction = (businessErrorArgs) => GlobalInformer.ShowMessage(@"Невозможно загрузить список лимитов")
            });
            return null;
        }
        /// <summary>
        /// This ignores the incoming value and returns whatever row the phones grid currently has
        /// selected.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { return SubscriptionLayoutUiAccessor.PhonesDataGridStatic.SelectedItem; }
    }
    #endregion

}
