/*
 * Describes one node of the organisation tree, a subscriber or a group, linked to its parent by
 * ParentId and carrying its phones, login data and four free parameters.
 */
using System.Collections.Generic;
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Организационная единица: абонент (сотрудник) или группа, с телефонами.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class OrgUnit
    {
        /// <summary>
        /// Phones starts as an empty list, so a new unit can take phones without a null check,
        /// though the setter can still assign null.
        /// </summary>
        public OrgUnit()
        {
            Phones = new List<Phone>();
        }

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
        public string Password { get; set; }
        public string CostCenter { get; set; }
        public string ArbitraryParameter1 { get; set; }
        public string ArbitraryParameter2 { get; set; }
        public string ArbitraryParameter3 { get; set; }
        public string ArbitraryParameter4 { get; set; }
        public List<Phone> Phones { get; set; }
    }
}
