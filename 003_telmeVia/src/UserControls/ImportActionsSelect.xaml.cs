/*
 * Lets the user pick an import action from a popup menu and runs it: bill files go to an import
 * window, a 1C text file is uploaded and imported on the server, and a delimited employee file is
 * parsed in the client. For the delimited file, ImportState holds the raw bytes, the text decoded
 * from them and the parsed employees. Column positions come from runtime settings and are checked
 * before any line is split. The parsed rows are shown in a child window, which can be asked to
 * decode the bytes again in the other encoding. Once the window is accepted, the rows go to the
 * server in chunks of 200.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using CrossCompileSharing;
using CrossCompileSharing.Log;
using telmeVia.Code;
using telmeVia.Data;
using telmeVia.ImportEmployees;
using telmeVia.Settings;
using telmeVia.ShowReport;
using telmeVia.UiUtils;
using RAUt = CrossCompileSharing.UiStrings.UiKeysSettings;
using ChildWindow = System.Windows.Controls.ChildWindow;

#endregion

namespace telmeVia.UserControls
{
    public partial class ImportActionSelect
    {
        #region Klass ImportState

        /// <summary>
        /// Carries one delimited-file import from reading the bytes to upload, so that the preview
        /// window can switch encodings and parse again without reading the file a second time.
        /// </summary>
        internal class ImportState
        {
            #region Fields

            /// <summary>
            /// Round-robin of encoding keys: each dequeued key is put back at the end, so the calls
            /// go 1251, UTF8, 1251 and so on.
            /// </summary>
            private Queue<string> encodingsKeys = new Queue<string>(new[] { "1251", "UTF8" });

            #endregion

            #region Properties

            internal bool Done{get;set;}

            /// <summary>
            /// The file as read from disk, kept so it can be decoded again in another encoding.
            /// </summary>
            internal byte[] RawTextBytes { get; set; }
            /// <summary>
            /// Text decoded from RawTextBytes by the most recent SetInputTextInNextEncoding call;
            /// it is the input to processObtainingEmpoyee.
            /// </summary>
            internal string InputText { get; set; }

            /// <summary>
            /// Set only after a parse succeeds, so a failed encoding switch leaves the previous
            /// rows in place.
            /// </summary>
            internal List<ImportEmployeesReport> Employee { get; set; }

            #endregion

            /// <summary>
            /// Called from inside the preview content to ask for an encoding switch: it raises a
            /// flag in the window's resources and closes the window, so the Closing handler in
            /// importFromCsvFile sees the flag.
            /// </summary>
            internal static void ProcessChangeEncoding(System.Windows.Controls.Control control)
            {
                DependencyObject parent = control;
                // Walks up the visual tree until an ancestor is a ChildWindow.
                do
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }
                while (!(parent is System.Windows.Controls.ChildWindow));

                // The cast expects the ChildWindowEldaVo created by importFromCsvFile, not just
                // any ChildWindow.
                var childWindow = (ChildWindowEldaVo)parent;
                // Removing first lets Add succeed whether or not the key was already in the
                // dictionary.
                childWindow.Resources.Remove(_changeEncodingStateKey);
                childWindow.Resources.Add(_changeEncodingStateKey, true);
                // Close raises Closing, and the handler there cancels it once it has read the
                // flag.
                childWindow.Close();
            }
            /// <summary>
            /// Reads the flag and then resets it to false, so one request results in one switch,
            /// and a later normal close goes through. Returns null if the value is missing or not a
            /// bool.
            /// </summary>
            internal static bool? GetChangeEncodingState(System.Windows.Controls.ChildWindow childWindow)
            {
                var result = childWindow.Resources[_changeEncodingStateKey] as bool?;
                childWindow.Resources.Remove(_changeEncodingStateKey);
                childWindow.Resources.Add(_changeEncodingStateKey, false);
                return result;
            }

            /// <summary>
            /// Dequeue then Enqueue turns the two-item queue like a ring; it never runs empty.
            /// </summary>
            private string getNextEncodingKey()
            {
                var result = encodingsKeys.Dequeue();
                encodingsKeys.Enqueue(result);
                return result;
            }

            /// <summary>
            /// Decodes RawTextBytes with the next encoding in the rotation: the first call uses
            /// 1251 and the second UTF8.
            /// </summary>
            internal void SetInputTextInNextEncoding()
            {
                var encodingKey = getNextEncodingKey();
                switch (encodingKey)
                {
                    case "1251":
                        // Code page 1251 is obtained through EncodingCustom and not through
                        // Encoding.
                        this.InputText = new string(EncodingCustom.GetEncoding(1251)
                            .GetChars(this.RawTextBytes));
                        break;

                    case "UTF8":
                        var inputTextInUtf = Encoding.UTF8.GetChars(this.RawTextBytes);
                        // A leading U+FEFF (the byte order mark) is dropped so it does not end up
                        // in the first field of the first line.
                        if (0 < inputTextInUtf.Length && inputTextInUtf[0] == Convert.ToChar(0xfeff))
                            inputTextInUtf = inputTextInUtf.Skip(1).ToArray();
                        this.InputText = new string(inputTextInUtf);
                        break;

                    // Only reached if the queue held a key other than the two that are handled.
                    default:
                        throw new Exception("Unknown Encoding Request.");
                }
            }

            /// <summary>
            /// Builds a new PagedCollectionView on each read, so reassigning DataContext after a
            /// new parse binds a fresh view of the current Employee list.
            /// </summary>
            public PagedCollectionView EmployeePaged
            {
                get { return new PagedCollectionView(Employee); }
            }
        }

        #endregion
        
        /// <summary>
        /// Resource key under which the encoding-switch flag is kept in the preview window's
        /// resources.
        /// </summary>
        private static readonly object _changeEncodingStateKey = "Change Encoding State Key";
        
        /// <summary>
        /// Raw UTF-8 bytes, decoded into ChildAtr.
        /// </summary>
        private static byte[] _arr = { 208, 159, 208, 181, 209, 128, 208, 184, 208, 190, 208, 180, 32, 209, 129, 208, 178, 208, 190, 208, 177, 208, 190, 208, 180, 208, 189, 208, 190, 208, 179, 208, 190, 32, 208, 184, 209, 129, 208, 191, 208, 190, 208, 187, 209, 140, 208, 183, 208, 190, 208, 178, 208, 176, 208, 189, 208, 184, 209, 143, 32, 208, 191, 209, 128, 208, 190, 208, 179, 209, 128, 208, 176, 208, 188, 208, 188, 209, 139, 32, 208, 183, 208, 176, 208, 186, 208, 190, 208, 189, 209, 135, 208, 184, 208, 187, 209, 129, 209, 143, 46, 10, 32, 208, 148, 208, 187, 209, 143, 32, 208, 180, 208, 176, 208, 187, 209, 140, 208, 189, 208, 181, 208, 185, 209, 136, 208, 181, 208, 179, 208, 190, 32, 208, 184, 209, 129, 208, 191, 208, 190, 208, 187, 209, 140, 208, 183, 208, 190, 208, 178, 208, 176, 208, 189, 208, 184, 209, 143, 32, 208, 180, 208, 176, 208, 189, 208, 189, 208, 190, 208, 185, 32, 208, 191, 209, 128, 208, 190, 208, 179, 209, 128, 208, 176, 208, 188, 208, 188, 209, 139, 32, 208, 178, 208, 176, 208, 188, 32, 208, 189, 208, 181, 208, 190, 208, 177, 209, 133, 208, 190, 208, 180, 208, 184, 208, 188, 208, 190, 32, 208, 191, 208, 190, 208, 180, 208, 186, 208, 187, 209, 142, 209, 135, 208, 184, 209, 130, 209, 140, 32, 208, 191, 208, 187, 208, 176, 209, 130, 208, 189, 209, 131, 209, 142, 32, 209, 131, 209, 129, 208, 187, 209, 131, 208, 179, 209, 131, 32, 194, 171, 208, 144, 208, 189, 208, 176, 208, 187, 208, 184, 208, 183, 208, 176, 209, 130, 208, 190, 209, 128, 32, 209, 129, 209, 135, 208, 181, 209, 130, 208, 176, 194, 187, 44, 32, 208, 176, 32, 209, 130, 208, 176, 208, 186, 208, 182, 208, 181, 32, 209, 129, 208, 186, 208, 176, 209, 135, 208, 176, 209, 130, 209, 140, 32, 208, 184, 32, 209, 131, 209, 129, 209, 130, 208, 176, 208, 189, 208, 190, 208, 178, 208, 184, 209, 130, 209, 140, 32, 208, 190, 208, 177, 208, 189, 208, 190, 208, 178, 208, 187, 208, 181, 208, 189, 208, 184, 208, 181, 32, 99, 32, 209, 129, 208, 176, 208, 185, 209, 130, 208, 176, 32, 208, 156, 208, 162, 208, 161, 46 };
        
        /// <summary>
        /// Decoded once, when the static fields of the type are initialized.
        /// </summary>
        public static string ChildAtr = Encoding.UTF8.GetString(_arr, 0, _arr.Length);

        /// <summary>
        /// The popup closes itself when the FadeOut animation runs to the end.
        /// </summary>
        public ImportActionSelect()
        {
            InitializeComponent();

            this.FadeOut.Completed += this.FadeOut_Completed;
        }


        private void FadeOut_Completed(object sender, EventArgs e)
        {
            this.close();
        }

        /// <summary>
        /// Toggles the popup: a second call while it is open closes it. In both cases opacity goes
        /// back to 1, undoing any partial fade.
        /// </summary>
        private void show()
        {
            if (this.MyPopup.IsOpen)
                this.close();
            else
                this.MyPopup.IsOpen = true;
            this.popupBorder.Opacity = 1;
        }

        /// <summary>
        /// Offsets place the popup before it opens or toggles.
        /// </summary>
        public void Show(double left, double top)
        {
            this.MyPopup.HorizontalOffset = left;
            this.MyPopup.VerticalOffset = top;
            this.show();
        }

        private void close()
        {
            this.MyPopup.IsOpen = false;
        }

        /// <summary>
        /// Going back over the menu stops a running fade and makes it fully visible again, so it
        /// stays open.
        /// </summary>
        private void borderMouseEnter(object sender, MouseEventArgs e)
        {
            FadeOut.Stop();
            this.popupBorder.Opacity = 1;
        }

        /// <summary>
        /// Leaving starts the fade, and FadeOut_Completed closes the popup when the fade ends.
        /// </summary>
        private void borderMouseLeave(object sender, MouseEventArgs e)
        {
            FadeOut.Begin();
        }

        /// <summary>
        /// Bill import: the popup closes, the user picks one or more XML, CSV or other files, and
        /// all of them go to a new ImportFiles window.
        /// </summary>
        private void listBoxBillsMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var listBoxItem = (ListBoxItem)sender;
            if (listBoxItem == null) return;
                this.MyPopup.IsOpen = false;
                if (listBoxItem.Content == null)
                {
                    MessageBox.Show("Логическая ошибка программирования. Контент не может быть Null");
                    return;
                }
            
                // The first filter entry (XML) is preselected, and several files may be picked at
                // once.
                var view = new OpenFileDialog();
                view.Filter = @"XML Файлы (*.xml)|*.xml|" + 
                              @"CSV Файлы (*.csv)|*.csv|" +
                              @"Все файлы (*.*)|*.*";
                view.FilterIndex = 1;
                view.Multiselect = true;
                // Nothing happens when the dialog is cancelled.
                if (view.ShowDialog().Value)
                {
                    var files = view.Files;
                    var importFiles = new ImportFiles();
                    importFiles.InitFiles(files.ToArray());
                    importFiles.Show();
                }
            }

        /// <summary>
        /// 1C import: one text file is uploaded, and its key is passed to the server, which does
        /// the import itself.
        /// </summary>
        private void listBoxPersonal1CMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var listBoxItem = (ListBoxItem)sender;
            if (listBoxItem == null) return;
            this.MyPopup.IsOpen = false;
            if (listBoxItem.Content == null)
            {
                MessageBox.Show("Логическая ошибка программирования. Контент не может быть Null");
                return;
            }

            var view = new OpenFileDialog()
            {

                Filter = @"Текстовые Файлы (*.txt)|*.txt|" +
                              @"CSV Файлы (*.csv)|*.csv|" +
                              @"Все файлы (*.*)|*.*",
                FilterIndex = 1,
                Multiselect = false
            };
            // GetValueOrDefault treats a null dialog result as cancel.
            if (!view.ShowDialog().GetValueOrDefault())
                return;

            // The service is called only from the upload callback, once the file key exists.
            FileManager.UploadFile(view.File, fileUniqueKey =>
            {
                ImportEmployeesClient.ProcessImportFrom1cTxt(new ServiceData<ImportEmployeesClient,ImportFrom1cTxtCompletedEventArgs>()
                {
                    ServiceInvokeAction = serviceClient=> serviceClient.ImportFrom1cTxtAsync(fileUniqueKey),
                    BusinessOkAction = okArgs=>
                    {
                        // IsDone false means the server did not start this import; the notice says
                        // that an employee import is already running.
                        if (okArgs.Result.IsDone)
                        {
                            // Reloads the current menu item so it shows the newly imported
                            // employees before the result grid opens.
                            VerticalMenuWithInserting.ReloadCurrentItem();

                            var result = new ResultImport {dataGridResult = {
                                                                                ItemsSource = okArgs.Result.DataOrNullOrDefValue.ResultData}};
                            result.Show();
                        }
                        else
                        {
                            GlobalInformer.ShowMessage("Импорт сотрудников уже запущен");
                        }
                    },
                    BusinessErrorAction = businessErrorArgs => GlobalInformer.ShowMessage("Невозможно загрузить сотрудников")
                });
            });
        }

        /// <summary>
        /// Delimited-file import: the popup closes, and the local parse-and-upload flow starts.
        /// </summary>
        private void listBoxPersonalCsvMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var listBoxItem = (ListBoxItem)sender;
            if (listBoxItem == null) return;
            this.MyPopup.IsOpen = false;
            if (listBoxItem.Content == null)
            {
                GlobalInformer.ShowMessage("Логическая ошибка программирования. Контент не может быть Null");
                return;
            }

            ImportActionSelect.importFromCsvFile();
        }

        /// <summary>
        /// Reads one file, parses it in the client and shows a preview. The Closing handler
        /// switches encodings on request, and the Closed handler starts the server upload once the
        /// preview is accepted.
        /// </summary>
        private static void importFromCsvFile()
        {
            var view = new OpenFileDialog
            {

                Filter = @"Текстовые Файлы (*.txt)|*.txt|" +
                              @"CSV Файлы (*.csv)|*.csv|" +
                              @"Все файлы (*.*)|*.*",
                FilterIndex = 1,
                Multiselect = false
            };
            if (!view.ShowDialog().Value)
                return;
            // A new state per import, so the encoding rotation starts at 1251 each time.
            var importState = new ImportState();
            using (var stream = view.File.OpenRead())
            {
                // The buffer is sized to the whole stream, so the file is read in one go.
                importState.RawTextBytes = new byte[stream.Length];
                stream.Read(importState.RawTextBytes, 0, importState.RawTextBytes.Length);
            }
            // The first decode uses 1251, the first key in the queue.
            importState.SetInputTextInNextEncoding();
            // On failure processObtainingEmpoyee has already told the user why; this adds only the
            // notice that the import was stopped.
            if (!processObtainingEmpoyee(importState))
            {
                GlobalInformer.ShowMessage("Импорт прерван!");
                return;
            }
            // The preview binds to the paged view of the parsed rows.
            var childWindow = new ChildWindowEldaVo()
            {
                Content = new ImportFromFileView()
                {
                    DataContext = importState.EmployeePaged
                }
            };
            // Handles both normal closes and encoding-switch requests. A switch cancels the close,
            // decodes in the next encoding, parses again and rebinds the preview, and the window
            // stays open.
            childWindow.Closing += delegate(object sender, System.ComponentModel.CancelEventArgs args)
                    {
                        var childWindowResult = (ChildWindowEldaVo)sender;
                        // Reading the flag also resets it, so only the close that
                        // ProcessChangeEncoding started is held back.
                        var shouldChangeEncoding = ImportState.GetChangeEncodingState(childWindowResult);
                        if (!shouldChangeEncoding.GetValueOrDefault())
                            return;
                        args.Cancel = true;
                        // If this parse fails, Employee and the preview keep the rows from the
                        // previous encoding, but the rotation has still moved on, so the next
                        // request goes back to the other encoding.
                        importState.SetInputTextInNextEncoding();
                        if (!processObtainingEmpoyee(importState))
                        {
                            GlobalInformer.ShowMessage("Переключение в другую кодировку не получилось.");
                        }
                        else
                        {
                            ((ImportFromFileView)childWindowResult.GetInputContet()).DataContext =
                                importState.EmployeePaged;
                        }
                    };
            // Runs once the close is not cancelled. Only an explicit DialogResult of false stops
            // here; true or null go on to the upload.
            childWindow.Closed += delegate(object sender, EventArgs args)
                                      {
                                          var childWindowResult = (ChildWindowEldaVo) sender;
                                          var dialogResult = childWindowResult.DialogResult;
                                          if (dialogResult == false)
                                              return;

                                          // The server is first told how many rows will follow;
                                          // the rows are sent only after it answers OK.
                                          ImportEmployeesClient.ProcessPrepareImportFromCsv(new ServiceData<ImportEmployeesClient,System.ComponentModel.AsyncCompletedEventArgs>()
                                                  {
                                                      ServiceInvokeAction = serviceClient=> serviceClient.PrepareImportFromCsvAsync(importState.Employee.Count),
                                                      BusinessOkAction = okArgs=>
                                                                         {
                                                                             // The workspace is cleared before the chunks are
                                                                             // sent.
                                                                             VerticalMenuWithInserting.CleareWorkspace();
                                                                             UploadListToWebSite(importState.Employee);
                                                                         },
                                                      BusinessErrorAction = businessErrorArgs=> GlobalInformer.ShowMessage("Невозможно проинициализировать список выгрузки сотрудников на сервере")
                                                  });
                                      };
            childWindow.Show();
        }

        /// <summary>
        /// Reads a column position from settings. A missing value, a value that does not parse, or
        /// zero all come back as null, meaning the column is not imported.
        /// </summary>
        private static int? getOrderOrNull(string key)
        {
            try
            {
                var result = int.Parse(RuntimeSettings.GetParameters(key));
                // Zero maps to null, so 0 in settings means the same as leaving the field unset.
                return result == 0 ? null : (int?) result;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks the configured column positions and the separator, then splits InputText into
        /// ImportEmployeesReport rows. Returns false with a message on any setting or data problem;
        /// on success it replaces importState.Employee.
        /// </summary>
        private static bool processObtainingEmpoyee(ImportState importState)
        {
            // Zero-based indexes taken so far, used to find two fields set to the same column.
            var orders = new List<int>();
            int? fioOrder = getOrderOrNull(RAUt.Импорт_ФИО);
            // The full-name column is required. Zero or an unparseable value arrives here as null,
            // so only 1 or higher passes.
            if (fioOrder == null || fioOrder < 0)
            {
                GlobalInformer.ShowMessage(string.Format("Поле ФИО при импорте обязательное! Задайте в настройках позицию большую 0.", "ФИО"));
                return false;
            }
            // Settings count columns from 1 and split arrays from 0: for example, full name at 1
            // and post at 3 read splitted[0] and splitted[2].
            fioOrder = fioOrder - 1;
            orders.Add(fioOrder.Value);
            // Every clashing field is collected before reporting, so the user sees all of them in
            // one message and not just the first.
            var duplicateOrderField = new StringBuilder();
            int? postOrder = getOrderOrNull(RAUt.Импорт_должность);
            // Each optional field repeats the same steps: skip it if unset, reject a negative
            // value, convert it to zero-based, then either note a clash or claim the index.
            if (postOrder != null)
            {
                if (postOrder < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                postOrder = postOrder - 1;
                // On a clash the index is not added again, and the field is listed in the message
                // below.
                if (orders.Contains(postOrder.Value))
                {
                    duplicateOrderField.AppendLine("Должность");
                }
                else
                {
                    orders.Add(postOrder.Value);
                }
            }
            int? phoneOrder = getOrderOrNull(RAUt.Импорт_телефон);
            if (phoneOrder != null)
            {
                if (phoneOrder < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }
                phoneOrder = phoneOrder - 1;
                if (orders.Contains(phoneOrder.Value))
                {
                    duplicateOrderField.AppendLine("Телефон");
                }
                else
                {
                    orders.Add(phoneOrder.Value);
                }
            }
            int? emailOrder = getOrderOrNull(RAUt.Импорт_Email);
            if (emailOrder != null)
            {
                if (emailOrder < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                emailOrder = emailOrder - 1;
                if (orders.Contains(emailOrder.Value))
                {
                    duplicateOrderField.AppendLine("e-Mail");
                }
                else
                {
                    orders.Add(emailOrder.Value);
                }
            }

            int? userLocinOrder = getOrderOrNull(RAUt.Импорт_логин_пользователя);
            if (userLocinOrder != null)
            {
                if (userLocinOrder < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                userLocinOrder = userLocinOrder - 1;
                if (orders.Contains(userLocinOrder.Value))
                {
                    duplicateOrderField.AppendLine("логина пользователя");
                }
                else
                {
                    orders.Add(userLocinOrder.Value);
                }
            }

            int? userPasswordOrder = getOrderOrNull(RAUt.Импорт_пользовательский_пароль);
            if (userPasswordOrder != null)
            {
                if (userPasswordOrder < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                userPasswordOrder = userPasswordOrder - 1;
                if (orders.Contains(userPasswordOrder.Value))
                {
                    duplicateOrderField.AppendLine("пароля пользователя");
                }
                else
                {
                    orders.Add(userPasswordOrder.Value);
                }
            }

            int? costCenterOrder = getOrderOrNull(RAUt.Импорт_CostCenter);
            if (costCenterOrder != null)
            {
                if (costCenterOrder < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                costCenterOrder = costCenterOrder - 1;
                if (orders.Contains(costCenterOrder.Value))
                {
                    duplicateOrderField.AppendLine("CostCenter");
                }
                else
                {
                    orders.Add(costCenterOrder.Value);
                }
            }
            
            int? usefulField1Order = getOrderOrNull(RAUt.Импорт_дополнительное_пользовательское_поле_1);
            if (usefulField1Order != null)
            {
                if (usefulField1Order < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                usefulField1Order = usefulField1Order - 1;
                if (orders.Contains(usefulField1Order.Value))
                {
                    duplicateOrderField.AppendLine("Дополнительное пользовательское поле 1");
                }
                else
                {
                    orders.Add(usefulField1Order.Value);
                }
            }

            int? usefulField2Order = getOrderOrNull(RAUt.Импорт_дополнительное_пользовательское_поле_2);
            if (usefulField2Order != null)
            {
                if (usefulField2Order < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                usefulField2Order = usefulField2Order - 1;
                if (orders.Contains(usefulField2Order.Value))
                {
                    duplicateOrderField.AppendLine("Дополнительное пользовательское поле 2");
                }
                else
                {
                    orders.Add(usefulField2Order.Value);
                }
            }

            int? usefulField3Order = getOrderOrNull(RAUt.Импорт_дополнительное_пользовательское_поле_3);
            if (usefulField3Order != null)
            {
                if (usefulField3Order < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                usefulField3Order = usefulField3Order - 1;
                if (orders.Contains(usefulField3Order.Value))
                {
                    duplicateOrderField.AppendLine("Дополнительное пользовательское поле 3");
                }
                else
                {
                    orders.Add(usefulField3Order.Value);
                }
            }

            int? usefulField4Order = getOrderOrNull(RAUt.Импорт_дополнительное_пользовательское_поле_4);
            if (usefulField4Order != null)
            {
                if (usefulField4Order < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                usefulField4Order = usefulField4Order - 1;
                if (orders.Contains(usefulField4Order.Value))
                {
                    duplicateOrderField.AppendLine("Дополнительное пользовательское поле 4");
                }
                else
                {
                    orders.Add(usefulField4Order.Value);
                }
            }

            int? limitRubleOrder = getOrderOrNull(RAUt.Импорт_лимит_в_рублях);
            if (limitRubleOrder != null)
            {
                if (limitRubleOrder < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                limitRubleOrder = limitRubleOrder - 1;
                if (orders.Contains(limitRubleOrder.Value))
                {
                    duplicateOrderField.AppendLine("Лимит в рублях");
                }
                else
                {
                    orders.Add(limitRubleOrder.Value);
                }
            }

            int? limitPercentOrder = getOrderOrNull(RAUt.Импорт_лимит_в_процентах);
            if (limitPercentOrder != null)
            {
                if (limitPercentOrder < 0)
                {
                    GlobalInformer.ShowMessage("В настройках одна из позиций задана отрицательныйм числом!");
                    return false;
                }

                limitPercentOrder = limitPercentOrder - 1;
                if (orders.Contains(limitPercentOrder.Value))
                {
                    duplicateOrderField.AppendLine("лимит в %");
                }
                else
                {
                    orders.Add(limitPercentOrder.Value);
                }
            }

            // A clash of any kind aborts, even though each field still holds its index.
            if (0 < duplicateOrderField.Length)
            {
                GlobalInformer.ShowMessage(string.Format("Следующие параметры имеют порядок в импорте, который уже используется у другого параметра:\n\n{0}", duplicateOrderField));
                return false;
            }

            // The separator is matched as a whole string, so it may be more than one character
            // long.
            var separator = RuntimeSettings.GetParameters(RAUt.Разделитель_CSV);
            if (string.IsNullOrEmpty(separator))
            {
                GlobalInformer.ShowMessage("Разделитель информации не задан!");
                return false;
            }
            // The word "tab", in any letter case, means the tab character.
            separator = separator.ToLower() == "tab" ? "\t" : separator;

            // Counts lines that contain no separator at all; it is used below to tell whether the
            // separator setting fits the file.
            int countUnsplitLine = 0;

            List<ImportEmployeesReport> employees = new List<ImportEmployeesReport>();
            // Reads the text line by line; ReadLine accepts \n, \r and \r\n as line endings.
            using (StringReader sr = new StringReader(importState.InputText))
            {
                while (true)
                {
                    string s = sr.ReadLine();
                    if (s == null)
                        break;
                    // Blank lines are skipped and count neither as rows nor as unsplit lines.
                    if (s.Length == 0)
                        continue;
                    var employee = new ImportEmployeesReport();
                    // StringSplitOptions.None keeps empty fields, so the column positions stay
                    // aligned: with ";" the line "a;;c" gives three fields, and index 1 is "".
                    var splitted = s.Split(new[] { separator }, StringSplitOptions.None);
                    // A field is read only if it is configured and the line has that many columns;
                    // a short line leaves the property at its default.
                    if (fioOrder != null && fioOrder.Value < splitted.Length)
                    {
                        // Empty fields are stored as null, not as empty strings.
                        employee.Name = string.IsNullOrEmpty(splitted[fioOrder.Value]) ? null : splitted[fioOrder.Value];
                    }
                    if (postOrder != null && postOrder.Value < splitted.Length)
                    {
                        employee.Post = string.IsNullOrEmpty(splitted[postOrder.Value])
                                                      ? null
                                                      : splitted[postOrder.Value];
                    }
                    if (phoneOrder != null && phoneOrder.Value < splitted.Length)
                    {
                        employee.Phone = string.IsNullOrEmpty(splitted[phoneOrder.Value])
                                                       ? null
                                                       : splitted[phoneOrder.Value];
                    }
                    if (emailOrder != null && emailOrder.Value < splitted.Length)
                    {
                        employee.Email = string.IsNullOrEmpty(splitted[emailOrder.Value])
                                                       ? null
                                                       : splitted[emailOrder.Value];
                    }

                    if (userLocinOrder != null && userLocinOrder.Value < splitted.Length)
                    {
                        employee.UserLogin = string.IsNullOrEmpty(splitted[userLocinOrder.Value]) ? null : splitted[userLocinOrder.Value];
                    }

                    if (userPasswordOrder != null && userPasswordOrder.Value < splitted.Length)
                    {
                        employee.UserPassword = string.IsNullOrEmpty(splitted[userPasswordOrder.Value]) ? null : splitted[userPasswordOrder.Value];
                    }

                    if (costCenterOrder != null && costCenterOrder.Value < splitted.Length)
                    {
                        employee.CostCenter = string.IsNullOrEmpty(splitted[costCenterOrder.Value]) ? null : splitted[costCenterOrder.Value];
                    }

                    if (usefulField1Order != null && usefulField1Order.Value < splitted.Length)
                    {
                        employee.ArbitraryParameter1 = string.IsNullOrEmpty(splitted[usefulField1Order.Value])
                                                                     ? null
                                                                     : splitted[usefulField1Order.Value];
                    }
                    if (usefulField2Order != null && usefulField2Order.Value < splitted.Length)
                    {
                        employee.ArbitraryParameter2 = string.IsNullOrEmpty(splitted[usefulField2Order.Value])
                                                                     ? null
                                                                     : splitted[usefulField2Order.Value];
                    }
                    if (usefulField3Order != null && usefulField3Order.Value < splitted.Length)
                    {
                        employee.ArbitraryParameter3 = string.IsNullOrEmpty(splitted[usefulField3Order.Value])
                                                                     ? null
                                                                     : splitted[usefulField3Order.Value];
                    }
                    if (usefulField4Order != null && usefulField4Order.Value < splitted.Length)
                    {
                        employee.ArbitraryParameter4 = string.IsNullOrEmpty(splitted[usefulField4Order.Value])
                                                                     ? null
                                                                     : splitted[usefulField4Order.Value];
                    }

                    if (limitRubleOrder != null && limitRubleOrder.Value < splitted.Length)
                    {
                        // A limit that is not a whole number becomes null instead of failing the
                        // row; for example "150" gives 150, while "1,5" or "" give null.
                        employee.LimitRuble = int.TryParse(splitted[limitRubleOrder.Value], out int l) ? (int?)l : null;
                    }

                    if (limitPercentOrder != null && limitPercentOrder.Value < splitted.Length)
                    {
                        employee.LimitPercent = int.TryParse(splitted[limitPercentOrder.Value], out int l) ? (int?)l : null;
                    }

                    // One field means the separator never occurred in this line, although the row
                    // is still added.
                    if (splitted.Length == 1)
                    {
                        countUnsplitLine++;
                    }

                    employees.Add(employee);
                }
            }
            // If every nonblank line is unsplit, the separator almost surely does not match the
            // file, and the parse is refused.
            if (0 < employees.Count && employees.Count == countUnsplitLine)
            {
                GlobalInformer.ShowMessage("Символ разделения данных в вашем файле не совпадает с символом заданным в настройках программы!");
                return false;             
            }

            // An input that is empty or made only of blank lines yields no rows.
            if(employees.Count == 0)
            {
                GlobalInformer.ShowMessage("Данные для импорта не найдены.");
                return false;
            }

            // Integer division: with 5 rows the limit is 5 / 2 = 2, so 3 unsplit lines give the
            // warning. This is only a warning, and the parse still succeeds.
            if (0 < employees.Count && employees.Count / 2 < countUnsplitLine)
            {
                GlobalInformer.ShowMessage("Внимание! Слишком много неразделяемых строк!\nУбедитесь, что символ разделения данных в вашем файле совпадает с символом, заданным в настройках программы!");
            }

            // Employee is set only here, after every check has passed.
            importState.Employee = employees;

            return true;
        }

        /// <summary>
        /// Sends the rows in chunks of up to 200, one AddPartToList call per chunk. Each chunk the
        /// server accepts with a true result is followed by an ImportFromCsv call and its result
        /// window.
        /// </summary>
        private static void UploadListToWebSite(List<ImportEmployeesReport> list)
        {
            // The calls are asynchronous, so the loop issues every chunk without waiting for
            // earlier replies.
            for (int i = 0; i < list.Count; i += 200)
            {
                // The last chunk takes what remains: 450 rows give chunks of 200, 200 and 50,
                // starting at indexes 0, 200 and 400.
                int count = 200 + i > list.Count ? list.Count - i : 200;

                try
                {
                    // Each chunk is copied into its own collection, so every lambda captures a
                    // separate list.
                    var currentList = new ObservableCollection<ImportEmployeesReport>();
                    foreach (var item in list.GetRange(i, count))
                    {
                        currentList.Add(item);
                    }
                    ImportEmployeesClient.ProcessAddPartToList(new ServiceData<ImportEmployeesClient, AddPartToListCompletedEventArgs>()
                    {
                        ServiceInvokeAction = serviceClient=> serviceClient.AddPartToListAsync(currentList),
                        BusinessOkAction = okArgsForAddPartToList=>
                        {
                            // A false result from the server means this chunk gets no import call
                            // and no message.
                            if (okArgsForAddPartToList.Result.DataOrNullOrDefValue)
                            {
                                ImportEmployeesClient.ProcessImportFromCsv(new ServiceData<ImportEmployeesClient, ImportFromCsvCompletedEventArgs>()
                                {
                                    ServiceInvokeAction = serviceClient=> serviceClient.ImportFromCsvAsync(),
                                    BusinessOkAction = okArgsForImportFromCsv=>
                                    {
                                        // As in the 1C flow, IsDone false means the server did not
                                        // run the import, and the notice says one is already
                                        // running.
                                        if (okArgsForImportFromCsv.Result.IsDone)
                                        {
                                            var result = new ResultImport
                                            {
                                                dataGridResult = { ItemsSource = okArgsForImportFromCsv.Result.DataOrNullOrDefValue.ResultData }
                                            };
                                            result.Show();
                                        }
                                        else
                                        {
                                            GlobalInformer.ShowMessage("Импорт сотрудников уже запущен");
                                        }
                                    },
                                    BusinessErrorAction = businessErrorArgsForImportFromCsv=> GlobalInformer.ShowMessage("Невозможно загрузить сотрудников")
                                });
                            }
                        },
                        BusinessErrorAction = businessErrorArgsForAddPartToList=> GlobalInformer.ShowMessage("Невозможно передать список выгрузки сотрудников на сервер")
                    });
                }
                catch (ArgumentException error)
                {
                    // An ArgumentException, such as from GetRange, is logged and ends the loop, so
                    // no later chunks are sent.
                    Logger.Write(error);
                    break;
                }
            }
        }
    }
}
