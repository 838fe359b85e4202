/*
 * Reads, updates, creates, deletes and re-parents organisational units stored in Oracle, using a
 * view query for reads and `BA_ABONENTS_IAPI` stored procedures for writes. `OrgUnitsGet` flattens
 * a unit-to-phone outer join into one `OrgUnit` per id, each carrying its sorted phones, and
 * returns them in tree-friendly order. `OrgUnitUpdate` does not open or commit a transaction
 * itself; it runs inside one the caller owns. `OrgUnitAddToChilds` uses it that way and commits
 * only after every child has been updated. `OrgUnitDelete` likewise removes each unit's phone
 * links and then the unit inside one transaction, committing only when all steps succeed.
 */
using System.Collections.Generic;
using System.Data;
using Oracle.DataAccess.Client;
using CrossCompileSharing.Data;
using System.Linq;
using CrossCompileSharing.Log;
using BillAnalyserWebApp.Code.EldaVo.DB;

namespace BillAnalyserWebApp.Code.Data
{
    public static class OrgUnits
    {
        /// <summary>
        /// Builds the full list of units with their phones. The mapping and ordering run inside the
        /// callback that `OracleDbPull.GetDataTable` invokes with the fetched table, and the list
        /// is stored in the result that callback receives.
        /// </summary>
        internal static ServiceResult<List<OrgUnit>> OrgUnitsGet()
        {
            // The `(+)` on the phone side is Oracle's outer-join syntax. A unit with no phones
            // still yields one row, with `PHONE_ID`, `PHONE` and `TARIF` null, so every unit in
            // the view reaches the result.
            var comGetRoles = new OracleCommand("\r\nSELECT\r\n  A.ID\r\n, A.ABONENT_ID\r\n, A.NAME\r\n, A.IS_GROUP\r\n, A.EMAIL\r\n, A.POST\r\n, A.ROLES_ID\r\n, A.EXPORT_TYPE\r\n-- здесь ошибка во вьюхе V_BA_ABONENTS, т.к. в имени A.CODE_1С на конце русская буква С\r\n, A.CODE_1C\r\n, A.LOGIN\r\n\r\n, P.ID AS PHONE_ID\r\n, P.PHONE\r\n, P.TARIF\r\n\r\n, A.VIRTUAL_GROUP\r\n\r\n, A.ADD_FIELD1\r\n, A.ADD_FIELD2\r\n, A.ADD_FIELD3\r\n, A.ADD_FIELD4\r\n\r\nFROM\r\n  V_BA_ABONENTS A\r\n, V_BA_PHONES P\r\nWHERE\r\n  A.ID = P.ABONENT_ID (+)\r\n");
            return OracleDbPull.GetDataTable(comGetRoles, delegate (DataTable resultDataTable, ServiceResult<List<OrgUnit>> serviceResult)
            {

                // Oracle NUMBER columns arrive as decimal and are narrowed to long or int.
                // `IS_GROUP` is a short where only the value 1 means a group. Nullable casts keep
                // a missing parent, role, export type or phone as null.
                var dataQuery = from t in resultDataTable.AsEnumerable()
                                select new { Id = (long)t.Field<decimal>("ID"), ParentId = (long?)t.Field<decimal?>("ABONENT_ID"), Name = t.Field<string>("NAME"), IsGroup = t.Field<short>("IS_GROUP") == 1, Email = t.Field<string>("EMAIL"), Appointment = t.Field<string>("POST"), RoleId = (int?)t.Field<decimal?>("ROLES_ID"), ExportType = (int?)t.Field<short?>("EXPORT_TYPE"), Code1C = t.Field<string>("CODE_1C"), Login = t.Field<string>("LOGIN"), PhoneId = (long?)t.Field<decimal?>("PHONE_ID"), Phone = t.Field<string>("PHONE"), PhoneTarif = t.Field<string>("TARIF"), CostCenter = t.Field<string>("VIRTUAL_GROUP"), ArbitraryParameter1 = t.Field<string>("ADD_FIELD1"), ArbitraryParameter2 = t.Field<string>("ADD_FIELD2"), ArbitraryParameter3 = t.Field<string>("ADD_FIELD3"), ArbitraryParameter4 = t.Field<string>("ADD_FIELD4") };

                // The result is materialised once so the anonymous rows are enumerated a single
                // time while building the dictionary.
                var finalageQuery = dataQuery.ToList();

                // Keyed by unit id because the join repeats a unit once per phone.
                var orgUnits = new Dictionary<long, OrgUnit>();

                foreach (var t in finalageQuery)
                {
                    // Only the first row seen for an id creates the unit; later rows for the same
                    // id contribute only their phone. For example, unit 5 with phones A and B
                    // gives two rows but one `OrgUnit` with two entries in `Phones`.
                    if (!orgUnits.ContainsKey(t.Id))
                    {
                        orgUnits.Add(t.Id, new OrgUnit
                        {
                            Id = t.Id,
                            ParentId = t.ParentId,
                            Name = t.Name,
                            IsGroup = t.IsGroup,
                            Email = t.Email,
                            Appointment = t.Appointment,
                            RoleId = t.RoleId,
                            ExportType = t.ExportType,
                            Code1C = t.Code1C,
                            Login = t.Login,
                            CostCenter = t.CostCenter,
                            ArbitraryParameter1 = t.ArbitraryParameter1,
                            ArbitraryParameter2 = t.ArbitraryParameter2,
                            ArbitraryParameter3 = t.ArbitraryParameter3,
                            ArbitraryParameter4 = t.ArbitraryParameter4
                        });
                    }
                    // A null `PHONE_ID` marks the outer-join row of a unit without phones, so
                    // nothing is added for it.
                    if (t.PhoneId != null)
                    {
                        orgUnits[t.Id].Phones.Add(
                            new Phone
                            {
                                Id = t.PhoneId.Value,
                                PhoneStr = t.Phone,
                                Tarif = t.PhoneTarif
                            });
                    }
                }

                // The `let` sorts each unit's phones by number text. The `select` assigns that
                // sorted list back to `el.Phones` as a side effect, so it only takes place when
                // the query is enumerated by the `ToList` below.
                var queryOrgUnits = from el in orgUnits.Values
                                    let ph =
                                    from p in el.Phones
                                    orderby p.PhoneStr
                                    select p
                                    select new
                                    {
                                        // The unit object itself is carried forward so the next
                                        // ordering can sort on its fields.
                                        el,
                                        Phones = el.Phones = ph.ToList()
                                    };

                // Sorts by parent id first; with nullable keys a null parent sorts before any
                // value, so root units come first. Within one parent, `!IsGroup` puts groups
                // (false) before plain users (true), then names alphabetically. For example,
                // parent 3 with user "Ann" and group "Sales" yields "Sales", then "Ann".
                var queryOrgOrdered = from d in queryOrgUnits
                                      orderby d.el.ParentId, !d.el.IsGroup, d.el.Name
                                      select d.el;

                // Enumerating here both fixes the final order and performs the phone-list
                // reassignment from the earlier query.
                var listOrgUnits = queryOrgOrdered.ToList();

                serviceResult.DataOrNullOrDefValue = listOrgUnits;

            });
        }

        /// <summary>
        /// Обновить организационную единицу
        /// </summary>
        internal static ServiceResult<bool> OrgUnitUpdate(OrgUnit orgUnit, OracleDbPullInTransaction dbInTransaction)
        {
            // Runs on the caller's transaction object, so nothing here commits; a failure is
            // returned and the caller decides what happens to the transaction.
            OracleCommand comUpdOrgUnit = new OracleCommand()
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "BA_ABONENTS_IAPI.upd_abonent"
            };

            // ODP.NET binds parameters by position unless told otherwise, so the order of these
            // `Add` calls must match the procedure's argument list. Passport, address and
            // from-date are always sent as null.
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_id", OracleDbType.Decimal, orgUnit.Id, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_abonent_id", OracleDbType.Decimal, orgUnit.ParentId, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_name", OracleDbType.Varchar2, orgUnit.Name, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_is_group", OracleDbType.Int32, orgUnit.IsGroup, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_roles_id", OracleDbType.Int32, orgUnit.RoleId, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_post", OracleDbType.Varchar2, orgUnit.Appointment, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_email", OracleDbType.Varchar2, orgUnit.Email, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_pass_num", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_pass_date", OracleDbType.Date, null, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_pass_who", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_address", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_code_с1", OracleDbType.Varchar2, orgUnit.Code1C, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_export_type", OracleDbType.Int32, orgUnit.ExportType, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_login", OracleDbType.Varchar2, orgUnit.Login, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_from_date", OracleDbType.Date, null, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_virtual_group", OracleDbType.Varchar2, orgUnit.CostCenter, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_add_field1", OracleDbType.Varchar2, orgUnit.ArbitraryParameter1, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_add_field2", OracleDbType.Varchar2, orgUnit.ArbitraryParameter2, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_add_field3", OracleDbType.Varchar2, orgUnit.ArbitraryParameter3, ParameterDirection.Input));
            comUpdOrgUnit.Parameters.Add(
                new OracleParameter("i_add_field4", OracleDbType.Varchar2, orgUnit.ArbitraryParameter4, ParameterDirection.Input));

            // If the update fails, the password step is skipped and the failed result is returned
            // as is.
            var serviceResultUpdOU = dbInTransaction.ExecuteNonQuery<bool>(comUpdOrgUnit);

            if (!serviceResultUpdOU.IsDone)
            {
                return serviceResultUpdOU;
            }

            // пароль задавать нельзя, если группа
            // а то процедура тоже пытается задать пароль и валится
            // если уже указан пароль
            if (!orgUnit.IsGroup &&
                !string.IsNullOrEmpty(orgUnit.Password))
            {
                // Reached only for non-group units with a non-empty password; an empty or null
                // password leaves the stored one untouched.
                var comSetPass = new OracleCommand()
                {
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "BA_ABONENTS_IAPI.set_pswd"
                };


                // These parameters are added by name and value without explicit Oracle types, so
                // the provider infers the types from the values.
                comSetPass.Parameters.Add("i_id", orgUnit.Id);
                comSetPass.Parameters.Add("i_password", orgUnit.Password);
                comSetPass.Parameters.Add("i_from_date", null);

                var serviceResultSetPass = dbInTransaction.ExecuteNonQuery<bool>(comSetPass);

                if (!serviceResultSetPass.IsDone)
                {
                    return serviceResultSetPass;
                }
            }

            // A fresh true result is returned rather than either step's result, so callers see
            // success only after both steps have passed.
            return ServiceResult.GetTrueServiceResult();
        }

        /// <summary>
        /// Создать подразделение
        /// </summary>
        internal static ServiceResult<OrgUnit> OrgUnitCreate(OrgUnit orgUnit)
        {
            // Every new unit is created under this fixed name whatever the caller set.
            orgUnit.Name = "Без имени";
            // по умолчанию, если не группа, назначаем роль обычного пользователя            
            if (!orgUnit.IsGroup)
            {
                // Non-group units are forced to role 1 even if the caller supplied a role; groups
                // keep the caller's `RoleId`, which may be null.
                orgUnit.RoleId = 1;
            }

            var comAddOrgUnit = new OracleCommand()
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "BA_ABONENTS_IAPI.ins_ba_abonents"
            };

            // Unlike the update, only parent, name, group flag and role carry data. Every other
            // field is created null and has to be filled later by an update.
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_abonent_id", OracleDbType.Decimal, orgUnit.ParentId, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_name", OracleDbType.Varchar2, orgUnit.Name, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_is_group", OracleDbType.Int32, orgUnit.IsGroup, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_roles_id", OracleDbType.Int32,
                    orgUnit.RoleId, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_post", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_email", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_pass_num", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_pass_date", OracleDbType.Date, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_pass_who", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_address", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_code_с1", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_export_type", OracleDbType.Int32, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_login", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_password", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_from_date", OracleDbType.Date, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_to_date", OracleDbType.Date, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_virtual_group", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_add_field1", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_add_field2", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_add_field3", OracleDbType.Varchar2, null, ParameterDirection.Input));
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("i_add_field4", OracleDbType.Varchar2, null, ParameterDirection.Input));

            // The procedure writes the new unit's id into this output parameter, which is read
            // back after execution.
            comAddOrgUnit.Parameters.Add(
                new OracleParameter("o_id", OracleDbType.Int64, ParameterDirection.Output));

            // Runs in its own connection with no caller transaction; the callback is where the
            // output parameter becomes available.
            var serviceResultAddOU =
                OracleDbPull.ExecuteNonQuery<OrgUnit>(comAddOrgUnit, delegate (ServiceResult<OrgUnit> serviceResult)
                {

                    // The unit is attached before the id is read, so even when the cast fails the
                    // result still carries the unit, with its `Id` unchanged from input.
                    serviceResult.DataOrNullOrDefValue = orgUnit;

                    try
                    {
                        // The parameter value is cast directly to long. If that throws, the
                        // exception is logged and a business error is added to the result instead
                        // of propagating.
                        orgUnit.Id = (long)comAddOrgUnit.Parameters["o_id"].Value;
                    }
                    catch (System.Exception ex)
                    {
                        Logger.Write(ex);
                        serviceResult.AddBusinessError("Ошибка приведения полученного значения.");
                    }

                });

            return serviceResultAddOU;
        }

        /// <summary>
        /// Deletes each given unit in order. For each one it first clears the unit's phone links
        /// and then calls `trm_abonent`, all in one transaction.
        /// </summary>
        internal static ServiceResult<bool> OrgUnitDelete(IEnumerable<OrgUnit> orgUnitsForDeleting)
        {
            // транзакция нужна, т.к. в процедуре BA_ABONENTS_IAPI.trm_abonent идет удаление линков, и если не удалятся сами юниты, то будет проблема
            using (var dbInTransaction = new OracleDbPullInTransaction())
            {

                foreach (OrgUnit orgUnit in orgUnitsForDeleting)
                {
                    // The unit's phones, or an empty list when `Phones` is null, are passed with a
                    // null second argument through the shared transaction. This happens before the
                    // unit itself is removed.
                    var serviceResultDelLinks = Phones.UserPhoneLinksSet(orgUnit.Phones ?? new List<Phone>(), null, dbInTransaction);
                    if (!serviceResultDelLinks.IsDone)
                    {
                        // Returning here exits the `using` block without reaching `Commit`, so
                        // none of this batch's work, including earlier units, is committed.
                        return serviceResultDelLinks;
                    }

                    var com = new OracleCommand()
                    {
                        CommandType = CommandType.StoredProcedure,
                        CommandText = "BA_ABONENTS_IAPI.trm_abonent"
                    };

                    // The unit is identified only by id; from-date is passed as null.
                    com.Parameters.Add("i_id", orgUnit.Id);
                    com.Parameters.Add("i_from_date", null);

                    var serviceResultDelOU = dbInTransaction.ExecuteNonQuery<bool>(com);

                    if (!serviceResultDelOU.IsDone)
                    {
                        return serviceResultDelOU;
                    }
                }

                // Commit is reached only when every unit's link removal and deletion succeeded.
                dbInTransaction.Commit();
            }

            // Success is reported only after the transaction has committed.
            var serviceResult = new ServiceResult<bool>
            {
                DataOrNullOrDefValue = true
            };

            return serviceResult;
        }

        /// <summary>
        /// Moves each child under `parentOrgUnit` by rewriting its `ParentId` and calling
        /// `OrgUnitUpdate` in one shared transaction. The batch is committed only if every child
        /// passes.
        /// </summary>
        internal static ServiceResult<bool> OrgUnitAddToChilds(IEnumerable<OrgUnit> childOrgUnit, OrgUnit parentOrgUnit)
        {
            using (var dbInTransaction = new OracleDbPullInTransaction())
            {
                foreach (var orgUnit in childOrgUnit)
                {
                    // нельзя добавлять в дочерние корневой элемент
                    if (orgUnit.ParentId == null)
                    {
                        // A single root unit in the batch fails the whole call, and children
                        // handled earlier in the loop are not committed. Those earlier children's
                        // in-memory `ParentId` has already been changed.
                        return new ServiceResult<bool>("Нельзя добавлять в дочерние элементы корневой элемент");
                    }

                    // The caller's object is modified before the database call, and the change
                    // stays even if the update then fails.
                    orgUnit.ParentId = parentOrgUnit.Id;

                    // Goes through the full update, so a child with a non-empty `Password` also
                    // has its password reset as part of the move.
                    var serviceResult = OrgUnitUpdate(orgUnit, dbInTransaction);

                    if (!serviceResult.IsDone)
                    {
                        return serviceResult;
                    }
                }
                // Commit happens once, after all children have been updated.
                dbInTransaction.Commit();
            }

            return ServiceResult.GetTrueServiceResult();
        }
        
    }
}
