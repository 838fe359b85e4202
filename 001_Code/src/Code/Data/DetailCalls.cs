/*
 * Keeps detail-call data in static fields: a call counter that starts at 0, three strings and a
 * list of DetailCallAttributes, with one copy shared by every caller in the application domain.
 */
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;
using System.Collections.Generic;

namespace BillAnalyserWebApp.Code.Data
{
    public static class DetailCalls
    {
        public static long _numberCallsForInsert = 0;
        public static string numberPhone;
        public static string tariff;
        public static string personalBill;
        public static List<DetailCallAttributes> _listDetailed = new List<DetailCallAttributes>();
    }
}
