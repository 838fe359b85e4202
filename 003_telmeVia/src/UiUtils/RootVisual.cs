/*
 * Tracks whether keyboard focus is inside the application's root visual by hooking its GotFocus
 * and LostFocus events once, in the static constructor, and storing the result in IsFocused.
 * Calling the empty InitOnApplicationStartup early forces that hookup to run.
 */
using System.Diagnostics;
using System.Windows;

namespace telmeVia.UiUtils
{
    public static class RootVisual
    {
        public static bool IsFocused { get; private set; }

        static RootVisual()
        {
            // Application.Current.RootVisual must already be set when this type is first touched.
            var rv = Application.Current.RootVisual;
            rv.GotFocus += (source, e) =>
            {
                Debug.WriteLine("rootVisual GotFocus in " +
                                e.OriginalSource.GetType().Name);
                IsFocused = true;
            };

            rv.LostFocus += (source, e) =>
            {
                Debug.WriteLine("rootVisual LostFocus in " +
                                e.OriginalSource.GetType().Name);
                IsFocused = false;
            };
        }

        internal static void InitOnApplicationStartup()
        {
            // Execute static constructor only.
        }
    }
}
