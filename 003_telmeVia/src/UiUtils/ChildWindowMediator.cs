/*
 * Creates a new ChildWindowEldaVo with the message as its content and shows it, with the OK button
 * visible, collapsed, or left at its default in the locking variant.
 */
using System.Windows;

using telmeVia.UserControls;

namespace telmeVia.UiUtils
{
    public static class ChildWindowMediator 
    {
        public static void Show(string message)
        {
            new ChildWindowEldaVo { Content = message, OkButtonVisibility = Visibility.Visible }.Show();
        }

        /// <summary>
        /// The HideOkButton argument is never read; it only selects this overload.
        /// </summary>
        public static void Show(string message, HideOkButton hideOkButton)
        {
            new ChildWindowEldaVo { Content = message, OkButtonVisibility = Visibility.Collapsed }.Show();
        }

        public static void ShowLockMessage(string message)
        {
            new ChildWindowEldaVo { Content = message }.ShowWithFullLock();
        }

        public enum HideOkButton { Hide }
    }
}
