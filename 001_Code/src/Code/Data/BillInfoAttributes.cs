/*
 * Holds the attributes of one bill: two report dates, two report strings, an import key and an ID
 * that starts at -1.
 */
using System;

namespace BillAnalyserWebApp.Code.Data
{
    [System.Reflection.Obfuscation(Exclude = true)]
    public class BillInfoAttributes
    {
        public DateTime ReportBSd { get; set; }
        public DateTime ReportBEd { get; set; }
        public string ReportBBn { get; set; }
        public string ReportBAn { get; set; }
        public long ImportKey { get; set; }
        private long _id = -1;
        public BillInfoAttributes() { }
        /// <summary>
        /// The copy constructor copies the ID and the four Report properties from another instance,
        /// while ImportKey keeps its default of 0.
        /// </summary>
        public BillInfoAttributes(BillInfoAttributes from)
        {
            _id = from._id;
            ReportBAn = from.ReportBAn;
            ReportBBn = from.ReportBBn;
            ReportBEd = from.ReportBEd;
            ReportBSd = from.ReportBSd;
        }
        public long ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
    }
}
