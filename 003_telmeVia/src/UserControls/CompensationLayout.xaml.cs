/*
 * Edits limit groups ("группы лимитов") through an asynchronous compensation service: a list box
 * of groups, a detail form for the selected group, and one CompensationPanel per unit in that
 * group. Selecting a group fills the form and then loads its units. Saving packs the name, an
 * optional common limit and per-unit changes into a CompensationsData, sends it, and reloads the
 * list. Add and delete confirm in a ChildWindowEldaVo first and call the service from the dialog's
 * Closed handler. _selectedCompensation, kept in step with the list box by PrepareDetailView, is
 * the group that save and delete act on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using CrossCompileSharing.Data;
using CrossCompileSharing.UiStrings;
using telmeVia.CompensationService;
using telmeVia.UiUtils;
using telmeVia.ValueConverters;

namespace telmeVia.UserControls
{
    public partial class CompensationLayout : UserControl
    {
        /// <summary>
        /// Group currently shown in the detail form; null when nothing is selected, which makes
        /// save and delete stop with a message.
        /// </summary>
        private Compensation _selectedCompensation = null;
        /// <summary>
        /// Id of a group just created by the insert call; a non-zero value tells the next list
        /// reload to select that group, after which it is reset to 0.
        /// </summary>
        private long _idCurrentCompensation = 0;

        public CompensationLayout()
        {
            InitializeComponent();

            // The load is asynchronous, so the list is filled later in
            // GetCompensationGroupsOkAction; the unit combo box is populated right away, with
            // index 0 as the sum unit and index 1 as percent, as the save and display code assume.
            ReadAndShowCompensations();
            comboBoxCommonUnit.ItemsSource = CompensationPanel.ItemsForSumma;
        }

        private void GetCompensationGroupsOkAction(GetCompensationGroupsCompletedEventArgs okArgs)
        {
            // A null result means the groups could not be read; the current list is left as it is
            // and only a message is shown.
            if (okArgs.Result.DataOrNullOrDefValue != null)
            {
                // The old selection is read before ItemsSource is replaced, because the reloaded
                // list holds different objects and the old item has to be matched by Id.
                var selectedItem = (Compensation)listBoxCompensations.SelectedItem;
                listBoxCompensations.ItemsSource = okArgs.Result.DataOrNullOrDefValue;

                if (_idCurrentCompensation != 0)
                {
                    // After an insert, the new group is found in the fresh collection by the id
                    // the insert returned and is selected, so the user lands on the group just
                    // created.
                    listBoxCompensations.SelectedItem =
                        ((ObservableCollection<Compensation>)(listBoxCompensations.ItemsSource)).Where(agg => agg.Id == _idCurrentCompensation).ToList()[0];
                    _idCurrentCompensation = 0;
                }
                else
                {
                    // On an ordinary reload, such as after a save, the previously selected group
                    // is selected again by Id; FirstOrDefault gives null if it is gone, which
                    // leaves nothing selected.
                    if (selectedItem != null) 
                    
                       listBoxCompensations.SelectedItem = okArgs.Result.DataOrNullOrDefValue.FirstOrDefault(el => el.Id == selectedItem.Id);
                }
            }
            else
            {
                GlobalInformer.ShowMessage("Невозможно получить группы лимитов");
            }
        }

        private void fillStackPanelCompensations(ObservableCollection<CompensationUnit> compensationUnits)
        {
            // Old panels are removed first so that only the current group's units are shown; both
            // save methods and ChangeEnableCommon cast every child of this panel to
            // CompensationPanel.
            stackPanelCompensationPanels.Children.Clear();

            foreach (var unit in compensationUnits)
            {
                // One panel per unit, in the order the service returned them; each panel keeps its
                // unit in Unit, which the save methods write into and send back.
                var panel = new CompensationPanel(unit);

                stackPanelCompensationPanels.Children.Add(panel);
            }
        }

        private void AddCompensation_Click(object sender, RoutedEventArgs e)
        {
            // Only asks for confirmation; the group is created in cw_AddCompensationClosed after
            // the dialog closes.
            var cw = new ChildWindowEldaVo();
            cw.Title = "Добавление группы лимитов";
            cw.Content = "Вы действительно желаете добавить новую группу лимитов?";
            cw.Closed += new EventHandler(cw_AddCompensationClosed);
            cw.Show();
        }

        private void cw_AddCompensationClosed(object sender, EventArgs e)
        {
            var cw = (ChildWindowEldaVo)sender;
            // DialogResult is a nullable bool; only an explicit true goes on to create the group.
            if (cw.DialogResult != true) return;

            CompensationServiceClient.ProcessInsBaCompensations(
                new ServiceData<CompensationServiceClient, ins_ba_compensationsCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient =>
                        serviceClient.ins_ba_compensationsAsync(),
                    BusinessOkAction = okArgs =>
                    {
                        // The insert returns the new group's id; 0 means no id came back, so the
                        // list is not reloaded and nothing is auto-selected.
                        _idCurrentCompensation = okArgs.Result.DataOrNullOrDefValue;
                        if (_idCurrentCompensation != 0)
                        {
                            ReadAndShowCompensations();
                        }
                    },
                    BusinessErrorAction = businessErrorArgs =>
                        GlobalInformer.ShowMessage("Невозможно добавить группу лимитов")
                });
        }

        private void DeleteCompensation_Click(object sender, RoutedEventArgs e)
        {
            // Deleting needs a selected group, because the confirmation text and the delete call
            // both use _selectedCompensation.
            if (_selectedCompensation == null)
            {
                GlobalInformer.ShowMessage("Не выбрана группа лимитов для удаления");
                return;
            }

            var cw = new ChildWindowEldaVo();
            cw.Title = "Удаление группы лимитов";
            cw.Content = string.Format("Вы действительно желаете удалить группу лимитов:\n\"{0}\"?", 
                _selectedCompensation.Name);
            cw.Closed += new EventHandler(CwClosedDeleteCompensation);
            cw.Show();
        }

        private void SaveCompensation_Click(object sender, RoutedEventArgs e)
        {
            // Saving acts on the selected group's Id, so without a selection there is nothing to
            // address.
            if (_selectedCompensation == null)
            {
                GlobalInformer.ShowMessage("Не выбрана группа лимитов для сохранения");
                return;
            }

            var compensationsData = new CompensationsData();
            compensationsData.CommonCompensationData.Id = _selectedCompensation.Id;
            // The name comes from the text box, so an edited name is saved along with the limits.
            compensationsData.CommonCompensationData.Name = textBoxNameCompensation.Text;

            // Checked means one limit for the whole group; unchecked means each unit carries its
            // own sum or percent. Either prepare method returns false after showing its own error
            // dialog, and the save is abandoned.
            if (checkBoxCommonLimit.IsChecked == true) // Общая группа лимитов 
            {
                if (!PrepareCommonCompensationForSave(compensationsData)) return;
            }
            else // Детальная группа лимитов 
            {
                if (!PrepareDetailedCompensationForSave(compensationsData)) return;
            }

            // compensationsData is passed twice: the second argument comes back as UserState,
            // which both completion handlers cast to CompensationsData to decide which messages to
            // show.
            CompensationServiceClient.ProcessChangServicesForComp(
                new ServiceData<CompensationServiceClient, ChangServicesForCompCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient => serviceClient.ChangServicesForCompAsync(compensationsData, compensationsData),
                    BusinessOkAction = ChangServicesForCompOkAction,
                    BusinessErrorAction = ShowChangeCompensationError
                });
        }

        private void ChangServicesForCompOkAction(ChangServicesForCompCompletedEventArgs okArgs)
        {
            // Same object sent as user state in SaveCompensation_Click.
            var compensationsData = (CompensationsData)okArgs.UserState;

            // For a group-wide limit only the server's message is shown; for detailed mode, any
            // per-unit results returned go to a result window.
            if (compensationsData.IsCommonLimit)
            {
                GlobalInformer.ShowMessage(okArgs.Result.MessageFromServer);
            }
            else
            {
                // A non-empty unit list is shown in a ResultUpdateCompensation grid; an empty one
                // falls back to the plain server message.
                if (0 < okArgs.Result.DataOrNullOrDefValue.Count)
                {
                    var rw = new ResultUpdateCompensation();
                    rw.dataGridResult.ItemsSource = okArgs.Result.DataOrNullOrDefValue;
                    rw.Show();
                }
                else
                {
                    GlobalInformer.ShowMessage(okArgs.Result.MessageFromServer);
                }
            }

            // The list is reloaded after every successful save, and GetCompensationGroupsOkAction
            // reselects the saved group by Id, so the form shows the stored values.
            ReadAndShowCompensations();
        }

        private static void ShowChangeCompensationError(ServiceErrorEventArgs<ChangServicesForCompCompletedEventArgs> businessErrorArgs)
        {
            // The flag is set before anything else; this handler then builds its own error output.
            businessErrorArgs.ShowBusinessErrorCanceled = true;

            var changServicesForCompCompletedEventArgs = businessErrorArgs.ServiceArgs;
            var compensationUnits = changServicesForCompCompletedEventArgs.Result.DataOrNullOrDefValue;

            // Only units flagged HasErrors are listed; with none, no grid window is opened.
            var errCompensationData = compensationUnits.Where(el => el.HasErrors).ToArray();
            if (0 < errCompensationData.Length)
            {
                var sp = new StackPanel();
                sp.Children.Add(new TextBlock { Text = "Невозможно сохранить данные по услугам в группе лимитов" });

                // Columns are declared by hand (AutoGenerateColumns is off) so the grid shows only
                // the unit name and its error text.
                var dataGrid = new DataGrid
                {
                    AutoGenerateColumns = false,
                    ItemsSource = errCompensationData
                };

                sp.Children.Add(dataGrid);

                // Название агрегата
                dataGrid.Columns.Add(new DataGridTextColumn
                {
                    Binding = new Binding("DataOrNullOrDefValue.Name"),
                    Header = UiMessages.Агрегат_услуг
                });

                // Ошибка
                dataGrid.Columns.Add(new DataGridTextColumn
                {
                    Binding = new Binding("ErrorMessageOrMessageFromServer"),
                    Header = "Ошибка"
                });

                // The OK button is collapsed because this window only reports errors and asks for
                // no decision.
                var cw = new ChildWindowEldaVo { Content = sp, OkButtonVisibility = Visibility.Collapsed };
                cw.Show();
            }

            var compensationData = (CompensationsData)businessErrorArgs.ServiceArgs.UserState;
            // A group-wide limit always reports the general message; in detailed mode the general
            // message is shown only when no per-unit grid was shown, so the error is not reported
            // twice.
            if (compensationData.IsCommonLimit)
            {
                GlobalInformer.ShowMessage(businessErrorArgs.ServiceArgs.Result.MessageFromServerOrErrorMessage);
            }
            else
            {
                if (errCompensationData.Length == 0)
                {
                    GlobalInformer.ShowMessage(businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer);
                }
            }
        }
        /// <summary>
        /// Get compensation groups and show them
        /// </summary>
        private void ReadAndShowCompensations()
        {
            // Each call loads the whole list again; both the OK and error actions run when the
            // service answers, not when this method returns.
            CompensationServiceClient.ProcessGetCompensationGroups(new ServiceData<CompensationServiceClient, GetCompensationGroupsCompletedEventArgs>
                                                                       {
                                                                           ServiceInvokeAction =
                                                                               serviceClientForGetCompensationGroups =>
                                                                               serviceClientForGetCompensationGroups.GetCompensationGroupsAsync(),
                                                                           BusinessOkAction = GetCompensationGroupsOkAction,
                                                                           BusinessErrorAction = businessErrorArgsForGetCompensationGroups => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                                                                       }
                                                              );
        }
        /// <summary>
        /// General 
        /// </summary>
        private bool PrepareCommonCompensationForSave(CompensationsData compensationsData)
        {
            // Index 0 of the unit combo box is the sum unit; any other index is read as percent.
            if (comboBoxCommonUnit.SelectedIndex == 0) // Единица суммы денег
            {
                try
                {
                    compensationsData.CommonCompensationData.Summa = textBoxCommonLimit.Text.ToDouble();
                }
                catch
                {
                    new ChildWindowEldaVo
                    {
                        Title = UiMessages.Сохранение_изменений_по_группе_лимитов,
                        Content = UiMessages.Введен_некорректный_параметр_общего_лимита,
                        OkButtonVisibility = Visibility.Collapsed
                    }.Show();

                    return false;
                }
            }
            else // Единица процента
            {
                try
                {
                    // Convert.ToInt16 throws for text that is not a whole number, such as "12.5"
                    // or "", and for values outside -32768..32767, such as "40000"; both cases
                    // land in the catch below.
                    compensationsData.CommonCompensationData.Percent = Convert.ToInt16(textBoxCommonLimit.Text);
                }
                catch
                {
                    new ChildWindowEldaVo
                    {
                        Title = UiMessages.Сохранение_изменений_по_группе_лимитов,
                        Content = UiMessages.Введен_некорректный_параметр_общего_лимита,
                        OkButtonVisibility = Visibility.Collapsed
                    }.Show();

                    return false;
                }

                // A number that parses may still be out of range: "150" converts to 150 and is
                // rejected here, while "100" passes.
                if (compensationsData.CommonCompensationData.Percent < 0 ||
                    100 < compensationsData.CommonCompensationData.Percent)
                {
                    new ChildWindowEldaVo
                    {
                        Title = UiMessages.Сохранение_изменений_по_группе_лимитов,
                        Content = "Значение процента должно находиться в пределах от 0 до 100",
                        OkButtonVisibility = Visibility.Collapsed
                    }.Show();
                    
                    return false;
                }
            }

            // Each panel is sorted by its starting state and its check box: IsInitState with
            // IsChecked goes to UnitsForUpdate, IsInitState without IsChecked goes to
            // UnitsForDelete, IsChecked without IsInitState goes to UnitsForInclude, and a panel
            // with neither is not sent.
            foreach (CompensationPanel panel in stackPanelCompensationPanels.Children)
            {
                // Each panel's IsChecked is set to false here, before the three checks below read
                // it.
                panel.IsChecked = false;

                if (panel.IsInitState && panel.IsChecked)
                {
                    compensationsData.UnitsForUpdate.Add(panel.Unit);
                }

                if (panel.IsInitState && !panel.IsChecked)
                {
                    compensationsData.UnitsForDelete.Add(panel.Unit);
                }

                if (!panel.IsInitState && panel.IsChecked)
                {
                    compensationsData.UnitsForInclude.Add(panel.Unit);
                }
            }
            return true;
        }
        /// <summary>
        /// Detaild compensation
        /// </summary>
        private bool PrepareDetailedCompensationForSave(CompensationsData compensationsData)
        {
            // Panels are checked in display order, and the first invalid value ends the loop, so
            // panels before it have already had their Unit values overwritten when false is
            // returned.
            foreach (CompensationPanel panel in stackPanelCompensationPanels.Children)
            {
                if (panel.comboBoxUnits.SelectedIndex == 0) // Единица суммы денег
                {
                    try
                    {
                        panel.Unit.Summa = panel.textBoxValue.Text.ToDouble();
                    }
                    catch
                    {
                        new ChildWindowEldaVo
                        {
                            Title = UiMessages.Сохранение_изменений_по_группе_лимитов,
                            Content = UiMessages.Введен_некорректный_числовой_параметр,
                            OkButtonVisibility = Visibility.Collapsed
                        }.Show();
                        
                        return false;
                    }

                    // A sum unit clears Percent so that the unit carries only one kind of limit.
                    panel.Unit.Percent = null;
                }
                else //Единица процента
                {
                    // The percent is parsed into a local, so a failed parse or range check leaves
                    // panel.Unit unchanged.
                    short percent;
                    try
                    {
                        percent = Convert.ToInt16(panel.textBoxValue.Text);
                    }
                    catch
                    {
                        new ChildWindowEldaVo
                        {
                            Title = UiMessages.Сохранение_изменений_по_группе_лимитов,
                            Content =
                                UiMessages.Введен_некорректный_числовой_параметр,
                            OkButtonVisibility = Visibility.Collapsed
                        }.Show();

                        return false;
                    }

                    // Same 0..100 rule as for the common limit: "-5" and "101" are rejected, "0"
                    // and "100" are accepted.
                    if (percent < 0 || percent > 100)
                    {
                        new ChildWindowEldaVo
                        {
                            Title = "Сохранение изменений по группам лимитов",
                            Content = string.Format("Значение процента должно находиться в пределах от 0 до 100"),
                            OkButtonVisibility = Visibility.Collapsed
                        }.Show();
                        return false;
                    }

                    // The reverse of the sum case: Summa is cleared so that only the percent is
                    // sent.
                    panel.Unit.Summa = null;
                    panel.Unit.Percent = percent;
                }

                // Same three-way sorting as in the common case, but using each panel's check box
                // as the user left it.
                if (panel.IsInitState && panel.IsChecked)
                {
                    compensationsData.UnitsForUpdate.Add(panel.Unit);
                }

                if (panel.IsInitState && !panel.IsChecked)
                {
                    compensationsData.UnitsForDelete.Add(panel.Unit);
                }

                if (!panel.IsInitState && panel.IsChecked)
                {
                    compensationsData.UnitsForInclude.Add(panel.Unit);
                }
            }

            return true;
        }

        private void CwClosedDeleteCompensation(object sender, EventArgs e)
        {
            var cw = (ChildWindowEldaVo)sender;
            // The delete runs only when the dialog closed with an explicit true.
            if (cw.DialogResult.GetValueOrDefault() == true && cw.DialogResult.HasValue == true)
                CompensationServiceClient.ProcessTrmCompensation(new ServiceData<CompensationServiceClient, TrmCompensationCompletedEventArgs>
                                                                     {
                                                                         ServiceInvokeAction =
                                                                             serviceClient =>
                                                                             serviceClient.TrmCompensationAsync(_selectedCompensation.Id),
                                                                         BusinessOkAction = okArgs =>
                                                                                                {
                                                                                                    // The removal is done in place, without a reload
                                                                                                    // from the server, and only when the service reports
                                                                                                    // true.
                                                                                                    var trm = okArgs.Result;
                                                                                                    if (trm.DataOrNullOrDefValue)
                                                                                                    {
                                                                                                        (
                                                                                                            (ObservableCollection
                                                                                                                 <
                                                                                                                     Compensation
                                                                                                                     >)

                                                                                                            listBoxCompensations.
                                                                                                                ItemsSource).Remove(
                                                                                                                    _selectedCompensation);
                                                                                                        // After removal the last group is selected; when the
                                                                                                        // list is now empty, Count - 1 is -1, which means no
                                                                                                        // selection.
                                                                                                        listBoxCompensations.
                                                                                                            SelectedIndex =
                                                                                                            listBoxCompensations.
                                                                                                                Items.Count - 1;
                                                                                                    }
                                                                                                },
                                                                         BusinessErrorAction =
                                                                             businessErrorArgs =>
                                                                             GlobalInformer.ShowMessage("Невозможно удалить группу лимитов")
                                                                     });
        }

        private void listBoxCompensations_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PrepareDetailView();
        }

        private void PrepareDetailView()
        {
            // The as cast gives null when nothing is selected, which leads to the else branch that
            // clears the form.
            _selectedCompensation = listBoxCompensations.SelectedItem as Compensation;

            if (_selectedCompensation != null)
            {
                textBoxNameCompensation.Text = _selectedCompensation.Name;

                // A group with neither Summa nor Percent has no common limit and is edited per
                // unit: the common controls are switched off and reset to "0" with the sum unit.
                if (!_selectedCompensation.Summa.HasValue && !_selectedCompensation.Percent.HasValue)
                {
                    ChangeEnableCommon(false);
                    textBoxCommonLimit.Text = "0";
                    comboBoxCommonUnit.SelectedItem = CompensationPanel.ItemsForSumma[0];
                }
                else
                {
                    ChangeEnableCommon(true);
                    // Summa wins when it has a value; for example Summa null and Percent 25 gives
                    // text "25" and the second (percent) unit item.
                    textBoxCommonLimit.Text = _selectedCompensation.Summa.HasValue
                                                  ? _selectedCompensation.Summa.Value.ToString()
                                                  : _selectedCompensation.Percent.Value.ToString();

                    comboBoxCommonUnit.SelectedItem = _selectedCompensation.Summa.HasValue
                                                           ? CompensationPanel.ItemsForSumma[0]
                                                           : CompensationPanel.ItemsForSumma[1];
                }

                // Units are loaded asynchronously after the common fields have been filled, and
                // the service call uses the Id of the group selected at that moment.
                CompensationServiceClient.ProcessGetCompensationUnits(
                    new ServiceData<CompensationServiceClient, GetCompensationUnitsCompletedEventArgs>
                    {
                        ServiceInvokeAction = serviceClient => serviceClient.GetCompensationUnitsAsync(_selectedCompensation.Id),
                        BusinessOkAction = okArgs =>
                            {
                                var compensationUnits = okArgs.Result.DataOrNullOrDefValue;
                                if (compensationUnits != null)
                                {
                                    // ChangeEnableCommon is applied again after the new panels
                                    // exist, because the call made above ran before these panels
                                    // were created and so never set their IsEnable.
                                    fillStackPanelCompensations(compensationUnits);
                                    ChangeEnableCommon(checkBoxCommonLimit.IsChecked.Value);
                                }
                                else
                                {
                                    GlobalInformer.ShowMessage("Невозможно получить агрегаты по группе лимитов");
                                }
                            },
                        BusinessErrorAction = businessErrorArgs =>
                            GlobalInformer.ShowMessage("Невозможно получить агрегаты по группе лимитов")
                    }
                );
            }
            else
            {
                // No selection: every field is reset and all unit panels are removed, so save and
                // delete have nothing to act on.
                textBoxNameCompensation.Text = "";
                textBoxCommonLimit.Text = "0";
                comboBoxCommonUnit.SelectedItem = CompensationPanel.ItemsForSumma[0];
                stackPanelCompensationPanels.Children.Clear();
                ChangeEnableCommon(false);
            }
        }

        private void checkBoxCommonLimit_Checked(object sender, RoutedEventArgs e)
        {
            ChangeEnableCommon(true);
        }

        private void checkBoxCommonLimit_Unchecked(object sender, RoutedEventArgs e)
        {
            ChangeEnableCommon(false);
        }

        /// <summary>
        /// Keeps the two editing modes exclusive: when the common limit is on, its text box and
        /// unit are enabled and each unit panel is disabled, and the reverse when it is off.
        /// </summary>
        private void ChangeEnableCommon(bool enable)
        {
            // The check box is set here as well, so that calls from PrepareDetailView keep it in
            // step with the loaded group.
            checkBoxCommonLimit.IsChecked = enable;
            textBoxCommonLimit.IsEnabled = enable;
            comboBoxCommonUnit.IsEnabled = enable;

            foreach (CompensationPanel panel in stackPanelCompensationPanels.Children)
            {
                panel.IsEnable = !enable;
            }
        }
    }
}
