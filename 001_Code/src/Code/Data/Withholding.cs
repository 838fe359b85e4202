/*
 * Holds one tree node, a group or a subscriber linked by ParentId, with its code and a nullable
 * decimal withholding amount.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Удержание из зарплаты абонента за период.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class Withholding
    {
        public long Id { get; set; }
        public long? ParentId { get; set; }
        public string Name { get; set; }
        public string Code1C { get; set; }
        public decimal? WithholdingAmmount { get; set; }
        public bool IsGroup { get; set; }
    }
}
