using System.Windows;
using System.Windows.Controls;
using CrossCompileSharing.UiStrings;
using telmeVia.UserControls.WorkSpaces;

namespace telmeVia.UserControls
{
    /// <summary>
    /// Результат рассылки счетов: по абоненту - адрес и результат отправки.
    /// </summary>
    public partial class ResultPost : ChildWindow
    {
        /// <summary>
        /// Backing field for PostState; the header text is refreshed only through the property
        /// setter, never from this field directly.
        /// </summary>
        private PostBillsState _postState;

        public ResultPost()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Состояние рассылки: когда начата и не прервана ли пользователем.
        /// </summary>
        public PostBillsState PostState
        {
            get { return _postState; }
            set
            {
                _postState = value;
                // A null state clears the header. The interruption note is appended only when
                // Terminated is set; otherwise the text ends after the start time.
                PostStateText.Text = value == null
                    ? string.Empty
                    : string.Format("Рассылка начата {0:dd.MM.yyyy HH:mm}. {1}", value.Started,
                                    value.Terminated ? UiMessages.Отправка_почты_прервана_пользователем_ : string.Empty);
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
