/*
 * Builds and runs a per-abonent, per-service call cost report against Oracle.
 * ReportByDetailGetting turns UI selections into bind values and an outer select list: a weekday
 * name, "HH:00" hour strings, a date range and a map of column keys to captions. It picks one of
 * three query shapes depending on whether a phone, a group or an account filter is given. It then
 * hands the command with the dr mapper to OracleDbPull.GetDataTable. dr flattens the returned
 * DataTable into ReportByEmp's list of column names and lists of row values.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Oracle.DataAccess.Client;

// ReSharper disable InconsistentNaming

namespace BillAnalyserWebApp.Code.Data
{
	using System.Data;

	using BillAnalyserWebApp.Code.EldaVo.DB;

	using CrossCompileSharing.Data;

	public class ReportByDetails
	{
		/// <summary>
		/// Data reader, mapping db to c#-classes.
		/// </summary>
		private static Action<DataTable, ServiceResult<ReportByEmp>>
			dr = (resultDataTable, serviceResult) =>
			{
				// Runs as the mapping callback given to GetDataTable. Every cell is copied in
				// column order into one list per row, and the column names are gathered in the
				// same order, so ColumnNames[i] captions the i-th value of each row.
				var abonents = new ReportByEmp();

				var data = new List<List<object>>();
				var colNames = new List<string>();

				foreach (var row in resultDataTable.Rows)
				{
					var rowNew = new List<object>();
					foreach (System.Data.DataColumn column in resultDataTable.Columns)
					{
						var value = ((DataRow) row)[column];

						// Database nulls become empty strings, so AbonentReportData never holds
						// DBNull; a row with two null cells yields ["", ""].
						if (value is DBNull)
						{
							rowNew.Add("");
						}
						else
						{
							rowNew.Add(value);
						}
					}

					data.Add(rowNew);
				}

				for (int i = 0; i < resultDataTable.Columns.Count; i++)
				{
					var col = resultDataTable.Columns[i];
					// Column names come back as the aliases in the select list, which are the
					// captions from listColumns, not the underlying field names.
					colNames.Add(col.ColumnName.ToString());
				}

				abonents.ColumnNames = colNames;
				abonents.AbonentReportData = data;

				// The result is written into the ServiceResult passed in rather than returned,
				// because the delegate is an Action.
				serviceResult.DataOrNullOrDefValue = abonents;
			};

		///<summary>
		/// Вывод отчета для заказчика 
		///</summary>
		internal static ServiceResult<ReportByEmp> ReportByDetailGetting(long? depGroupID
				, string accGroupID
				, long? subsID
				, DateTime? startDate
				, DateTime? endDate
				, string startTime
				, string endTime
				, string dayOfWeek
				, bool? justWeekend
				, Dictionary<string, string> listColumns)
		{
			System.String str_account = accGroupID;
			System.Nullable<long> int_dep = depGroupID;
			// item_array is the same dictionary instance as listColumns, not a copy. The three
			// entries added below therefore also change the caller's dictionary, and the column
			// loop over listColumns picks them up.
			System.Collections.Generic.Dictionary<string, string> item_array = listColumns;
			System.Nullable<long> player_id = subsID;
			System.Nullable<System.DateTime> start_date = startDate;
			System.Nullable<System.DateTime> end_date = endDate;   
			System.String DateOfWeek = dayOfWeek;
           
			// Dates are sent as day.month.four-digit-year text to match the TO_DATE 'dd.mm.yyyy'
			// mask in the queries, and a null date formats to an empty string. The SQL compares
			// TRUNC(call_date), so both ends of the range are whole inclusive days.
			System.String start_date_str = String.Format("{0:dd.MM.yyyy}", start_date);
			System.String end_date_str = String.Format("{0:dd.MM.yyyy}", end_date);

			// These keys are added on every call, so ServiceType, ServiceSum and DetailesID always
			// appear in the output. Dictionary.Add throws ArgumentException if the caller already
			// supplied one of these keys, including when the same dictionary is passed a second
			// time. Each key passes the identifier check in the column loop, becoming for example
			// ", at.sum_add as "ServiceSum"".
			item_array.Add("service_type", "ServiceType");
			item_array.Add("sum_add", "ServiceSum");
			item_array.Add("ABONENT_ID", "DetailesID");

			// Weekday bounds count Monday=1 through Sunday=7, matching the decode remap in the
			// queries; they are bound as strings.
			System.String start_DoW = "1";
			System.String end_DoW = "7";
			// 'Не выбран' is the "not selected" value. With it, justWeekend true limits the report
			// to Saturday and Sunday (6..7), while false or null keeps the whole week. A null
			// dayOfWeek throws here.
			if (dayOfWeek.Equals("Не выбран"))
			{
				if (justWeekend == true)
				{
					start_DoW = "6";
					end_DoW = "7";
				}
				else
				{
					start_DoW = "1";
					end_DoW = "7";
				}
			}
			else
			{
				// A named day narrows the range to that single day, so 'Среда' (Wednesday) gives
				// 3..3. A name not in this list leaves start_DoW at "1", so the range becomes
				// Monday only.
				if (dayOfWeek.Equals("Понедельник"))
				{
					start_DoW = "1";
				}
				else if (dayOfWeek.Equals("Вторник"))
				{
					start_DoW = "2";
				}
				else if (dayOfWeek.Equals("Среда"))
				{
					start_DoW = "3";
				}
				else if (dayOfWeek.Equals("Четверг"))
				{
					start_DoW = "4";
				}
				else if (dayOfWeek.Equals("Пятница"))
				{
					start_DoW = "5";
				}
				else if (dayOfWeek.Equals("Суббота"))
				{
					start_DoW = "6";
				}
				else if (dayOfWeek.Equals("Воскресенье"))
				{
					start_DoW = "7";
				}

				end_DoW = start_DoW;
			}

			// Hours form a half-open range [start_time, end_time), because the SQL tests the call
			// hour between :time_start and :time_end-1. For example, 09:00 to 18:00 selects hours
			// 9 through 17.
			int start_time = 1;
			int end_time = 24;
			// Both ends at 00:00 means the whole day: 0..24, i.e. hours 0 through 23. A null
			// startTime or endTime throws at these Equals calls.
			if (startTime.Equals("00:00") && endTime.Equals("00:00"))
			{
				start_time = 0;
				end_time = 24;
			}
			else
			{
				// Only whole-hour "HH:00" strings are recognised; any other start text keeps the
				// initial value 1.
				if (startTime.Equals("01:00"))
				{
					start_time = 1;
				}
				else if (startTime.Equals("02:00"))
				{
					start_time = 2;
				}
				else if (startTime.Equals("03:00"))
				{
					start_time = 3;
				}
				else if (startTime.Equals("04:00"))
				{
					start_time = 4;
				}
				else if (startTime.Equals("05:00"))
				{
					start_time = 5;
				}
				else if (startTime.Equals("06:00"))
				{
					start_time = 6;
				}
				else if (startTime.Equals("07:00"))
				{
					start_time = 7;
				}
				else if (startTime.Equals("08:00"))
				{
					start_time = 8;
				}
				else if (startTime.Equals("09:00"))
				{
					start_time = 9;
				}
				else if (startTime.Equals("10:00"))
				{
					start_time = 10;
				}
				else if (startTime.Equals("11:00"))
				{
					start_time = 11;
				}
				else if (startTime.Equals("12:00"))
				{
					start_time = 12;
				}
				else if (startTime.Equals("13:00"))
				{
					start_time = 13;
				}
				else if (startTime.Equals("14:00"))
				{
					start_time = 14;
				}
				else if (startTime.Equals("15:00"))
				{
					start_time = 15;
				}
				else if (startTime.Equals("16:00"))
				{
					start_time = 16;
				}
				else if (startTime.Equals("17:00"))
				{
					start_time = 17;
				}
				else if (startTime.Equals("18:00"))
				{
					start_time = 18;
				}
				else if (startTime.Equals("19:00"))
				{
					start_time = 19;
				}
				else if (startTime.Equals("20:00"))
				{
					start_time = 20;
				}
				else if (startTime.Equals("21:00"))
				{
					start_time = 21;
				}
				else if (startTime.Equals("22:00"))
				{
					start_time = 22;
				}
				else if (startTime.Equals("23:00"))
				{
					start_time = 23;
				}
				else if (startTime.Equals("00:00"))
				{
					start_time = 0;
				}
				
				// Unrecognised end text keeps 24. An end of 00:00 maps to 24 rather than 0,
				// meaning midnight at the end of the day, so 22:00 to 00:00 selects hours 22 and
				// 23.
				if (endTime.Equals("01:00"))
				{
					end_time = 1;
				}
				else if (endTime.Equals("02:00"))
				{
					end_time = 2;
				}
				else if (endTime.Equals("03:00"))
				{
					end_time = 3;
				}
				else if (endTime.Equals("04:00"))
				{
					end_time = 4;
				}
				else if (endTime.Equals("05:00"))
				{
					end_time = 5;
				}
				else if (endTime.Equals("06:00"))
				{
					end_time = 6;
				}
				else if (endTime.Equals("07:00"))
				{
					end_time = 7;
				}
				else if (endTime.Equals("08:00"))
				{
					end_time = 8;
				}
				else if (endTime.Equals("09:00"))
				{
					end_time = 9;
				}
				else if (endTime.Equals("10:00"))
				{
					end_time = 10;
				}
				else if (endTime.Equals("11:00"))
				{
					end_time = 11;
				}
				else if (endTime.Equals("12:00"))
				{
					end_time = 12;
				}
				else if (endTime.Equals("13:00"))
				{
					end_time = 13;
				}
				else if (endTime.Equals("14:00"))
				{
					end_time = 14;
				}
				else if (endTime.Equals("15:00"))
				{
					end_time = 15;
				}
				else if (endTime.Equals("16:00"))
				{
					end_time = 16;
				}
				else if (endTime.Equals("17:00"))
				{
					end_time = 17;
				}
				else if (endTime.Equals("18:00"))
				{
					end_time = 18;
				}
				else if (endTime.Equals("19:00"))
				{
					end_time = 19;
				}
				else if (endTime.Equals("20:00"))
				{
					end_time = 20;
				}
				else if (endTime.Equals("21:00"))
				{
					end_time = 21;
				}
				else if (endTime.Equals("22:00"))
				{
					end_time = 22;
				}
				else if (endTime.Equals("23:00"))
				{
					end_time = 23;
				}
				else if (endTime.Equals("00:00"))
				{
					end_time = 24;
				}
			}

			// Builds the outer select list over the inner query aliased as at. Each entry starts
			// with ", ", and the leading separator is cut off after the loop.
			System.String strColumns = "";
			foreach (KeyValuePair<string, string> pair in listColumns)
			{
				// The caption becomes a double-quoted alias, so double quotes are stripped from it
				// to keep the quoted identifier closed; a null caption gives an empty alias.
				var alias = (pair.Value ?? "").Replace("\"", "");
				// The tests are case-sensitive substring matches tried in this order, so a key
				// containing both "phone" and "tarif" is treated as a phone column. The phone,
				// compensation and tariff expressions differ per branch because each inner query
				// exposes different columns. phone_id, phone and tarif exist only in the phone
				// query, and account exists only in the phone and account queries.
				if (pair.Key.Contains("department"))
				{
					strColumns += ", ba_reports_iapi.get_abonent_group(abonent_id) as \"" + alias + "\"";
				}
				else if (pair.Key.Contains("phone"))
				{
					if (player_id != null)
					{
						strColumns += ", at.phone as \"" + alias + "\"";
					}
					else if (int_dep != null)
					{
						strColumns += ", ba_reports_iapi.get_phone_list_by_abonent(abonent_id) as \"" + alias + "\"";
					}
					else
					{
						strColumns += ", ba_reports_iapi.get_phone_list_by_abonent_acc(abonent_id, account) as \"" + alias + "\"";
					}
				}
				else if (pair.Key.Contains("compensation_group"))
				{
					if (player_id != null)
					{
						strColumns += ", ba_reports_iapi.get_comp_by_phone(phone_id) as \"" + alias + "\"";
					}
					else if (int_dep != null)
					{
						strColumns += ", ba_reports_iapi.get_comp_by_abonent(abonent_id) as \"" + alias + "\"";
					}
					else
					{
						strColumns += ", ba_reports_iapi.get_comp_by_abonent_acc(abonent_id, account) as \"" + alias + "\"";
					}
				}
				else if (pair.Key.Contains("tarif"))
				{
					if (player_id != null)
					{
						strColumns += ", at.tarif as \"" + alias + "\"";
					}
					else if (int_dep != null)
					{
						strColumns += ", ba_reports_iapi.get_tarifs_by_abonent(abonent_id) as \"" + alias + "\"";
					}
					else
					{
						strColumns += ", ba_reports_iapi.get_tarifs_by_abonent_acc(abonent_id,account) as \"" + alias + "\"";
					}
				}
				else if (Regex.IsMatch(pair.Key, @"^[A-Za-z_][A-Za-z0-9_]*$"))
				{
					strColumns += ", at." + pair.Key + " as \"" + alias + "\"";
				}
			}

			// Removes the leading ", ". The list cannot be empty here, because the three keys
			// added above always match the identifier pattern, so Remove never runs past the end.
			strColumns = strColumns.Remove(0, 2);

			// run query
			var cmd = new OracleCommand();
			cmd.CommandType = System.Data.CommandType.Text;
			// The filter placeholders each appear twice, once in t and once in t_all; this covers
			// the phone, group or account id and the time, weekday and date placeholders. Binding
			// by name lets one parameter feed both uses, which the default positional binding
			// would not.
			cmd.BindByName = true;

			// Filter precedence is phone, then group, then account. subsID wins whenever it is
			// set, depGroupID is used only without it, and accGroupID is used only when both are
			// null.
			if (player_id != null)
			{
				// Each query sums call cost per abonent and service in t, and per abonent across
				// all services in t_all, under the same filters. Both are joined to v_ba_abonents
				// and sorted by the abonent total, highest first. The decode maps
				// to_char(date,'D') value 1 to 7 and values 2..7 to 1..6. This yields Monday=1
				// only where the session counts Sunday as day 1.
				cmd.CommandText = "SELECT " + strColumns + @" FROM
						(SELECT nvl(a.name, '') as abonent_name,
							 t.abonent_id as abonent_id,
							 t.service_name as service_type,
							 nvl(a.email, '') as email,
							 decode(a.roles_id,
								  1,
								  'Пользователь',
								  'Адиминстратор') as user_role,
								  nvl(a.post, '') as post,
								  nvl(t.sum_add,0) as sum_add,
								  nvl(t_all.sum_add,0) as abonent_summ_add,
							 nvl(t.phone, '') as phone,
							 t.phone_id as phone_id,
							 nvl(t.tarif_name, '') as tarif,
							 nvl(t.account_name, '') as account
					  FROM 
							 (SELECT p.abonent_id,
									 a.service_name,
									 sum(a.cost) as sum_add, 
									 p.phone as phone, 
									 p.id as phone_id, 
									 p.tarif as tarif_name, 
									 p.account as account_name
							  FROM v_ba_calls a,
								   v_ba_phones p
							  WHERE a.phones_id = p.id and 

									p.id = :phone_id and

									extract(hour from cast(a.call_date as timestamp)) between :time_start and :time_end-1 and
									decode(to_char(a.call_date, 'D'),1,7,2,1,3,2,4,3,5,4,6,5,7,6) between :start_DoW and :end_DoW and
									TRUNC(a.call_date) between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy')
							  GROUP BY p.abonent_id,a.service_name,p.phone,p.id,p.tarif,p.account) t,
							  v_ba_abonents a,
							  (SELECT p.abonent_id,
									 sum(a.cost) as sum_add, 
									 p.phone as phone, 
									 p.id as phone_id, 
									 p.tarif as tarif_name, 
									 p.account as account_name
							   FROM v_ba_calls a,v_ba_phones p
							   WHERE a.phones_id = p.id and 

									p.id = :phone_id and

									extract(hour from cast(a.call_date as timestamp)) between :time_start and :time_end-1 and
									decode(to_char(a.call_date, 'D'),1,7,2,1,3,2,4,3,5,4,6,5,7,6) between :start_DoW and :end_DoW and
									TRUNC(a.call_date) between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy')
							  GROUP BY p.abonent_id,p.phone,p.id,p.tarif,p.account) t_all
					  WHERE t.abonent_id = a.id and 
							t_all.abonent_id = a.id
					  ORDER BY abonent_summ_add desc)at";
				
				cmd.Parameters.Add(new OracleParameter("phone_id", OracleDbType.Int64, player_id, ParameterDirection.Input));

				cmd.Parameters.Add(new OracleParameter("time_start", OracleDbType.Int32, start_time, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("time_end", OracleDbType.Int32, end_time, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("start_DoW", OracleDbType.Varchar2, start_DoW, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("end_DoW", OracleDbType.Varchar2, end_DoW, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("start_date", OracleDbType.Varchar2, start_date_str, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("end_date", OracleDbType.Varchar2, end_date_str, ParameterDirection.Input));
			}
			else if (int_dep != null)
			{
				// Group query: abonents come from the table function
				// ba_reports_iapi.get_allabonents_by_group(:org_id), joined on its column n. It
				// exposes no phone or account column, so the column loop uses abonent-level
				// functions for this branch.
				cmd.CommandText = "SELECT " + strColumns + @" FROM
						(SELECT nvl(a.name, '') as abonent_name,
							 t.abonent_id as abonent_id,
							 t.service_name as service_type,
							 nvl(a.email, '') as email,
							 decode(a.roles_id,
								  1,
								  'Пользователь',
								  'Адиминстратор') as user_role,
								  nvl(a.post, '') as post,
								  nvl(t.sum_add,0) as sum_add,
								  nvl(t_all.sum_add,0) as abonent_summ_add
					  FROM 
							 (SELECT p.abonent_id,
									 a.service_name,
									 sum(a.cost) as sum_add 
							  FROM v_ba_calls a,
								   v_ba_phones p, 

								   table(ba_reports_iapi.get_allabonents_by_group(:org_id)) t

							  WHERE a.phones_id = p.id and 
									p.abonent_id = t.n and
									extract(hour from cast(a.call_date as timestamp)) between :time_start and :time_end-1 and
									decode(to_char(a.call_date, 'D'),1,7,2,1,3,2,4,3,5,4,6,5,7,6) between :start_DoW and :end_DoW and
									TRUNC(a.call_date) between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy')
							  GROUP BY p.abonent_id,a.service_name) t,
							  v_ba_abonents a,
							  (SELECT p.abonent_id,
									 sum(a.cost) as sum_add
							   FROM v_ba_calls a,
									v_ba_phones p, 

									table(ba_reports_iapi.get_allabonents_by_group(:org_id)) t

							   WHERE a.phones_id = p.id and 
									p.abonent_id = t.n and
									extract(hour from cast(a.call_date as timestamp)) between :time_start and :time_end-1 and
									decode(to_char(a.call_date, 'D'),1,7,2,1,3,2,4,3,5,4,6,5,7,6) between :start_DoW and :end_DoW and
									TRUNC(a.call_date) between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy')
							  GROUP BY p.abonent_id) t_all
					  WHERE t.abonent_id = a.id and 
							t_all.abonent_id = a.id
					  ORDER BY abonent_summ_add desc)at";

				cmd.Parameters.Add(new OracleParameter("org_id", OracleDbType.Int64, int_dep, ParameterDirection.Input));

				cmd.Parameters.Add(new OracleParameter("time_start", OracleDbType.Int32, start_time, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("time_end", OracleDbType.Int32, end_time, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("start_DoW", OracleDbType.Varchar2, start_DoW, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("end_DoW", OracleDbType.Varchar2, end_DoW, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("start_date", OracleDbType.Varchar2, start_date_str, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("end_date", OracleDbType.Varchar2, end_date_str, ParameterDirection.Input));
			}
			else
			{
				// Account query: phones are matched on their account text, and the account column
				// it exposes feeds the functions ending in _acc in the select list.
				cmd.CommandText = "SELECT " + strColumns + @" FROM
						(SELECT nvl(a.name, '') as abonent_name,
							 t.abonent_id as abonent_id,
							 t.service_name as service_type,
							 nvl(a.email, '') as email,
							 decode(a.roles_id,
								  1,
								  'Пользователь',
								  'Адиминстратор') as user_role,
							nvl(a.post, '') as post,
							nvl(t.sum_add,0) as sum_add,
							nvl(t_all.sum_add,0) as abonent_summ_add,
							t.account_name as account
					  FROM 
							 (SELECT p.abonent_id,
									 a.service_name,
									 sum(a.cost) as sum_add,
									 p.account as account_name
							  FROM v_ba_calls a,
								   v_ba_phones p
							  WHERE a.phones_id = p.id and 
									p.account = :account_id and
									extract(hour from cast(a.call_date as timestamp)) between :time_start and :time_end-1 and
									decode(to_char(a.call_date, 'D'),1,7,2,1,3,2,4,3,5,4,6,5,7,6) between :start_DoW and :end_DoW and
									TRUNC(a.call_date) between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy')
							  GROUP BY p.abonent_id,a.service_name,p.account) t,
							  v_ba_abonents a,
							  (SELECT p.abonent_id,
									 sum(a.cost) as sum_add,
									 p.account as account_name
							   FROM v_ba_calls a,
									v_ba_phones p
							   WHERE a.phones_id = p.id and 
									p.account = :account_id and
									extract(hour from cast(a.call_date as timestamp)) between :time_start and :time_end-1 and
									decode(to_char(a.call_date, 'D'),1,7,2,1,3,2,4,3,5,4,6,5,7,6) between :start_DoW and :end_DoW and
									TRUNC(a.call_date) between TO_DATE(:start_date,'dd.mm.yyyy') and TO_DATE(:end_date,'dd.mm.yyyy')
							  GROUP BY p.abonent_id,p.account) t_all
					  WHERE t.abonent_id = a.id and 
							t_all.abonent_id = a.id
					  ORDER BY abonent_summ_add desc)at";

				cmd.Parameters.Add(new OracleParameter("account_id", OracleDbType.Varchar2, str_account, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("time_start", OracleDbType.Int32, start_time, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("time_end", OracleDbType.Int32, end_time, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("start_DoW", OracleDbType.Varchar2, start_DoW, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("end_DoW", OracleDbType.Varchar2, end_DoW, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("start_date", OracleDbType.Varchar2, start_date_str, ParameterDirection.Input));
				cmd.Parameters.Add(new OracleParameter("end_date", OracleDbType.Varchar2, end_date_str, ParameterDirection.Input));
			}

			// GetDataTable receives dr as the callback that fills the ServiceResult<ReportByEmp>
			// it returns, and that result is passed back to the caller unchanged.
			var result = BillAnalyserWebApp.Code.EldaVo.DB.OracleDbPull.GetDataTable<ReportByEmp>(cmd, dr);
			return result;
		}
	}
}
