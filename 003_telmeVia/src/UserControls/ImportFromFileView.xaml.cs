using System.Windows;
using System.Windows.Controls;

namespace telmeVia.UserControls
{
    /// <summary>
    /// Просмотр сотрудников, прочитанных из CSV-файла, перед импортом (в окне ChildWindowEldaVo;
    /// DataContext - сотрудники, "OK" - импорт).
    /// </summary>
    public partial class ImportFromFileView : UserControl
    {
        public ImportFromFileView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Прочитать файл в другой кодировке (1251 / UTF-8): окно закрывается с признаком смены кодировки
        /// и показывается снова с перечитанными сотрудниками.
        /// </summary>
        private void ChangeEncodingHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // ImportState does all the work and receives this view; the handler keeps no state and
            // does not touch the DataContext.
            ImportActionSelect.ImportState.ProcessChangeEncoding(this);
        }
    }
}
