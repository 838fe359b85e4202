/*
 * Shows the UI version at once and the database version after an asynchronous service call. Until
 * the reply arrives, it shows a waiting message; an error reply shows an error message instead.
 */
using System;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CrossCompileSharing.Data;
using CrossCompileSharing.UiStrings;
using telmeVia.SettingsService;

namespace telmeVia.UserControls
{
    public partial class AboutAnalyser : UserControl
    {
        public AboutAnalyser()
        {
            InitializeComponent();
            UiVersionTextBox.Text = string.Format(UiMessages.Версия_UI__, App.Version);
            ShowDbVersion(UiMessages.Подождите);

            var sd = new ServiceData<SettingsServiceClient, GetDbVersionCompletedEventArgs>();
            sd.ServiceInvokeAction = (settingService) => settingService.GetDbVersionAsync();
            sd.BusinessOkAction = (okArgs) => ShowDbVersion(okArgs.Result.DataOrNullOrDefValue);
            sd.BusinessErrorAction = (businessErrorArgs) =>
                {
                    ShowDbVersion(UiMessages.Ошибка_получения_номера_версии);
                    // Marks the business error as handled here, so the standard error display is
                    // suppressed.
                    businessErrorArgs.ShowBusinessErrorCanceled = true;
                };
            SettingsServiceClient.ProcessGetDbVersion(sd);
        }

        private void ShowDbVersion(string dbVersionMessage)
        {
            DbVersionTextBox.Text = string.Format(UiMessages.Версия_DB__, dbVersionMessage);                
        }
    }
}
