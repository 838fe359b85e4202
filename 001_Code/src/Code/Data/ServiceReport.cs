/*
 * A bare id-and-name pair with settable properties and no behaviour.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Услуга для отчетов.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class ServiceReport
    {
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
