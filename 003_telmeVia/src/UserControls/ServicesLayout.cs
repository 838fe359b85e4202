/*
 * Shows a two-level tree of aggregates with their services under them, loaded asynchronously from
 * the aggregate-services client, and lets the user create, rename and delete aggregates and move
 * services between aggregates by drag and drop. Each server call is wrapped in a ServiceData
 * object: its success lambda updates the tree's ObservableCollection in place, and its error
 * lambda only shows a message. Service selection is kept in each data item's IsSelected flag. The
 * mouse handlers set these flags, and they read Shift and Ctrl mode flags that the key handlers
 * keep up to date. A drop builds a list of pending moves, snapshots the top-level collection and
 * opens a confirmation window. That window's Closed handler then either sends the moves or
 * rebuilds the tree from the snapshot.
 */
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
using Microsoft.Windows;
using telmeVia.AggServicesService;
using telmeVia.UiUtils;

namespace telmeVia.UserControls
{
    public partial class ServicesLayout : UserControl
    {
        /// <summary>
        /// Aggregate that the name box and unit combo refer to, used by save and delete. The
        /// selection handler sets it to the clicked aggregate, or to the owning aggregate when a
        /// service is clicked, and sets it to null when nothing is selected.
        /// </summary>
        AggService          _selectedAgg;
        /// <summary>
        /// Array of the top-level items taken before a move is confirmed. RevertItemSource rebuilds
        /// ItemsSource from it when the user cancels or the server refuses.
        /// </summary>
        AggService[]        _copyListBeforeOperation = null;
        
        /// <summary>
        /// Pending moves for the current drop. Each drop sets it to null first, then fills it, and
        /// cw_ClosedMoveService sends it to the server and replays it locally.
        /// </summary>
        ObservableCollection<ServiceMoveInfo>    _tagcw = null;


        /// <summary>
        /// Set while Shift is held. It is switched on by the KeyDown handlers and off by the KeyUp
        /// handlers, on both the tree and the control.
        /// </summary>
        bool                _shiftSelectMode = false;
        /// <summary>
        /// Set while Ctrl is held, maintained the same way as the Shift flag.
        /// </summary>
        bool                _ctrlSelectMode  = false;

        /// <summary>
        /// Set by ItemDragStarting and cleared by every left button down. This lets the button up
        /// that ends a drag leave the selection unchanged.
        /// </summary>
        bool                _beginDrag = false;

        /// <summary>
        /// Service resolved from the last completed click. It serves as one end of a Shift range.
        /// </summary>
        AggService          _clickedService = null;
        AggService          _prevClickedService = null;

        /// <summary>
        /// Each assignment first moves the old value into PrevClickedService. This happens even
        /// when the new or old value is null, so after two clicks the previous property holds the
        /// earlier one.
        /// </summary>
        AggService          ClickedService 
        { 
            get
            {
                return _clickedService;
            }

            set
            {
                // к моменту изменения ClickedService значение свойства 
                // будет равно предыдущему значению _clickedService
                PrevClickedService = _clickedService;
                _clickedService = value;
            }
        }

        AggService          PrevClickedService
        {
            get
            {
                // Returns an empty AggService instead of null, so GetServicesBetweenClicks can
                // read IdAgg and Name without checking for null.
                return _prevClickedService != null ? _prevClickedService : new AggService();
            }

            set
            {
               _prevClickedService = value;
            }
        }

        bool IsMultiSelected
        {
            get
            {
                // One or zero selected services counts as a single-item operation. The drop and
                // drag-start handlers then use the single-item path.
                bool result = SelectedServices.Count > 1;

                return result;
            }
        }

        /// <summary>
        /// Множество агрегированных услуг независимого уровня
        /// </summary>
        ObservableCollection<AggService> SelectedServices
        {
            get
            {
                // Builds a new collection on every read by scanning the children of every
                // top-level item. Loops that read it repeatedly rescan the tree each time. The
                // IsSelected flag of top-level aggregates is never looked at here.
                ObservableCollection<AggService> selectedServices = new ObservableCollection<AggService>();

                foreach (AggService agg in treeViewAggServices.ItemsSource)
                {
                    foreach (AggService service in agg.ChildServices)
                        if (service.IsSelected)
                            selectedServices.Add(service);
                }

                return selectedServices;
            }
        }

        public ServicesLayout()
        {
            InitializeComponent();
            

            // Passing true as handledEventsToo makes these handlers run even after the tree or its
            // items have already marked the mouse events handled.
            treeViewAggServices.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(treeViewAggServices_MouseLeftButtonDown), true);
            treeViewAggServices.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(treeViewAggServices_MouseLeftButtonUp), true);
            // Key handlers are attached to both the tree and the control, so the modifier flags
            // follow the keyboard whichever of them has focus.
            treeViewAggServices.KeyDown += new System.Windows.Input.KeyEventHandler(treeViewAggServices_KeyDown);
            treeViewAggServices.KeyUp += new System.Windows.Input.KeyEventHandler(treeViewAggServices_KeyUp);
            this.KeyDown += new System.Windows.Input.KeyEventHandler(ServicesLayout_KeyDown);
            this.KeyUp += new System.Windows.Input.KeyEventHandler(ServicesLayout_KeyUp);

            // Drag start and drop are handled here. The drop handler only prepares moves and a
            // confirmation window and does not change the tree itself.
            this.AggServicesTreeViewDragDropTarget.ItemDragStarting += new System.EventHandler<System.Windows.Controls.ItemDragEventArgs>(AggServicesTreeViewDragDropTarget_ItemDragStarting);
            this.AggServicesTreeViewDragDropTarget.Drop += new Microsoft.Windows.DragEventHandler(AggServicesTreeViewDragDropTarget_Drop);


            // The two loads run asynchronously and may finish in either order. Handlers that look
            // up units in comboBoxUnits.ItemsSource only work after the unit list has arrived.
            GetAggServicesFromService();
            GetAggUnitsFromService();
        }

        private void treeViewAggServices_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        private void GetAggUnitsFromService()
        {
            // On success the units go into the combo box. On error or cancellation a message is
            // shown and ItemsSource stays null, which makes AddService_Click return at once.
            AggServicesServiceClient.ProcessGetAggUnits
            (
                new ServiceData<AggServicesService.AggServicesServiceClient, AggServicesService.GetAggUnitsCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient => serviceClient.GetAggUnitsAsync(),

                    BusinessOkAction = okArgs => fillAggUnitsComboBox(okArgs.Result.DataOrNullOrDefValue),
                    
                    BusinessErrorAction = (errorOrCanceled) => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                }
            );
        }

        private void GetAggServicesFromService()
        {
            // On success the flat list from the server is turned into the two-level tree by
            // fillAggServicesTree.
            AggServicesServiceClient.ProcessGetAggServices
            (
                new ServiceData<AggServicesService.AggServicesServiceClient, AggServicesService.GetAggServicesCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient => serviceClient.GetAggServicesAsync(),

                    BusinessOkAction = okArgs => fillAggServicesTree(okArgs.Result.DataOrNullOrDefValue),
                    
                    BusinessErrorAction = (errorOrCanceled) => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                }
            );
        }

        private void fillAggUnitsComboBox(ObservableCollection<AggUnit> agg_units)
        {
            this.comboBoxUnits.ItemsSource = agg_units;
        }

        private void fillAggServicesTree(ObservableCollection<AggService> agg_services)
        {
            // A null parent starts the build at the top level.
            AddAggService(agg_services, null);
        }

        /// <summary>
        /// Builds the two levels from one flat list. With a null parent, it binds every item whose
        /// IsAgg is true as a top-level node, then calls itself once per node. With a parent, it
        /// adds to that node's ChildServices every non-aggregate item whose IdAgg equals the
        /// parent's IdAgg, treating a missing parent IdAgg as 0. Example: A (IsAgg, IdAgg 5), s1
        /// (IdAgg 5) and s2 (IdAgg 7) give A with the single child s1. s2 is shown only if an
        /// aggregate with IdAgg 7 exists.
        /// </summary>
        private void AddAggService(ObservableCollection<AggService> agg_services, AggService parentNode)
        {
            ObservableCollection<AggService> tvis = null;
            if (parentNode == null)
            {
                var enum_aggs_of_level = agg_services.Where(agg => agg.IsAgg);
                tvis = new ObservableCollection<AggService>();
                foreach (AggService agg in enum_aggs_of_level)
                    tvis.Add(agg);

                // The top-level collection is bound before the children are attached. Children are
                // then added into each node's own ChildServices collection.
                treeViewAggServices.ItemsSource = tvis;

                foreach(AggService agg in tvis)
                    AddAggService(agg_services, agg);
            }
            else 
            {
                var enum_aggs_of_level = agg_services.Where(agg => 
                                                    {
                                                        // Items without an IdAgg never match, so they never
                                                        // appear under any aggregate.
                                                        return   agg.IdAgg.HasValue 
                                                               ? agg.IdAgg.Value == (parentNode.IdAgg.HasValue ? parentNode.IdAgg.Value : 0) && (! agg.IsAgg)
                                                               : false;
                                                    }
                                                ).ToList();
                tvis = new ObservableCollection<AggService>();
                foreach (AggService agg in enum_aggs_of_level)
                    tvis.Add(agg);

                // Children are appended to whatever the node's ChildServices already contains, in
                // the order the server returned them.
                foreach (AggService agg in tvis)
                    parentNode.ChildServices.Add(agg);
            }
        }

        private void AddService_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing until the unit list has loaded, because the new aggregate needs a unit
            // id.
            if (comboBoxUnits.ItemsSource == null) return;

            // The new aggregate is created on the server with this placeholder name, which is also
            // left in the box for the user to overwrite.
            this.textBoxAgregat.Text = "Введите название";
            // Picks the unit whose lower-cased name equals this text. The unit list is expected to
            // contain such an item, because the first element of the filtered result is taken.
            comboBoxUnits.SelectedItem = (comboBoxUnits.ItemsSource as ObservableCollection<AggUnit>).Where(agg => agg.Name.ToLower() == "не задано").ToList()[0];
            
            // Mask and description are sent as empty strings for a new aggregate.
            string mask = ""; string dsc = "";

            // Runs as a chain: the insert returns the new id, a second call fetches the full
            // record by that id, and only then is it added to the tree, sorted and selected.
            AggServicesServiceClient.ProcessInsertAgg
            (
                new ServiceData<AggServicesService.AggServicesServiceClient, AggServicesService.insert_aggCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient => serviceClient.insert_aggAsync
                                                           (
                                                                (comboBoxUnits.SelectedItem as AggUnit).Id,
                                                                this.textBoxAgregat.Text,
                                                                mask,
                                                                dsc
                                                           ),

                    BusinessOkAction = okArgsForInsertAgg =>
                    {
                        // An id of -1 means the server did not create the aggregate. Any other
                        // value is used as the id for the fetch.
                        if(okArgsForInsertAgg.Result.DataOrNullOrDefValue != -1)
                            AggServicesServiceClient.ProcessGetAggService
                            (
                                new ServiceData<AggServicesService.AggServicesServiceClient, AggServicesService.GetAggServiceCompletedEventArgs>
                                {
                                    ServiceInvokeAction = serviceClient => serviceClient.GetAggServiceAsync
                                                                           (
                                                                                okArgsForInsertAgg.Result.DataOrNullOrDefValue
                                                                           ),

                                    BusinessOkAction = okArgsForGetAggService =>
                                    {
                                        // A null record means the new aggregate could not be read
                                        // back. The tree is then left unchanged and a message is
                                        // shown.
                                        if (okArgsForGetAggService.Result.DataOrNullOrDefValue != null)
                                        {
                                            (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Add(okArgsForGetAggService.Result.DataOrNullOrDefValue);

                                            // Sorts the top level by Name by copying the ordered
                                            // list, clearing the bound collection and adding the
                                            // items back, so the tree shows the new order.
                                            // Example: B, C plus the new A becomes A, B, C.
                                            var  tmp_agg = (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).OrderBy(st => st.Name).ToList();

                                            (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Clear();
                                            foreach (var agg in tmp_agg)
                                            {
                                                (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Add(agg);;
                                            }

                                            // Selects the tree item for the new aggregate, then
                                            // focuses the name box so the user can type over the
                                            // placeholder name.
                                            TreeViewSingleActionManager handler_of_actions = new UiUtils.TreeViewSingleActionManager(treeViewAggServices, okArgsForInsertAgg.Result);
                                            handler_of_actions.Action__SelectTreeViewItemByDataItem();

                                            textBoxAgregat.Focus();
                                        }
                                        else
                                        {
                                            GlobalInformer.ShowMessage("Невозможно получить агрегат");
                                        }
                                    },

                                    BusinessErrorAction = (businessErrorArgsForGetAggService) => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                                }
                            );
                        else
                        {
                            GlobalInformer.ShowMessage("Невозможно создать агрегат по услугам");
                        }

                    },

                    BusinessErrorAction = (errorOrCanceledForInsertAgg) => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                }
            );
        }

        private void SaveService_Click(object sender, RoutedEventArgs e)
        {
            // Requires a unit in the combo and a selected aggregate with an IdAgg, because both
            // are read before the call is made.
            Int64 unit_id = (comboBoxUnits.SelectedItem as AggUnit).Id;

            AggServicesServiceClient.ProcessUpdateAgg
            (
                new ServiceData<AggServicesService.AggServicesServiceClient, AggServicesService.update_aggCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient => serviceClient.update_aggAsync
                                                           (
                                                                _selectedAgg.IdAgg.Value,
                                                                unit_id,
                                                                this.textBoxAgregat.Text,
                                                                _selectedAgg.Mask,
                                                                _selectedAgg.Dsc
                                                           ),

                    BusinessOkAction = okArgs =>
                    {
                        // The local item is changed only after the server reports true, so the
                        // tree shows only values the server has accepted.
                        if (okArgs.Result.DataOrNullOrDefValue)
                        {
                            AggUnit unit = comboBoxUnits.SelectedItem as AggUnit;
                            _selectedAgg.IdUnit    = unit.Id;
                            _selectedAgg.NameUnit  = unit.Name;
                            _selectedAgg.Name      = this.textBoxAgregat.Text;

                            // The top level is re-sorted because the new name may change its
                            // position among the aggregates.
                            var tmp_agg = (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).OrderBy(st => st.Name).ToList();

                            (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Clear();
                            foreach (var agg in tmp_agg)
                            {
                                (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Add(agg);
                            }

                            // Passes the chosen unit to the selection helper after the list has
                            // been re-sorted.
                            TreeViewSingleActionManager handler_of_actions = new UiUtils.TreeViewSingleActionManager(treeViewAggServices, unit);
                            handler_of_actions.Action__SelectTreeViewItemByDataItem();
                        }
                        else
                        {
                            GlobalInformer.ShowMessage("Невозможно обновить агрегат");
                        }

                    },

                    BusinessErrorAction = (businessErrorArgs) => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                }
            );
        }


        private void DeleteService_Click(object sender, RoutedEventArgs e)
        {
            // Delete needs a selected aggregate. Selecting a service also sets _selectedAgg to its
            // owner, so that aggregate is the one offered for deletion.
            if (_selectedAgg == null)
            {
                GlobalInformer.ShowMessage("Не выбран агрегат для удаления");
                return;
            }

            // Only aggregates with no loaded child services can be deleted. The check uses the
            // children held in the tree, not a server query.
            if (_selectedAgg.ChildServices != null && _selectedAgg.ChildServices.Count > 0)
            {
                GlobalInformer.ShowMessage("Запрещено удалять агрегат, содержащий услуги");
                return;
            }

            // The deletion itself runs in cw_ClosedDeleteService after the user confirms in this
            // window.
            ChildWindowEldaVo cw = new ChildWindowEldaVo();
            cw.Title = "Удаление агрегата";
            string content_str = string.Format("Вы действительно желаете удалить агрегат:\n\"{0}\"?", _selectedAgg.Name);
            cw.Content = content_str;
            cw.Closed += new EventHandler(cw_ClosedDeleteService);
            cw.Show();
        }

        private void TreeViewServices_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
           // Keeps the edit panel in step with the tree selection. For an aggregate, the aggregate
           // itself is used. For a service, the top-level item with the same IdAgg is used.
           AggService selected_item = e.NewValue as AggService;

           // Cleared first, so a deselection or a non-AggService item leaves no aggregate
           // selected.
           _selectedAgg = null;
           if (selected_item == null)
           {   
               return;
           }

           if (selected_item.IsAgg)
           {
               _selectedAgg = selected_item;
           }
           else
           {
               // Takes the first top-level item whose IdAgg equals the service's IdAgg. Only
               // aggregates are bound at the top level, so this is the service's parent.
               _selectedAgg = (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Where(agg => agg.IdAgg == selected_item.IdAgg).ToList()[0];
           }

           // The name box always shows the aggregate's name, even when a service was clicked.
           this.textBoxAgregat.Text     = _selectedAgg.Name;
           // The unit is taken from the clicked item's IdUnit, not from the aggregate's. The combo
           // is expected to be loaded and to contain that unit.
           this.comboBoxUnits.SelectedItem = (comboBoxUnits.ItemsSource as ObservableCollection<AggUnit>).Where(agg => agg.Id == selected_item.IdUnit).ToList()[0];
        }



        /// <summary>
        ///  В callback-функции между Dragstart и Drop было пересоздано содержимое outlineTreeView
        ///  При этом некоторые элементы этого списка остались в памяти, но перестали жить в UI
        ///  (по сути, сделался useless TreeViewItem). Именно поэтому при передаче отдельной услуги
        ///  и при определенном состоянии TreeView ищутся агрегаты в состоянии "до Dragstart",
        ///  а не в "после Drop". 
        /// </summary>
        private void AggServicesTreeViewDragDropTarget_Drop(object sender, Microsoft.Windows.DragEventArgs e)
        {
            // Has two paths. With several selected services it moves the whole selection.
            // Otherwise it moves the single item carried in the drag data. Both paths only fill
            // _tagcw, take a snapshot and open a confirmation window; the tree changes in
            // cw_ClosedMoveService.
            if (IsMultiSelected)
            {
                _tagcw = null;

                // Marks the drop as handled with the Scroll effect. The drop target does not
                // report a Move, and the move happens only later through the server call.
                e.Effects = Microsoft.Windows.DragDropEffects.Scroll;
                e.Handled = true;

                FrameworkElement fe = e.OriginalSource as FrameworkElement;
                // The target is the DataContext of the element under the pointer. Elements without
                // an AggService context do nothing.
                AggService agg = fe.DataContext as AggService;
                if (agg != null)
                {
                    TreeViewItem tvi = treeViewAggServices.ItemContainerGenerator.ContainerFromItem(agg) as TreeViewItem;

                    // цель чего: отсечение от target услуг
                    if (!agg.IsAgg)
                    {
                        return;
                    }

                    // Snapshot of the top level taken before the window opens, so a cancel or a
                    // server refusal can restore it.
                    _copyListBeforeOperation = new AggService[(treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Count];
                    (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).CopyTo(_copyListBeforeOperation, 0);

                    ChildWindowEldaVo cw = new ChildWindowEldaVo();
                    cw.Title = "Множественный перенос услуг";
                    string content_str = string.Format("Вы действительно желаете перенести выбранные услуги в агрегат \"{0}\"?", agg.Name);
                    cw.Content = content_str;
                    cw.Closed += new EventHandler(cw_ClosedMoveService);

                    _tagcw = new ObservableCollection<ServiceMoveInfo>();
                    // Adds one move per selected service, recording each service's current
                    // aggregate as its source. Example: s1 in aggregate 5 and s2 in aggregate 7
                    // dropped on aggregate 9 give the moves 5→9 and 7→9. Services already in
                    // aggregate 9 produce a 9→9 entry. SelectedServices is rebuilt on every access
                    // in this loop.
                    for (int i = 0; i < SelectedServices.Count; ++i)
                    {
                        var tmp = new ServiceMoveInfo { id_service    = SelectedServices[i].IdService.Value,
                                                        id_source_agg = SelectedServices[i].IdAgg.Value,
                                                        id_target_agg = agg.IdAgg.Value
                        };
                        _tagcw.Add(tmp);
                    }

                    // The window is shown only after _tagcw is complete, because its Closed
                    // handler reads the list.
                    cw.Show();
                }
            }
            else
            {
                _tagcw = null;

                e.Effects = Microsoft.Windows.DragDropEffects.Scroll;
                e.Handled = true;

                FrameworkElement fe     = e.OriginalSource as FrameworkElement;
                // The templated parent of the drop element is looked up here.
                FrameworkElement parent = UiUtilsCommon.GetTemplatedParent(fe);

                AggService agg          = fe.DataContext as AggService;
                Microsoft.Windows.IDataObject dataObj = e.Data;
                // Only the first data format is read. The drop is handled only when that payload
                // is a SelectionCollection, and only its first Selection is used.
                object obj              = dataObj.GetData(e.Data.GetFormats()[0]);

                SelectionCollection selectionCollection = obj as SelectionCollection;
                if (selectionCollection == null)
                {
                    return;
                }

                Selection selection = selectionCollection[0];

                // e.OriginalSource -- это хост, на который переносится элемент
                // это цель
                // обратите внимание, что это не item, а UserControl, но в eldaVoBillMasterDataService.Agg_serviceTmp
                // хранятся item'ы

                if (selectionCollection != null)
                {
                    if (selection.Item is AggService)
                    {
                        // The dragged item may be a service or an aggregate. Dragging an aggregate
                        // is rejected by the condition below, because sourceUnit.IsAgg must be
                        // false.
                        var sourceUnit = selection.Item as AggService;

                        if (agg != null)
                        {
                            TreeViewItem tvi = treeViewAggServices.ItemContainerGenerator.ContainerFromItem(agg) as TreeViewItem;

                            // цель чего: отсечение от target услуг
                            if (!agg.IsAgg)
                            {
                                return;
                            }

                            // цель чего: избавление от переноса услуги в неё же саму
                            if (!sourceUnit.IsAgg && agg.IsAgg && agg.IdAgg != sourceUnit.IdAgg)
                            {
                                // Snapshot of the top level before confirmation, used by
                                // RevertItemSource.
                                _copyListBeforeOperation = new AggService[(treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Count];
                                (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).CopyTo(_copyListBeforeOperation, 0);

                                ChildWindowEldaVo cw = new ChildWindowEldaVo();
                                cw.Title = "Перенос услуги";
                                // The source aggregate's name for the message comes from the first
                                // top-level item with the dragged service's IdAgg.
                                string sourceUnitName = (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Where(node => node.IdAgg == sourceUnit.IdAgg).ToList()[0].Name;
                                string content_str = string.Format("Вы действительно желаете перенести услугу:\n\"{0}\"\nиз агрегата: \"{1}\"\nв агрегат \"{2}\"?", 
                                                                   sourceUnit.Name, 
                                                                   sourceUnitName,
                                                                   agg.Name);
                                cw.Content = content_str;
                                cw.Closed += new EventHandler(cw_ClosedMoveService);

                                _tagcw = new ObservableCollection<ServiceMoveInfo>();
                                // A single move entry. Its target id is the same drop target used
                                // on the multi-select path.
                                var tmp = new ServiceMoveInfo { id_service = sourceUnit.IdService.Value, 
                                                                id_source_agg = sourceUnit.IdAgg.Value, 
                                                                id_target_agg = agg.IdAgg.Value 
                                                              };
                                _tagcw.Add(tmp);

                                cw.Show();
                            }
                        }
                    }
                }
            }
        }

        // обработчик срабатывает после закрытия ChildWindow
        void cw_ClosedMoveService(object sender, EventArgs e)
        {
            // Runs once the confirmation window has closed. Cancelling restores the top level from
            // the snapshot and expands every node of the rebuilt tree.
            if (((ChildWindowEldaVo)sender).DialogResult == false)
            {
                RevertItemSource();
                treeViewAggServices.ExpandAll();
            }
            else
            {
                // Sends every pending move in a single call. The local tree is changed only if the
                // server returns true.
                AggServicesServiceClient.ProcessSetServiceAgg
                (
                    new ServiceData<AggServicesService.AggServicesServiceClient, AggServicesService.SetServiceAggCompletedEventArgs>
                    {
                        ServiceInvokeAction = serviceClient => serviceClient.SetServiceAggAsync(_tagcw),

                        BusinessOkAction = okArgs =>
                        {
                            if (okArgs.Result.DataOrNullOrDefValue)
                            {
                                foreach(ServiceMoveInfo t in _tagcw)
                                {
                                    // For each move, finds the source and target aggregates among
                                    // the top level by IdAgg and IsAgg, and the service by
                                    // IdService among the source's children. Each lookup takes the
                                    // first match. The service's IdAgg is set to the target's, and
                                    // the service is added to the target before it is removed from
                                    // the source.
                                    var source_agg = (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Where(agg => (agg.IdAgg == t.id_source_agg) && (agg.IsAgg)).ToList()[0];
                                    var moved_service = source_agg.ChildServices.Where(agg => agg.IdService == t.id_service).ToList()[0];
                                    var target_agg    = (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Where(agg => (agg.IdAgg == t.id_target_agg) && (agg.IsAgg)).ToList()[0];
                                    moved_service.IdAgg = target_agg.IdAgg;

                                    target_agg.ChildServices.Add(moved_service);
                                    source_agg.ChildServices.Remove(moved_service);

                                    // запоминание состояния treeViewAggServices.ItemsSource нужно для того, 
                                    // чтобы можно было корректно отработать отмену в случае невыполнения 
                                    // операции SetServiceAgg на сервере из-за отметки услуги "мягко"
                                    // (меткой ELDAVO_DELETED)
                                    ObservableCollection<AggService> tmp = treeViewAggServices.ItemsSource as ObservableCollection<AggService>;  
                                    // The snapshot is retaken after each applied move, so a later
                                    // revert starts from the state the server has accepted.
                                    _copyListBeforeOperation = new AggService[tmp.Count];
                                    tmp.CopyTo(_copyListBeforeOperation, 0);
                                }

                                // Sorting
                                if (_tagcw != null && _tagcw.Count > 0)
                                {
                                    // Only the target of the first move is re-sorted. Both drop
                                    // paths give every entry the same id_target_agg, so this is
                                    // the single target of the drop.
                                    var target = (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Where(agg => (agg.IdAgg == _tagcw[0].id_target_agg) && agg.IsAgg).ToList()[0];
                                    var tmp_child = target.ChildServices.OrderBy(st => st.Name).ToList();

                                    // Clearing and re-adding the children in name order makes the
                                    // bound child collection show the sorted order.
                                    target.ChildServices.Clear();
                                    foreach (var child in tmp_child)
                                    {
                                        target.ChildServices.Add(child);
                                    }
                                }

                                treeViewAggServices.UpdateLayout();
                            }
                            else
                            {
                                // The server refused the moves, so the top level is rebuilt from
                                // the snapshot taken at drop time.
                                RevertItemSource();
                            }
                        },

                        BusinessErrorAction = (businessErrorArgs) => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                    }
                );
            }
        }

        void cw_ClosedDeleteService(object sender, EventArgs e)
        {
            // A cancelled confirmation leaves the aggregate untouched.
            if (((ChildWindowEldaVo)sender).DialogResult == false)
            {
                return;
            }
            else
            {
                // Deletes the aggregate held in _selectedAgg when the window closes. It is removed
                // from the top-level collection only after the server returns true.
                AggServicesServiceClient.ProcessDeleteAgg
                (
                    new ServiceData<AggServicesService.AggServicesServiceClient, AggServicesService.delete_aggCompletedEventArgs>
                    {
                        ServiceInvokeAction = serviceClient => serviceClient.delete_aggAsync(_selectedAgg.IdAgg.Value),

                        BusinessOkAction = okArgs =>
                        {
                            if (okArgs.Result.DataOrNullOrDefValue)
                            {
                                (treeViewAggServices.ItemsSource as ObservableCollection<AggService>).Remove(_selectedAgg);
                            }
                            else
                            {
                                GlobalInformer.ShowMessage("Невозможно удалить агрегат");
                            }
                        },

                        BusinessErrorAction = (businessErrorArgs) => GlobalInformer.ShowMessage("Невозможно получить данные из БД по услугам.")
                    }
                );
            }
        }

        private void RevertItemSource()
        {
            // Builds a fresh collection from the snapshot array and binds it, so the tree
            // regenerates its top-level items. The snapshot must have been set by a drop before
            // this runs.
            var tmp = new ObservableCollection<AggService>();
            foreach (AggService agg in _copyListBeforeOperation)
                tmp.Add(agg);
            this.treeViewAggServices.ItemsSource = tmp;
        }


        /// <summary>
        /// Maps a clicked element to a child service. For a Grid, its DataContext's IdService is
        /// compared. For a TextBlock, IdService.ToString() is compared with Tag.ToString(), so a
        /// Tag of 42 matches the service whose IdService is 42. Returns the first match across all
        /// aggregates. Aggregates themselves are never returned, and other element types give null.
        /// </summary>
        AggService ServiceUnderClicked(FrameworkElement fe)
        {
            if (fe == null)
            {
                return null;
            }

            foreach (AggService agg in treeViewAggServices.ItemsSource as ObservableCollection<AggService>)
            {
                foreach(AggService child in agg.ChildServices)
                {
                    // условие для высветки элемента при клике по т.н. пространству
                    if (fe as Grid != null)
                    {
                        var obj = (fe as Grid).DataContext as AggService;
                        // Children without an IdService are skipped, so an aggregate's Grid never
                        // matches a child.
                        if (child.IdService != null && child.IdService == obj.IdService)
                        {
                            return child;
                        }
                    }
                    // условие для высветки элемента при клике по его тексту
                    if (fe as TextBlock != null)
                    {
                        var obj = fe as TextBlock;
                        if (child.IdService != null && obj.Tag != null && child.IdService.ToString() == obj.Tag.ToString())
                        {
                            return child;
                        }
                    }
                }
            }

            return null;
        }

        bool IsClickOnSelected(FrameworkElement fe)
        {
            // True only when the element resolves to a service that is already selected.
            AggService service = ServiceUnderClicked(fe);
            if (service == null || !service.IsSelected)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Computes the Shift range: services of the clicked service's aggregate whose names lie
        /// alphabetically between the clicked service and the previous click, both ends included.
        /// String comparison decides the range, not tree order. The range is empty when the click
        /// lands on an already selected item, when it does not resolve to a service, or when the
        /// previous click was in another aggregate.
        /// </summary>
        List<AggService> GetServicesBetweenClicks(FrameworkElement fe)
        {
            List<AggService> list = new List<AggService>();

            if (fe != null)
            {
                if (IsClickOnSelected(fe))
                    return list;
            }

            AggService service = ServiceUnderClicked(fe);
            if (service == null || service.IdAgg != PrevClickedService.IdAgg)
                return list;

            // The children come from the aggregate that owns the clicked service.
            ObservableCollection<AggService> services = AggOfService(service).ChildServices;
            // First tries the case where the clicked name sorts after the previous one; if that
            // finds nothing, it tries the reverse. Example: children Apple, Banana, Cherry, Date,
            // previous Banana, clicked Date. The first query needs names ≥ Date and ≤ Banana and
            // finds none. The second needs names ≤ Date and ≥ Banana and gives Banana, Cherry,
            // Date.
            list = services.Where(st => st.Name.CompareTo(service.Name) >= 0 && (!(st.Name.CompareTo(PrevClickedService.Name) > 0)))
                           .ToList();
            if (list.Count == 0)
                list = services.Where(st => st.Name.CompareTo(service.Name) <= 0 && (!(st.Name.CompareTo(PrevClickedService.Name) < 0)))
                               .ToList();

            return list;
        }
        

        void AggServicesTreeViewDragDropTarget_ItemDragStarting(object sender, System.Windows.Controls.ItemDragEventArgs e)
        {
            // Lets the following button up skip its selection logic, so the drag does not reset
            // the selection.
            _beginDrag = true;

            // For a group drag the decorator shows a rendered list of the selected names instead
            // of the single item. The decorator content is expected to be an Image.
            if (IsMultiSelected)
            {   
                // перемещение группы услуг
                (e.DragDecoratorContent as Image).Source = CreateImageForSelectedContainer();
            }
        }

        void treeViewAggServices_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Debug.WriteLine("MouseLeftButtonDown");

            // Each new press starts without a drag, until ItemDragStarting sets the flag.
            _beginDrag = false;

            // Without modifiers, clears the selection of every service unless the press is on an
            // already selected service's text. Pressing on a selected service keeps the group so
            // it can be dragged.
            if (!_shiftSelectMode && !_ctrlSelectMode)
            {
                Debug.WriteLine("   _shiftSelectMode == false && _ctrlSelectMode == false");
                // Only a TextBlock source is checked. Any other element resolves to null and the
                // selection is cleared.
                if (IsClickOnSelected(e.OriginalSource as TextBlock))
                    return;
            
                foreach (AggService agg in treeViewAggServices.ItemsSource)
                {
                    foreach (AggService service in agg.ChildServices)
                        service.IsSelected = false;
                }
            }
        }

        void treeViewAggServices_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Debug.WriteLine("MouseLeftButtonUp");

            // A drag started since the last press, so this release ends the drag and the selection
            // is left as it is.
            if (_beginDrag)
            {
                Debug.WriteLine("   beginDrag");
                return;
            }

            // A Grid gives its DataContext, which can be an aggregate. A TextBlock resolves only
            // to services. Any other element clears ClickedService, which also moves the old value
            // into PrevClickedService.
            if (e.OriginalSource as Grid != null)
            {
                ClickedService = (e.OriginalSource as Grid).DataContext as AggService;
            }
            else if (e.OriginalSource as TextBlock != null)
            {
                ClickedService = ServiceUnderClicked(e.OriginalSource as TextBlock);
            }
            else
            {
                ClickedService = null;
            }     

            if (ClickedService == null)
            {
                Debug.WriteLine("   ClickedService == null so as e.OriginalSource as TextBlock == {0}", 
                                e.OriginalSource as TextBlock == null ? e.OriginalSource.ToString() : (e.OriginalSource as TextBlock).Text);
            }
            else if (!_shiftSelectMode && !_ctrlSelectMode)
            {
                Debug.WriteLine("   _shiftSelectMode == false && _ctrlSelectMode == false");
                // A plain click clears every service's selection and then selects the clicked
                // item, unless it is an aggregate; clicking an aggregate only clears.
                foreach (object o in treeViewAggServices.ItemsSource)
                {
                    AggService agg = (AggService)o;
                    foreach (AggService service in agg.ChildServices)
                        service.IsSelected = false;
                }

                if (ClickedService.IsAgg)
                {
                    return;
                }
        
                ClickedService.IsSelected = true;
                Debug.WriteLine("   ClickedService.IsSelected = true");
            }
            else
            {   
                if (_shiftSelectMode)
                {
                    
                    Debug.WriteLine("   _shiftSelectMode == true");

                    // Shift clears IsSelected on the top-level aggregates only. Services selected
                    // earlier stay selected, and the range is added on top of them.
                    foreach (object o in treeViewAggServices.ItemsSource)
                    {
                        AggService agg = (AggService)o;
                        agg.IsSelected = false;
                    }

                    // The range runs from PrevClickedService to the element released on.
                    foreach (AggService service in GetServicesBetweenClicks(e.OriginalSource as FrameworkElement))
                    {
                        service.IsSelected = true;
                    }
                }
                // Not an else branch: with Shift and Ctrl both held, the range is applied and then
                // the clicked item is toggled.
                if (_ctrlSelectMode)
                {
                    Debug.WriteLine("   _ctrlSelectMode == true");
                
                    // Clears the tree's own container selection for the clicked item, so the data
                    // item's IsSelected flag alone records the toggle.
                    TreeViewItem tmp = treeViewAggServices.GetContainerFromItem(ClickedService);
                    if (tmp != null)
                        tmp.IsSelected = false;
                    // Ctrl toggles the clicked item, so a second Ctrl-click on the same service
                    // deselects it.
                    ClickedService.IsSelected = ! ClickedService.IsSelected;
                    Debug.WriteLine("   ClickedService.IsSelected = {0}", ClickedService.IsSelected);
                }
            }        
        }

        void treeViewAggServices_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The event is passed on to the control's own OnKeyDown before the modifier flags are
            // updated.
            this.OnKeyDown(e);

            // Only Shift and Ctrl change a mode; other keys leave both flags unchanged.
            if (e.Key == System.Windows.Input.Key.Shift)
            {
                _shiftSelectMode = true;
            }
            else if(e.Key == System.Windows.Input.Key.Ctrl)
            {
                _ctrlSelectMode  = true;
            }
        }

        void treeViewAggServices_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Releasing a modifier clears only its own flag, so with both held, releasing one
            // keeps the other mode active.
            this.OnKeyUp(e);

            if (e.Key == System.Windows.Input.Key.Shift)
            {
                _shiftSelectMode = false;
            }
            else if (e.Key == System.Windows.Input.Key.Ctrl)
            {
                _ctrlSelectMode = false;
            }
        }

        void ServicesLayout_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Same flag handling as the tree's KeyUp, for keys released while the control rather
            // than the tree has focus.
            this.OnKeyUp(e);

            if (e.Key == System.Windows.Input.Key.Shift)
            {
                _shiftSelectMode = false;
            }
            else if (e.Key == System.Windows.Input.Key.Ctrl)
            {
                _ctrlSelectMode = false;
            }
        }

        void ServicesLayout_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Same flag handling as the tree's KeyDown, for keys pressed while the control has
            // focus.
            this.OnKeyDown(e);

            if (e.Key == System.Windows.Input.Key.Shift)
            {
                _shiftSelectMode = true;
            }
            else if (e.Key == System.Windows.Input.Key.Ctrl)
            {
                _ctrlSelectMode  = true;
            }
        }
        

        /// <summary>
        /// Renders the selected names into a bitmap in two passes. The first pass measures each
        /// text, taking the widest width and summing 1.1 × each height truncated to an integer. The
        /// second pass draws each name at row i × (total height / count). Example: three names each
        /// 13 px high give 14 each, a total of 42, and rows at 0, 14 and 28.
        /// </summary>
        ImageSource CreateImageForSelectedContainer()
        {   
            int smallWidthTmp = 0;
            int hightTmp      = 0;
            int fSize = 10;
            foreach (AggService child in SelectedServices)
            {
                TextBlock el = new TextBlock();
                el.Text = child.Name;
                el.FontSize = fSize;
                if (el.ActualWidth > smallWidthTmp)
                    smallWidthTmp = (int)el.ActualWidth ;
                hightTmp += (int)(el.ActualHeight * 1.1);
            }
           
            // Only called for a multi-selection, so at least two names are measured before the
            // bitmap size is chosen.
            WriteableBitmap wb = new WriteableBitmap(smallWidthTmp, hightTmp);
            for(int i = 0; i < SelectedServices.Count; ++i)
            {
                AggService child = SelectedServices[i];
                TextBlock el = new TextBlock();
                el.Text = child.Name;
                el.FontSize = fSize;

                // Each name is drawn in black at the left edge of its row.
                el.Foreground = new SolidColorBrush(Colors.Black);
                wb.Render(el, new TranslateTransform { X = 0, 
                                                       Y = i * (hightTmp / SelectedServices.Count) });
            }

            // Invalidate makes the rendered text appear in the bitmap before it is returned as the
            // drag image.
            wb.Invalidate();

            return wb;
        }

        /// <summary>
        /// Returns the first top-level item that has a child with the same IdAgg as the given
        /// service, which is that service's aggregate. An aggregate without children can never be
        /// returned.
        /// </summary>
        AggService AggOfService(AggService service)
        {
            foreach (AggService node in (treeViewAggServices.ItemsSource as ObservableCollection<AggService>))
            {
                foreach (AggService child in node.ChildServices)
                {
                    if (child.IdAgg == service.IdAgg)
                    {
                        return node;
                    }
                }
            }

            // When no top-level item matches, a message is shown and null is returned.
            GlobalInformer.ShowMessage("Программная ошибка в функции AggOfService класса ServicesLayout - задан не корректный идентификатор услуги");

            return null;
        }
    }
}
