using System.Windows;
using System.Windows.Controls;

namespace telmeVia.UserControls
{
    /// <summary>
    /// Окно-диалог: содержимое (текст или элемент) и кнопки "OK" (DialogResult = true) и "Отмена" (DialogResult = false).
    /// </summary>
    public partial class ChildWindowEldaVo : ChildWindow
    {
        public ChildWindowEldaVo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Содержимое окна (над кнопками).
        /// </summary>
        public new object Content
        {
            get { return InputContentControl.Content; }
            set { InputContentControl.Content = value; }
        }

        /// <summary>
        /// Видимость кнопки "OK"; без нее окно - сообщение, которое только закрывают.
        /// </summary>
        public Visibility OkButtonVisibility
        {
            get { return OKButton.Visibility; }
            set
            {
                OKButton.Visibility = value;
                CancelButton.Content = value == Visibility.Visible ? "Отмена" : "Закрыть";
            }
        }

        /// <summary>
        /// Содержимое, переданное окну.
        /// </summary>
        public object GetInputContet()
        {
            return InputContentControl.Content;
        }

        /// <summary>
        /// Показать окно, которое пользователь закрыть не может (закрывает его программа).
        /// </summary>
        public void ShowWithFullLock()
        {
            HasCloseButton = false;
            ButtonsPanel.Visibility = Visibility.Collapsed;
            Show();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
