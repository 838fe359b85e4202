using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CrossCompileSharing.Log;
using telmeVia.Auth;
using telmeVia.UiUtils;
using telmeVia.UserControls;

namespace telmeVia
{
    public partial class App : Application
    {
        /// <summary>
        /// Корневой элемент: в нем панель входа (аноним) или главный вид (после входа).
        /// ContentControl, чтобы на него можно было перевести фокус (UiUtilsCommon.TrySetFocusOnRootVisual).
        /// </summary>
        private readonly ContentControl _rootContent = new ContentControl
        {
            HorizontalContentAlignment = HorizontalAlignment.Stretch,
            VerticalContentAlignment = VerticalAlignment.Stretch
        };

        /// <summary>
        /// Версия клиента.
        /// </summary>
        public static string Version
        {
            get { return new AssemblyName(typeof(App).Assembly.FullName).Version.ToString(); }
        }

        public App()
        {
            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Logger.InitLogger(new ClientLogProvider());

            // The root visual is set once. Later screen changes only replace _rootContent.Content.
            RootVisual = _rootContent;
            UiUtils.RootVisual.InitOnApplicationStartup();

            // Init calls RecreateView immediately, so _rootContent must already be the root
            // visual. The first screen is the login panel for the anonymous user.
            Authentication.Init(RecreateView);
        }

        /// <summary>
        /// Построить вид заново по текущему пользователю: анониму - панель входа, вошедшему - главный вид.
        /// </summary>
        private void RecreateView()
        {
            if (Authentication.Current.CurrentUser.IsAnonymous)
            {
                _rootContent.Content = new ContextPanel();
            }
            else
            {
                _rootContent.Content = new RootLayout();
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Marking the error handled keeps the application running. It is logged and shown to
            // the user instead.
            e.Handled = true;
            Logger.Write(e.ExceptionObject, "Необработанная ошибка приложения.");
            GlobalInformer.ShowMessage(string.Format("Произошла ошибка: {0}", e.ExceptionObject.Message));
        }
    }
}
