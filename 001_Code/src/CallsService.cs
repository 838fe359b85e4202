/*
 * WCF service with a single operation that returns the list of calls. It hands every argument
 * unchanged to Calls.CallGet. The abonent id may be null.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.Data;
using System.ServiceModel.Activation;

namespace BillAnalyserWebApp
{
    /// <summary>
    /// The AspNetCompatibility attribute set to Allowed lets the service run inside the ASP.NET
    /// pipeline when the host turns that mode on.
    /// </summary>
    [ServiceContract(Namespace = "eldaVoCallService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]

    public class CallsService
    {
        [OperationContract]
        public ServiceResult<List<Call>> GetCalls(DateTime? period, string filter, Calls.FilterBy filterBy, string phoneBFilter, Calls.ViewModFor viewModFor, Int64? abonentid)
        {
            return Calls.CallGet(period, filter, filterBy, phoneBFilter, viewModFor, abonentid);
        }
    }
}
