/*
 * Carries one call-detail row as plain properties without behaviour: Cost and CostNotVat are
 * separate doubles that nothing here relates, Dur is kept as text rather than a time span, and
 * AbonentId may be null while PhoneId may not.
 */
using System;
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Звонок (строка детализации).
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class Call
    {
        public long Id { get; set; }
        public long PhoneId { get; set; }
        public DateTime CallDate { get; set; }
        public string PhoneB { get; set; }
        public string ServiceName { get; set; }
        public string ZonePS { get; set; }
        public string ZoneVTK { get; set; }
        public string Dur { get; set; }
        public double Cost { get; set; }
        public double CostNotVat { get; set; }
        public string Abonent { get; set; }
        public string AbonentPhone { get; set; }
        public long? AbonentId { get; set; }
    }
}
