/*
 * Holds one phone number with its id and tariff; OrgUnit keeps a list of these.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Телефонный номер.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class Phone
    {
        public long Id { get; set; }
        public string PhoneStr { get; set; }
        public string Tarif { get; set; }
    }
}
