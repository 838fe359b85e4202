/*
 * Exposes a WCF operation for the general report. It forwards the optional period bounds and the
 * column dictionary unchanged to ReportGenerals.ReportGeneralGetting and returns that
 * ServiceResult.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;
using BillAnalyserWebApp.Code.Data;
using telmeViaResources.Data;
using Oracle.DataAccess.Client;
using BillAnalyserWebApp.Code.EldaVo.DB;

namespace BillAnalyserWebApp
{
    [ServiceContract(Namespace = "eldaVoReportGeneralService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ReportGeneralService
    {
        /// <summary>
        /// Either period bound may be null; ReportGeneralGetting decides how a missing bound is
        /// treated.
        /// </summary>
        [OperationContract]
        public ServiceResult<ReportByEmp> GetReportGeneral(DateTime? startPeriod, DateTime? endPeriod, Dictionary<string, string> listColumns)
        {       
            return BillAnalyserWebApp.Code.Data.ReportGenerals.ReportGeneralGetting(startPeriod, endPeriod, listColumns);
        }      
    }
}
