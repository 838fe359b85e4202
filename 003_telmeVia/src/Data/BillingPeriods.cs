/*
 * Keeps the shared list of billing periods in one static notifying source that views bind to.
 */
using System.Collections.Generic;
using telmeViaResources.Data;
using telmeVia.UiUtils;
using CrossCompileSharing.Log;

namespace telmeVia.Data
{
    public static class BillingPeriods
    {
        /// <summary>
        /// Возвращает значения для периодов 
        /// </summary>
        public static List<BillingPeriod> Periods
        {
            // The cast throws InvalidCastException when Source holds a collection that is not a
            // List<BillingPeriod>.
            get { return (List<BillingPeriod>)BillingPeriodItemsSource.Source; }
            set { BillingPeriodItemsSource.Source = value; }
        }

        public static NotifyItemsSourceChanged<BillingPeriod> BillingPeriodItemsSource = new NotifyItemsSourceChanged<BillingPeriod>();
    }
}
