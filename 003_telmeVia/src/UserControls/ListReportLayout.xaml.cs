/*
 * Each report button builds a new report control, wraps it in a fresh Grid and puts that Grid in
 * RootGridView as its only child. Every click creates a new report instance, so a report never
 * keeps its state between visits.
 */
using System.Windows;
using System.Windows.Controls;
using telmeVia.UserControls.WorkSpaces.Reports;

namespace telmeVia.UserControls
{
    /// <summary>
    /// Список отчетов. Выбранный отчет занимает место списка; кнопка отчета "К списку отчетов"
    /// возвращает список: отчет - Grid - RootGridView - ScrollViewer - ListReportLayout.
    /// </summary>
    public partial class ListReportLayout : UserControl
    {
        public ListReportLayout()
        {
            InitializeComponent();
        }

        private void GroupReport_Click(object sender, RoutedEventArgs e)
        {
            ShowReport(new GroupReportLayout());
        }

        private void SubscriptionReport_Click(object sender, RoutedEventArgs e)
        {
            ShowReport(new SubscriptionReportLayoutNew());
        }

        private void DetailReport_Click(object sender, RoutedEventArgs e)
        {
            ShowReport(new DetailReportLayout());
        }

        private void GeneralReport_Click(object sender, RoutedEventArgs e)
        {
            ShowReport(new GeneralReportLayout());
        }

        private void ShowReport(UserControl report)
        {
            var reportGrid = new Grid();
            reportGrid.Children.Add(report);
            // Clear removes whatever RootGridView held before, the list or an earlier report, so
            // only the newly chosen report stays on screen.
            RootGridView.Children.Clear();
            RootGridView.Children.Add(reportGrid);
        }
    }
}
