using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CrossCompileSharing.Log;
using CrossCompileSharing.UiStrings;
using telmeVia.Auth;
using telmeVia.CustomControls;
using telmeVia.UiUtils;
using System.Collections.Generic;

namespace telmeVia.UserControls
{
    /// <summary>
    /// Класс управления верикальным меню с вставкой пользовательских контролов
    /// </summary>
    public partial class VerticalMenuWithInserting
    {
        /// <summary>
        /// Признак необходимости снять выделение с пунктов меню при очистке рабочей области
        /// </summary>
        private enum NeedUnselectMenuItem
        {
            /// <summary>
            /// Yes is used for external clears. No is used when the selection itself changed or
            /// insertion failed, to keep the current selection.
            /// </summary>
            Yes,
            No,
        }

        /// <summary>
        /// Перезагрузить выделенный пункт меню, переустановив логично согласованные 
        /// логическими типами контролов и кэшириуемыми ими объектами данных, в выбранном им состоянии
        /// </summary>
        internal static void ReloadCurrentItem()
        {
            try
            {
             
                // Before any menu is constructed this throws NullReferenceException, which is only
                // logged. CleareWorkspace has no such catch.
                _сurrentVerticalMenu.ReloadCurrentItemInternaly();
            }
            catch (System.Exception exc)
            {
                Logger.Write(exc);
            }
        }

        /// <summary>
        /// Очистить логическую рабочую область
        /// </summary>
        internal static void CleareWorkspace()
        {
            _сurrentVerticalMenu.CleareWorkspaceInternaly(NeedUnselectMenuItem.Yes);
        }

        /// <summary>
        /// Очистить границу для размещения контролов и при необходимости снять выделение с пунктов меню
        /// </summary>
        private void CleareWorkspaceInternaly(NeedUnselectMenuItem needUnselectMenuItem)
        {
            // The child is removed later through the dispatcher, while unselecting below runs at
            // once. The items are therefore unselected before the workspace is emptied.
            Dispatcher.BeginInvoke(() =>
            {
                WorkSpaceBorderForInsert.Child = null;

            });
            if (needUnselectMenuItem == NeedUnselectMenuItem.Yes)
            {
                TreeViewSingleActionManager.Action__UnseslectAllItems(VerticalMenuTreeView);
            }
        }

        /// <summary>
        /// Перезагрузить последний загруженный в рабочую область контрол
        /// </summary>
        private void ReloadCurrentItemInternaly()
        {
            // Deferred through the dispatcher. With no key loaded yet, InsertNewChildTry clears
            // the workspace.
            Deployment.Current.Dispatcher.BeginInvoke(() => InsertNewChildTry(LastLoadedUserControlTypeKeyForRefreshAction));
        }
        /// <summary>
        /// Граница, в которую вставляются пользовательские контролы рабочей области
        /// </summary>
        public Border WorkSpaceBorderForInsert
        {
            get { return (Border)GetValue(WorkSpaceBorderForInsertProperty); }
            set { SetValue(WorkSpaceBorderForInsertProperty, value); }
        }
        /// <summary>
        /// Dependency property holder
        /// </summary>
        public static readonly DependencyProperty WorkSpaceBorderForInsertProperty =
            DependencyProperty.Register("WorkSpaceBorderForInsert", typeof(Border), typeof(VerticalMenuWithInserting), new PropertyMetadata(null));

        /// <summary>
        /// Текущий объект управления верикальным меню с вставкой пользовательских контролов
        /// </summary>
        private static VerticalMenuWithInserting _сurrentVerticalMenu;

        private string TypeKeyForLastSelectedUserControl { get; set; }
        private string LastLoadedUserControlTypeKeyForRefreshAction { get; set; }


        /// <summary>
        /// Определить данные для сопоставления типов UserControl
        /// Данные несут в себе интеграизируемую сввязь таблицы, хранимой в базе данных, абстрагирующую
        /// юзер-контролы на странице повешавтелей, с фактическими типами .Net данных.
        /// </summary>
        private readonly Dictionary<string, System.Type> _targetTypes = new Dictionary<string, System.Type>
        {
            { "SubscriptionLayout", typeof(UserControls.WorkSpaces.SubscriptionLayout) }, 
            { "BillLayout", typeof(BillLayout) }, 
            { "BillEditLayout", typeof(UserControls.WorkSpaces.BillEditLayout) }, 
            { "DetailedLayout", typeof(DetailedLayout) }, 
            { "CompensationLayout", typeof(CompensationLayout) }, 
            { "CompensationAbonentLayout", typeof(CompensationAbonentLayout) }, 
            { "ServicesLayout", typeof(ServicesLayout) }, 
            { "ListReportLayout", typeof(ListReportLayout) },

            { "OptionsEditLayout", typeof(OptionsEditLayout) }, 
        };

        /// <summary>
        /// Конструктор
        /// </summary>
        public VerticalMenuWithInserting()
        {
            InitializeComponent();
            // The static reference always points to the most recently constructed menu. The static
            // ReloadCurrentItem and CleareWorkspace act on that instance only.
            _сurrentVerticalMenu = this;

            // Регистрация WaitCursor для активации анимации перехода в меню
            WaitCursorsManager.RegisterVerticalMenuTreeView(VerticalMenuTreeView);

        }

        /// <summary>
        /// Обработка события выбора другого узла
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftMenuTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ProcessSelectedItem(e);

        }

        /// <summary>
        /// Обработать выбранный узел (добавить UserControl в соответсвии с типом, вывести подменю)
        /// </summary>
        /// <param name="e"></param>
        private void ProcessSelectedItem(RoutedPropertyChangedEventArgs<object> e)
        {
            // Проверка работы на тот случай, если что-то пошло не так и свойство не определено при обработке события.
            if (WorkSpaceBorderForInsert == null)
            {
                return;
            }


            var dependencyObject = e.NewValue as DependencyObject;
            if (dependencyObject == null)
            {
                CleareWorkspaceInternaly(NeedUnselectMenuItem.No);
                return;
            }

            var treeViewItem = dependencyObject as TreeViewItem;
            // A node with children is expanded whether or not it also has a control key.
            if (treeViewItem != null && treeViewItem.HasItems)
            {
                treeViewItem.IsExpanded = true;
            }

            //Получаем ключ элемента
            string typeKey = MenuUtils.GetUserControlTypeKey(dependencyObject);
            // A node without a key shows the headers of its children instead of a control.
            if (!string.IsNullOrEmpty(typeKey))
            {
                InsertNewChildTry(typeKey);
            }
            else
            {
                ShowDetailedCildsTry(dependencyObject);
            }

            // Stored even when null or empty, so a following click handler compares against the
            // key of the item just selected.
            TypeKeyForLastSelectedUserControl = typeKey;
        }

        /// <summary>
        /// Вставить в рабочую область контрол, соответствующий ключу типа
        /// </summary>
        /// <param name="userControlTypeKey"></param>
        private void InsertNewChildTry(string userControlTypeKey)
        {
            if (string.IsNullOrEmpty(userControlTypeKey))
            {
                CleareWorkspaceInternaly(NeedUnselectMenuItem.No);
            }
            else
            {
                // Recorded before the lookup, so an unknown key is also remembered. Reloading it
                // clears the workspace again.
                LastLoadedUserControlTypeKeyForRefreshAction = userControlTypeKey;
                System.Type selectedType;
                if (!_targetTypes.TryGetValue(userControlTypeKey, out selectedType))
                {
                    CleareWorkspaceInternaly(NeedUnselectMenuItem.No);
                }
                else
                    InsertUserControlInBorderByTypeNameTry(selectedType, WorkSpaceBorderForInsert);
            }
        }

        /// <summary>
        /// В место для вставки событий подставляем новый заранее определенный контрол
        /// </summary>
        /// <param name="userControlType"></param>
        /// <param name="borderForPastUserControl"></param>
        private void InsertUserControlInBorderByTypeNameTry(System.Type userControlType, Border borderForPastUserControl)
        {
            if (userControlType == null)
            {
                CleareWorkspaceInternaly(NeedUnselectMenuItem.No);
            }
            else
            {
                try
                {
                    // Requires a public parameterless constructor. If there is none,
                    // GetConstructor returns null and Invoke throws. A type that is not a
                    // UserControl fails the cast. Both cases end in the catch below.
                    var selectedCaonstructor = userControlType.GetConstructor(new System.Type[0]);
                    var selectedControlInstance = (UserControl)selectedCaonstructor.Invoke(new object[0]);
                    UiUtils.UiUtilsCommon.InsertElementInWorkSpace(selectedControlInstance, borderForPastUserControl);
                }
                catch (System.Exception exc)
                {
                    Logger.Write(exc);
                    // The user sees the message and the workspace is left empty, not showing the
                    // previous control.
                    GlobalInformer.ShowMessage(UiMessages.Произошла_ошибка_при_отображении_рабочей_области);
                    CleareWorkspaceInternaly(NeedUnselectMenuItem.No);
                }

            }
        }

        /// <summary>
        /// Покажем в правой части панели подуровни возможных опций
        /// </summary>
        /// <param name="el"></param>
        private void ShowDetailedCildsTry(System.Windows.DependencyObject el)
        {
            //при использовании TreeView необходимо посмотреть на вложеные элементы.

            TreeViewItem treeViewItem = el as TreeViewItem;
            // A non-TreeViewItem node clears the workspace. A TreeViewItem with no children leaves
            // the current content unchanged.
            if (treeViewItem == null)
            {
                CleareWorkspaceInternaly(NeedUnselectMenuItem.No);
            }
            else if (treeViewItem.HasItems)
            {
                ShowDetailedMenuInWorkSpace(treeViewItem);

            }

        }

        /// <summary>
        /// отобразить заголовки подменю
        /// </summary>
        /// <param name="parentItem"></param>
        private void ShowDetailedMenuInWorkSpace(TreeViewItem parentItem)
        {

            List<string> headerText = new List<string>();
            // Every item must be a FrameworkElement, or the cast in the loop throws.
            foreach (FrameworkElement child in parentItem.Items)
            {

                //заблокированные пункты меню не показываются
                if (Authenticated.GetIsLocked(child))
                {
                    continue;
                }
                TreeViewItem childTreeViewItem = child as TreeViewItem;
                if (childTreeViewItem == null)
                {
                    continue;
                }

                // Only plain string headers are listed. Items with element headers are skipped.
                if (childTreeViewItem.Header is string)
                {
                    headerText.Add(childTreeViewItem.Header.ToString());
                   
                }
            }


            // If every child is locked or has a non-string header, nothing is inserted and the
            // previous content stays.
            if (0 < headerText.Count)
            {
                var stackPanel = new StackPanel();
                stackPanel.Children.Add(new TextBlockSelected() { Text = "Выберите в меню:", FontWeight = FontWeights.Bold, Margin = new Thickness(5) });
                foreach (var str in headerText)
                {
                    // Left margin 130 indents the headers under the bold caption, which has margin
                    // 5.
                    stackPanel.Children.Add(new TextBlockSelected() { Text = str, Margin = new Thickness(130, 3, 3, 3) });
                }
                UiUtils.UiUtilsCommon.InsertElementInWorkSpace(stackPanel, WorkSpaceBorderForInsert);
            }
        }
        /// <summary>
        /// Обработка события опускания указателя мыши из меню. В случае, если узел является ссылкой, то
        /// отпускать указатель мыщи на том же узле не значит необходимости смены выбранного узла.
        /// Т.о. процедура обработки зависит от того, является ли узел объектом ссылки.
        /// В случае, если это так, то обрабатывается аналогично событию OnSelectedItemChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LeftMenuTreeView_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ProceessLinkBehaviour(e);
        }

        /// <summary>
        /// Осуществить переход к выбранному пункту меню по щелчку мыши
        /// </summary>
        /// <param name="args"></param>
        private void ProceessLinkBehaviour(MouseButtonEventArgs args)
        {
            try
            {
                if (WorkSpaceBorderForInsert == null)
                {
                    return;
                }
                // OriginalSource is usually an element inside the item template, so the search
                // walks up to the owning TreeViewItem.
                TreeViewItem item =
                    telmeVia.UiUtils.UiUtilsCommon.GetLogicalTemplateParent<TreeViewItem>(
                        args.OriginalSource as FrameworkElement);

                if (item == null)
                {
                    return;
                }

                //получаем ключ типа присоединяемого контрола
                string key = MenuUtils.GetUserControlTypeKey(item);
                if (key == null)
                {
                    return;
                }

                //Если был щелчок на элемент, котоырй выбран, то не вводим контрол (бессмысленно, 
                //он уже введен)
                if (TypeKeyForLastSelectedUserControl == key)
                {
                    return;
                }

                System.Type selectedType;
                //если нет указанного ключа в списке типов присоединяемых контролов, то выходим
                if (!_targetTypes.TryGetValue(key, out selectedType))
                {
                    return;
                }
                // Clicks on items that are not selected are left to the selection-change handler.
                if (!item.IsSelected)
                {
                    return;
                }

                //заблокированный пункт меню не открывается
                if (telmeVia.Auth.Authenticated.GetIsLocked(item))
                {
                    return;
                }

                if (string.IsNullOrEmpty(key))
                {
                    return;
                }

                InsertNewChildTry(key);
            }
            finally
            {
                // Cleared on every exit, so the same-key check below only swallows the mouse-up
                // that directly follows the selection change for that item. A later click on the
                // already selected item passes the check and reloads its control, which gives the
                // link behaviour.
                TypeKeyForLastSelectedUserControl = null;
            }
        }
    }
}
