/*
 * Exposes a WCF operation that returns the subscriber report for a department group, an account
 * group and a filter, passing the arguments unchanged to
 * SubscriberReports.SubscribersGettingReport. The service may run with ASP.NET compatibility but
 * does not require it.
 */
using CrossCompileSharing;
using CrossCompileSharing.Data;
using System.Collections.Generic;
using BillAnalyserWebApp.Code.EldaVo.DB.Oracle;
using BillAnalyserWebApp.Code.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace BillAnalyserWebApp
{
    [ServiceContract(Namespace = "eldaVoSubscriberReportService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class SubscriberReportService
    {
        [OperationContract]
        public ServiceResult<List<SubscriberReport>> GetSubscribersReport(long? depGroupID, string accGroupID, string filter)
        {
            return SubscriberReports.SubscribersGettingReport(depGroupID, accGroupID, filter);
        }
    }
}
