using System;

using telmeVia.UiUtils;
using telmeVia.Data;
using telmeVia.Settings;

namespace telmeVia.Auth
{
    /// <summary>
    /// Аутентификация
    /// </summary>
    public class Authentication
    {
        /// <summary>
        /// Режим аутентификации
        /// </summary>
        public enum AuthenticateMode
        {
            CacheAuthentication,
            NotCacheAuthentication
        }

        public delegate void RecreateViewDelegate();

        private static RecreateViewDelegate _recreateViewHandler = null;

        // единственный экземпляр
        private static Authentication _current = null;

        /// <summary>
        ///  единственный экземпляр Authentication
        /// </summary>
        public static Authentication Current
        {
            get { return _current; }
            private set { _current = value; }
        }

        /// <summary>
        /// Текущий авторизованный пользователь
        /// </summary>
        public User CurrentUser
        {
            get { return _currentUser; }
        }

        // текущий авторизованный пользователь - пользователь
        private User _currentUser = Data.User.GetAnonymous();

        // конструктор
        private Authentication()
        {
        }

        /// <summary>
        /// Инициализация (должна быть вызвана сразу после создания приложения)
        /// </summary>
        /// <param name="recreateViewHandler">Обработчик создающий заново заново</param>
        internal static void Init(RecreateViewDelegate recreateViewHandler)
        {
            // глупые ошибки
            if (Current != null)
            {
               // Current stays null until Init, and a second call throws.
               throw new Exception("Аутентификацию можно задавать только один раз.");
            }
            
            _recreateViewHandler = recreateViewHandler;

            Current = new Authentication();
            // Builds the first view at once with the anonymous user.
            _recreateViewHandler();
        }

        /// <summary>
        /// Выход пользователя
        /// </summary>
        public void Exit()
        {
            // Only the user and the view change. Settings and billing periods received at login
            // are kept.
            _currentUser = Data.User.GetAnonymous();
            _recreateViewHandler();
        }

        // начало аутентификации
        public void AuthenticateAsync(string login, string password)
        {
            ServiceData<AuthClient, CheckPwdCompletedEventArgs> processData = new ServiceData<AuthClient, CheckPwdCompletedEventArgs>();
            
            // запуск на выполнение сервиса - тупо стартуем
            processData.ServiceInvokeAction = authClient =>
            {
                // запуск асинхронной версии сервиса чтения сервиса
                authClient.CheckPwdAsync(login, password);
            };

            // что делать на Ok
            processData.BusinessOkAction = okArgs =>
            {
                User newUser;
                // установка нового пользователя
                if (okArgs.Result.DataOrNullOrDefValue.IsAuth)
                {
                    newUser = new User(
                        okArgs.Result.DataOrNullOrDefValue.Name,
                        okArgs.Result.DataOrNullOrDefValue.Role,
                        okArgs.Result.DataOrNullOrDefValue.AbonentId
                    );

                    // установка полученных конфигурационных настроек
                    RuntimeSettings.Init(okArgs.Result.DataOrNullOrDefValue.Settings);
                    // обновляем из полученных расчетных периодов
                    Data.BillingPeriods.Periods = okArgs.Result.DataOrNullOrDefValue.AllBillingPeriods;

                }
                    // не найдено - аноним
                else
                {
                    // A failed check also replaces a user who was already logged in with the
                    // anonymous user.
                    newUser = Data.User.GetAnonymous();

                    // сообщение о неверном логине или пароле
                    GlobalInformer.ShowMessage("Неверный логин или пароль");
                }

                // установка пользователя
                _currentUser = newUser;

                // перестроить представление
                _recreateViewHandler();
            };

            AuthClient.ProcessCheckPwd(processData);
        }
    }
}
