using System.Windows.Input;

namespace telmeVia.UiUtils
{
    /// <summary>
    /// Статусы нажатия клавиатурных кнопок.
    /// </summary>
    public static class KeyboardStates
    {
        /// <summary>
        /// Нажата ли клавиша Ctrl (Control).
        /// </summary>
        public static bool IsControlKeyPressed
        {
            get
            {
                // The mask makes this true even when Shift or Alt is held along with Ctrl.
                var result = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;

                return result;
            }
        }

        /// <summary>
        /// Нажата ли клавиша Shift.
        /// </summary>
        public static bool IsShiftKeyPressed
        {
            get
            {
                // Likewise true when Shift is combined with other modifiers.
                var result = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;

                return result;
            }
        }
    }
}
