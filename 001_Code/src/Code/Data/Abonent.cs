/*
 * Holds one subscriber or subscriber-group record as plain settable properties with no behaviour,
 * so nothing here keeps ParentId, IsGroup and HasChild consistent with each other, and the
 * nullable fields may stay null.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Абонент (сотрудник) или группа абонентов.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class Abonent
    {
        public long Id { get; set; }
        public long? ParentId { get; set; }
        public string Name { get; set; }
        public bool IsGroup { get; set; }
        public string Email { get; set; }
        public string Appointment { get; set; }
        public int? RoleId { get; set; }
        public int? ExportType { get; set; }
        public string Code1C { get; set; }
        public string Login { get; set; }
        public short Checked { get; set; }
        public bool? HasChild { get; set; }
    }
}
