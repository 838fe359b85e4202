/*
 * Links phones to an org unit through the stored procedure BA_PHONES_IAPI.cr_user_phone_link, and
 * lists the phones linked to an abonent. A null org unit passes a null abonent id instead.
 * UserPhoneLinkSet makes a single call on its own connection. UserPhoneLinksSet makes one call per
 * phone inside a transaction object supplied by the caller. UserPhoneLinksSetInTransaction opens
 * that transaction and commits it only when every call has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

using Oracle.DataAccess.Client;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;

namespace BillAnalyserWebApp.Code.Data
{
    public static class Phones
    {
        internal static ServiceResult<bool> UserPhoneLinkSet(Phone phone, OrgUnit orgUnit)
        {
            var command = new OracleCommand
            {
                CommandType = System.Data.CommandType.StoredProcedure,
                CommandText = "BA_PHONES_IAPI.cr_user_phone_link"
            };

            command.Parameters.Add("i_phone_id", phone.Id);
            command.Parameters.Add("i_abonent_id", orgUnit == null ? null : new long?(orgUnit.Id));
            // i_from_date is always passed as null.
            command.Parameters.Add("i_from_date", null);

            return OracleDbPull.ExecuteNonQuery(command, delegate (ServiceResult<bool> serviceResult) 
                { serviceResult.DataOrNullOrDefValue = true; });
        }

        internal static ServiceResult<bool> UserPhoneLinksSetInTransaction(List<Phone> phones, OrgUnit orgUnit)
        {
            // Commit is reached only when every link has succeeded. On the first failure the
            // method returns that result, and the transaction object is disposed without a call to
            // Commit.
            using (OracleDbPullInTransaction db = new OracleDbPullInTransaction())
            {
                var result = UserPhoneLinksSet(phones, orgUnit, db);
                if (!result.IsDone) return result;

                db.Commit();

                return new ServiceResult<bool> { DataOrNullOrDefValue = true };
            }
        }

        internal static ServiceResult<bool> UserPhoneLinksSet(List<Phone> phones, OrgUnit orgUnitOrNullForDelete, OracleDbPullInTransaction db)
        {
            // Stops at the first failed call and returns its result. An empty list makes no calls
            // and returns true.
            foreach (var phone in phones)
            {
                var command = new OracleCommand
                {
                    CommandType = System.Data.CommandType.StoredProcedure,
                    CommandText = "BA_PHONES_IAPI.cr_user_phone_link"
                };

                command.Parameters.Add("i_phone_id", phone.Id);
                command.Parameters.Add("i_abonent_id", orgUnitOrNullForDelete == null ? null : new long?(orgUnitOrNullForDelete.Id));
                command.Parameters.Add("i_from_date", null);

                // A null delegate is passed, so only IsDone is checked and the data is not set
                // here.
                var result = db.ExecuteNonQuery<bool>(command, null);
                if (!result.IsDone) return result;
            }

            return ServiceResult.GetTrueServiceResult();
        }

        internal static ServiceResult<List<Phone>> UserPhones(long idAbonent)
        {
            var sql = String.Format(@"SELECT B.ID, B.PHONE 
FROM V_BA_PHONES B 
WHERE B.ABONENT_ID = :idAbonent");

            OracleCommand command = new OracleCommand(sql);
            // The single parameter is bound by position.
            command.Parameters.Add("idAbonent", idAbonent);

            return OracleDbPull.GetDataTable<List<Phone>>(command, (resultDataTable, serviceResult) =>
            {
                var query = from row in resultDataTable.AsEnumerable()
                            select
                                new
                                {
                                    Id = row.Field<decimal>("ID"),
                                    Phone = row.Field<string>("PHONE")
                                };

                List<Phone> ml = new List<Phone>();
                foreach (var x in query)
                {
                    Phone m = new Phone
                                  {
                                      Id = Convert.ToInt64(x.Id),
                                      PhoneStr = x.Phone
                                  };
                    ml.Add(m);
                }

                serviceResult.DataOrNullOrDefValue = ml;
            });
        }
	}
}
