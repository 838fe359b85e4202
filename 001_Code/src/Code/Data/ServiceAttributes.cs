/*
 * Carries one service record as six public string fields, report_tp_n to report_tp_od_a. The
 * parameterless constructor lets the object be created empty and filled field by field.
 */
using CrossCompileSharing.Data;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Атрибуты записи услуги
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public class ServiceAttributes
    {
        public string report_tp_n;
        public string report_tp_c;
        public string report_tp_awt;
        public string report_tp_a;
        public string report_tp_od_awt;
        public string report_tp_od_a;

        public ServiceAttributes() { }
    }
}
