/*
 * Holds upload state in static fields shared across the application domain: the current bill, a
 * replace flag that starts false and a list of ListServicesInfo.
 */
using BillAnalyserWebApp.Code;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;
using System.Collections.Generic;

namespace BillAnalyserWebApp.Code.Data
{
    public static class UploadServices
    {
        public static BillInfoAttributes _currentBill;
        public static bool _replaceService = false;
        public static List<ListServicesInfo> _listServices = new List<ListServicesInfo>();
    }
}
