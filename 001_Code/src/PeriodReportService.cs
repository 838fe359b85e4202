/*
 * Exposes the reporting-period list as a WCF operation that can run with ASP.NET compatibility.
 * The call passes straight to PeriodReports.PeriodsGettingReport and returns its ServiceResult
 * unchanged, errors included.
 */
namespace BillAnalyserWebApp
{
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Activation;

    using CrossCompileSharing.Data;

    using BillAnalyserWebApp.Code.Data;
    using BillAnalyserWebApp.Code.EldaVo.DB;

    /// <summary>
    /// Cервис предоставления данных об отчетном периоде
    /// </summary>
    [ServiceContract(Namespace = "eldaVoPeriodReportService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class PeriodReportService
    {
        [OperationContract]
        public ServiceResult<List<Code.Data.PeriodReport>> GetPeriodsReport()
        {
            return Code.Data.PeriodReports.PeriodsGettingReport();
        }
    }
}
