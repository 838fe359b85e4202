/*
 * Builds a general report in three steps. It turns a caller-supplied map of column keys to display
 * aliases into an Oracle SELECT list. It wraps that list around a fixed subquery, which joins bill
 * aggregates, phones, abonents, bills and the outer-joined compensation group for bills dated
 * inside a period. The rows come back as plain object lists with matching column names.
 * OracleDbPull.GetDataTable runs the command and passes the resulting DataTable and the
 * ServiceResult to the callback. The callback fills in the ReportByEmp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text.RegularExpressions;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;
using System.Data;

namespace BillAnalyserWebApp.Code.Data
{
    public class ReportGenerals
    {
        internal static ServiceResult<ReportByEmp> ReportGeneralGetting(DateTime? startPeriod, DateTime? endPeriod, Dictionary<string, string> listColumn)
        {
            // The dd.MM.yyyy format matches the dd.mm.yyyy mask that TO_DATE uses in the query. A
            // null period formats to an empty string.
            string sstartPeriod = String.Format("{0:dd.MM.yyyy}", startPeriod);
            string sendPeriod = String.Format("{0:dd.MM.yyyy}", endPeriod);

            string sSelect = "";
            foreach (KeyValuePair<string, string> column in listColumn)
            {
                // Double quotes are removed from the alias so it cannot close the quoted
                // identifier early. A null alias becomes an empty one.
                string alias = (column.Value ?? "").Replace("\"", "");
                // Any key that contains abonent_group is replaced by a function call on
                // abonent_id. Other keys are used only if they are plain identifiers. Keys that
                // fail both tests are left out of the select list.
                if (column.Key.Contains("abonent_group"))
                {
                    sSelect = sSelect + ", BA_REPORTS_IAPI.get_abonent_group(abonent_id) as \"" + alias + "\"";
                }
                else if (Regex.IsMatch(column.Key, "^[A-Za-z_][A-Za-z0-9_]*$"))
                {
                    // For example, {"phone": "Phone", "abonent_group": "Group"} produces ",
                    // at.phone as "Phone", BA_REPORTS_IAPI.get_abonent_group(abonent_id) as
                    // "Group"". The columns appear in the order the dictionary enumerates them.
                    sSelect = sSelect + ", at." + column.Key + " as \"" + alias + "\"";
                }
            }
            // This strips the leading ", " from the first entry. At least one column must pass the
            // filters, otherwise Remove throws on the empty string.
            sSelect = sSelect.Remove(0, 2);

            // The subquery is aliased as at, which the generated at.<key> references rely on. Its
            // NVL calls turn nulls into empty strings or 0. BindByName matches the :start_date and
            // :end_date parameters by name rather than by position.
            OracleCommand oCmd = new OracleCommand()
            {
                CommandType = CommandType.Text,
                BindByName = true,
                CommandText = "SELECT " + sSelect + " FROM \r\n\t\t\t\t(SELECT NVL(gr.agg_name,'') as agg_name, \r\n                 NVL(gr.dur,0) as dur, \r\n                 NVL(gr.dur_dim,'') as dur_dim, \r\n\t\t\t\t\t       NVL(gr.sum_add,0) as sum_add, \r\n                 NVL(gr.sum_ded,0) as sum_ded, \r\n                 NVL(gr.sum_comp,0) as sum_comp, \r\n\t\t\t\t\t       NVL(ph.phone,'') as phone, \r\n                 NVL(ph.tarif,'') as tariff, \r\n                 NVL(ph.account,'') as account,\r\n                 ab.id as abonent_id, \r\n                 NVL(ab.name,'') as abonent_name, \r\n                 NVL(ab.post,'') as post, \r\n                 NVL(ab.email,'') as email,\r\n\t\t\t\t\t       to_char(bi.bill_date,'MM.RRRR') as period,\r\n\t\t\t\t\t       NVL(c.name,'') as compensation_group,\r\n\t\t\t\t\t       NVL(decode(ab.roles_id,1,'Пользователь','Адиминстратор'),0) as user_role\r\n\t\t\t\t\tFROM v_ba_bill_service_aggs_grid gr,\r\n               v_ba_phones ph ,\r\n               v_ba_abonents ab, \r\n               v_ba_bills bi, \r\n               v_ba_phones_compensation c\r\n\t\t\t\t\tWHERE ph.id = gr.phone_id\r\n\t\t\t\t\tand ph.abonent_id = ab.id\r\n\t\t\t\t\tand ph.id = c.phones_id(+)\r\n\t\t\t\t\tand gr.bill_id = bi.id\r\n\t\t\t\t\tand bi.bill_date between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy'))at"
            };
            // Both dates are bound as strings and converted by TO_DATE in SQL. The BETWEEN test
            // includes both the start and end dates.
            oCmd.Parameters.Add("start_date", OracleDbType.Varchar2, sstartPeriod, ParameterDirection.Input);
            oCmd.Parameters.Add("end_date", OracleDbType.Varchar2, sendPeriod, ParameterDirection.Input);

           ServiceResult<ReportByEmp> serviceResult = OracleDbPull.GetDataTable<ReportByEmp>(
                                                            oCmd,
                                                            (resultDataTable, serviceResult1) =>
                                                            {
                                                                ReportByEmp DataReport = new ReportByEmp();
                                                                List<List<Object>> ReportData = new List<List<Object>>();
                                                                List<String> nColumns = new List<string>();

                                                                foreach (DataRow row in resultDataTable.Rows)
                                                                {
                                                                    List<Object> reportDataRow = new List<Object>();
                                                                    foreach (DataColumn dataColumn in resultDataTable.Columns)
                                                                    {
                                                                        Object val = row[dataColumn];
                                                                        // Database nulls become empty strings, so each row
                                                                        // holds only ordinary values.
                                                                        if (val is DBNull)
                                                                        {
                                                                            reportDataRow.Add("");
                                                                        }
                                                                        else
                                                                        {
                                                                            reportDataRow.Add(val);
                                                                        }
                                                                    };
                                                                    ReportData.Add(reportDataRow);
                                                                }

                                                                // Column names are read in the same order as the
                                                                // values in each row. Because the aliases were
                                                                // quoted, the names match the caller's aliases.
                                                                for (int i = 0; i < resultDataTable.Columns.Count; i++)
                                                                {
                                                                    String key = resultDataTable.Columns[i].ColumnName;
                                                                    nColumns.Add(key.ToString());
                                                                }

                                                                DataReport.ColumnNames = nColumns;
                                                                DataReport.AbonentReportData = ReportData;
                                                                serviceResult1.DataOrNullOrDefValue = DataReport;
                                                            }
                                                        );
            return serviceResult;
        }

    }
}
