/*
 * Exposes subscriber data as a WCF service under the eldaVoAbonentsService contract namespace.
 * Each operation passes its call straight to a static method of Code.Data.Abonents or
 * Code.Data.Phones and returns that ServiceResult unchanged. The service itself holds no state and
 * adds no checks.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.Data;

namespace BillAnalyserWebApp
{
    [ServiceContractAttribute(Namespace = "eldaVoAbonentsService")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class AbonentsService
    {
        /// <summary>
        /// Returns the subscriber list exactly as Abonents.AbonentsGet builds it, with no filtering
        /// in this layer.
        /// </summary>
        [OperationContractAttribute]
        public ServiceResult<List<Abonent>> GetAbonents()
        {
            return Code.Data.Abonents.AbonentsGet();
        }

        /// <summary>
        /// Группы абонентов
        /// </summary>
        [OperationContractAttribute]
        public ServiceResult<List<Abonent>> GetAbonentGroups()
        {
            return Code.Data.Abonents.AbonentGroupsGet();
        }

        /// <summary>
        /// Группы абонентов с компенсацией
        /// </summary>
        [OperationContractAttribute]
        public ServiceResult<List<Abonent>> GetAbonentGroupsWithCompensation(long idCompensation)
        {
            return Code.Data.Abonents.AbonentGroupsGetWithCompensation(idCompensation);
        }

        /// <summary>
        /// Все телефоны абонента
        /// </summary>
        [OperationContractAttribute]
        public ServiceResult<List<Phone>> GetPhonesByAbonent(long idAbonent)
        {
            // idAbonent is passed through unchecked, so Phones.UserPhones decides what an unknown
            // id yields.
            return Code.Data.Phones.UserPhones(idAbonent);
        }

    } // !class AbonentsService
}
