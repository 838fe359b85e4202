/*
 * Moves a TreeView to the item that shows a given data object, then expands it, selects it, or
 * selects its root. Because containers for nested items may not exist yet, the code climbs toward
 * the root one parent at a time. It pushes each parent onto a stack and expands it, then retries
 * the child, with all work queued on the UI dispatcher. The caller supplies the parent lookup. It
 * also sets DoneAction, which runs once the starting item's container is reached and scrolled into
 * view.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrossCompileSharing.Log;

namespace telmeVia.UiUtils
{
    public sealed class TreeViewSingleActionManager
    {
        private static readonly string _typeName = typeof(TreeViewSingleActionManager).Name;

        /// <summary>
        /// The bottom entry is always the starting item; the entries above it are parents pushed
        /// while searching for a container, and the top entry is the one being processed.
        /// </summary>
        private readonly Stack<ActionData> _actionStack = new Stack<ActionData>();
        private bool _isActed;
        private readonly TreeView _treeView;
        private readonly ScrollViewer _externalScrollViewer;
        /// <summary>
        /// Must return null at the root; both the parent search and GetRootParentContainer rely on
        /// that to stop climbing.
        /// </summary>
        private readonly GetParentDataItemDelegate _getParentDataItemHandler;

        public TreeViewSingleActionManager( TreeView treeView, ScrollViewer externalScrollViewer,
            object dataItem, GetParentDataItemDelegate getParentDataItemHandler)
        {
            _treeView = treeView;
            _externalScrollViewer = externalScrollViewer;
            // Its PendentAction stays NotInited until one of the public Action__ methods assigns
            // it.
            _actionStack.Push( new ActionData{DataItem = dataItem} );
            _getParentDataItemHandler = getParentDataItemHandler;            
        }

        /// <summary>
        /// Для выделения элементов в _treeView, не устанавливает внешний скролл.
        /// </summary>
        /// <param name="treeView"></param>
        /// <param name="dataItem"></param>
        public TreeViewSingleActionManager(TreeView treeView, object dataItem)
        {
            // Without a parent handler, TryAddParentToActionStackAndSetAsCurrent invokes a null
            // delegate. The exception is logged and no parent is pushed, so only items whose
            // containers already exist can be reached.
            _treeView = treeView;
            _actionStack.Push(new ActionData { DataItem = dataItem });
        }

        /// <summary>
        /// Returns null once the stack is empty, which is how ProcessAction knows all work is
        /// finished.
        /// </summary>
        private ActionData CurrentActionData
        {
            get
            {
                ActionData currentActionData = null;
                if (0 < _actionStack.Count)
                {
                    currentActionData = _actionStack.Peek();
                }
                return currentActionData;
            }
        }

        /// <summary>
        /// Pushes nothing if the handler throws or returns null; the caller then retries the same
        /// item, which has already used up one of its attempts.
        /// </summary>
        private void TryAddParentToActionStackAndSetAsCurrent(Action pendentAction)
        {
            object parentDataItem = null;
            try
            {
                parentDataItem = _getParentDataItemHandler( CurrentActionData.DataItem);
            }
            catch (Exception exc)
            {
                Logger.Write(exc);
            }

            if (parentDataItem != null)
            {
                _actionStack.Push(new ActionData { DataItem = parentDataItem, PendentAction = pendentAction });
            }            
        }

        
        /// <summary>
        /// NotInited is the default value, which lets the public methods tell an unassigned
        /// starting entry apart.
        /// </summary>
        private enum Action { NotInited, Select, Expand, Unselect }

        private class ActionData
        {
            /// <summary>
            /// Each item can push a parent at most twice. On a third miss, CanBeActed is false and
            /// processing stops.
            /// </summary>
            private const int MaxActionsAmount = 2;

            public object DataItem { get; set; }
            public Action PendentAction { get; set; }
            private int _acnionCounter = 0;

            public void SetIsActed()
            {
                ++_acnionCounter;
            }
            public bool CanBeActed
            {
                get
                {
                    if (MaxActionsAmount <= _acnionCounter)
                    {
                        return false;
                    }
                    return true;
                }
            }
        }

        public Action<object> DoneAction { get; set; }

        /// <summary>
        /// Exceptions from the callback are logged, and the debugger is broken into.
        /// </summary>
        private void OnDoneAction(object startElement)
        {
            if( DoneAction != null)
            {
                try
                {
                    DoneAction(startElement);
                }
                catch (Exception exc)
                {
                    Logger.Write(exc);
                    Debugger.Break();
                }
            }
        }

        public void Action__ExpandTreeViewItemByDataItem()
        {
            ControlForSingleAction();
            // Parent entries always arrive with Expand already set, so only an unassigned starting
            // entry takes the requested action.
            if (CurrentActionData.PendentAction == Action.NotInited)
            {
                CurrentActionData.PendentAction = Action.Expand;
            }
            ProcessAction();
        }

        public void Action__SelectTreeViewItemByDataItem()
        {
            ControlForSingleAction();
            if (CurrentActionData.PendentAction == Action.NotInited)
            {
                CurrentActionData.PendentAction = Action.Select;
            }
            ProcessAction();
        }

        public void Action__UnselectTreeViewItemByDataItemAndSelectRootParentItem()
        {
            ControlForSingleAction();
            if (CurrentActionData.PendentAction == Action.NotInited)
            {
                CurrentActionData.PendentAction = Action.Unselect;
            }
            ProcessAction();
        }

        private void ControlForSingleAction()
        {
            if (_isActed)
            {
                throw new Exception(
                    string.Format("Можно выполнить только одно действие! Создайте другой экземпляр {0}", _typeName));
            }
            _isActed = false;
        }

        private void ProcessAction()
        {
            if( CurrentActionData == null)
            {
                return;
            }
            
            // CurrentActionData is read when the queued delegate runs, not when it is queued, so
            // each pass works on whatever is on top of the stack at that moment.
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                var container = _treeView.GetContainerFromItem(CurrentActionData.DataItem);
                if (container != null)
                {
                    if( CurrentActionData.PendentAction == Action.Expand)
                    {
                        container.ExpandPath();
                        container.IsExpanded = true;
                    }
                    else if (CurrentActionData.PendentAction == Action.Select)
                    {
                        container.ExpandPath();
                        _treeView.SetSelectedContainer(container);
                    }
                    else if (CurrentActionData.PendentAction == Action.Unselect)
                    {
                        container.ExpandPath();
                        GetRootParentContainer().IsSelected = true;
                    }
                    else
                    {
                        throw new Exception(string.Format("Незарегистрированное действие в {0}", _typeName));
                    }

                    // Runs before the pop, while the stack count still shows whether this
                    // container is the starting item.
                    ProcessIfStartContainer(container);

                    TakeOutCurrent();
                    // Queues the next pass. After a parent is popped, the child below it is
                    // retried now that the parent has been expanded.
                    ProcessAction();
                }
                else
                {
                    // Worked example: item X has no container. Its counter goes to 1, parent P is
                    // pushed with Expand, and P is expanded and popped. If X is still missing, its
                    // counter goes to 2 and P is pushed again. A third miss stops with a debugger
                    // break.
                    if (CurrentActionData.CanBeActed)
                    {
                        CurrentActionData.SetIsActed();
                        TryAddParentToActionStackAndSetAsCurrent(Action.Expand);
                        ProcessAction();
                    }
                    else
                    {
                        Debugger.Break();
                    }
                }
            });
        }

        /// <summary>
        /// Worked example: for Leaf → Mid → Root → null, the loop ends with previousParentDataItem
        /// set to Root, and Root's container is returned.
        /// </summary>
        private TreeViewItem GetRootParentContainer()
        {
            // идем вверх до корня
            object parentDataItem = CurrentActionData.DataItem;
            object previousParentDataItem;
            do
            {
                previousParentDataItem = parentDataItem;
                parentDataItem = _getParentDataItemHandler(parentDataItem);
            }
            while (parentDataItem != null);

            var container = _treeView.GetContainerFromItem(previousParentDataItem);
            return container;
        }

        private void ProcessIfStartContainer(TreeViewItem container)
        {
            // A count of 1 means only the starting item is left, so this is the requested
            // container rather than an intermediate parent. Scroll failures are logged, so
            // DoneAction still runs.
            if (_actionStack.Count == 1)
            {
                try
                {
                    if (_externalScrollViewer == null)
                    {
                        _treeView.GetScrollHost().ScrollIntoView(container, 0, 5, TimeSpan.FromMilliseconds(100));
                    }
                    else
                    {
                        _externalScrollViewer.ScrollIntoView(container, 0, 5, TimeSpan.FromMilliseconds(100));
                    }
                }
                catch (Exception exc)
                {
                    Logger.Write(exc);
                }
                OnDoneAction(CurrentActionData.DataItem);
            }
        }

        private void TakeOutCurrent()
        {
            _actionStack.Pop();
        }

        /// <summary>
        /// Убирает выделения, выделяются дочерние ветви например, когда выбирается при SearchUnit родительский узел в котором есть выделенные дочерние
        /// </summary>
        /// <param name="treeView"></param>
        public static void Action__UnseslectAllItems(TreeView treeView)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
                                                          {
                                                              // Clears only the currently selected container, so
                                                              // one selected item is turned off per call.
                                                              var selectedContainer = treeView.GetSelectedContainer();
                                                              if (selectedContainer != null)
                                                              {
                                                                  selectedContainer.IsSelected = false;
                                                              }
                                                              var focusedElement = FocusManager.GetFocusedElement();
                                                              if( focusedElement != null)
                                                              {
                                                                  // Focus moves to the tree only when the element
                                                                  // being deselected still has focus.
                                                                  if(focusedElement == selectedContainer)
                                                                  {
                                                                      treeView.Focus();
                                                                  }
                                                              }
                                                          });
        }

        /// <summary>
        /// Returns the parent data object of currentDataItem, or null for a root item.
        /// </summary>
        public delegate object GetParentDataItemDelegate( object currentDataItem );
    }
}
