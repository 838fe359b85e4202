/*
 * Adds multi-item selection and multi-item dragging to a TreeView wrapped in a
 * TreeViewDragDropTarget. A mouse press records the clicked data object and the Ctrl/Shift state,
 * and the next button-up or drag start consumes that record in ProcessSelection, which sets
 * IsSelectedData for a plain, Ctrl-toggle or Shift-range selection. On drag start the selected
 * objects become the payload and a bitmap of their texts the drag image. On drop of the configured
 * item type the payload is replaced by the selected objects, checked against the target's
 * ancestors and passed to the caller's handler.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;
using CrossCompileSharing.Log;
using telmeVia.Data;
using Microsoft.Windows;
using DragEventHandler = Microsoft.Windows.DragEventHandler;

#endregion

namespace telmeVia.UiUtils {
    public class TreeViewMultiDragManager {
        /// <summary>
        /// Tells ProcessSelection whether it runs from a drag start (Yes) or from a button-up or
        /// root mouse-leave (No), which changes how plain and Ctrl clicks act.
        /// </summary>
        private enum SelectionFromDragStartingEvent {
            Yes,
            No
        }

        /// <summary>
        /// Resource key under which the application-wide dictionary of managers is stored.
        /// </summary>
        private static readonly string _managerKey;
        private readonly DragEventHandler _dropHandler;
        /// <summary>
        /// Data object pressed but not yet processed; set on button-down and cleared by
        /// ProcessSelection, so only the first of button-up, drag start or root mouse-leave acts on
        /// a press.
        /// </summary>
        private HierarhyObjectBase dataObjectForProcesseSelection;
        private string globalUniqueForApplicationLevelKey;
        private bool controlKeyPressedOnMouseLeftButtonDown;
        private bool shiftKeyPressedOnMouseLeftButtonDown;
        private TreeView targetTreeView;
        /// <summary>
        /// Anchor for Shift range selection; a range is only built when it shares a ParentId with
        /// the clicked object.
        /// </summary>
        private HierarhyObjectBase prevClickedDataObject;
        private Type concreteItemTypeForDrug;

        private HierarhyObjectBase DataObjectForProcesseSelection {
            get { return dataObjectForProcesseSelection; }
            set { dataObjectForProcesseSelection = value; }
        }

        private string GlobalUniqueForApplicationLevelKey {
            get { return globalUniqueForApplicationLevelKey; }
            set { globalUniqueForApplicationLevelKey = value; }
        }

        private bool IsControlKeyPressedOnMouseLeftButtonDown {
            get { return controlKeyPressedOnMouseLeftButtonDown; }
            set { controlKeyPressedOnMouseLeftButtonDown = value; }
        }

        private bool IsShiftKeyPressedOnMouseLeftButtonDown {
            get { return shiftKeyPressedOnMouseLeftButtonDown; }
            set { shiftKeyPressedOnMouseLeftButtonDown = value; }
        }

        protected TreeView TargetTreeView {
            get { return targetTreeView; }
            set { targetTreeView = value; }
        }

        private HierarhyObjectBase PrevClickedDataObject {
            get { return prevClickedDataObject; }
            set { prevClickedDataObject = value; }
        }

        private IEnumerable<HierarhyObjectBase> SelectedDataObjects { get { return HierarhyObjectBase.GetSelectedDataObjectsFromTreeView(TargetTreeView); } }


        /// <summary>
        /// Checks the required arguments, logging and returning without attaching when one is null;
        /// the new instance is not returned, and it stays reachable through the manager dictionary
        /// and the handlers it subscribes.
        /// </summary>
        public static void AttachMultiDrag(string globalUniqueForApplicationLevelKey,
                                           Type concreteItemTypeForDrug,
                                           TreeView targetTreeView,
                                           TreeViewDragDropTarget treeViewDragDropTargetControl,
                                           DragEventHandler dropHandler) {
            if (targetTreeView == null || concreteItemTypeForDrug == null || treeViewDragDropTargetControl == null || dropHandler == null) {
                Logger.Write(string.Format("Попытка использования {0} без обязательных занчений.", typeof (TreeViewMultiDragManager).Name));
                return;
            }

            new TreeViewMultiDragManager(globalUniqueForApplicationLevelKey, concreteItemTypeForDrug, targetTreeView, treeViewDragDropTargetControl, dropHandler);
        }

        /// <summary>
        /// Runs once per application domain, so the root mouse-leave handler is subscribed a single
        /// time and serves every manager.
        /// </summary>
        static TreeViewMultiDragManager() {
            _managerKey = typeof (TreeViewMultiDragManager).Name + " :: Managers list";

            Application.Current.RootVisual.MouseLeave += RootVisualMouseLeaveHandler;
        }

        private TreeViewMultiDragManager(string globalUniqueForApplicationLevelKey, Type concreteItemTypeForDrug, TreeView targetTreeView, TreeViewDragDropTarget treeViewDragDropTargetControl, DragEventHandler dropHandler) {
            GlobalUniqueForApplicationLevelKey = globalUniqueForApplicationLevelKey;
            // Registering under the key replaces any manager already stored with the same key in
            // the dictionary.
            ManagerInstansDictionary[GlobalUniqueForApplicationLevelKey] = this;

            ConcreteItemTypeForDrug = concreteItemTypeForDrug;

            TargetTreeView = targetTreeView;
            _dropHandler = dropHandler;


            // The final true (handledEventsToo) makes this handler run even when the tree view
            // item has already marked the button event handled.
            TargetTreeView.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler((sesnder, e) => {
                Debug.WriteLine("TreeView MouseLeftButtonDownEvent");
                DataObjectForProcesseSelection = GetDataObjectForSelection(e);
                if (DataObjectForProcesseSelection == null) {
                    // данная ветвь выполнится, если была нажата кнопка, к-я расширяет дерево
                }
                else {
                    Debug.WriteLine("TreeView MouseLeftButtonDownEvent, dataObjectForSelection != null");
                    IsControlKeyPressedOnMouseLeftButtonDown = KeyboardStates.IsControlKeyPressed;
                    IsShiftKeyPressedOnMouseLeftButtonDown = KeyboardStates.IsShiftKeyPressed;
                }
            }), true);

            // Completes the press recorded on button-down; a press that started a drag has already
            // been consumed, so this then does nothing.
            TargetTreeView.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler((sender, e) => {
                Debug.WriteLine("TreeView MouseLeftButtonUpEvent");
                ProcessSelection(SelectionFromDragStartingEvent.No);
            }), true);
                                                                             

            // Selection is processed before building the image and payload, so a press on an
            // unselected item makes it the dragged item, while a press on a selected item drags
            // the whole current selection.
            treeViewDragDropTargetControl.ItemDragStarting += (sender, e) => {
                Debug.WriteLine("DragStarting in treeViewDragDropTargetControl");
                ProcessSelection(SelectionFromDragStartingEvent.Yes);

                ((Image)e.DragDecoratorContent).Source = CreateImageForSelectedContainer();

                IEnumerable<HierarhyObjectBase> selectedDataObjectsList = SelectedDataObjects;
                // With nothing selected the drag is cancelled; otherwise the payload is the
                // selected data objects.
                if(selectedDataObjectsList.Count() == 0) {
                    e.Cancel = true;
                }
                else
                    e.Data = selectedDataObjectsList;
            };

            // Drops on an element with a null DataContext return without calling the caller's
            // handler; drops of other item types reach the handler with their data unchanged.
            treeViewDragDropTargetControl.Drop += (sender, e) => {
                Debug.WriteLine("Drop in treeViewDragDropTargetControl");
                var originalSource = (FrameworkElement)e.OriginalSource;
                var dropObjectTreeViewItem = (HierarhyObjectBase)originalSource.DataContext;

                if (dropObjectTreeViewItem == null) {
                    return;
                }

                // Reads the first selection of the first data format to find the type of the item
                // actually dragged.
                var dragObjectData = ((IEnumerable<Selection>)(e.Data.GetData(e.Data.GetFormats().First()) as SelectionCollection)).First().Item;
                if (dragObjectData.GetType() == ConcreteItemTypeForDrug) {
                    // Picks the first selected object for which the drop target's HasInAncestors
                    // returns true, and in that case refuses the drop with a message and skips the
                    // caller's handler.
                    var foundItemInAncestors = SelectedDataObjects.FirstOrDefault(dropObjectTreeViewItem.HasInAncestors);

                    if (foundItemInAncestors != null) {
                        GlobalInformer.ShowMessage(string.Format(@"Такой перенос делать нельзя, т.к. ""{0}"" выше чем ""{1}"" в одной и той же ветви иерархии.", foundItemInAncestors.TextForUI, dropObjectTreeViewItem.TextForUI));
                        return;
                    }


                    // The caller's handler then receives the full list of selected data objects
                    // instead of the single dragged item, and the tree view's own item selection
                    // is cleared.
                    e.Data.SetData(SelectedDataObjects);

                    TreeViewSingleActionManager.Action__UnseslectAllItems(targetTreeView);
                }

                _dropHandler(sender, e);
            };
        }

        private Type ConcreteItemTypeForDrug {
            get { return concreteItemTypeForDrug; }
            set { concreteItemTypeForDrug = value; }
        }

        /// <summary>
        /// When the mouse leaves the root visual and RootVisual.IsFocused is false, each registered
        /// manager finishes its pending press as a non-drag click, so a press whose button-up
        /// happens outside does not stay pending.
        /// </summary>
        private static void RootVisualMouseLeaveHandler(object source, MouseEventArgs e) {
            Debug.WriteLine("rootVisual MouseLeave in " + e.OriginalSource.GetType().Name);

            if (!RootVisual.IsFocused) {
                ManagerInstansDictionary.Values.ToList().ForEach(((manager) => manager.ProcessSelection(SelectionFromDragStartingEvent.No)));
            }
        }

        /// <summary>
        /// Lazily creates the dictionary in Application.Current.Resources on first use, so all
        /// managers in the application share one registry keyed by their global key.
        /// </summary>
        protected static Dictionary<string, TreeViewMultiDragManager> ManagerInstansDictionary {
            get {
                var dict = (Dictionary<string, TreeViewMultiDragManager>)Application.Current.Resources[_managerKey];
                if (dict == null) {
                    dict = new Dictionary<string, TreeViewMultiDragManager>();
                    Application.Current.Resources.Add(_managerKey, dict);
                }
                return dict;
            }
        }

        /// <summary>
        /// Sizes the bitmap from the widest text and the summed row heights, then renders each text
        /// into its own row. Example: three items each 13 high give (int)(13*1.1)=14 per row, 42
        /// total; the integer step 42/3=14 places rows at Y 0, 14 and 28. With nothing selected
        /// neither loop runs and the bitmap is 0 by 0.
        /// </summary>
        private ImageSource CreateImageForSelectedContainer() {
            // Создаем имидж, который отображается при перетягивании Item'а из TreeView
            var actualMaxWidth = 0;
            var actualMaxHeight = 0;
            foreach (var hierarhyObjectBase in SelectedDataObjects) {
                var textBlock = new TextBlock { Text = hierarhyObjectBase.TextForUI, FontSize = 10 };

                if (textBlock.ActualWidth > actualMaxWidth) {
                    actualMaxWidth = (int)textBlock.ActualWidth;
                }
                actualMaxHeight += (int)(textBlock.ActualHeight * 1.1);    // для отступов доб-ем
            }

            var bmp = new WriteableBitmap(actualMaxWidth, actualMaxHeight);
            var offsetY = 0;
            foreach (var hierarhyObjectBase in SelectedDataObjects) {
                var textBlock = new TextBlock { Text = hierarhyObjectBase.TextForUI, FontSize = 10, Foreground = new SolidColorBrush(Colors.Black) };

                bmp.Render(textBlock, new TranslateTransform {
                    X = 0,
                    Y = offsetY * (actualMaxHeight / SelectedDataObjects.Count())
                });
                offsetY++;
            }
            // Invalidate is needed after Render so the rendered text appears in the bitmap's
            // pixels.
            bmp.Invalidate();

            return bmp;
        }

        /// <summary>
        /// Returns null when the click's template root is missing, is not named
        /// RootDataSelectorFixedName (as for the expand toggle), or has a DataContext that is not a
        /// HierarhyObjectBase.
        /// </summary>
        private static HierarhyObjectBase GetDataObjectForSelection(MouseButtonEventArgs mouseButtonEventArgs) {
            var originRoutedEventArgsElement = UiUtilsCommon.GetTemplateRootElement(mouseButtonEventArgs.OriginalSource as FrameworkElement);

            if (originRoutedEventArgsElement == null) {
                return null;
            }

            // проверка, что это кнопка, к-я расширяет дерево
            //            We will exclude clicks on tree node Toggle box by checking the name of the clicked object's root "template" element
            if (originRoutedEventArgsElement.Name != "RootDataSelectorFixedName") {
                return null;
            }

            var dataObject = originRoutedEventArgsElement.DataContext as HierarhyObjectBase;

            return dataObject;
        }

        /// <summary>
        /// Returns an empty list when the clicked object is already selected, is the anchor itself,
        /// there is no anchor, or the two have different parents. Otherwise it returns the
        /// inclusive run of the parent's ChildItems between them. Example: anchor at index 4 and
        /// click at index 1 give min 1 and max+1 5, so items 1 to 4.
        /// </summary>
        private List<HierarhyObjectBase> GetDataObjectsBetweenClicks(HierarhyObjectBase objectForProcessSelection) {
            var result = new List<HierarhyObjectBase>();

            if (objectForProcessSelection.IsSelectedData) {
                return result;
            }

            if (objectForProcessSelection == PrevClickedDataObject) {
                return result;
            }


            if (PrevClickedDataObject == null || PrevClickedDataObject.ParentId != objectForProcessSelection.ParentId) {
                return result;
            }

            var parentDataObject = objectForProcessSelection.GetParent();

            ObservableCollection<HierarhyObjectBase> childItems = parentDataObject.ChildItems;

            var indexItemPrevClick = -1;
            var indexItemCurrClick = -1;
            for (var i = 0; i < childItems.Count; i++) {
                var item = childItems[i];
                if (item == PrevClickedDataObject) indexItemPrevClick = i;
                if (item == objectForProcessSelection) indexItemCurrClick = i;
            }

            // NOTE: на всякий случай сделано - лог проставить
            if (indexItemPrevClick == -1 || indexItemCurrClick == -1) {
                Logger.Write(string.Format("Ошибка логики в {0}. Нужен дебаггинг.", GetType().Name));
                return result;
            }

            var indexFirstItem = Math.Min(indexItemPrevClick, indexItemCurrClick);
            var indexLastItemAdjust = Math.Max(indexItemPrevClick, indexItemCurrClick) + 1;
            for (var i = indexFirstItem; i < indexLastItemAdjust; i++) {
                var item = childItems[i];
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Takes the pending press and clears it together with both recorded key flags before
        /// acting, so the same press is never processed twice.
        /// </summary>
        private void ProcessSelection(SelectionFromDragStartingEvent selectionFromDragStartingEvent) {
            if (DataObjectForProcesseSelection == null) {
                return;
            }

            Debug.WriteLine("ProcessSelection processing DataObjectForProcesseSelection != null");

            var objectForProcessSelection = DataObjectForProcesseSelection;
            DataObjectForProcesseSelection = null;


            var controlKeyPressedOnMouseLeftButtonDown = IsControlKeyPressedOnMouseLeftButtonDown;
            IsControlKeyPressedOnMouseLeftButtonDown = false;


            var shiftKeyPressedOnMouseLeftButtonDown = IsShiftKeyPressedOnMouseLeftButtonDown;
            IsShiftKeyPressedOnMouseLeftButtonDown = false;

            if (controlKeyPressedOnMouseLeftButtonDown == false && shiftKeyPressedOnMouseLeftButtonDown == false) {
                Debug.WriteLine("ProcessSelection (controlKeyPressedOnMouseLeftButtonDown == false && shiftKeyPressedOnMouseLeftButtonDown == false)");
                // A plain button-up always reduces the selection to the clicked object and moves
                // the anchor; a plain drag start does so only when the clicked object is not
                // already selected, keeping a multi-selection intact for dragging.
                if (selectionFromDragStartingEvent == SelectionFromDragStartingEvent.No || (selectionFromDragStartingEvent == SelectionFromDragStartingEvent.Yes && !SelectedDataObjects.Contains(objectForProcessSelection))) {
                    UnselectAllDataObjects();
                    objectForProcessSelection.IsSelectedData = true;
                    PrevClickedDataObject = objectForProcessSelection;
                }
                return;
            }

            if (shiftKeyPressedOnMouseLeftButtonDown) {
                Debug.WriteLine("ProcessSelection shiftKeyPressedOnMouseLeftButtonDown");
                // Shift replaces the whole selection with the range from the anchor; the anchor is
                // kept when it shares the clicked object's parent, so further Shift-clicks extend
                // from the same start.
                UnselectAllDataObjects();

                var itemsBetweenClicks = GetDataObjectsBetweenClicks(objectForProcessSelection);
                foreach (var hierarhyObjectBase in itemsBetweenClicks) {
                    hierarhyObjectBase.IsSelectedData = true;
                }

                if (PrevClickedDataObject == null || PrevClickedDataObject.ParentId != objectForProcessSelection.ParentId) {
                    PrevClickedDataObject = objectForProcessSelection;
                }
            }
            else if (controlKeyPressedOnMouseLeftButtonDown) {
                Debug.WriteLine("ProcessSelection controlKeyPressedOnMouseLeftButtonDown");
                bool newIsSelectedValue;

                // Ctrl on drag start only ever adds the object so it is dragged; Ctrl on button-up
                // toggles it.
                if (selectionFromDragStartingEvent == SelectionFromDragStartingEvent.Yes) {
                    newIsSelectedValue = true;
                }
                else {
                    newIsSelectedValue = !objectForProcessSelection.IsSelectedData;
                }

                if (objectForProcessSelection.IsSelectedData != newIsSelectedValue) {
                    objectForProcessSelection.IsSelectedData = newIsSelectedValue;

                    if (objectForProcessSelection.IsSelectedData) {
                        // A newly selected object also has its tree view item selected, with the
                        // parent resolver given so the item can be found through its ancestors.
                        new TreeViewSingleActionManager(TargetTreeView, null, objectForProcessSelection, dataItem => ((HierarhyObjectBase)dataItem).GetParent()).Action__SelectTreeViewItemByDataItem();
                    }
                    else {
                        // On deselection the tree view's item selection is cleared only when the
                        // object currently has a generated container.
                        var treeViewItem = TargetTreeView.GetContainerFromItem(objectForProcessSelection);
                        if (treeViewItem != null) {
                            TreeViewSingleActionManager.Action__UnseslectAllItems(TargetTreeView);
                        }
                    }
                }

                // After a Ctrl click the clicked object becomes the anchor for a later Shift
                // range.
                PrevClickedDataObject = objectForProcessSelection;
            }
        }

        /// <summary>
        /// Clears IsSelectedData on every object currently reported as selected by the tree view
        /// lookup.
        /// </summary>
        private void UnselectAllDataObjects() {
            foreach (var hierarhyObjectBase in SelectedDataObjects) {
                hierarhyObjectBase.IsSelectedData = false;
            }
        }
    }
}
