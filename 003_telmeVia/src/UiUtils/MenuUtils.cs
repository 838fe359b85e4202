/*
 * Attached string property that marks an element with a user-control type key; an element counts
 * as having an action only when that key is set to a non-empty string.
 */
using System.Windows;

namespace telmeVia.UiUtils {
    public static class MenuUtils {
        #region UserControlKey

        public static string GetUserControlTypeKey(DependencyObject obj) {
            return (string) obj.GetValue(UserControlTypeKeyProperty);
        }

        public static void SetUserControlTypeKey(DependencyObject obj, string value) {
            obj.SetValue(UserControlTypeKeyProperty, value);
        }

        public static readonly DependencyProperty UserControlTypeKeyProperty = DependencyProperty.RegisterAttached("UserControlTypeKey", typeof(string), typeof(MenuUtils), new PropertyMetadata(null));

        /// <summary>
        /// Both null (the registered default) and an empty string count as no action.
        /// </summary>
        internal static bool GetHasAction(FrameworkElement element) {
            return !string.IsNullOrEmpty(GetUserControlTypeKey(element));
        }

        #endregion
    }
}
