/*
 * Reports one subscriber's mailing outcome: the subscriber, the address used, a result message and
 * a Terminated flag.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Результат отправки письма абоненту.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class PostResult
    {
        public string Abonent { get; set; }
        public string Email { get; set; }
        public string OperationResultMessage { get; set; }
        public bool Terminated { get; set; }
    }
}
