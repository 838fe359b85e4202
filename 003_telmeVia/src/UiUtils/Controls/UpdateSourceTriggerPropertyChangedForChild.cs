/*
 * A content wrapper that pushes its child's bound value to the source on every edit. When Loaded
 * fires, it attaches to a TextBox's TextChanged or a PasswordBox's PasswordChanged, and each
 * change calls UpdateSource on that property's binding expression. Content of any other type is
 * left alone.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace telmeVia.UiUtils.Controls
{
    /// <summary>
    /// 让其内部的子元素，实现绑定源属性为 TwoWay 和 UpdateSourceTrigger=PropertyChanged 的效果。
    /// </summary>
    public class UpdateSourceTriggerPropertyChangedForChild : ContentControl
    {
        public UpdateSourceTriggerPropertyChangedForChild()
        {
            // The wrapper itself is kept out of tab navigation so focus goes to the child.
            IsTabStop = false;
            Loaded += (s, e) =>
            {
                var child = Content as Control;
                if (child == null)
                    return;

                var childAsTextBox = child as TextBox;
                if (childAsTextBox != null)
                    childAsTextBox.TextChanged += AplyForTextBoxTextProperty;
                else
                {
                    var childAsPasswordBox = child as PasswordBox;
                    if (childAsPasswordBox != null)
                        childAsPasswordBox.PasswordChanged += AplyForPasswordBoxPasswordProperty; 
                }
            };
        }




        static void AplyForTextBoxTextProperty(object sender, RoutedEventArgs e)
        {
            var tb = sender as TextBox;
            // When Text has no binding this returns null, and the edit simply updates nothing.
            var exp = tb.GetBindingExpression(TextBox.TextProperty);
            if(null!=exp)
              exp.UpdateSource();
        }

        static void AplyForPasswordBoxPasswordProperty(object sender, RoutedEventArgs e)
        {
            var tb = sender as PasswordBox;

            var exp = tb.GetBindingExpression(PasswordBox.PasswordProperty);
            if(null!=exp)
              exp.UpdateSource();
        }



        /// <summary>
        /// Commits a focused control by moving focus to the root visual and back. It returns early
        /// unless the sender is a Control that currently holds focus.
        /// </summary>
        static void AplyByFocus(object sender, RoutedEventArgs e)
        {
            var child = sender as Control;

            if (null == child)
                return;

            if (FocusManager.GetFocusedElement() != sender)
                return;

            UiUtilsCommon.TrySetFocusOnRootVisual();

            child.Focus();
        }
    }
}
