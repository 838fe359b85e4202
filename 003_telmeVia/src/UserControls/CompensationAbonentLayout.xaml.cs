/*
 * Lets the user pick a compensation group, loads the links between abonent phones and
 * compensations for it, and shows them as a checkable tree whose changes can be sent back to the
 * service. The constructor fills the group list, and selecting a group calls UpdateTree, whose
 * callback runs fillAbonentTree to normalise the rows and rebuild _rootDict and the tree.
 * buttonSetCompensation_Click compares each unit's checkbox with its initial state, sends the
 * additions and removals, then reloads the tree. ButtonFind_Click builds a nested searcher over
 * _rootDict, by phone or by name, and steps through its matches, selecting each one in the tree
 * and in the phone grid. _rootDict is replaced on every reload, while _seacher is cleared only
 * when the group changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Text.RegularExpressions;
using telmeVia.Data;
using telmeVia.CompensationService;
using System.Collections.ObjectModel;
using telmeVia.UiUtils;
using CrossCompileSharing.Data;
using telmeVia.UserControls;

namespace telmeVia.UserControls
{
    public partial class CompensationAbonentLayout : UserControl
    {
        /// <summary>
        /// All tree units, keyed by IdCombined; built by fillAbonentTree and read by the save and
        /// search handlers, which treat null as no group loaded yet.
        /// </summary>
        Dictionary<string, AbonentUnitForCompensation> _rootDict;
        /// <summary>
        /// The first unit met for each abonent ID, used only to find a unit's parent by its
        /// ParentID while the tree is assembled.
        /// </summary>
        Dictionary<Int64, AbonentUnitForCompensation> _rootDictNoCombined;

        /// <summary>
        /// The group picked in listBoxCompensations; its Id selects which link rows count as
        /// current and which compensation the save applies to.
        /// </summary>
        Compensation _selectedCompensation = null;
        /// <summary>
        /// Current search state; null forces ButtonFind_Click to build a new searcher on its next
        /// call.
        /// </summary>
        SeacherElement _seacher = null;

        /// <summary>
        /// Only the group list is requested here; the abonent tree stays empty until a group is
        /// selected.
        /// </summary>
        public CompensationAbonentLayout()
        {
            InitializeComponent();
            CompensationServiceClient.ProcessGetCompensationGroups(
            new ServiceData<CompensationServiceClient, GetCompensationGroupsCompletedEventArgs>
            {
                ServiceInvokeAction = (serviceClient) => serviceClient.GetCompensationGroupsAsync(),
                BusinessOkAction = (okArgs) =>
                {
                    // A null result counts as a failure and leaves the list unbound.
                    if (okArgs.Result.DataOrNullOrDefValue != null)
                    {
                        listBoxCompensations.ItemsSource = okArgs.Result.DataOrNullOrDefValue;
                    }
                    else
                    {
                        UiUtils.GlobalInformer.ShowMessage("Невозможно получить группы лимитов");
                    }
                },
                BusinessErrorAction = (businessErrorArgs) => UiUtils.GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
            });
        }

        /// <summary>
        /// Does nothing without a selected group; otherwise it requests the link rows for that
        /// group and hands them to fillAbonentTree in the callback.
        /// </summary>
        void UpdateTree()
        {
            if (_selectedCompensation != null)
            {
                // Copied into a local so the service lambda captures the Id as it was when the
                // request was made.
                long idComp = _selectedCompensation == null ? 0 : _selectedCompensation.Id;
                CompensationServiceClient.ProcessGetCompensationsOfAbonents(
                new ServiceData<CompensationServiceClient, GetCompensationsOfAbonentsCompletedEventArgs>
                {
                    ServiceInvokeAction = (serviceClient) => serviceClient.GetCompensationsOfAbonentsAsync(idComp),
                    BusinessOkAction = (okArgs) =>
                    {
                        ObservableCollection<CompensationOfAbonent> rows = okArgs.Result.DataOrNullOrDefValue;
                        if (rows == null)
                        {
                            UiUtils.GlobalInformer.ShowMessage("Невозможно получить данные по привязке телефонов к абонентам");
                        }
                        else
                        {
                            fillAbonentTree(rows);
                        }
                    },
                    BusinessErrorAction = (businessErrorArgs) => UiUtils.GlobalInformer.ShowMessage("Невозможно получить лимиты по абонентам")
                });
            }
        }

        /// <summary>
        /// Clearing the searcher makes the next search run against the dictionary built for the new
        /// group rather than stepping through old matches.
        /// </summary>
        private void listBoxCompensations_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _selectedCompensation = listBoxCompensations.SelectedItem as Compensation;
            _seacher = null;
            UpdateTree();
        }

        /// <summary>
        /// Reduces the rows to one per abonent and phone pair, projects them into tree units, and
        /// links each unit to its parent by ID.
        /// </summary>
        void fillAbonentTree(ObservableCollection<CompensationOfAbonent> abonents_row)
        {
            /*
             * Значение IsComp при нормоализации выставляется по лимиту
             * действующему в данный момент времени. При этом запись, в которой
             * IsComp выставлено сообщает, что телефон можно выбрать.
             */
            var AbonentsNormolized = new ObservableCollection<CompensationOfAbonent>();

            // A row already marked IsProcessed was handled as part of an earlier group of rows
            // with the same ID and PhoneId.
            foreach (var abonent in abonents_row)
            {
                if (abonent.IsProcessed)
                {
                    continue;
                }
                // The row itself always matches its own key, so this list holds every row for this
                // abonent and phone.
                List<CompensationOfAbonent> currentAbonentPhonesList =
                    abonents_row.Where(ab => ab.ID == abonent.ID && ab.PhoneId == abonent.PhoneId).ToList();
                if ( currentAbonentPhonesList.Count > 1)
                {
                    /*
                     * Для каждого абонента в базе могут быть несколько записей о
                     * привязке телефонов к абонентам.
                     * Для текущего абонента проверяется есть-ли текущий лимит.
                     * Если его нет - создается запись без лимита
                    */
                    
                    foreach ( CompensationOfAbonent p in currentAbonentPhonesList)
                    {
                        // Marking every row of the group means later rows with the same key are
                        // skipped by the check at the top of the loop.
                        p.IsProcessed = true;
                        // Only rows linked to the selected group survive. Example: abonent 5 with
                        // phone 7 has rows for compensations 2 and 3; if group 3 is selected, only
                        // the row for 3 is kept.
                        if ( p.CompensationId == _selectedCompensation.Id)
                        {
                            AbonentsNormolized.Add(p);
                        }
                    }

                    // Rows for earlier keys are in the list too, so it is filtered again by this
                    // key to see whether the group added anything.
                    List<CompensationOfAbonent> actualCompensations =
                        AbonentsNormolized.Where(ab => ab.ID == abonent.ID && ab.PhoneId == abonent.PhoneId).ToList();

                    // With group 4 selected in the example above, neither row matches, so an
                    // unchecked placeholder with no link id stands in for the phone.
                    if ( actualCompensations == null || actualCompensations.Count == 0) 
                    {
                        CompensationOfAbonent newHiddenComp = new CompensationOfAbonent();
                        newHiddenComp.CompensaionPhoneId = null; // нет id записи
                        newHiddenComp.CompensationId = null;     // нет текущей компенсации
                        newHiddenComp.GroupId = currentAbonentPhonesList[0].GroupId;
                        newHiddenComp.ID = currentAbonentPhonesList[0].ID;
                        newHiddenComp.IsComp = false;
                        newHiddenComp.IsGroup = false;
                        newHiddenComp.Name = currentAbonentPhonesList[0].Name;
                        newHiddenComp.Phone = currentAbonentPhonesList[0].Phone;
                        newHiddenComp.PhoneId = currentAbonentPhonesList[0].PhoneId;
                        AbonentsNormolized.Add(newHiddenComp);
                    }
                }
                else if (currentAbonentPhonesList.Count == 1)
                {
                    // A single row is kept as the server returned it, with its own IsComp,
                    // whatever its CompensationId is.
                    AbonentsNormolized.Add(currentAbonentPhonesList[0]);
                }
                else
                {
                    throw new Exception("Логическая ошибка в нормолизации списка");
                }
            }

            // IsMarked takes the group flag, and IsInitState keeps the loaded IsComp so the save
            // handler can tell which checkboxes the user changed.
            var query = from item in AbonentsNormolized
                        select new AbonentUnitForCompensation
                        {
                            
                            ID = item.ID,
                            ParentID = item.GroupId,
                            Text = item.Name,
                            IsMarked = item.IsGroup,
                            Phone = item.Phone,
                            IdPhone = item.PhoneId,
                            IsChecked = item.IsComp,
                            IsInitState = item.IsComp,
                            CompensaionPhoneId = item.CompensaionPhoneId
                        };
            // ToDictionary throws if two units produce the same IdCombined.
            _rootDict = query.ToDictionary(p => p.IdCombined);

            // Invisible container whose Childs become the tree's top level.
            AbonentUnitForCompensation rootElement = new AbonentUnitForCompensation();

            // When several units share an ID, as with an abonent that has several phones, only the
            // first one met is indexed, so children attach to that unit.
            _rootDictNoCombined = new Dictionary<long,AbonentUnitForCompensation>();
            foreach (KeyValuePair<String, AbonentUnitForCompensation> p in _rootDict)
            {
                if (_rootDictNoCombined.ContainsKey(p.Value.ID))
                    continue;
                _rootDictNoCombined.Add(p.Value.ID, p.Value);
            }

            foreach (KeyValuePair<String, AbonentUnitForCompensation> p in _rootDict)
            {
                if (p.Value.ParentID != null)
                {
                    // The indexer throws if ParentID names an ID that has no unit in this set.
                    _rootDictNoCombined[(Int64)p.Value.ParentID].Childs.Add(p.Value);
                }
                else
                {
                    rootElement.Childs.Add(p.Value);
                }
            }
            
            // Rebinding replaces the whole tree, which also resets the user's unsaved checkbox
            // changes.
            TreeViewForMarked.ItemsSource = rootElement.Childs;
        }

        /// <summary>
        /// Sends only the difference between the current checkboxes and the loaded state, then
        /// reloads so the new state becomes the baseline.
        /// </summary>
        private void buttonSetCompensation_Click(object sender, RoutedEventArgs e)
        {
            if (_rootDict == null || _selectedCompensation == null)
            {
                UiUtils.GlobalInformer.ShowMessage("Невыбрана групп лимитов");
                return;
            }

            ObservableCollection<CompensationOfAbonent> listIdLinksForDelete
                = new ObservableCollection<CompensationOfAbonent>();

            ObservableCollection<CompensationOfAbonent> listIdPhonesForAdd
                = new ObservableCollection<CompensationOfAbonent>();

            foreach (KeyValuePair<String, AbonentUnitForCompensation> p in _rootDict)
            {
                // Group nodes, indeterminate checkboxes and units without a phone id are left out
                // of the change lists.
                if ( !p.Value.IsMarked && p.Value.IsChecked != null && p.Value.IdPhone != null)
                {
                    
                    // нажатие кнопки добавления
                    if (p.Value.IsChecked.Value && !p.Value.IsInitState)
                    {
                        CompensationOfAbonent tmp = new CompensationOfAbonent();
                        tmp.Name = p.Value.Text;
                        tmp.Phone = p.Value.Phone;
                        tmp.PhoneId = p.Value.IdPhone;
                        listIdPhonesForAdd.Add(tmp);
                    }
                    // Newly unchecked: the existing link is sent for removal, identified by its
                    // CompensaionPhoneId; placeholder units start unchecked, so they never get
                    // here.
                    if (!p.Value.IsChecked.Value && p.Value.IsInitState)
                    {
                        CompensationOfAbonent tmp = new CompensationOfAbonent();
                        tmp.Name = p.Value.Text;
                        tmp.Phone = p.Value.Phone;
                        tmp.CompensaionPhoneId = p.Value.CompensaionPhoneId;
                        listIdLinksForDelete.Add(tmp);
                    }
                }
            }

            // Captured before the async call so a selection made during the request does not
            // change the target group.
            long idComp = _selectedCompensation.Id;
            CompensationServiceClient.ProcessChangeLinksPhoneToCompensation(
            new ServiceData<CompensationServiceClient, ChangeLinksPhoneToCompensationCompletedEventArgs>
            {
                ServiceInvokeAction = (serviceClient) =>
                serviceClient.ChangeLinksPhoneToCompensationAsync(listIdLinksForDelete,
                    listIdPhonesForAdd, idComp),
                BusinessOkAction = (okArgs) =>
                {
                    // A non-empty result is shown in a separate ResultSetCompensation window
                    // before the tree is reloaded.
                    if ( okArgs.Result.DataOrNullOrDefValue.Count > 0)
                            new ResultSetCompensation {
                                dataGridResult = { ItemsSource = okArgs.Result.DataOrNullOrDefValue }
                            }.Show();
                    // Reloading refreshes IsInitState from the server, so saving again without
                    // changes sends two empty lists.
                    UpdateTree();
                },
                BusinessErrorAction = (businessErrorArgs) =>
                    UiUtils.GlobalInformer.ShowMessage("Во время назначения лимитов произошла ошибка.")
            }
            );
        }

        /// <summary>
        /// Repeating the same text steps to the next match; new text builds a new searcher and
        /// jumps to its first match.
        /// </summary>
        private void ButtonFind_Click(object sender, RoutedEventArgs e)
        {
            if ( _rootDict == null)
            {
                UiUtils.GlobalInformer.ShowMessage("Невыбрана групп лимитов");
            }

            // Empty text is rejected here, so a fresh SeacherElement, whose FindPattern is empty,
            // always differs from the text and gets replaced below.
            if (textBoxFind.Text.Length == 0)
                return;
            
            // Text made only of digits, '%' and '_' is searched in phone numbers, anything else in
            // names. Example: "12%5" searches phones, "ivan" searches names.
            bool isCanBePhoneSubstring=true;
            foreach ( var c in textBoxFind.Text.ToCharArray())
            {
                if ( !Char.IsDigit(c)
                    && c != '%' && c != '_')
                {
                    isCanBePhoneSubstring = false;
                    break;
                }
            }
            if (_seacher == null)
            {
                _seacher = new SeacherElement();
            }

            // Both sides are lowercased, so a change in letter case alone counts as the same
            // search.
            if (_seacher.FindPattern != textBoxFind.Text.ToLower())
            {
                if (isCanBePhoneSubstring)
                {
                    _seacher = new SeacherPhone(textBoxFind.Text.ToLower(),_rootDict);    
                }
                else
                {
                    _seacher = new SeacherAbonent(textBoxFind.Text.ToLower(),_rootDict);
                }

                if ( _seacher.Count == 0)
                {
                    UiUtils.GlobalInformer.ShowMessage("По заданной строке фильтра ничего не найдено");
                }
                else
                {
                    SelectElementInTreeAndDatagrid();
                }
            }
            else
            {
                // Increment wraps to the first match after the last one.
                _seacher.Increment();
                SelectElementInTreeAndDatagrid();
            }
        }

        /// <summary>
        /// Selects the searcher's current unit in the tree and then in dataGridPhones.
        /// </summary>
        void SelectElementInTreeAndDatagrid()
        {
            if (_seacher.CurrentUnit == null)
            {
                UiUtils.GlobalInformer.ShowMessage("Программная ошибка. Не проинициализирован модуль поиска");
            }
            else
            {
                /*
                 *  Строки ниже - механизм "выбора" элемента в TreeView. Он допускает
                 *  выбора только элементов верхнего уровня. Согласно Microsoft
                 *  считает вложенность верхнего уровня нулевой. Поэтому в дереве придется
                 *  "всплыть" на уровень выше.
                 */

                UiUtils.TreeViewSingleActionManager _taskSelectLevel = 
                    new TreeViewSingleActionManager(
                        TreeViewForMarked, null, _seacher.CurrentUnit.ParentForTalvera,
                    (dataItem) =>
                    {
                        AbonentUnitForCompensation accountingTreeViewItem = (AbonentUnitForCompensation)dataItem;
                        // Walking ParentForTalvera lets the manager find the chain of tree items
                        // from the top level down to the target.
                        return accountingTreeViewItem.ParentForTalvera;
                    }
                );

                _taskSelectLevel.Action__SelectTreeViewItemByDataItem();

                if (_seacher.CurrentUnit != null)
                {
                    /*
                     * Строка ниже - "выбор" элемента. Механизм аналогичен предыдущему.
                    */
                    this.Dispatcher.BeginInvoke(() =>
                        dataGridPhones.SelectedItem = _seacher.CurrentUnit
                    );
                }
            }
        }

        /// <summary>
        /// Holds the matches of one search and a cursor into them; the base class itself never has
        /// matches, and the subclasses fill the list in their constructors.
        /// </summary>
        public class SeacherElement
        {
            /// <summary>
            /// Example: with 3 matches and the cursor at 2, it goes to 3 and then 3 % 3 = 0, back
            /// to the first match. With no matches the cursor stays put.
            /// </summary>
            public void Increment() 
            {
                if (_filtredItems.Count == 0)
                {
                    return;
                }
                else
                {
                    currentNumber++;
                    currentNumber %= _filtredItems.Count;
                }
            }
            public int CurrentNumber
            {
                get
                {
                    return currentNumber;
                }
            }
            public int Count
            {
                get
                {
                    if (_filtredItems != null)
                    {
                        return _filtredItems.Count;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Null when there are no matches, which SelectElementInTreeAndDatagrid reports as a
            /// message.
            /// </summary>
            public AbonentUnitForCompensation CurrentUnit
            {
                get
                {
                    if (_filtredItems != null && CurrentNumber < _filtredItems.Count)
                    {
                        return _filtredItems[CurrentNumber].Value;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            public string FindPattern
            {
                get { return _findPattern; }
            }
            /// <summary>
            /// Starts as an empty list, so Count and Increment work even when a constructor returns
            /// early.
            /// </summary>
            protected List<KeyValuePair<String, AbonentUnitForCompensation>> _filtredItems =
                new List<KeyValuePair<string, AbonentUnitForCompensation>>();
            protected int currentNumber = 0;
            protected string _findPattern = "";
        }

        /// <summary>
        /// Matches the pattern as a regular expression against each unit's name in lower case.
        /// </summary>
        public class SeacherAbonent : SeacherElement
        {
            public SeacherAbonent(string newpattern, Dictionary<String,AbonentUnitForCompensation> dict)
            {
                if (dict == null || newpattern.Length == 0)
                    return;
                

                // Set before the regex is built, so invalid text is still remembered as the
                // current pattern and leaves the searcher with no matches.
                _findPattern = newpattern.ToLower();
                Regex searchTerm;
                try
                {
                    // Name text is free input and may not be a valid regular expression, hence the
                    // catch.
                    searchTerm = new Regex(newpattern);
                }
                catch (ArgumentException)
                {
                    return;
                }

                _filtredItems = dict
                    .Where(s => searchTerm.Matches((s.Value.Text).ToLower()).Count > 0)
                    .ToList();
            }
        }


        /// <summary>
        /// Matches the pattern as a regular expression against each unit's phone; units without a
        /// phone are skipped.
        /// </summary>
        public class SeacherPhone : SeacherElement
        {
            public SeacherPhone(string newpattern, Dictionary<String, AbonentUnitForCompensation> dict)
            {
                if (dict == null || newpattern.Length == 0)
                    return;

                _findPattern = newpattern.ToLower();
                // No catch is needed: the caller sends only digits, '%' and '_', and none of them
                // has a special meaning in a .NET regular expression.
                Regex searchTerm = new Regex(newpattern);

                _filtredItems = dict
                    .Where(s => s.Value.Phone != null && searchTerm.Matches((s.Value.Phone).ToLower()).Count > 0)
                    .ToList();
            }
        }
    }
}
