/*
 * Exposes aggregated services and their units as WCF operations under the contract namespace
 * eldaVoAggService. Each operation is a one-line pass-through to a static method in
 * Code.Data.AggServices or Code.Data.AggUnits and returns that method's ServiceResult unchanged.
 * Database access, validation and error reporting therefore happen in those methods, not here.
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
    /// Allowed mode lets the service run with or without ASP.NET compatibility, depending on how
    /// the host is configured.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Namespace = "eldaVoAggService")]
    public class AggServicesService
    {
        [OperationContract]
        public ServiceResult<List<AggService>> GetAggServices()
        {
            return Code.Data.AggServices.AggServicesGet();
        }

        /// <summary>
        /// service used to get aggregated service
        /// </summary>
        [OperationContract]
        public ServiceResult<AggService> GetAggService(Int64 id)
        {
            return Code.Data.AggServices.GetService(id);
        }

        [OperationContract]
        public ServiceResult<List<AggUnit>> GetAggUnits()
        {
            return Code.Data.AggUnits.AggUnitsGet(); 
        }

        /// <summary>
        /// The whole move_info array goes to set_service_agg in one call, without a null check or
        /// splitting.
        /// </summary>
        [OperationContract]
        public ServiceResult<bool> SetServiceAgg(ServiceMoveInfo[] move_info)
        {
            return Code.Data.AggServices.set_service_agg(move_info);
        }

        [OperationContract]
        public ServiceResult<bool> update_agg(Int64 i_service_agg_id, Int64 i_unit_id, string i_name, string i_mask, string i_dsc)
        {
            return Code.Data.AggServices.update_agg(i_service_agg_id, i_unit_id, i_name, i_mask, i_dsc);
        }

        [OperationContract]
        public ServiceResult<bool> delete_agg(Int64 i_service_agg_id)
        {
            return Code.Data.AggServices.delete_agg(i_service_agg_id);
        }

        /// <summary>
        /// Unlike update_agg, insertion takes no aggregate id and returns an Int64 result instead
        /// of a bool.
        /// </summary>
        [OperationContract]
        public ServiceResult<Int64> insert_agg(Int64 i_unit_id, string i_name, string i_mask, string i_dsc)
        {
            return Code.Data.AggServices.InsertAgg(i_unit_id, i_name, i_mask, i_dsc);
        }
    }
}
