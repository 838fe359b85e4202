/*
 * Plain record of a call with public fields for two numbers, call date, duration, type, zones,
 * service name, cost kept as a string, and factor_nds.
 */
using System;
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    [Obfuscation(Exclude = true)]
    public class DetailCallAttributesCsv
    {
        /// <summary>
        /// ID starts at -1 rather than 0, so a record whose ID was never assigned reads -1.
        /// </summary>
        private long _id = -1;

        public long ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string number_a;
        public DateTime date_call;
        public string dur;
        public string number_b;
        public string type_call;
        public string rouming_zone;
        public string international_zone;
        public string service_name;
        public string cost;
        public double factor_nds;
    }
}
