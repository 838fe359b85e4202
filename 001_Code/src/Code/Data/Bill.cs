/*
 * Carries one phone's bill summary row: the phone, abonent, bill and bill-charges ids, the charge
 * and compensation amounts, the retention text, and two boolean flags.
 */
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Счет по телефону (начисления, компенсация, удержание).
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class Bill
    {
        public string Phone { get; set; }
        public string Abonent { get; set; }
        public double? Charge { get; set; }
        public double? Compensated { get; set; }
        /// <summary>
        /// Retantion is carried as text, unlike the nullable numeric Charge and Compensated.
        /// </summary>
        public string Retantion { get; set; }
        public string BillNumber { get; set; }
        public string BillDate { get; set; }
        public long BillId { get; set; }
        public long PhoneId { get; set; }
        public long? AbonentId { get; set; }
        public long BillChargesId { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsVisibleCancel { get; set; }
    }
}
