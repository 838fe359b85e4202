namespace telmeVia.UiUtils
{
    /// <summary>
    /// Сообщения пользователю. Показ на экране - часть UI (Silverlight): ShowMessageOnUi в другой части класса;
    /// без нее (сборка без UI) сообщение никуда не выводится.
    /// </summary>
    public static partial class GlobalInformer
    {
        public static void ShowMessage(string message)
        {
            // Without the UI part, C# removes this partial call and the message is dropped.
            ShowMessageOnUi(message);
        }

        static partial void ShowMessageOnUi(string message);
    }
}
