/*
 * A WCF endpoint for the detailed report. It takes the department or account group, the
 * subscriber, date and time ranges, the day-of-week and weekend filters, and the column map as
 * nullable or string arguments.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using BillAnalyserWebApp.Code.Data;
using CrossCompileSharing.Data;

namespace BillAnalyserWebApp
{
	[ServiceContract(Namespace = "eldaVoReportByDetailService")]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class ReportByDetailService
	{
		[OperationContract]
		public ServiceResult<ReportByEmp> GetReportByDetail(long? depGroupID, 
			string                             accGroupID,
			long?                              subsID,
			DateTime?                          startDate,
			DateTime?                          endDate,
			string                             startTime,
			string                             endTime,
			string                             dayOfWeek,
			bool?                              justWeekend,
			Dictionary<string, string>          listColumns)
		{
			// All arguments go to ReportByDetails.ReportByDetailGetting unchanged, so any
			// validation or defaulting of null values happens there.
			return ReportByDetails.ReportByDetailGetting(depGroupID, accGroupID, subsID, startDate, endDate, startTime, endTime, dayOfWeek, justWeekend, listColumns);
		}
	}
}
