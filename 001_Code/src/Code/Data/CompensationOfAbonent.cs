/*
 * Describes one subscriber, a group or a phone, as passed in parts for the limit calculation, with
 * its link to a compensation and a processed flag.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Абонент (группа или телефон) и его привязка к компенсации.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class CompensationOfAbonent
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public long? PhoneId { get; set; }
        public long? GroupId { get; set; }
        public bool IsGroup { get; set; }
        public long? CompensationId { get; set; }
        public long? CompensaionPhoneId { get; set; }
        public bool IsComp { get; set; }
        public bool IsProcessed { get; set; }
    }
}
