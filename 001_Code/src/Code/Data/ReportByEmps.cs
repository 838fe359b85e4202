/*
 * Builds and runs an Oracle query for a per-employee billing report and returns it as a grid of
 * column names and row values. ReportByEmpGetting first turns the caller's column map into a
 * SELECT list, then picks one of three inner queries by scope: a single phone when subsID is set,
 * else a department group when depGroupID is set, else an account name. Each inner query sums
 * charges, deductions, compensations and duration per abonent over the bill-date range, for one
 * service or for all of them. OracleDbPull.GetDataTable executes the command, and a callback
 * copies the resulting DataTable into a ReportByEmp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;
using BillAnalyserWebApp.Code.Data;

namespace BillAnalyserWebApp.Code.Data
{
    public class ReportByEmps
    {
        static Action<DataTable, ServiceResult<ReportByEmp>> dp;
        /// <summary>
        /// Функция получения данных для отчета по абоненту
        /// </summary>
        /// <param name="depGroupID">Идентификатор группы абонентов (отдела)</param>
        /// <param name="accGroupID">Идентификатор аккаунта</param>
        /// <param name="subsID">Идентификатор телефона</param>
        /// <param name="serviceID">Идентификатор услуги</param>
        /// <param name="startPeriod">Дата начала отбираемого периода</param>
        /// <param name="endPeriod">Дата окончания отбираемого периода</param>
        /// <param name="listColumn">Выводимые колонки и их названия</param>
        /// <returns>Типизированную таблицу с результатом операции</returns>
        internal static ServiceResult<ReportByEmp> ReportByEmpGetting(Int64? depGroupID, string accGroupID, Int64? subsID, Int64? serviceID, DateTime? startPeriod, DateTime? endPeriod, Dictionary<string, string> listColumn)
        {
            string acc = accGroupID;
            Int64? depGroup = depGroupID;
            var list = listColumn;
            Int64? subscriber = subsID;
            Int64? service = serviceID;
            DateTime? sP = startPeriod;
            DateTime? eP = endPeriod;
            // Dates are sent as text of day, month and four-digit year separated by dots, which
            // matches the 'dd.mm.yyyy' mask of the TO_DATE calls in every query; a null period
            // formats as an empty string.
            string strStartPeriod = string.Format("{0:dd.MM.yyyy}", sP);
            string strEndPeriod = string.Format("{0:dd.MM.yyyy}", eP);

            //если не указана услуга, значит выгружаем всех абонентов по этой группе, у которых был вызов
            //удаляем столбец с продолжительностью вызова
            if (serviceID == null)
                listColumn.Remove("dur");

            // The "dur" entry was removed from the caller's own dictionary just before this loop,
            // so that change is still visible to the caller after this method returns.
            string columnNames="";
            // Keys are matched by substring and in a fixed order: department, phone,
            // compensation_group, tarif, then any plain identifier. A key containing two of these
            // words takes the first matching branch. For phone, compensation group and tarif the
            // source depends on scope: a column or function of the single-phone row, a per-abonent
            // function for a group, or a per-abonent-and-account function for an account. Any
            // other key that is not only letters, digits and underscores is dropped without error.
            foreach (KeyValuePair<string, string> pair in listColumn)
            {
                // Quote characters are stripped because the alias is placed inside a double-quoted
                // Oracle identifier; a null alias becomes an empty one.
                string alias = (pair.Value ?? "").Replace("\"", "");
                if (pair.Key.Contains("department"))
                    columnNames += ", ba_reports_iapi.get_abonent_group(abonent_id) as \"" + alias + "\"";                
                else 
                    if (pair.Key.Contains("phone"))
                    {
                        if (subscriber!=null)
                            columnNames += ", at.phone as \"" + alias + "\"";
                        else
                            if (depGroup!=null)
                                columnNames += ", ba_reports_iapi.get_phone_list_by_abonent(abonent_id) as \"" + alias + "\"";                                                
                            else
                                columnNames += ", ba_reports_iapi.get_phone_list_by_abonent_acc(abonent_id, account) as \"" + alias + "\"";
                    } 
                else
                    if (pair.Key.Contains("compensation_group"))
                    {
                        // get_comp_by_phone reads phone_id, which only the single-phone inner
                        // query selects, so this form is used only in that scope.
                        if (subscriber != null)
                            columnNames += ", ba_reports_iapi.get_comp_by_phone(phone_id) as \"" + alias + "\"";
                        else
                            if (depGroup != null)
                        columnNames += ", ba_reports_iapi.get_comp_by_abonent(abonent_id) as \"" + alias + "\"";                
                        else
                        columnNames += ", ba_reports_iapi.get_comp_by_abonent_acc(abonent_id, account) as \"" + alias + "\"";                
                    }
                    else
                        if (pair.Key.Contains("tarif"))
                        {
                            if (subscriber != null)
                                columnNames += ", at.tarif as \"" + alias + "\"";
                            else
                                if (depGroup != null)
                                    columnNames += ", ba_reports_iapi.get_tarifs_by_abonent(abonent_id) as \"" + alias + "\"";
                                else
                                    columnNames += ", ba_reports_iapi.get_tarifs_by_abonent_acc(abonent_id,account) as \"" + alias + "\"";
                        }
                        else
                            if (Regex.IsMatch(pair.Key, "^[A-Za-z0-9_]+$"))
                                columnNames += ", at." + pair.Key + " as \"" + alias + "\"";
            }
            // Every appended piece starts with ", ", so the first two characters are cut. For
            // example, keys abonent_name→"Name" and sum_add→"Sum" give at.abonent_name as "Name",
            // at.sum_add as "Sum". If no key produced a column, the string is empty and Remove
            // throws ArgumentOutOfRangeException.
            columnNames = columnNames.Remove(0,2);
            //настраиваем команду
            OracleCommand cmd = new OracleCommand();
            cmd.CommandType = CommandType.Text;
            // BindByName makes parameters match the :names in the text rather than their position,
            // so the differing Add order in each branch below does not matter.
            cmd.BindByName = true;

            #region Если пользователь выбран в качестве обекта
            // Scope precedence: a phone overrides a group, and a group overrides the account,
            // whatever else is passed.
            if (subscriber != null)
            {
                // Rows of v_rep_services_abonents are filtered by phone, by service (nvl makes a
                // null :agg_id match every service) and by bill date truncated to the day within
                // the inclusive range. add_percent is each row's share of sum_add across all
                // filtered rows, summed per abonent, rounded to two places and scaled by 100. Rows
                // of 30 and 70 give shares of 0.3 and 0.7, which sum to 1.0 and are shown as 100.
                // When the total is zero, each row counts as 100 instead. The outer SELECT reads
                // the aliased columns through "at".
                cmd.CommandText = "SELECT " + columnNames + " FROM\r\n\t\t\t\t\t" +
                "(SELECT a.abonent_id as abonent_id, \r\n                            nvl(a.abonent_name,'') as abonent_name,  \r\n\t\t\t\t\t\t\tnvl(SUM(a.SUM_ADD),0) as sum_add,\r\n\t\t\t\t\t\t\tnvl(SUM(a.SUM_DED),0) as sum_ded, \r\n                            nvl(SUM(a.SUM_COMP),0) as sum_comp,\r\n\t\t\t\t\t\t\tnvl(sum(a.dur),0) as dur, \r\n                            nvl(a.email,'') as email, \r\n\t\t\t\t\t\t\tdecode(a.user_role,1,'Пользователь','Администратор') as user_role, \r\n                            nvl(a.post,'') as post, \r\n\t\t\t\t\t\t\tnvl(a.phone,'') as phone,\r\n                            a.phone_id as phone_id, \r\n\t\t\t\t\t\t\tnvl(a.tarif_name,'') as tarif, \r\n                            nvl(a.account_name,'') as account,\r\n                            nvl(a.VIRTUAL_GROUP,'') as VIRTUAL_GROUP, \r\n                            nvl(a.ADD_FIELD1,'') as ADD_FIELD1, \r\n                            nvl(a.ADD_FIELD2,'') as ADD_FIELD2,\r\n                            nvl(a.ADD_FIELD3,'') as ADD_FIELD3,\r\n                            nvl(a.ADD_FIELD4,'') as ADD_FIELD4,\r\n                            round(sum(a.add_percent),2)*100 as add_percent\r\n                    FROM (select z.*,\r\n                                (case\r\n                                    when sum(z.sum_add) over() = 0 then\r\n                                    100\r\n                                    else\r\n                                    z.sum_add / sum(z.sum_add) over()\r\n                                end) as add_percent\r\n                            from v_rep_services_abonents z\r\n                            WHERE z.phone_id = (:phone_id)\r\n                            and -- Вывод по заданному телефону\r\n                                z.agg_id = nvl(:agg_id, z.agg_id)\r\n                            and --Вывод данных по заданной услуге или всем услугам\r\n                                TRUNC(z.bill_date) between\r\n                                TO_DATE(:start_date, 'dd.mm.yyyy') and\r\n                                TO_DATE(:end_date, 'dd.mm.yyyy') --Вывод данных по заданному диапазону периодов\r\n                        ) a\r\n                    GROUP BY a.abonent_id,\r\n                            a.abonent_name,\r\n                            a.email,\r\n                            a.user_role,\r\n                            a.post,\r\n                            a.phone,\r\n                            a.tarif_name,\r\n                            a.account_name,\r\n                            a.phone_id,\r\n                            a.virtual_group, \r\n                            a.add_field1, \r\n                            a.add_field2, \r\n                            a.add_field3, \r\n                            a.add_field4\r\n\t\t\t\t\tORDER BY UPPER(abonent_name))at";
                // Each parameter name must match a placeholder in the command text above.
                cmd.Parameters.Add("phone_id", OracleDbType.Int64, subscriber, ParameterDirection.Input);
                cmd.Parameters.Add("agg_id", OracleDbType.Int64, service, ParameterDirection.Input);
                // Dates are bound as Varchar2 because the query converts them itself with TO_DATE.
                cmd.Parameters.Add("start_date", OracleDbType.Varchar2, strStartPeriod, ParameterDirection.Input);
                cmd.Parameters.Add("end_date", OracleDbType.Varchar2, strEndPeriod, ParameterDirection.Input);
            }
            #endregion
            else
            {
                #region Если группа выбрана в качестве обекта
                if (depGroup != null)
                {
                    // Abonents come from the group's table function, joined on t.n. The SQL
                    // comment describes these as all abonents subordinate to the group. Grouping
                    // is per abonent only and selects no phone, tarif or account columns, which is
                    // why those report columns come from functions of abonent_id in this scope.
                    // add_percent is derived as in the single-phone query.
                    cmd.CommandText = "SELECT " + columnNames + " FROM\r\n\t\t\t\t\t\t" +

                   "(SELECT a.abonent_id, \r\n                                nvl(a.ABONENT_NAME,'') as abonent_name, \r\n\t\t\t\t\t\t\t\tnvl(SUM(a.SUM_ADD),0) as sum_add,\r\n                                nvl(SUM(a.SUM_DED),0) as sum_ded,\r\n                                nvl(SUM(a.SUM_COMP),0) as sum_comp,\r\n                                nvl(sum(a.dur),0) as dur,\r\n\t\t\t\t\t\t\t\tnvl(a.email,'') as email, \r\n                                decode(a.user_role,1,'Пользователь','Администратор') as user_role, \r\n                                nvl(a.post,'') as post,\r\n                                a.virtual_group, \r\n                                a.add_field1, \r\n                                a.add_field2, \r\n                                a.add_field3, \r\n                                a.add_field4,\r\n                                round(sum(a.add_percent),2)*100 as add_percent\r\n                                  FROM (select z.*,\r\n                                               (case\r\n                                                 when sum(z.sum_add) over() = 0 then\r\n                                                  100\r\n                                                 else\r\n                                               z.sum_add / sum(z.sum_add) over()\r\n                                               end) as add_percent\r\n                                          from v_rep_services_abonents z,\r\n                                               table(ba_reports_iapi.get_allabonents_by_group(:org_id)) t --Отбираем всех абонентов, подчиненных выбранной группе\r\n                                         where z.agg_id = nvl(:agg_id, z.agg_id)\r\n                                                                 and --Вывод данных по заданной услуге или всем услугам\r\n                                                                                           TRUNC(z.bill_date) between\r\n                                                                                           TO_DATE(:start_date, 'dd.mm.yyyy') and\r\n                                                                                           TO_DATE(:end_date, 'dd.mm.yyyy') --Вывод данных по заданному диапазону периодов\r\n                                            \r\n                                           and z.abonent_id = t.n) a\r\n                                 GROUP BY a.abonent_id, a.ABONENT_NAME, a.email, a.user_role, a.post, a.virtual_group, \r\n                        a.add_field1, \r\n                        a.add_field2, \r\n                        a.add_field3, \r\n                        a.add_field4\r\n\t\t\t\t\t\tORDER BY UPPER(abonent_name))at";
                    // org_id carries the department group id into the table function.
                    cmd.Parameters.Add("org_id", OracleDbType.Int64, depGroup, ParameterDirection.Input);
                    cmd.Parameters.Add("agg_id", OracleDbType.Int64, service, ParameterDirection.Input);
                    cmd.Parameters.Add("start_date", OracleDbType.Varchar2, strStartPeriod, ParameterDirection.Input);
                    cmd.Parameters.Add("end_date", OracleDbType.Varchar2, strEndPeriod, ParameterDirection.Input);


				}
#endregion
                else
                {
                    #region Если группа выбрана в качестве аккаунта

                    // Account scope keeps rows whose account_name equals accGroupID, so the
                    // account is identified by its name string. account_name is grouped and
                    // exposed as "account" for the per-account functions in the select list.
                    cmd.CommandText = "SELECT " + columnNames + " FROM\r\n\t\t\t\t\t\t\t" +
                    "(SELECT a.abonent_id as abonent_id, \r\n                                    nvl(a.ABONENT_NAME,'') as abonent_name,\r\n\t\t\t\t\t\t\t\t\tnvl(a.email,'') as email, \r\n                                    decode(a.user_role,1,'Пользователь','Администратор') as user_role, \r\n\t\t\t\t\t\t\t\t\tnvl(a.post,'') as post, \r\n                                    a.account_name as account,\r\n                                    nvl(a.VIRTUAL_GROUP,'') as VIRTUAL_GROUP, \r\n                                    nvl(a.ADD_FIELD1,'') as ADD_FIELD1, \r\n                                    nvl(a.ADD_FIELD2,'') as ADD_FIELD2,\r\n                                    nvl(a.ADD_FIELD3,'') as ADD_FIELD3,\r\n                                    nvl(a.ADD_FIELD4,'') as ADD_FIELD4,\r\n                                    nvl(SUM(a.SUM_ADD),0) as sum_add,\r\n\t\t\t\t\t\t\t\t\tnvl(SUM(a.SUM_DED),0) as sum_ded, \r\n\t\t\t\t\t\t\t\t\tnvl(SUM(a.SUM_COMP),0) as sum_comp,\r\n                                    nvl(sum(a.dur),0) as dur,\r\n                                    round(sum(a.add_percent),2)*100 as add_percent\r\n                                FROM (select z.*,\r\n                                            (case\r\n                                                when sum(z.sum_add) over() = 0 then\r\n                                                100\r\n                                                else\r\n                                                z.sum_add / sum(z.sum_add) over()\r\n                                            end) as add_percent\r\n                                        from v_rep_services_abonents z\r\n                                        WHERE z.agg_id = nvl(:agg_id, z.agg_id)\r\n                                        and TRUNC(z.bill_date) between\r\n                                            TO_DATE(:start_date, 'dd.mm.yyyy') and\r\n                                            TO_DATE(:end_date, 'dd.mm.yyyy')\r\n                                            and z.account_name = :account_id) a\r\n\t\t\t\t\t\t\tGROUP BY a.abonent_id, a.ABONENT_NAME, a.email, a.user_role, a.post, a.account_name, a.VIRTUAL_GROUP, a.ADD_FIELD1, a.ADD_FIELD2,a.ADD_FIELD3,a.ADD_FIELD4\r\n\t\t\t\t\t\t\tORDER BY UPPER(abonent_name))at ";
                    cmd.Parameters.Add("agg_id", OracleDbType.Int64, service, ParameterDirection.Input);
                    cmd.Parameters.Add("start_date", OracleDbType.Varchar2, strStartPeriod, ParameterDirection.Input);
                    cmd.Parameters.Add("end_date", OracleDbType.Varchar2, strEndPeriod, ParameterDirection.Input);
                    // account_id is bound as Varchar2 because it is compared with account_name.
                    cmd.Parameters.Add("account_id", OracleDbType.Varchar2, acc, ParameterDirection.Input);

                   
                    #endregion
                }
            }


            // GetDataTable receives the command and a callback that takes the loaded DataTable and
            // the ServiceResult to fill. The callback's job is to set DataOrNullOrDefValue to the
            // built ReportByEmp.
            ServiceResult<ReportByEmp> abReportResult = OracleDbPull.GetDataTable<ReportByEmp>(cmd, (resultDataTable, serviceResult) =>
            {
                ReportByEmp abReport = new ReportByEmp();

                // Each row is a list of cell values in column order, so reportRow[r][c] belongs to
                // ColumnNames[c].
                List<List<object>> reportRow = new List<List<object>>();

                List<string> reportColumnNames = new List<string>();

                
                    //Перебираем строки в таблице результата и заполняем его.
                    foreach (DataRow row in resultDataTable.Rows)
                    {
                        List<object> temp_list = new List<object>();

                        foreach (DataColumn column in resultDataTable.Columns)
                        {
                            object columnVal = row[column];  //Получаем значения колонки.
                            // Database nulls become empty strings, so the rows handed back carry
                            // no DBNull values.
                            if (columnVal is DBNull)
                            {
                                temp_list.Add("");
                            }
                            else temp_list.Add(columnVal);

                            
                        }
                        //Записываем в результирующий объект.
                        reportRow.Add(temp_list);
                    }

                    //Выбираем все названия колонок, которые и будут названиями колонок для таблицы абонентов.
                    for (int i = 0; i < resultDataTable.Columns.Count; i++)
                    {
                        // Column names are the quoted aliases from listColumn, in SELECT-list
                        // order, which follows the dictionary's enumeration in the loop above.
                        string column = resultDataTable.Columns[i].ColumnName;
                        reportColumnNames.Add(column.ToString());
                    }
                    abReport.ColumnNames = reportColumnNames;
                    abReport.AbonentReportData = reportRow;
                    // The report leaves the callback only through this assignment to the
                    // ServiceResult passed in.
                    serviceResult.DataOrNullOrDefValue = abReport;
                   
            });

            // The result of GetDataTable is returned as is; this method adds no error handling of
            // its own.
            return abReportResult;
            }

        
    }
}
