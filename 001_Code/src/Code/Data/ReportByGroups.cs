/*
 * Builds an SQL query against Oracle reporting views, runs it through OracleDbPull, and turns the
 * returned table into a ReportByEmp of column names plus rows of values. ReportByGroupGetting
 * picks one of ten query shapes from three switches: whether a department group id is given,
 * whether groupLevel asks for a breakdown, and whether a service id narrows the rows. The caller's
 * dictionary drives the outer SELECT, with each key a column of the inner query and each value its
 * display alias. IsColumnIdentifier screens the keys before they go into the SQL text, while
 * filter values are bound as named parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp.Code.Data
{
    public class ReportByGroups
    {
        //получение отчета по сотруднику
        internal static ServiceResult<ReportByEmp> ReportByGroupGetting(string accGroupID, long? depGroupID, long? serviceID, DateTime? startPeriod, DateTime? endPeriod,
            Dictionary<string, string> listColumn, bool groupLevel)
        {
            Dictionary<string, string> listColumnFree= listColumn;
            string accGroupIDFree = accGroupID;
            long? depGroupIDFree = depGroupID;
            long? serviceIDFree = serviceID;

            // Both bounds are formatted as day.month.four-digit year, the layout the queries read
            // back with TO_DATE(...,'dd.mm.yyyy'). A null bound formats as an empty string, which
            // Oracle treats as NULL, so the date filter then matches no rows.
            var startDate = $"{startPeriod:dd.MM.yyyy}";
            var endDate = $"{endPeriod:dd.MM.yyyy}";
            //запрос в зависимости от активной группы, лицевого счета, выбранной услуги
            if (!serviceID.HasValue)
            {
                // Without a service, the duration column is dropped from the selection. Remove
                // acts on the caller's own dictionary, so the caller sees the entry gone after the
                // call.
                listColumn.Remove("dur");
            }                
            var columnString = "";
                foreach (var column in listColumn)
                {
                    // Keys are written straight into the SQL text as column names. A key that is
                    // not a plain identifier is skipped without error, and the report simply lacks
                    // that column.
                    if (!IsColumnIdentifier(column.Key))
                    {
                        continue;
                    }
                    // The alias is placed inside double quotes, so any quote characters are
                    // stripped from it. A null value becomes an empty string.
                    var alias = (column.Value ?? "").Replace("\"", "");
                    // For example, key sum_add with value Charged appends , at.sum_add as
                    // "Charged".
                    columnString = columnString + ", at." + column.Key + " as \"" + alias + "\"";
                }
            // Drops the leading ", " of the first entry. If no key passed the filter, the string
            // is empty and String.Remove throws ArgumentOutOfRangeException, so at least one valid
            // column is required.
            columnString = columnString.Remove(0, 2);
            
            
            // BindByName makes ODP.NET match parameters by placeholder name rather than by
            // position. This lets the Add calls below come in any order, and lets :depGroupID
            // appear twice in one query with a single parameter.
            var command = new OracleCommand
            {
                CommandType = CommandType.Text,
                BindByName = true
            };

            // A department group id takes precedence over accGroupID. When both are null, no
            // branch runs and the command goes on without any CommandText.
            if (depGroupID.HasValue)
            {                
                if (groupLevel)
                {
                   if (serviceID.HasValue)
                    {
                        // Walks the abonent tree down from :depGroupID; sys_connect_by_path gives
                        // each node a path such as ;10;25;40, and substr/instr take the text
                        // between the second and third semicolons, the level-2 ancestor's id.
                        // Tracing ;10;25;40: the second ';' is at 4 and the third at 7, so
                        // substr(path,5,2) gives 25. For ;10;25, the missing third ';' becomes
                        // length+1=7, again giving 25. Only non-group nodes below the root are
                        // summed, one row per level-2 group name.
                        command.CommandText = $@"
SELECT {columnString} 
FROM (SELECT gr.name as ABONENT_NAME, SUM(a.SUM_ADD) as sum_add, 
sum(a.sum_ded) as sum_ded, sum(a.sum_add - a.sum_ded) as sum_comp,sum(a.dur) as dur 
FROM v_rep_services_Abonents a, 
v_ba_groups gr, 
(select b.id, substr(gr_id,instr(gr_id, ';', 1, 2) + 1, 
decode(instr(gr_id, ';', 1, 3),0,length(gr_id) + 1,instr(gr_id, ';', 1, 3)) - instr(gr_id, ';', 1, 2) - 1) as gr_id, 
b.is_group, LEV from (select a.id, level as lev, sys_connect_by_path(id, ';') gr_id, is_group 
FROM v_ba_abonents a 
connect by prior id = abonent_id 
start with id = :depGroupID) b 
where b.lev > 1) lim 
where lim.gr_id = gr.id 
and lim.is_group = 0 
and a.abonent_id = lim.id 
and a.agg_id = :agg_id 
and a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy') 
group by gr.name) at";
                        command.Parameters.Add("depGroupID", OracleDbType.Int64, depGroupID, ParameterDirection.Input);
                        command.Parameters.Add("agg_id", OracleDbType.Int64, serviceID, ParameterDirection.Input);
                        command.Parameters.Add("start_date", OracleDbType.Varchar2,startDate, ParameterDirection.Input);
                        command.Parameters.Add("end_date", OracleDbType.Varchar2, endDate, ParameterDirection.Input);
                    }
                    else
                    {
                        // Same per-subgroup breakdown without the agg_id filter, so all services
                        // are summed.
                        command.CommandText = $@"SELECT {columnString} 
FROM (SELECT gr.name as ABONENT_NAME, SUM(a.SUM_ADD) as sum_add, 
sum(a.sum_ded) as sum_ded, sum(a.sum_add - a.sum_ded) as sum_comp,sum(a.dur) as dur 
FROM v_rep_services_Abonents a, 
v_ba_groups gr, 
(select b.id, substr(gr_id,instr(gr_id, ';', 1, 2) + 1, 
decode(instr(gr_id, ';', 1, 3),0,length(gr_id) + 1,instr(gr_id, ';', 1, 3)) - instr(gr_id, ';', 1, 2) - 1) as gr_id, 
b.is_group, LEV from (select a.id, level as lev, sys_connect_by_path(id, ';') gr_id, is_group 
FROM v_ba_abonents a 
connect by prior id = abonent_id 
start with id = :depGroupID) b 
where b.lev > 1) lim 
where lim.gr_id = gr.id 
and lim.is_group = 0 
and a.abonent_id = lim.id 
and a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy') 
group by gr.name) at";
                        command.Parameters.Add("depGroupID", OracleDbType.Int64, depGroupID, ParameterDirection.Input);
                        command.Parameters.Add("start_date", OracleDbType.Varchar2, startDate, ParameterDirection.Input);
                        command.Parameters.Add("end_date", OracleDbType.Varchar2, endDate, ParameterDirection.Input);
                    }
                }
                else
                {
                    if (serviceID.HasValue)
                    {
                        // Without groupLevel, the result is a single total row for the department.
                        // The abonent ids come from the table function
                        // ba_reports_iapi.get_allabonents_by_group, and :depGroupID also selects
                        // the group whose name labels the row.
                        command.CommandText = $@"SELECT {columnString} 
FROM (SELECT g.name as ABONENT_NAME, SUM(a.SUM_ADD) as sum_add, 
sum(a.sum_ded) as sum_ded,sum(a.sum_add - a.sum_ded) as sum_comp,sum(a.dur) as dur 
from v_rep_services_Abonents a, 
table(ba_reports_iapi.get_allabonents_by_group(:depGroupID)) t, 
v_ba_groups g 
WHERE a.abonent_id = t.n 
and a.agg_id = :agg_id 
and a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy') 
and g.id =:depGroupID 
GROUP BY g.name) at";
                        command.Parameters.Add("depGroupID", OracleDbType.Int64, depGroupID, ParameterDirection.Input);
                        command.Parameters.Add("agg_id", OracleDbType.Int64, serviceID, ParameterDirection.Input);
                        command.Parameters.Add("start_date", OracleDbType.Varchar2, startDate, ParameterDirection.Input);
                        command.Parameters.Add("end_date", OracleDbType.Varchar2, endDate, ParameterDirection.Input);
                    }
                    else
                    {
                        command.CommandText = $@"SELECT {columnString} 
FROM (SELECT g.name as ABONENT_NAME, SUM(a.SUM_ADD) as sum_add, 
sum(a.sum_ded) as sum_ded,sum(a.sum_add - a.sum_ded) as sum_comp,sum(a.dur) as dur 
from v_rep_services_Abonents a, 
table(ba_reports_iapi.get_allabonents_by_group(:depGroupID)) t, 
v_ba_groups g 
WHERE a.abonent_id = t.n 
and a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy') 
and g.id =:depGroupID 
GROUP BY g.name) at";
                        command.Parameters.Add("depGroupID", OracleDbType.Int64, depGroupID, ParameterDirection.Input);
                        command.Parameters.Add("start_date", OracleDbType.Varchar2, startDate, ParameterDirection.Input);
                        command.Parameters.Add("end_date", OracleDbType.Varchar2, endDate, ParameterDirection.Input);
                    }
                }
            }
            else if (accGroupID!= null)
            {
                if (groupLevel)
                {
                    if (serviceID.HasValue)
                    {
                        // At account group level, the value of accGroupID is not used in the SQL.
                        // Every account with bills in the period gets its own row, optionally
                        // limited to one service.
                        command.CommandText = $@"SELECT {columnString} 
FROM (SELECT SUM(a.SUM_ADD) as sum_add, 
SUM(a.SUM_DED) as sum_ded, 
sum(a.SUM_ADD-a.SUM_ded) as sum_comp, 
sum(a.dur) as dur, 
a.account as account 
FROM v_rep_service_acc a 
WHERE a.service_agg_id = :agg_id 
and a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy') 
GROUP BY a.account) at";
                        command.Parameters.Add("agg_id", OracleDbType.Int64, serviceID, ParameterDirection.Input);
                        command.Parameters.Add("start_date", OracleDbType.Varchar2, startDate, ParameterDirection.Input);
                        command.Parameters.Add("end_date", OracleDbType.Varchar2, endDate, ParameterDirection.Input);
                    }
                    else
                    {
                        command.CommandText = $@"SELECT {columnString} 
FROM (SELECT SUM(a.SUM_ADD) as sum_add, 
SUM(a.SUM_DED) as sum_ded, 
sum(a.SUM_ADD-a.SUM_ded) as sum_comp, 
sum(a.dur) as dur, 
a.account as account 
FROM v_rep_service_acc a 
WHERE 
a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy') GROUP BY a.account) at";
                        command.Parameters.Add("start_date", OracleDbType.Varchar2, startDate, ParameterDirection.Input);
                        command.Parameters.Add("end_date", OracleDbType.Varchar2,endDate, ParameterDirection.Input);
                    }

                }
                else
                {
                    if (serviceID.HasValue)
                    {
                        // An account id containing the all-accounts label (Все лицевые счета, "all
                        // personal accounts") collapses the data into one total row labelled with
                        // that text. Any other value filters to exactly one account through
                        // :account_name.
                        if (accGroupID.Contains("Все лицевые счета"))
                        {
                            // There is no GROUP BY because every selected expression is an
                            // aggregate or a constant. Oracle therefore returns exactly one row,
                            // with NULL sums when no bill falls in the period.
                            command.CommandText = $@"SELECT {columnString} 
FROM (SELECT SUM(a.SUM_ADD) as sum_add, 
SUM(a.SUM_DED) as sum_ded, 
sum(a.SUM_ADD-a.SUM_ded) as sum_comp, 
sum(a.dur) as dur, 
'Все лицевые счета' as account 
FROM v_rep_service_acc a 
WHERE a.service_agg_id = :agg_id 
and a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy')) at";
                            command.Parameters.Add("agg_id", OracleDbType.Int64, serviceID, ParameterDirection.Input);
                            command.Parameters.Add("start_date", OracleDbType.Varchar2,startDate, ParameterDirection.Input);
                            command.Parameters.Add("end_date", OracleDbType.Varchar2,endDate, ParameterDirection.Input);
                        }
                        else
                        {
                            command.CommandText = $@"SELECT {columnString} 
FROM (SELECT SUM(a.SUM_ADD) as sum_add, 
SUM(a.SUM_DED) as sum_ded, 
sum(a.SUM_ADD-a.SUM_ded) as sum_comp, 
sum(a.dur) as dur, 
a.account as account 
FROM v_rep_service_acc a 
WHERE a.service_agg_id = :agg_id 
and a.account = :account_name 
and a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy') 
GROUP BY a.account) at";
                            command.Parameters.Add("agg_id", OracleDbType.Int64, serviceID, ParameterDirection.Input);
                            command.Parameters.Add("account_name", OracleDbType.Varchar2, accGroupID, ParameterDirection.Input);
                            command.Parameters.Add("start_date", OracleDbType.Varchar2, startDate, ParameterDirection.Input);
                            command.Parameters.Add("end_date", OracleDbType.Varchar2, endDate, ParameterDirection.Input);
                        }

                    }
                    else
                    {
                        if (accGroupID.Contains("Все лицевые счета"))
                        {
                            command.CommandText = $@"SELECT {columnString} 
FROM (SELECT SUM(a.SUM_ADD) as sum_add, 
SUM(a.SUM_DED) as sum_ded, 
sum(a.SUM_ADD-a.SUM_ded) as sum_comp, 
sum(a.dur) as dur, 
'Все лицевые счета' as account 
FROM v_rep_service_acc a 
WHERE 
a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy')) at";
                            command.Parameters.Add("start_date", OracleDbType.Varchar2, startDate, ParameterDirection.Input);
                            command.Parameters.Add("end_date", OracleDbType.Varchar2,endDate, ParameterDirection.Input);
                        }
                        else
                        {
                            command.CommandText = $@"SELECT {columnString} 
FROM (SELECT SUM(a.SUM_ADD) as sum_add, 
SUM(a.SUM_DED) as sum_ded, 
sum(a.SUM_ADD-a.SUM_ded) as sum_comp, 
sum(a.dur) as dur, 
a.account as account 
FROM v_rep_service_acc a 
WHERE 
a.account = :account_name 
and a.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy') 
GROUP BY a.account) at";
                            command.Parameters.Add("account_name", OracleDbType.Varchar2, accGroupID, ParameterDirection.Input);
                            command.Parameters.Add("start_date", OracleDbType.Varchar2, startDate, ParameterDirection.Input);
                            command.Parameters.Add("end_date", OracleDbType.Varchar2,endDate, ParameterDirection.Input);
                        }
                    }
                }
            }

            // The lambda receives the fetched DataTable and the result object, and stores the
            // built ReportByEmp in DataOrNullOrDefValue. The ServiceResult that GetDataTable
            // returns is passed back to the caller as is.
            ServiceResult<ReportByEmp> resultDataByEmp = OracleDbPull.GetDataTable<ReportByEmp>(
                command,
                (resultDataTable, serviceResult) =>
                {
                    var resultOfCommand = new ReportByEmp();

                    // resulting list holds rows
                    var rows = new List<List<object>>();
                    // iterate through each DataRow in the DataTable
                    foreach (DataRow row in resultDataTable.Rows)
                    {

                        // create a list object for our row
                        var currentRow = new List<object>();
                        // iterate through each column in the current row
                        foreach (DataColumn col in resultDataTable.Columns)
                        {
                            // Cells are read in column order, so index i of every row lines up
                            // with ColumnNames[i].
                            object value = row[col];
                            if (value is DBNull)
                            {
                                // DBNull becomes an empty string, so consumers never see DBNull.
                                // For example, NULL sums from an empty period arrive as "".
                                currentRow.Add(@"");
                            }
                            else
                            {
                                currentRow.Add(value);
                            }
                        }
                        // add the row to our result list
                        rows.Add(currentRow);
                    }

                    var listOfColumnNames = new List<string>();
                    // set the column names in the command result object
                    for (int i = 0; i < resultDataTable.Columns.Count; i++)
                    {
                        // Column names here are the quoted aliases from the outer SELECT, so they
                        // come back as the dictionary's display values rather than the view's
                        // column names.
                        string columnName = resultDataTable.Columns[i].ColumnName;
                        listOfColumnNames.Add(columnName.ToString());
                    }

                    resultOfCommand.ColumnNames = listOfColumnNames;

                    resultOfCommand.AbonentReportData = rows;

                    serviceResult.DataOrNullOrDefValue = resultOfCommand;
                });

            return resultDataByEmp;
        }

        /// <summary>
        /// Accepts only ASCII names that start with a letter and continue with letters, digits or
        /// underscores; null or empty gives false. For example, sum_comp and dur pass, while 1dur,
        /// at.dur and names with spaces or Cyrillic letters fail.
        /// </summary>
        private static bool IsColumnIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name) || !((name[0] >= 'A' && name[0] <= 'Z') || (name[0] >= 'a' && name[0] <= 'z')))
            {
                return false;
            }
            return name.All(c => (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '_');
        }
    }

    /// <summary>
    /// Holds a tabular result: ColumnNames lists the headers, and AbonentReportData holds one inner
    /// list per row, with each cell aligned by index to ColumnNames. The properties store and
    /// return the lists as given, null included.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true)]
    public class ReportByEmp
    {
        private List<string> columnNames;
        private List<List<object>> abonentReportData;

        public List<string> ColumnNames
        {
            get => columnNames;

            set => columnNames = value;
        }

        public List<List<object>> AbonentReportData
        {
            get => abonentReportData;

            set => abonentReportData = value;
        }
    }
}
