/*
 * Holds a record as public fields: a period start date, ten string fields, a factor_nds double and
 * an integer ID. It has no behaviour, and callers fill and read the fields directly.
 */
using System;
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    [Obfuscation(Exclude = true)]
    public class DetailCallAttributes
    {
        public DateTime period_start_date;
        public string report_ds_i_d;
        public string report_ds_i_t;
        public string report_ds_i_n;
        public string report_ds_i_zp;
        public string report_ds_i_zv;
        public string report_ds_i_s;
        public string report_ds_i_du;
        public string report_ds_i_с;
        public string report_ds_i_dup;
        public string report_ds_i_f;
        public double factor_nds;
        public int ID;
    }
}
