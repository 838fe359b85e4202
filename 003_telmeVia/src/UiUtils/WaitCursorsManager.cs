/*
 * Switches the mouse cursor to the wait cursor and back for the application's root visual and one
 * registered tree view. Both public methods queue their work on the UI dispatcher, so they can be
 * called from any thread and return before the cursor changes. GetUi collects the targets at the
 * moment the queued work runs.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

namespace telmeVia.UiUtils
{
    public static class WaitCursorsManager
    {
        private static FrameworkElement _verticalMenuTreeView;

        /// <summary>
        /// Устанавливает курсор "Идет работа" для всех интерфейаных элементов
        /// </summary>
        public static void ShowWiteCursor()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    var f = GetUi();
                    foreach (var item in f)
                    {
                        item.Cursor = Cursors.Wait;
                        // если есть treeView то надо бы поковырять всех потомков
                        if (item is TreeView)
                        {
                            // Tree view items get the cursor set one by one through
                            // GetItemsAndContainers; this also happens for the root visual if it
                            // is itself a TreeView.
                            var elementsItems = (item as TreeView).GetItemsAndContainers();
                            foreach (var el in elementsItems)
                            {
                                el.Value.Cursor = Cursors.Wait; 
                            }
                        } 
                    }
                });
        }

        /// <summary>
        /// Устанавливает стандартные курсоры интерфейсу
        /// </summary>
        public static void HideWiteCursor()
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                var f = GetUi();
                foreach (var item in f)
                {
                    // Null clears the local cursor, so the element falls back to the cursor it
                    // inherits.
                    item.Cursor = null; 
                    // если есть treeView то надо бы поковырять всех потомков
                    if(item is TreeView)
                    {
                        var elementsItems = (item as TreeView).GetItemsAndContainers();
                        foreach (var el in elementsItems)
                        {
                            el.Value.Cursor = null;
                        } 
                    } 
                }
            });
        }

        private static IEnumerable<FrameworkElement> GetUi()
        {
            var r =new List<FrameworkElement>();
            var rootVisual = Application.Current.RootVisual as FrameworkElement;
            if (null != rootVisual)
            {
                r.Add(rootVisual);
            }

            // The field is read once into a local, so the null check and the Add see the same
            // value.
            FrameworkElement verticalMenuTreeView = _verticalMenuTreeView;
            if (null != verticalMenuTreeView)
            {
                r.Add(verticalMenuTreeView);
            }

            return r; 
        }

        /// <summary>
        /// Only one tree view is kept; a later call replaces the earlier one.
        /// </summary>
        internal static void RegisterVerticalMenuTreeView(TreeView verticalMenuTreeView)
        {
            _verticalMenuTreeView = verticalMenuTreeView;
        }
    }
}
