using System.Windows;

namespace telmeVia.UserControls
{
    /// <summary>
    /// Размер области приложения в окне браузера (от нее отсчитываются положения всплывающих окон).
    /// </summary>
    public static class BrowserScreenInformation
    {
        public static double ClientWidth
        {
            get { return Application.Current.Host.Content.ActualWidth; }
        }

        public static double ClientHeight
        {
            get { return Application.Current.Host.Content.ActualHeight; }
        }
    }
}
