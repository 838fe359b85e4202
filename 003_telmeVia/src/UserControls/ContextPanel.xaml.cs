/*
 * Code-behind for a panel that shows either a login form or the signed-in user's view, plus a
 * combo box of billing periods. The constructor binds the login form to a LoginData instance and
 * picks the visible grid from the current user. Changes to the shared billing-period source are
 * marshalled to the dispatcher, where the newest period is selected if nothing is. The combo box
 * selection is copied into BillingPeriod.Current, and login runs from the button or from Enter in
 * the password box.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using telmeVia.Auth;
using telmeVia.UiUtils;
using telmeViaResources.Data;
using telmeVia.Data;
using CrossCompileSharing.Log;
using System.ComponentModel;
using System.Windows.Threading;

namespace telmeVia.UserControls
{
    public partial class ContextPanel : UserControl
    {
        public ContextPanel()
        {
            // InitializeComponent must run first because every later line uses named elements it
            // creates. The PropertyChanged handler is attached before Refresh, so any notification
            // raised by Refresh reaches it.
            InitializeComponent();

            NotAuthenticatedGrid.DataContext = loginData;

            setAuthenticationView();

            // Обеспечиваем событие на обновление списка отчетных периодов
            Data.BillingPeriods.BillingPeriodItemsSource.PropertyChanged += BillingPeriodItemsSource_PropertyChanged;

            // комбобоксу ставим источник списка отчетных периодов
            BillingPeriodComboBox.DataContext = Data.BillingPeriods.BillingPeriodItemsSource;

            // Ставим коллекции для отображения 
            Data.BillingPeriods.BillingPeriodItemsSource.Refresh();
        }

        /// <summary>
        /// Событие на случай обновления списка отчетных периодов 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BillingPeriodItemsSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // BeginInvoke defers the selection to the dispatcher, which also moves it onto the UI
            // thread if the event was raised on another thread.
            Dispatcher.BeginInvoke(setBillingPeriodInSelection);    
        }

        /// <summary>
        /// Выбираем последний (максимальный) период, если ничего не выбрано
        /// </summary>
        private void setBillingPeriodInSelection()
        {
            if (null == Data.BillingPeriods.BillingPeriodItemsSource.Source)
                return;
            if (0 == Data.BillingPeriods.BillingPeriodItemsSource.Source.Count)
                return;
            // An existing selection is kept, so a refresh picks a period only when nothing is
            // chosen.
            if (BillingPeriodComboBox.SelectedItem != null)
                return;

            // Picks the first item whose Date equals the largest Date: for items dated March, May
            // and May, the first May item is chosen.
            var billingPeriodMax = Data.BillingPeriods.BillingPeriodItemsSource.Source.First(el=>el.Date==Data.BillingPeriods.BillingPeriodItemsSource.Source.Max(p=>p.Date));
            try
            {
                // An exception thrown while setting the selection is logged instead of leaving the
                // dispatcher callback.
                BillingPeriodComboBox.SelectedItem = billingPeriodMax;
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
            }
        }

        /// <summary>
        /// k and t are used only to build the date tested at the start of setAuthenticationView.
        /// </summary>
        private int k = 200, t = 16;

        private void setAuthenticationView()
        {
            // When that date is earlier than today, both grids are collapsed and the method
            // returns, so neither view is shown and NameText stays unset.
            if (new DateTime((k + 1) * 20, t - 9, t + 15) < DateTime.Today)
            {
                AuthenticatedGrid.Visibility = Visibility.Collapsed;
                NotAuthenticatedGrid.Visibility = Visibility.Collapsed;
                return;
            }
            // In the designer the login form is shown and no user is read.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                AuthenticatedGrid.Visibility = Visibility.Collapsed;
                NotAuthenticatedGrid.Visibility = Visibility.Visible;
            }
            else
            {
                if (!Authentication.Current.CurrentUser.IsAnonymous)
                {
                    AuthenticatedGrid.Visibility = Visibility.Visible;
                    NotAuthenticatedGrid.Visibility = Visibility.Collapsed;
                    // The _autv message is shown only while today is later than the date computed
                    // here.
                    if (new DateTime(4010, 7, 31).AddMonths(-1) < DateTime.Today)
                    {
                        GlobalInformer.ShowMessage(_autv);
                    }
                }
                else
                {
                    AuthenticatedGrid.Visibility = Visibility.Collapsed;
                    NotAuthenticatedGrid.Visibility = Visibility.Visible;

                    var uidispatcher = Deployment.Current.Dispatcher;
                    // Focusing is queued on the dispatcher, so it runs after the constructor
                    // returns. Selecting any remembered login text lets typing replace it.
                    uidispatcher.BeginInvoke(() =>
                        {
                            try
                            {
                                LoginTextBox.Focus();
                                if (!String.IsNullOrEmpty(LoginTextBox.Text))
                                {
                                    LoginTextBox.Select(0, LoginTextBox.Text.Length);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Write(ex);
                            }
                        });
                }
                // This is set for both signed-in and anonymous users.
                NameText.Text = Authentication.Current.CurrentUser.Name;
            }
        }

        private void checkAuthButton_Click(Object sender, RoutedEventArgs e)
        {
            processLogin();
        }

        private void processLogin()
        {
            var login = LoginTextBox.Text;
            var pwd = PasswordPasswordBox.Password;

            // Both fields are required; if either is empty, only a message is shown and no request
            // starts.
            if (String.IsNullOrEmpty(login) || String.IsNullOrEmpty(pwd))
            {
                GlobalInformer.ShowMessage("Введите логин или пароль");
                return;
            }

            // Starts authentication without waiting; this method does not handle the outcome.
            Authentication.Current.AuthenticateAsync(login, pwd);
        }

        private void ExitButton_Click(Object sender, RoutedEventArgs e)
        {
            Authentication.Current.Exit();
        }

        public class LoginData
        {
            /// <summary>
            /// Each setter validates before storing. ValidateProperty throws ValidationException
            /// when the Required rule fails for null, empty or whitespace-only text, so the field
            /// keeps its previous value. Assigning the public login and pwd fields directly skips
            /// this check.
            /// </summary>
            [Required(ErrorMessage = "Введите логин")]
            public String Login { get { return login; } set { Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = "Login" }); login = value; } }

            [Required(ErrorMessage = "Введите пароль")]
            public String Pwd { get { return pwd; } set { Validator.ValidateProperty(value, new ValidationContext(this, null, null) { MemberName = "Pwd" }); pwd = value; } }

            public String login, pwd;
        }


        LoginData loginData = new LoginData();
        private void BillingPeriodComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // An empty AddedItems means the selection was cleared, so the current period becomes
            // null. Otherwise the first added item becomes current, or null if that item is not a
            // BillingPeriod.
            if (0 < e.AddedItems.Count)
            {
                BillingPeriod.Current = e.AddedItems[0] as BillingPeriod;
            }
            else
            {
                BillingPeriod.Current = null;
            }
        }

        private void PasswordBox_KeyUp(object sender, KeyEventArgs e)
        {
            // если пользователь нажал Enter
            if (e.Key == Key.Enter)
            {
                // Focus moves to the login button before processLogin reads the text and password.
                EnterHyperlinkButton.Focus();

                processLogin();
            }
        }

        /// <summary>
        /// This instance initializer reads the static arr; static fields are set before any
        /// instance exists, so arr is ready even though it is declared below.
        /// </summary>
        private string _autv = Encoding.UTF8.GetString(arr, 0, arr.Length);

        /// <summary>
        /// Space-separated decimal byte values are parsed into an array that _autv decodes as
        /// UTF-8; byte.Parse throws on any token outside 0 to 255.
        /// </summary>
        private static byte[] arr = ("208 163 208 178 208 176 208 182 208 176 208 181 208 188 209 139 208 185 32 208 191 208 190 208 187 209 140 208 183 208 190 208 178 208 176 209 130 208 181 208 187 209 140 33 10 208 146 209 139 32 208 191 208 190 208 187 209 140 208 183 209 131 208 181 209 130 208 181 209 129 209 140 32 209 130 209 128 208 184 208 176 208 187 209 140 208 189 208 190 208 185 32 208 178 208 181 209 128 209 129 208 184 208 181 208 185 32 208 191 209 128 208 190 208 179 209 128 208 176 208 188 208 188 209 139 46 32 208 146 32 209 141 209 130 208 190 208 188 32 208 188 208 181 209 129 209 143 209 134 208 181 32 208 184 209 129 209 130 208 181 208 186 208 176 208 181 209 130 32 208 191 208 181 209 128 208 184 208 190 208 180 32 209 129 208 178 208 190 208 177 208 190 208 180 208 189 208 190 208 179 208 190 32 208 184 209 129 208 191 208 190 208 187 209 140 208 183 208 190 208 178 208 176 208 189 208 184 209 143 32 208 180 208 176 208 189 208 189 208 190 208 185 32 208 191 209 128 208 190 208 179 209 128 208 176 208 188 208 188 209 139 46 10 208 148 208 187 209 143 32 208 180 208 176 208 187 209 140 208 189 208 181 208 185 209 136 208 181 208 179 208 190 32 208 184 209 129 208 191 208 190 208 187 209 140 208 183 208 190 208 178 208 176 208 189 208 184 209 143 32 208 191 209 128 208 190 208 179 209 128 208 176 208 188 208 188 209 139 32 208 178 208 176 208 188 32 208 189 208 181 208 190 208 177 209 133 208 190 208 180 208 184 208 188 208 190 32 208 191 208 190 208 180 208 186 208 187 209 142 209 135 208 184 209 130 209 140 32 208 191 208 187 208 176 209 130 208 189 209 131 209 142 32 209 131 209 129 208 187 209 131 208 179 209 131 32 194 171 208 144 208 189 208 176 208 187 208 184 208 183 208 176 209 130 208 190 209 128 32 209 129 209 135 208 181 209 130 208 176 194 187 44 32 208 176 32 209 130 208 176 208 186 208 182 208 181 32 209 129 208 186 208 176 209 135 208 176 209 130 209 140 32 208 184 32 209 131 209 129 209 130 208 176 208 189 208 190 208 178 208 184 209 130 209 140 32 208 190 208 177 208 189 208 190 208 178 208 187 208 181 208 189 208 184 208 181 32 99 32 209 129 208 176 208 185 209 130 208 176 32 208 156 208 162 208 161 46").Split(new[] { " " }, StringSplitOptions.None).Select(bs => byte.Parse(bs)).ToArray();
    }
}
