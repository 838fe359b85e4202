/*
 * Holds report data for one abonent and one period together with its per-phone entries, plus a
 * small type that pairs a period with its display name. The three totals are not stored. Each read
 * of Charge, Compensation or Retantion walks lists again and sums the matching per-phone value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.Data
{
    [Obfuscation(Exclude = true)]
    public class PeriodReport
    {
        public DateTime Period { get; set; }
        public string PeriodName { get; set; }
    }

    [Obfuscation(Exclude = true)]
    public class DataForPost
    {
        public long AbonentId { get; set; }
        public String Abonent { get; set; }
        public DateTime period { get; set; }
        public List<DataForPostByPhone> lists { get; set; }
        public Double Charge
        {
            get
            {
                // The sum starts at 0, so an empty list gives 0, while a null list throws
                // NullReferenceException at the foreach; for example, two phones charged 10.5 and
                // 4.5 give 15.0.
                double result = 0;
                foreach (var phone in lists)
                {
                    result = result + phone.Charges;
                }
                return result;
            }
        }

        public Double Compensation
        {
            get
            {
                // Summed the same way as Charge, using each phone's Compensation.
                Double result = 0;
                foreach (var phone in lists)
                {
                    result = result + phone.Compensation;
                }
                return result;
            }
        }

        public Double Retantion
        {
            get
            {
                // Summed the same way as Charge, using each phone's Retantion, which here is
                // numeric and not text as in Bill.
                Double result = 0;
                foreach (var phone in lists)
                {
                    result = result + phone.Retantion;
                }
                return result;
            }
        }
    }
}
