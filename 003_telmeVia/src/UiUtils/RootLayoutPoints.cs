using System.Windows.Controls;

namespace telmeVia.UiUtils
{
    /// <summary>
    /// Места главного вида (RootLayout), в которые вставляются рабочие области.
    /// </summary>
    public static class RootLayoutPoints
    {
        /// <summary>
        /// Рабочая область главного вида.
        /// </summary>
        public static Border WorkSpacePointBorder { get; private set; }

        /// <summary>
        /// WorkSpacePointBorder stays null until this is called.
        /// </summary>
        public static void Init(Border workSpacePointBorder)
        {
            WorkSpacePointBorder = workSpacePointBorder;
        }
    }
}
