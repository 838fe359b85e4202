/*
 * Builds a report of charges summed per service name, for one phone, one department group or one
 * account, over a range of bill dates. The caller's dictionary chooses which inner-query columns
 * appear and the heading each one gets. The outer SELECT wraps one of three inner queries, chosen
 * by which identifier is set. The GetDataTable callback turns the result into a ReportByEmp that
 * holds the column names and the rows as lists of objects.
 */
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;

namespace BillAnalyserWebApp.Code.Data
{
    public class ReportByServices
    {
        //внутренний метод получения данных
        internal static ServiceResult<ReportByEmp> ReportByServiceGetting(long? depGroupID,
                                                                     string accGroupID,
                                                                     long? subsID,
                                                                     long? serviceID,
                                                                     DateTime? startPeriod,
                                                                     DateTime? endPeriod,
                                                                     Dictionary<string, string> listColumn)
        {

            string _accGroupID = accGroupID;
            long? _depGroupID = depGroupID;
            var _columns = listColumn;
            long? _subsID = subsID;
            long? _serviceID = serviceID;
            DateTime? _startPeriod = startPeriod;
            DateTime? _endPeriod = endPeriod;

            // Dates become dd.MM.yyyy text bound as Varchar2 to match the TO_DATE masks in each
            // query. A null period formats as an empty string, which Oracle treats as null, so the
            // between test then matches no rows.
            var start_period = String.Format("{0:dd.MM.yyyy}", _startPeriod);
            var end_period = String.Format("{0:dd.MM.yyyy}", _endPeriod);

            string select_str = "";
            foreach (var column in listColumn)
            {
                // Keys are spliced into the SQL text, so only keys shaped like plain unquoted
                // identifiers are kept; others are dropped without notice. The inner queries
                // expose only sum_add and agg_name, so only those keys resolve. Values become
                // double-quoted aliases with any double quotes removed. Example: {"sum_add",
                // "Total"} appends ", at.sum_add as \"Total\"".
                if (!Regex.IsMatch(column.Key, "^[A-Za-z_][A-Za-z0-9_$#]*$"))
                {
                    continue;
                }
                select_str += ", at." + column.Key + " as \"" + (column.Value ?? "").Replace("\"", "") + "\"";
            }

            // Strips the leading ", " before the first column. If no key passed the pattern,
            // select_str is empty and Remove throws ArgumentOutOfRangeException.
            select_str = select_str.Remove(0, 2);

            // BindByName matches parameters to placeholders by name, so each branch can add them
            // in its own order.
            OracleCommand command = new OracleCommand
            {
                CommandType = CommandType.Text,
                BindByName = true
            };

            // A phone id takes precedence over a group id, and the account name is used only when
            // both are null. In every branch nvl(:agg_id, a.agg_id) makes a null service id match
            // all services.
            if (_subsID != null)
            {
                // Sums SUM_ADD per service name for the one phone within the date range, largest
                // sum first.
                command.CommandText = "SELECT " + select_str + " FROM\r\n\t\t\t\t\t\t(SELECT nvl(SUM(a.SUM_ADD), 0) as sum_add,\r\n\t\t\t\t\t\t\t\tnvl(a.agg_name,'') as agg_name\r\n\t\t\t\t\t\t\tFROM v_rep_services_abonents a\r\n\t\t\t\t\t\t\tWHERE a.phone_id = (:phone_id) and -- Вывод по заданному телефону\r\n\t\t\t\t\t\t\t\t  a.agg_id = nvl(:agg_id, a.agg_id)and --Вывод данных по заданной услуге или всем услугам\r\n\t\t\t\t\t\t\t\t  a.bill_date between TO_DATE(:start_date, 'dd.mm.yyyy') and\r\n       TO_DATE(:end_date, 'dd.mm.yyyy') --Вывод данных по заданному диапазону периодов\r\n\t\t\t\t\t\t\tGROUP BY a.agg_name\r\n\t\t\t\t\t\t\tORDER BY sum_add desc)at";

                command.Parameters.Add(
                        "phone_id",
                        OracleDbType.Int64,
                        _subsID,
                        ParameterDirection.Input
                    );
                command.Parameters.Add(
                        "agg_id",
                        OracleDbType.Int64,
                        _serviceID,
                        ParameterDirection.Input
                    );
                command.Parameters.Add(
                        "start_date",
                        OracleDbType.Varchar2,
                        start_period,
                        ParameterDirection.Input
                    );
                command.Parameters.Add(
                        "end_date",
                        OracleDbType.Varchar2,
                        end_period,
                        ParameterDirection.Input
                    );
            }
            else
            {

                // The table function get_allabonents_by_group returns, in column n, the subscriber
                // ids under the chosen group; these are joined on abonent_id.
                if (_depGroupID != null)
                {
                    command.CommandText = "SELECT " + select_str +  " FROM\r\n\t\t\t\t\t\t(SELECT nvl(SUM(a.SUM_ADD), 0) as sum_add, nvl(a.agg_name,'') as agg_name\r\n\t\t\t\t\t\t FROM v_rep_services_Abonents a, table(ba_reports_iapi.get_allabonents_by_group(:org_id)) t --Отбираем всех абонентов, подчиненных выбранной группе\r\n\t\t\t\t\t\tWHERE a.abonent_id = t.n and \r\n\t\t\t\t\t\t\t\ta.agg_id = nvl(:agg_id, a.agg_id) and --Вывод данных по заданной услуге или всем услугам\r\n\t\t\t\t\t\t\t\ta.bill_date between TO_DATE(:start_date, 'dd.mm.yyyy') and\r\n       TO_DATE(:end_date, 'dd.mm.yyyy') --Вывод данных по заданному диапазону периодов\r\n\t\t\t\t\t\tGROUP BY a.agg_name\r\n\t\t\t\t\t\tORDER BY sum_add desc )at";

                    command.Parameters.Add(
                        "org_id",
                        OracleDbType.Int64,
                        _depGroupID,
                        ParameterDirection.Input
                    );
                    command.Parameters.Add(
                        "agg_id",
                        OracleDbType.Int64,
                        _serviceID,
                        ParameterDirection.Input
                    );
                    command.Parameters.Add(
                        "start_date",
                        OracleDbType.Varchar2,
                        start_period,
                        ParameterDirection.Input
                    );
                    command.Parameters.Add(
                        "end_date",
                        OracleDbType.Varchar2,
                        end_period,
                        ParameterDirection.Input
                    );
                }
                else
                {

                    // account_name is compared as text with accGroupID; a null accGroupID matches
                    // no rows.
                    command.CommandText = "SELECT " + select_str + " FROM\r\n\t\t\t\t\t\t(SELECT nvl(SUM(a.SUM_ADD), 0) as sum_add, nvl(a.agg_name,'') as agg_name\r\n\t\t\t\t\t\t FROM v_rep_services_Abonents a\r\n\t\t\t\t\t\t WHERE a.agg_id = nvl(:agg_id, a.agg_id) and \r\n\t\t\t\t\t\t\t   a.bill_date between TO_DATE(:start_date, 'dd.mm.yyyy') and\r\n       TO_DATE(:end_date, 'dd.mm.yyyy') and \r\n\t\t\t\t\t\t\t   a.account_name = :account_id\r\n\t\t\t\t\t\t GROUP BY a.agg_name\r\n\t\t\t\t\t\t ORDER BY sum_add desc)at";

                    command.Parameters.Add(
                        "agg_id",
                        OracleDbType.Int64,
                        _serviceID,
                        ParameterDirection.Input
                    );
                    command.Parameters.Add(
                        "start_date",
                        OracleDbType.Varchar2,
                        start_period,
                        ParameterDirection.Input
                    );
                    command.Parameters.Add(
                        "end_date",
                        OracleDbType.Varchar2,
                        end_period,
                        ParameterDirection.Input
                    );
                    command.Parameters.Add(
                        "account_id",
                        OracleDbType.Varchar2,
                        _accGroupID,
                        ParameterDirection.Input
                    );
                }
            }

            return EldaVo.DB.OracleDbPull.GetDataTable<ReportByEmp>(
                command,
                (DataTable resultDataTable, ServiceResult<ReportByEmp> serviceResult) =>
                {
                    var vp = new ReportByEmp();
                    var lis = new List<List<object>>();
                    var ls = new List<string>();

                    // Cells are copied in column order, and DBNull becomes "" so that no DBNull
                    // reaches the report rows.
                    foreach (DataRow row in resultDataTable.Rows)
                    {
                        var ls2 = new List<object>();
                        foreach (DataColumn column in resultDataTable.Columns)
                        {
                            object s = row[column];
                            if (!(s is DBNull))
                            {
                                ls2.Add(s);
                            }
                            else
                            {
                                ls2.Add(""); 
                            }

                        }
                        lis.Add(ls2);
                    }

                    // Column names are the aliases taken from the dictionary values. Example:
                    // aliases "Service" and "Total" with one row give ColumnNames
                    // ["Service","Total"] and one inner list of two values.
                    for (int i = 0; i < resultDataTable.Columns.Count; i++)
                    {
                        string nam = resultDataTable.Columns[i].ColumnName;
                        ls.Add(nam.ToString());
                    }
                    vp.ColumnNames = ls;
                    vp.AbonentReportData = lis;

                    serviceResult.DataOrNullOrDefValue = vp;
                }
            );
        }
    }
}
