using System;

namespace telmeVia
{
    public static class ServiceUtils
    {
        /// <summary>
        /// Адрес корня сайта (к нему добавляется имя .svc): в Silverlight - по месту загрузки xap (ClientBin/..),
        /// вне Silverlight задается (по умолчанию - http://127.0.0.1:8080/).
        /// </summary>
        public static string RootRelativeAppUrl
        {
            get { return _rootRelativeAppUrl; }
            set { _rootRelativeAppUrl = value; }
        }

#if SILVERLIGHT
        private static string _rootRelativeAppUrl = new Uri(System.Windows.Application.Current.Host.Source, "../").ToString();
#else
        private static string _rootRelativeAppUrl = "http://127.0.0.1:8080/";
#endif
    }
}
