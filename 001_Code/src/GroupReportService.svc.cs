/*
 * Exposes a WCF operation that returns the subscriber group list. It delegates to
 * GroupReports.GroupsGettingReport, which runs the query and packs rows or errors into a
 * ServiceResult.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;
using BillAnalyserWebApp.Code.Data;
using Oracle.DataAccess.Client;
using telmeViaResources.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;

namespace BillAnalyserWebApp
{
	    [ServiceContract(Namespace = "eldaVoGroupReportService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class GroupReportService
    {
        [OperationContract]
        public ServiceResult<List<GroupReport>> GetGroupsReport()
        {
            return Code.Data.GroupReports.GroupsGettingReport();
        }
    }
}
