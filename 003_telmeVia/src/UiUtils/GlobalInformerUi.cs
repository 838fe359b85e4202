using System.Windows;

namespace telmeVia.UiUtils
{
    /// <summary>
    /// Показ сообщения пользователю (часть GlobalInformer для Silverlight).
    /// Сообщения приходят и из фоновых потоков (импорт), поэтому показ - в потоке UI.
    /// </summary>
    public static partial class GlobalInformer
    {
        static partial void ShowMessageOnUi(string message)
        {
            // BeginInvoke returns at once, so the caller never waits for the box to close.
            Deployment.Current.Dispatcher.BeginInvoke(() => MessageBox.Show(message));
        }
    }
}
