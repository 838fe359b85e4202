using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CrossCompileSharing.Log;

namespace telmeVia.UiUtils
{
    public static class UiUtilsCommon
    {
        /// <summary>
        /// Перевести фокус на корневой элемент (поле ввода, потеряв фокус, передает значение в привязку).
        /// </summary>
        public static bool TrySetFocusOnRootVisual()
        {
            var rootVisual = Application.Current.RootVisual as Control;
            // Returns false when the root visual is not a Control or does not take focus.
            return rootVisual != null && rootVisual.Focus();
        }

        /// <summary>
        /// Скопировать текст в буфер обмена (пользователь может не разрешить доступ к буферу).
        /// </summary>
        public static void CopyToCliboard(string text)
        {
            try
            {
                Clipboard.SetText(text);
            }
            catch (Exception exception)
            {
                Logger.Write(exception);
                GlobalInformer.ShowMessage("Невозможно скопировать в буфер обмена.");
            }
        }

        /// <summary>
        /// Корневой элемент шаблона (ControlTemplate или DataTemplate), в котором находится элемент:
        /// у корня шаблона нет логического родителя.
        /// </summary>
        public static FrameworkElement GetTemplateRootElement(FrameworkElement element)
        {
            if (element == null)
                return null;

            FrameworkElement templateRootElement = element;
            // Follows logical parents only. It stops at the first element whose Parent is null or
            // not a FrameworkElement, so it returns the element itself when it has no parent.
            while (templateRootElement.Parent is FrameworkElement)
            {
                templateRootElement = (FrameworkElement)templateRootElement.Parent;
            }
            return templateRootElement;
        }

        /// <summary>
        /// Элемент управления, в шаблоне которого находится элемент (для содержимого из DataTemplate -
        /// элемент, который это содержимое показывает, например ListBoxItem).
        /// </summary>
        public static FrameworkElement GetTemplatedParent(FrameworkElement element)
        {
            FrameworkElement templateRootElement = GetTemplateRootElement(element);
            if (templateRootElement == null)
                return null;

            DependencyObject parent = VisualTreeHelper.GetParent(templateRootElement);
            // Skips visuals that are not Controls (for example ContentPresenter) between the
            // template root and its owner. Returns null if no Control is above.
            while (parent != null && !(parent is Control))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as FrameworkElement;
        }

        /// <summary>
        /// Ближайший предок элемента типа T в визуальном дереве (например, TreeViewItem, на который щелкнули).
        /// </summary>
        public static T GetLogicalTemplateParent<T>(FrameworkElement element) where T : FrameworkElement
        {
            DependencyObject current = element;
            // Returns the element itself if it is already a T; a null element gives null.
            while (current != null && !(current is T))
            {
                current = VisualTreeHelper.GetParent(current);
            }
            return current as T;
        }

        /// <summary>
        /// Показать элемент в рабочей области.
        /// </summary>
        public static void InsertElementInWorkSpace(UIElement element, Border workSpaceBorder)
        {
            // Replaces any child the border had before.
            workSpaceBorder.Child = element;
        }

        /// <summary>
        /// Корневая таблица занимает всю видимую область корневой прокрутки, а если ее содержимое больше - прокручивается.
        /// </summary>
        public static void SetRootScrolling(ScrollViewer rootScrollViewer, Grid rootGrid)
        {
            // The values are copied once; the grid does not follow later viewport resizes unless
            // this is called again.
            rootGrid.MinWidth = rootScrollViewer.ViewportWidth;
            rootGrid.MinHeight = rootScrollViewer.ViewportHeight;
        }
    }
}
