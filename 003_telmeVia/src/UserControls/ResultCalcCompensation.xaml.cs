using System.Windows;
using System.Windows.Controls;

namespace telmeVia.UserControls
{
    /// <summary>
    /// Результат расчета лимитов: по абоненту - "Успешно" или ошибка.
    /// </summary>
    public partial class ResultCalcCompensation : ChildWindow
    {
        public ResultCalcCompensation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting DialogResult closes the child window; true reports a normal dismissal to whoever
        /// handles Closed.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
