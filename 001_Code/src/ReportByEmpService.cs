/*
 * Exposes two WCF operations, a report by service and a report by employee, that pass their
 * arguments unchanged to static data methods and return their ServiceResult<ReportByEmp>.
 */
using System;
using System.Collections.Generic;
using BillAnalyserWebApp.Code.Data;
using CrossCompileSharing.Data;

namespace BillAnalyserWebApp
{
    /// <summary>
    /// Allowed lets the service run under ASP.NET compatibility mode when the host enables it,
    /// without requiring it. Both contracts share one namespace.
    /// </summary>
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [System.ServiceModel.ServiceContract(Namespace = "eldaVoReportByEmpService")]
    public class ReportByServiceService
    {
        /// <summary>
        /// Веб-служба получения отчета по услугам.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<ReportByEmp> GetReportByService(long? depGroupID, string accGroupID, long? subsID, long? serviceID, DateTime? startPeriod, DateTime? endPeriod, Dictionary<string, string> listColumns)
        {
            // The service report reuses ReportByEmp as its result type.
            return Code.Data.ReportByServices.ReportByServiceGetting(depGroupID, accGroupID, subsID, serviceID, startPeriod, endPeriod, listColumns);
        }
    }

    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    [System.ServiceModel.ServiceContract(Namespace = "eldaVoReportByEmpService")]
    public class ReportByEmpService
    {
        /// <summary>
        /// Веб-служба получения отчета по сотрудникам.
        /// </summary>
        [System.ServiceModel.OperationContract]
        public ServiceResult<ReportByEmp> GetReportByEmp(long? depGroupID, string accGroupID, long? subsID, long? serviceID, DateTime? startPeriod, DateTime? endPeriod, Dictionary<string, string> listColumns)
        {
            // listColumns is passed by reference, so its "dur" entry may be removed when serviceID
            // is null.
            return Code.Data.ReportByEmps.ReportByEmpGetting(depGroupID, accGroupID, subsID, serviceID, startPeriod, endPeriod, listColumns);
        }
    }
}
