using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Данные письма абоненту по одному телефону: звонки и услуги, итоги по услугам.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class DataForPostByPhone
    {
        public long phoneId { get; set; }
        public String Phone { get; set; }
        public List<Call> listCalls { get; set; }
        public List<BillService> listServices { get; set; }

        /// <summary>
        /// Начислено (сумма начислений по услугам).
        /// </summary>
        public Double Charges
        {
            // A null service list gives 0, and a missing amount counts as 0. For example, SumAdd
            // values of 10, null and 5 sum to 15.
            get { return listServices == null ? 0 : listServices.Sum(service => service.SumAdd ?? 0); }
        }

        /// <summary>
        /// Компенсировано (сумма компенсаций по услугам).
        /// </summary>
        public Double Compensation
        {
            get { return listServices == null ? 0 : listServices.Sum(service => service.SumComp ?? 0); }
        }

        /// <summary>
        /// Удержано (сумма удержаний по услугам).
        /// </summary>
        public Double Retantion
        {
            get { return listServices == null ? 0 : listServices.Sum(service => service.SumDed ?? 0); }
        }
    }
}
