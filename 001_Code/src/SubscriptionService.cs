/*
 * WCF service that returns org units together with unused phones. It also forwards org-unit,
 * compensation and phone-link changes to the static OrgUnits, Compensations and Phones classes.
 * GetSubscriptionData combines two lookups and stops at the first one that fails, passing that
 * result on as a business error. OrgUnitUpdate is the only operation here that opens a transaction
 * itself, and it commits only when the update succeeds.
 */
using BillAnalyserWebApp.Code.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace BillAnalyserWebApp
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Namespace = "eldaVoServices")]
    public class SubscriptionService
    {
        [OperationContract]
        public ServiceResult<SubscriptionsData> GetSubscriptionData()
        {
            var serviceResult = new ServiceResult<SubscriptionsData>();

            // Org units are loaded first. If that load fails, its result is added to the business
            // errors, the phone query never runs, and the data stays at its default.
            var orgUnitsResult = OrgUnits.OrgUnitsGet();
            if (!orgUnitsResult.IsDone)
            {
                serviceResult.BusinessErrorNotNulled.Add(orgUnitsResult);
                return serviceResult;
            }

            var notUsedPhoneResult = GetNotUsedPhones();
            if (!notUsedPhoneResult.IsDone)
            {
                serviceResult.BusinessErrorNotNulled.Add(notUsedPhoneResult);
                return serviceResult;
            }

            // Both lists are filled only when both lookups have succeeded.
            serviceResult.DataOrNullOrDefValue = new SubscriptionsData()
            {
                OrgUnits = orgUnitsResult.DataOrNullOrDefValue,
                NotUsedPhones = notUsedPhoneResult.DataOrNullOrDefValue,
            };

            return serviceResult;
        }
        private static ServiceResult<List<Phone>> GetNotUsedPhones()
        {
            // Reads the view V_BA_PHONES_UNUSED, sorted by the phone number text.
            var cmd = new OracleCommand(@"
SELECT ID, PHONE, TARIF FROM V_BA_PHONES_UNUSED ORDER BY PHONE
");
            return OracleDbPull.GetDataTable<List<Phone>>(cmd, (resultDataTable, serviceResult) =>
            {
                // ID arrives as a decimal and is narrowed to long. Field<decimal> throws if ID is
                // NULL, while a NULL PHONE or TARIF becomes a null string.
                serviceResult.DataOrNullOrDefValue = resultDataTable.AsEnumerable().Select(row => new Phone()
                {
                    Id = (long)row.Field<decimal>("ID"),
                    PhoneStr = row.Field<string>("PHONE"),
                    Tarif = row.Field<string>("TARIF"),
                }).ToList();
            });
        }

        [OperationContract]
        public ServiceResult<bool> OrgUnitUpdate(OrgUnit orgUnit)
        {
            ServiceResult<bool> result;

            // Commit is called only when the update reports IsDone. Otherwise the transaction
            // object is disposed without Commit.
            using (var db = new OracleDbPullInTransaction())
            {
                result = OrgUnits.OrgUnitUpdate(orgUnit, db);

                if (result.IsDone)
                {
                    db.Commit();
                }
            }

            return result;
        }

        [OperationContract]
        public ServiceResult<OrgUnit> OrgUnitCreate(OrgUnit orgUnit)
        {
            return OrgUnits.OrgUnitCreate(orgUnit);
        }

        [OperationContract]
        public ServiceResult<bool> OrgUnitDelete(IEnumerable<OrgUnit> orgUnit)
        {
            return OrgUnits.OrgUnitDelete(orgUnit);
        }

        [OperationContract]
        public ServiceResult<bool> OrgUnitAddToChilds(IEnumerable<OrgUnit> childOrgUnits, OrgUnit parentOrgUnit)
        {
            return OrgUnits.OrgUnitAddToChilds(childOrgUnits, parentOrgUnit);
        }

        [OperationContract]
        public ServiceResult<List<Compensation>> CompensationsGet(long phoneId)
        {
            return Compensations.CompensationsGet(phoneId);
        }

        [OperationContract]
        public ServiceResult<bool> CompensationsRemove(Compensation compensation)
        {
            // Only PhoneCompsId of the passed compensation is used, and a null compensation throws
            // NullReferenceException before any call.
            return Compensations.TrmPhoneComps(compensation.PhoneCompsId);
        }

        [OperationContract]
        public ServiceResult<bool> UserPhoneLinkSet(Phone phone, OrgUnit orgUnit)
        {
            return Phones.UserPhoneLinkSet(phone, orgUnit);
        }

        [OperationContract]
        public ServiceResult<bool> UserPhoneLinksSet(List<Phone> phones, OrgUnit orgUnit)
        {
            // The list variant goes to Phones.UserPhoneLinksSetInTransaction, while the
            // single-phone operation goes to UserPhoneLinkSet.
            return Phones.UserPhoneLinksSetInTransaction(phones, orgUnit);
        }


        /// <summary>
        /// The data returned by GetSubscriptionData: the org units plus the phones read from
        /// V_BA_PHONES_UNUSED.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        public class SubscriptionsData
        {
            public List<OrgUnit> OrgUnits { get; set; }
            public List<Phone> NotUsedPhones { get; set; }
        }
    }
}
