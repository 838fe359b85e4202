/*
 * Reads call detail rows for one month from the Oracle view V_BA_CALLS_GRID and turns them into
 * Call objects. In both query methods, ViewModFor picks which date column is compared by month
 * with the :period parameter. The SQL text is built from fixed fragments only, and every caller
 * value is bound as a parameter. The command goes to OracleDbPull.GetDataTable with a callback
 * that maps each row to a Call and stores the list in DataOrNullOrDefValue. CallGet adds text
 * filters, while CallGetByPhoneId narrows to one phone and sorts by call time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.Data
{
    public static class Calls
    {
        /// <summary>
        /// Picks the column that CallGet matches the text filter against. NotInited is the default
        /// value 0 and makes CallGet throw, so callers must choose Phone or Abonent.
        /// </summary>
        public enum FilterBy
        {
            NotInited,
            Phone,
            Abonent
        }

        /// <summary>
        /// Picks the date column whose month must equal period: Date uses call_date and Period uses
        /// period_start_date. NotInited, the default value 0, makes both query methods throw.
        /// </summary>
        public enum ViewModFor
        {
            NotInited,
            Date,
            Period
        }

        /// <summary>
        /// Общии звонки
        /// </summary>
        internal static ServiceResult<List<Call>> CallGet(
            DateTime? period,
            string filter_,
            FilterBy filterBy,
            string phoneBFilter_,
            ViewModFor viewModFor,
            long? abonentid)
        {
            // Wrapping each filter in % makes LIKE match a substring anywhere, so "123" becomes
            // "%123%". A null or empty filter gives "%%", which matches every non-null value and
            // so does not narrow the rows.
            string filter_s = "%" + filter_ + "%";
            string phoneBFilter_s = "%" + phoneBFilter_ + "%";

            // The 1=1 condition lets every inserted fragment start with "and". Only fixed
            // fragments fill the placeholders, and caller values reach the query only through bind
            // parameters.
            var sql = @"
SELECT B.id, B.phones_id, B.call_date, B.phone_number, B.service_name, B.zone_ps, B.zone_vtk, B.dur, B.cost, B.cost_no_vat, B.abonent_name, B.phone, B.abonent_id, B.period_start_date, B.period_end_date 
FROM V_BA_CALLS_GRID B 
where
1=1
{0}
{1}
{2}
";
            string s_viewModFor;
            switch (viewModFor)
            {
                case ViewModFor.Date:
                    // trunc(..., 'MM') cuts a date to midnight on the first of its month. A call
                    // on the 17th at 14:05 therefore matches only when period is the 1st of that
                    // month at midnight. Any other day or time in period matches nothing.
                    s_viewModFor = "and trunc(B.call_date, 'MM') = :period";
                    break;
                case ViewModFor.Period:
                     // Same month test as Date, but on period_start_date, whose month can differ
                     // from that of call_date.
                     s_viewModFor = "and trunc(B.period_start_date, 'MM') = :period";
                    break;

                default:
                    throw new Exception(string.Format("Режим отображения {0} в запросе детализации не задан.", typeof(ViewModFor).Name));
            }

            string s_filterBy;
            switch (filterBy)
            {
                case FilterBy.Phone:
                    // Compares the unqualified phone column case-sensitively, so with "123" any
                    // subscriber phone containing 123 passes.
                    s_filterBy = "and phone like :filter";
                    break;

                case FilterBy.Abonent:
                    // upper on both sides makes the name match case-insensitive: "abc" becomes
                    // "%ABC%" and matches a name containing "Abc".
                    s_filterBy = "and upper(abonent_name) like upper(:filter)";
                    break;

                default:
                    throw new Exception(string.Format("Тип фильтрации {0} в запросе детализации не задан.", typeof(FilterBy).Name));
            }

            // The called-number filter is always applied. LIKE is never true for NULL, so rows
            // with a null phone_number are dropped even when phoneBFilter_ is empty.
            string s_filterBPhone = "and B.phone_number like :filterPhoneB";

            sql = string.Format(sql, s_viewModFor, s_filterBy, s_filterBPhone);
            // Only an abonentid of exactly 0 leaves out the subscriber condition. Under lifted
            // nullable comparison a null abonentid is not equal to 0, so it also adds the
            // condition and binds null.
            if (abonentid != 0)
            {
                sql += "\n and b.abonent_id = :abonentid";
            }
            // BindByName matches parameters to the :names in the text rather than by position.
            // Every added name must therefore have a placeholder, and the abonentid check below
            // must mirror the one above.
            var cmd = new OracleCommand(sql) { BindByName = true };

            cmd.Parameters.Add("period", OracleDbType.Date, period, ParameterDirection.Input);
            cmd.Parameters.Add("filter", OracleDbType.Varchar2, filter_s, ParameterDirection.Input);
            cmd.Parameters.Add("filterPhoneB", OracleDbType.Varchar2, phoneBFilter_s, ParameterDirection.Input);
            if (abonentid != 0)
            {
                cmd.Parameters.Add("abonentid", OracleDbType.Varchar2, abonentid, ParameterDirection.Input);
            }


            // The command and a callback go to OracleDbPull.GetDataTable. The callback receives a
            // DataTable and a ServiceResult, and its one job is to fill DataOrNullOrDefValue.
            return OracleDbPull.GetDataTable<List<Call>>(cmd,
                                             (resultDataTable, serviceResult) =>
                                             {
                                                 // NUMBER columns are read as decimal and cast to
                                                 // long. Field<decimal> on id or phones_id throws if
                                                 // the value is DBNull, while abonent_id is read as
                                                 // decimal? so a missing subscriber stays null.
                                                 // period_start_date and period_end_date are selected
                                                 // but not copied into Call.
                                                 var rows = resultDataTable.AsEnumerable().Select(row => new
                                                 {
                                                     id = (long)row.Field<decimal>("id"),
                                                     phones_id = (long)row.Field<decimal>("phones_id"),
                                                     call_date = row.Field<DateTime>("call_date"),
                                                     phone_number = row.Field<string>("phone_number"),
                                                     service_name = row.Field<string>("service_name"),
                                                     zone_ps = row.Field<string>("zone_ps"),
                                                     zone_vtk = row.Field<string>("zone_vtk"),
                                                     dur = row.Field<string>("dur"),
                                                     cost = row.Field<double>("cost"),
                                                     cost_no_vat = row.Field<double>("cost_no_vat"),
                                                     abonent_name = row.Field<string>("abonent_name"),
                                                     phone = row.Field<string>("phone"),
                                                     abonent_id = row.Field<decimal?>("abonent_id") == null ? null : (long?)row.Field<decimal?>("abonent_id")
                                                 }).ToList();

                                                 // Rows map one to one into Call in query order,
                                                 // which this query leaves unsorted.
                                                 var res = new List<Call>();
                                                 foreach (var row in rows)
                                                 {
                                                     var call = new Call()
                                                                             {
                                                                                Id = row.id,
                                                                                PhoneId = row.phones_id,
                                                                                CallDate = row.call_date,
                                                                                PhoneB = row.phone_number,
                                                                                ServiceName = row.service_name,
                                                                                ZonePS = row.zone_ps,
                                                                                ZoneVTK = row.zone_vtk,
                                                                                Dur = row.dur,
                                                                                Cost = row.cost,
                                                                                CostNotVat = row.cost_no_vat,
                                                                                Abonent = row.abonent_name,
                                                                                AbonentPhone = row.phone,
                                                                                AbonentId = row.abonent_id
                                                                             };

                                                     res.Add(call);
                                                 }
                                                 serviceResult.DataOrNullOrDefValue = res;
                                             });

        }

        /// <summary>
        /// Get all report calls
        /// </summary>
        internal static ServiceResult<List<Call>> CallGetByPhoneId(long phoneId, DateTime period, ViewModFor viewModFor)
        {
            // Unlike CallGet, this query has no text filters: it selects one phone by phones_id
            // and sorts by call_date, so calls come back in time order.
            var sql = @"
SELECT B.id, B.phones_id, B.call_date, B.phone_number, B.service_name, B.zone_ps, B.zone_vtk, B.dur, B.cost, B.cost_no_vat, B.abonent_name, B.phone, B.abonent_id, B.period_start_date, B.period_end_date 
FROM V_BA_CALLS_GRID B 
where {0}
AND phones_id = :phoneId

order by B.call_date
";
            // Same month selection as in CallGet, but without a leading "and" because this
            // fragment is the first condition.
            string s_viewModFor;
            switch (viewModFor)
            {
                case ViewModFor.Date:
                    s_viewModFor = "trunc(B.call_date, 'MM') = :period";
                    break;
                case ViewModFor.Period:
                    s_viewModFor = "trunc(B.period_start_date, 'MM') = :period";
                    break;

                default:
                    throw new Exception(string.Format("Режим отображения {0} в запросе детализации не задан.", typeof(ViewModFor).Name));
            }

            sql = string.Format(sql, s_viewModFor);

            // BindByName keeps its default here, so parameters bind by position. period must be
            // added before phoneId to match the order of :period and :phoneId in the text.
            var cmd = new OracleCommand(sql);
            cmd.Parameters.Add("period", OracleDbType.Date, period, ParameterDirection.Input);
            cmd.Parameters.Add("phoneId", OracleDbType.Varchar2, phoneId, ParameterDirection.Input);

            return OracleDbPull.GetDataTable<List<Call>>(cmd,
                                             (resultDataTable, serviceResult) =>
                                             {
                                                 // Same row mapping as in CallGet, so a change to the
                                                 // view columns or Call fields must be made in both
                                                 // places.
                                                 var rows = resultDataTable.AsEnumerable().Select(row => new
                                                 {
                                                     id = (long)row.Field<decimal>("id"),
                                                     phones_id = (long)row.Field<decimal>("phones_id"),
                                                     call_date = row.Field<DateTime>("call_date"),
                                                     phone_number = row.Field<string>("phone_number"),
                                                     service_name = row.Field<string>("service_name"),
                                                     zone_ps = row.Field<string>("zone_ps"),
                                                     zone_vtk = row.Field<string>("zone_vtk"),
                                                     dur = row.Field<string>("dur"),
                                                     cost = row.Field<double>("cost"),
                                                     cost_no_vat = row.Field<double>("cost_no_vat"),
                                                     abonent_name = row.Field<string>("abonent_name"),
                                                     phone = row.Field<string>("phone"),
                                                     abonent_id = row.Field<decimal?>("abonent_id") == null ? null : (long?)row.Field<decimal?>("abonent_id")
                                                 }).ToList();

                                                 var res = new List<Call>();
                                                 foreach (var row in rows)
                                                 {
                                                     var call = new Call()
                                                     {
                                                         Id = row.id,
                                                         PhoneId = row.phones_id,
                                                         CallDate = row.call_date,
                                                         PhoneB = row.phone_number,
                                                         ServiceName = row.service_name,
                                                         ZonePS = row.zone_ps,
                                                         ZoneVTK = row.zone_vtk,
                                                         Dur = row.dur,
                                                         Cost = row.cost,
                                                         CostNotVat = row.cost_no_vat,
                                                         Abonent = row.abonent_name,
                                                         AbonentPhone = row.phone,
                                                         AbonentId = row.abonent_id
                                                     };

                                                     res.Add(call);
                                                 }
                                                 serviceResult.DataOrNullOrDefValue = res;
                                             });
        }
    } 
}
