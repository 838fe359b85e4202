/*
 * A WCF service whose single operation writes a fixed test entry to the log and returns a true
 * result, which is useful for checking that logging is set up.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using CrossCompileSharing.Data;
using CrossCompileSharing.Log;


namespace BillAnalyserWebApp
{
	[ServiceContract(Namespace = "eldaVoServices")]
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	public class MainService
	{
		[OperationContract]
		public ServiceResult<bool> TestLog()
		{
			Logger.Write("Тестовая запись в лог.");

			return ServiceResult.GetTrueServiceResult();
		}
	}
}
