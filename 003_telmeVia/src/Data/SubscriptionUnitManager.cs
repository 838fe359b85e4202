/*
 * Keeps the organization tree of subscription units in two linked structures: a dictionary of
 * every unit by Id and an observable collection of root nodes, with children held in each unit's
 * ChildItems. PrepareOrgStructure rebuilds both from a flat server list. AddSubscriptionUnit and
 * DeleteTry call the subscription service first and change the tree only in the success callback,
 * then pass the results to view callbacks. GetSearchResult remembers its last string and hit, so
 * repeated searches step through the matches. Units receive this manager in their constructor, and
 * the internal members let them lock or unlock the view, run the password action, look up other
 * units and move themselves.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using telmeVia.SubscriptionService;
using telmeVia.UiUtils;

namespace telmeVia.Data
{
    public partial class SubscriptionUnit
    {
        /// <summary>
        /// Дерево организации экрана SubscriptionLayout: построение, добавление, удаление, поиск узлов.
        /// </summary>
        public class Manager
        {
            /// <summary>
            /// Что добавить.
            /// </summary>
            public enum AddMode
            {
                AddAbonent,
                AddGroup
            }

            /// <summary>
            /// Состояние добавления узла: родитель (null - корневой узел), действие вида с новым узлом, что добавить.
            /// </summary>
            public class AddOrgUnitState
            {
                public SubscriptionUnit ParentUnitOrNull { get; set; }
                /// <summary>
                /// Invoked only after the server confirms creation, and by then the new unit is
                /// already in the dictionary and in its parent's collection.
                /// </summary>
                public Action<SubscriptionUnit> AddNewOrgUnitActionInView { get; set; }
                public AddMode AddType { get; set; }
            }

            /// <summary>
            /// Состояние удаления узлов: удаляемые узлы, действие вида с телефонами, которые остались без абонента.
            /// </summary>
            public class DeleteOrgUnitState
            {
                /// <summary>
                /// Only SubscriptionUnit elements are deleted; any other HierarhyObjectBase items
                /// are dropped by OfType.
                /// </summary>
                public IEnumerable<HierarhyObjectBase> UnitsForDelete { get; set; }
                /// <summary>
                /// Called once, and only after a successful delete, with the phones of the listed
                /// units.
                /// </summary>
                public Action<ObservableCollection<Phone>> ViewAction { get; set; }
            }

            /// <summary>
            /// These three delegates are invoked without a null check, so each must be set before
            /// units call ViewLock, ViewUnlock or ActionOnPasswordLoseFocus.
            /// </summary>
            private readonly Action _viewLockAction;
            private readonly Action _viewUnlockAction;
            private readonly Action _uiPartOfActionOnPasswordLoseFocus;

            /// <summary>
            /// Holds every unit in the tree, nested ones included, keyed by Id; searches, selection
            /// and parent lookups all read from here.
            /// </summary>
            private readonly Dictionary<long, SubscriptionUnit> _subscriptionUnitDict = new Dictionary<long, SubscriptionUnit>();
            /// <summary>
            /// The same instance is returned by PrepareOrgStructure and never replaced, so a view
            /// bound to it sees later adds and removes.
            /// </summary>
            private readonly ObservableCollection<HierarhyObjectBase> _orgStructure = new ObservableCollection<HierarhyObjectBase>();

            private string _lastSearchString;
            private SubscriptionUnit _lastFoundUnit;

            /// <param name="viewLockAction">заблокировать дерево (есть несохраненные изменения или идет операция)</param>
            /// <param name="viewUnlockAction">разблокировать дерево</param>
            /// <param name="uiPartOfActionOnPasswordLoseFocus">часть вида при задании пароля (передать в узел введенные логин и пароль)</param>
            public Manager(Action viewLockAction, Action viewUnlockAction, Action uiPartOfActionOnPasswordLoseFocus)
            {
                _viewLockAction = viewLockAction;
                _viewUnlockAction = viewUnlockAction;
                _uiPartOfActionOnPasswordLoseFocus = uiPartOfActionOnPasswordLoseFocus;
            }

            /// <summary>
            /// Узлы организации по Id.
            /// </summary>
            public Dictionary<long, SubscriptionUnit> SubscriptionUnitDict
            {
                get { return _subscriptionUnitDict; }
            }

            /// <summary>
            /// Построить дерево организации; возвращает корневые узлы.
            /// </summary>
            public ObservableCollection<HierarhyObjectBase> PrepareOrgStructure(ObservableCollection<OrgUnit> orgUnits)
            {
                // Clearing instead of reassigning keeps the _orgStructure reference the view
                // already holds.
                _subscriptionUnitDict.Clear();
                _orgStructure.Clear();

                foreach (OrgUnit orgUnit in orgUnits)
                {
                    // All units are created before any linking, so a child can be attached even if
                    // it comes before its parent in the list; on a duplicate Id the indexer keeps
                    // the last unit.
                    _subscriptionUnitDict[orgUnit.Id] = new SubscriptionUnit(this, orgUnit);
                }
                // порядок сервера: по родителю, сначала группы, по наименованию
                foreach (OrgUnit orgUnit in orgUnits)
                {
                    // A null ParentId, or one not found in the dictionary, puts the unit among the
                    // roots; siblings keep the input order.
                    GetChildsCollection(orgUnit.ParentId).Add(_subscriptionUnitDict[orgUnit.Id]);
                }

                return _orgStructure;
            }

            /// <summary>
            /// Добавить группу или абонента (OrgUnitCreate: сервер дает ему имя "Без имени").
            /// </summary>
            public void AddSubscriptionUnit(AddOrgUnitState addOrgUnitState)
            {
                SubscriptionUnit parentUnit = addOrgUnitState.ParentUnitOrNull;
                bool isGroup = addOrgUnitState.AddType == AddMode.AddGroup;
                // Only groups are refused under an abonent; adding an abonent under an abonent
                // passes this check.
                if (isGroup && parentUnit != null && parentUnit.IsAbonent)
                {
                    GlobalInformer.ShowMessage("Группа не может быть потомком абонента.");
                    return;
                }

                // No Id or name is set here; the server assigns them and returns the created
                // record.
                var newOrgUnit = new OrgUnit
                {
                    ParentId = parentUnit == null ? (long?)null : parentUnit.Id,
                    IsGroup = isGroup
                };
                SubscriptionServiceClient.ProcessOrgUnitCreate(
                    new ServiceData<SubscriptionServiceClient, OrgUnitCreateCompletedEventArgs>
                    {
                        ServiceInvokeAction = subscriptionClient => subscriptionClient.OrgUnitCreateAsync(newOrgUnit),
                        BusinessOkAction = okArgs =>
                        {
                            // The unit is built from the server's returned OrgUnit, not from
                            // newOrgUnit, so it carries the assigned Id.
                            var newUnit = new SubscriptionUnit(this, okArgs.Result.DataOrNullOrDefValue);
                            _subscriptionUnitDict[newUnit.Id] = newUnit;
                            // The parent is looked up again by ParentId at callback time; if it is
                            // no longer in the dictionary, the unit goes to the roots.
                            GetChildsCollection(newUnit.ParentId).Add(newUnit);
                            addOrgUnitState.AddNewOrgUnitActionInView(newUnit);
                        },
                        BusinessErrorAction = businessErrorArgs =>
                            GlobalInformer.ShowMessage(isGroup ? "Невозможно добавить группу" : "Невозможно добавить абонента")
                    });
            }

            /// <summary>
            /// Удалить узлы (OrgUnitDelete: их телефоны отвязываются).
            /// </summary>
            public void DeleteTry(DeleteOrgUnitState deleteOrgUnitState)
            {
                // ToList fixes the set of units now, so the callback removes exactly the units
                // that were sent to the server.
                List<SubscriptionUnit> unitsForDelete = deleteOrgUnitState.UnitsForDelete.OfType<SubscriptionUnit>().ToList();
                var orgUnitsForDelete = new ObservableCollection<OrgUnit>();
                foreach (SubscriptionUnit unit in unitsForDelete)
                {
                    // The nested class can read the outer class's private _orgUnit, and the server
                    // receives those records.
                    orgUnitsForDelete.Add(unit._orgUnit);
                }

                SubscriptionServiceClient.ProcessOrgUnitDelete(
                    new ServiceData<SubscriptionServiceClient, OrgUnitDeleteCompletedEventArgs>
                    {
                        ServiceInvokeAction = subscriptionClient => subscriptionClient.OrgUnitDeleteAsync(orgUnitsForDelete),
                        BusinessOkAction = okArgs =>
                        {
                            // A successful call can still report false, and in that case the tree
                            // is left untouched.
                            if (!okArgs.Result.DataOrNullOrDefValue)
                            {
                                GlobalInformer.ShowMessage("Удаление не выполнено.");
                                return;
                            }

                            var notLinkedPhones = new ObservableCollection<Phone>();
                            foreach (SubscriptionUnit unit in unitsForDelete)
                            {
                                // Phones are collected before RemoveUnit so the view can still
                                // show them as unlinked afterwards.
                                foreach (Phone phone in unit.Phones)
                                {
                                    notLinkedPhones.Add(phone);
                                }
                                // RemoveUnit also drops every descendant from the dictionary.
                                RemoveUnit(unit);
                            }
                            deleteOrgUnitState.ViewAction(notLinkedPhones);
                        },
                        BusinessErrorAction = businessErrorArgs => GlobalInformer.ShowMessage("Невозможно удалить выбранное")
                    });
            }

            /// <summary>
            /// Следующий узел, наименование или телефон которого содержит строку поиска (повторный поиск той же строки
            /// переходит к следующему найденному); null, если ничего не найдено.
            /// </summary>
            public SubscriptionUnit GetSearchResult(string preparedSearchString)
            {
                // Null or empty returns null without a message and leaves the remembered search
                // state unchanged.
                if (string.IsNullOrEmpty(preparedSearchString))
                    return null;

                // Names are lowercased but the search string is not, so the caller must pass it in
                // lowercase; phone strings are compared as they are.
                List<SubscriptionUnit> foundUnits = _subscriptionUnitDict.Values
                    .Where(unit => (unit.Name ?? string.Empty).ToLower().Contains(preparedSearchString)
                                   || unit.Phones.Any(phone => (phone.PhoneStr ?? string.Empty).Contains(preparedSearchString)))
                    .ToList();
                // When nothing matches, the previous string and hit are kept.
                if (foundUnits.Count == 0)
                {
                    GlobalInformer.ShowMessage("Ничего не найдено");
                    return null;
                }

                // Example: matches [A, B, C], same string, last hit B: IndexOf is 1, so index is 2
                // and C is returned; the next call gives 3, which wraps to 0 and returns A; if the
                // last hit no longer matches, IndexOf is -1 and the index becomes 0; a new string
                // also starts at 0.
                int index = preparedSearchString == _lastSearchString ? foundUnits.IndexOf(_lastFoundUnit) + 1 : 0;
                if (foundUnits.Count <= index)
                    index = 0;

                _lastSearchString = preparedSearchString;
                _lastFoundUnit = foundUnits[index];
                return _lastFoundUnit;
            }

            #region for units

            internal void ViewLock()
            {
                _viewLockAction();
            }

            internal void ViewUnlock()
            {
                _viewUnlockAction();
            }

            internal void ActionOnPasswordLoseFocus()
            {
                _uiPartOfActionOnPasswordLoseFocus();
            }

            /// <summary>
            /// Returns null both for a null id and for an id that is not in the dictionary.
            /// </summary>
            internal SubscriptionUnit GetUnitOrNull(long? id)
            {
                SubscriptionUnit unit = null;
                if (id != null)
                    _subscriptionUnitDict.TryGetValue(id.Value, out unit);
                return unit;
            }

            internal IEnumerable<HierarhyObjectBase> GetSelectedUnits()
            {
                // Scans all units, nested ones included, and returns a list that no longer depends
                // on the dictionary.
                return _subscriptionUnitDict.Values.Where(unit => unit.IsSelectedData).Cast<HierarhyObjectBase>().ToList();
            }

            /// <summary>
            /// Перенести узел в дочерние узла newParentUnit (после переноса на сервере).
            /// </summary>
            internal void MoveUnit(SubscriptionUnit unit, SubscriptionUnit newParentUnit)
            {
                // This has to run before ParentId changes, because the old collection is found by
                // the old ParentId; newParentUnit is dereferenced, so it cannot be null, and a
                // move to the root is not handled here.
                GetChildsCollection(unit.ParentId).Remove(unit);
                unit.ParentId = newParentUnit.Id;
                newParentUnit.ChildItems.Add(unit);
            }

            #endregion

            /// <summary>
            /// Дочерние узлы узла parentId; корневые, если родителя нет в дереве.
            /// </summary>
            private ObservableCollection<HierarhyObjectBase> GetChildsCollection(long? parentId)
            {
                SubscriptionUnit parentUnit = GetUnitOrNull(parentId);
                // A null or unknown parentId falls back to the root collection, which is how root
                // units are added and removed.
                return parentUnit == null ? _orgStructure : parentUnit.ChildItems;
            }

            /// <summary>
            /// Убрать узел (и его дочерние) из дерева.
            /// </summary>
            private void RemoveUnit(SubscriptionUnit unit)
            {
                // Only the unit leaves its parent's collection; its children stay in its
                // ChildItems and leave the view together with it.
                GetChildsCollection(unit.ParentId).Remove(unit);
                RemoveFromDict(unit);
            }

            private void RemoveFromDict(SubscriptionUnit unit)
            {
                _subscriptionUnitDict.Remove(unit.Id);
                // Recursion goes as deep as the subtree, so search and GetUnitOrNull no longer
                // find any descendant of a removed unit.
                foreach (SubscriptionUnit childUnit in unit.ChildItems.OfType<SubscriptionUnit>())
                {
                    RemoveFromDict(childUnit);
                }
            }
        }
    }
}
