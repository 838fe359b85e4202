/*
 * Loads every wage withholding for the current billing period from the withholdings service and
 * shows them as a tree. It then exports the checked, non-group entries that have a positive amount
 * to an XML file the user picks. The constructor starts the request asynchronously, and the
 * success callback fills rootDict and binds the tree. The export button works only from rootDict:
 * it validates the selection with checkExportDataState, then writes the file using the same
 * filter.
 */
namespace telmeVia.UserControls.WorkSpaces
{
    using telmeVia.Data;
    using telmeVia.UiUtils;
    using telmeVia.Withholdings;
    using telmeViaResources.Data;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml;

    public partial class WagesWithholdingUserControl : UserControl
    {
        /// <summary>
        /// Keyed by withholding ID and null until a successful reply arrives. It serves both as the
        /// parent lookup while the tree is built and as the set the export walks.
        /// </summary>
        private Dictionary<long, WageWithholding> rootDict;
        /// <summary>
        /// Summarizes the selection before exporting so the user gets a specific message; OK
        /// requires both flags.
        /// </summary>
        private struct exportDataState
        {
            public bool HasChecked;
            public bool HasData;

            public bool OK
            {
                get
                {
                    return HasChecked && HasData;
                }
            }
        }

        public WagesWithholdingUserControl()
        {
            InitializeComponent();
            // With no period selected, no request is made and rootDict stays null, so a later
            // export shows the same message.
            if (BillingPeriod.Current == null)
            {
                GlobalInformer.ShowMessage("Выберите период. Откройте форму заново через меню.");
            }
            else
            {
                ServiceData<WithholdingsClient, GetAllWithholdingsByPeriodCompletedEventArgs> serviceData = new ServiceData<WithholdingsClient, GetAllWithholdingsByPeriodCompletedEventArgs>();
                serviceData.ServiceInvokeAction = (serviceClient) =>
                    serviceClient.GetAllWithholdingsByPeriodAsync(BillingPeriod.Current.Date);
                serviceData.BusinessOkAction = (okArgs) =>
                {
                    // Group rows are flagged through IsMarked, which later excludes them from
                    // export. ToDictionary throws if the service returns two items with the same
                    // Id.
                    this.rootDict = (from st in okArgs.Result.DataOrNullOrDefValue
                                     orderby st.Name
                                     select st).Select(item => new WageWithholding() { ID = item.Id, ParentID = item.ParentId, Text = item.Name, IsMarked = item.IsGroup, Code1C = item.Code1C, WithholdingAmmount = item.WithholdingAmmount }).ToDictionary(p => p.ID);
                    // Unattached container whose Childs list holds the top-level entries; only
                    // that list is bound, so this object never appears in the tree.
                    WageWithholding factRoot = new WageWithholding();
                    foreach (var keyValuePair in this.rootDict)
                    {
                        if (!keyValuePair.Value.ParentID.HasValue)
                        {
                            factRoot.Childs.Add(keyValuePair.Value);
                        }
                        else
                        {
                            // The dictionary is complete before this loop, so a parent can appear
                            // in any order. A ParentId missing from the result throws
                            // KeyNotFoundException.
                            this.rootDict[keyValuePair.Value.ParentID.Value].Childs.Add(keyValuePair.Value);
                        }
                    }
                    TreeViewForMarked.ItemsSource = factRoot.Childs;
                };
                serviceData.BusinessErrorAction = (businessErrorArgs) =>
                    GlobalInformer.ShowMessage("Невозможно загрузить начисления.");
                // The call is asynchronous, so the control can be used (and export clicked) before
                // rootDict is filled.
                WithholdingsClient.ProcessGetAllWithholdingsByPeriod(serviceData);
            }
        }

        private void FileExportHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.exportInFile();
        }

        private void exportInFile()
        {
            // Null when no period was selected, when the reply has not arrived yet, or when
            // loading failed.
            if (this.rootDict == null)
            {
                GlobalInformer.ShowMessage("Выберите период. Откройте форму заново через меню.");
            }
            else
            {
                WagesWithholdingUserControl.exportDataState exportDataState = WagesWithholdingUserControl.checkExportDataState(this.rootDict);
                if (!exportDataState.OK)
                {
                    if (!exportDataState.HasChecked)
                        GlobalInformer.ShowMessage("Ничего не выбрано для экспорта начислений!");
                    else if (!exportDataState.HasData)
                        GlobalInformer.ShowMessage("По выбранным абонентам нет начислений!");
                }
                else
                {
                    // ShowDialog returns a nullable bool; GetValueOrDefault treats a cancelled or
                    // null result as false, so nothing is written.
                    SaveFileDialog xDialog = new SaveFileDialog()
                    {
                        DefaultExt = "xml",
                        Filter = "XML Файлы (*.xml)|*.xml"
                    };
                    if (xDialog.ShowDialog().GetValueOrDefault())
                    {
                        using (Stream fs = xDialog.OpenFile())
                        {
                            // CloseOutput makes disposing the writer close the stream too.
                            using (XmlWriter w = XmlWriter.Create(fs, new XmlWriterSettings()
                            {
                                Indent = true,
                                CloseOutput = true
                            }))
                            {
                                w.WriteStartDocument();
                                w.WriteStartElement("root");

                                w.WriteElementString("CreatedDate", DateTime.Now.ToString("dd.MM.yy HH:mm:ss . ffffff"));
                                w.WriteStartElement("BeginDate");
                                // The "yyy" pattern prints the full four-digit year, e.g. 15 March
                                // 2024 becomes "15.03.2024".
                                w.WriteAttributeString("BeginDate", BillingPeriod.Current.Date.ToString("dd.MM.yyy"));
                                w.WriteEndElement();
                                // Computes the last day of the period's month: a period date of
                                // 10.02.2024 gives 01.02.2024, then 01.03.2024, then minus one day
                                // 29.02.2024.
                                DateTime now = BillingPeriod.Current.Date;
                                int year = now.Year;
                                now = BillingPeriod.Current.Date;
                                now = new DateTime(year, now.Month, 1);
                                now = now.AddMonths(1);
                                DateTime dateTime = now.AddDays(-1.0);
                                w.WriteStartElement("EndDate");
                                w.WriteAttributeString("EndDate", dateTime.ToString("dd.MM.yyy"));
                                w.WriteEndElement();

                                foreach (KeyValuePair<long, WageWithholding> keyValuePair in this.rootDict)
                                {
                                    bool? isChecked = keyValuePair.Value.IsChecked;
                                    // True only when IsChecked is exactly true; false and null (an
                                    // indeterminate tree state) are skipped.
                                    if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                                    {
                                        // IsMarked comes from IsGroup, so groups are never
                                        // written, only their individual entries.
                                        if (!keyValuePair.Value.IsMarked)
                                        {
                                            if (keyValuePair.Value.WithholdingAmmount.HasValue && keyValuePair.Value.WithholdingAmmount.Value > 0m)
                                            {
                                                w.WriteStartElement("withholding");
                                                w.WriteAttributeString("fio", keyValuePair.Value.Text);
                                                w.WriteAttributeString("code1c", keyValuePair.Value.Code1C);
                                                // The amount is formatted with the current culture,
                                                // so a comma decimal separator is turned into a dot,
                                                // e.g. "1234,50" becomes "1234.50".
                                                w.WriteAttributeString("ammount", keyValuePair.Value.WithholdingAmmount.Value.ToString().Replace(',', '.'));
                                                w.WriteAttributeString("analyzerId", keyValuePair.Value.ID.ToString());
                                                w.WriteEndElement();
                                            }
                                        }
                                    }
                                }
                                // WriteEndDocument also closes the still-open root element.
                                w.WriteEndDocument();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same three conditions as the export loop, so HasData is true exactly when at
        /// least one withholding element will be written. HasChecked becomes true even if only
        /// groups or zero-amount entries are checked.
        /// </summary>
        private static WagesWithholdingUserControl.exportDataState checkExportDataState(Dictionary<long, WageWithholding> rootDict)
        {
            WagesWithholdingUserControl.exportDataState exportDataState = new WagesWithholdingUserControl.exportDataState();

            foreach (KeyValuePair<long, WageWithholding> keyValuePair in rootDict)
            {
                bool? isChecked = keyValuePair.Value.IsChecked;
                if (isChecked.GetValueOrDefault() && isChecked.HasValue)
                {
                    exportDataState.HasChecked = true;
                    if (!keyValuePair.Value.IsMarked)
                    {
                        if (keyValuePair.Value.WithholdingAmmount.HasValue && keyValuePair.Value.WithholdingAmmount.Value > 0m)
                            exportDataState.HasData = true;
                    }
                }
            }

            return exportDataState;
        }
    }
}
