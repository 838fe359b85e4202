/*
 * Exposes a WCF service operation that returns the account-group report by passing the call
 * straight to AccGroupReports.GroupsGettingReport, which supplies both the data and any errors.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.Data;

namespace BillAnalyserWebApp
{
	[ServiceContract(Namespace = "eldaVoAccGroupReportService")]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class AccGroupReportService
	{
		[OperationContract]
		public ServiceResult<List<GroupReport>> GetAccGroupsReport()
		{
			return AccGroupReports.GroupsGettingReport();
		}
	}
}
