/*
 * Carries one service line of a bill for one phone, keyed by bill and phone ids.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Услуга счета.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class BillService
    {
        public string Name { get; set; }
        public double? Duration { get; set; }
        public string DurationUnit { get; set; }
        /// <summary>
        /// The sums are nullable, and the per-phone totals in DataForPostByPhone count a null sum
        /// as zero.
        /// </summary>
        public double? SumAdd { get; set; }
        public double? SumDed { get; set; }
        public double? SumComp { get; set; }
        public long BillId { get; set; }
        public long PhoneId { get; set; }
    }
}
