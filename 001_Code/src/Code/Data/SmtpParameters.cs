using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Параметры SMTP сервера для рассылки счетов.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class SmtpParameters
    {
        public string Host { get; set; }
        /// <summary>
        /// This is a plain settings holder with no checks, so Port may be zero or out of range.
        /// </summary>
        public int Port { get; set; }
        public string User { get; set; }
        public string Subject { get; set; }
    }
}
