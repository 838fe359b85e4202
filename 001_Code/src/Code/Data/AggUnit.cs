using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Единица измерения агрегата услуг.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class AggUnit
    {
        /// <summary>
        /// Read from a NUMBER column as decimal and cast to long.
        /// </summary>
        public long Id { get; set; }
        public string Name { get; set; }
    }
}
