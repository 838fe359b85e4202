/*
 * WCF service with one operation that builds a group report. Every argument, including the column
 * map and the groupLevel flag, is passed unchanged to ReportByGroups.ReportByGroupGetting, and its
 * result is returned as is.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Activation;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.Data;

namespace BillAnalyserWebApp
{
	[ServiceContract(Namespace = "eldaVoReportByGroupService")]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class ReportByGroupService
	{
		[OperationContract]
		public ServiceResult<ReportByEmp> GetReportGroup(string accGroupID, Int64? depGroupID, Int64? serviceID, DateTime? startPeriod, DateTime? endPeriod, Dictionary<string, string> listColumn, Boolean groupLevel)
		{
			return ReportByGroups.ReportByGroupGetting(accGroupID, depGroupID, serviceID, startPeriod, endPeriod, listColumn, groupLevel);
		}	
	}
}
