/*
 * Publishes the report service list as a WCF operation under the eldaVoServiceReportService
 * namespace. GetServicesReport forwards to ServiceReports.ServicesGettingReport and returns its
 * ServiceResult unchanged.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using system = System;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.Data;

namespace BillAnalyserWebApp
{
    [ServiceContractAttribute(Namespace = "eldaVoServiceReportService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ServiceReportService
    {
        [OperationContractAttribute]
        public ServiceResult<List<Code.Data.ServiceReport>> GetServicesReport()
        {
            return BillAnalyserWebApp.Code.Data.ServiceReports.ServicesGettingReport();
        }

    } // !class ServiceReportService
}
