/*
 * Builds the subscriber list for a report from Oracle, optionally narrowed by a name or phone
 * filter. One text filter is sent either to the phone column or to the name column, depending on
 * its characters. The SQL depends on whether a department group is given. Rows are reduced to one
 * SubscriberReport per phone id before being stored in the ServiceResult.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
	public class SubscriberReports
	{
		internal static ServiceResult<List<SubscriberReport>> SubscribersGettingReport(long? depGroupID, string accGroupID, string filter)
		{
			string filterAbonent;
			string filterPhone;

			// A filter made only of digits and the LIKE wildcards % and _ counts as a phone
			// filter, and any other character makes it a name filter. For example, "12%3" becomes
			// phone pattern "%12%3%" with the name pattern left at "%". "Ivan" becomes name
			// pattern "%Ivan%" with the phone pattern at "%".
			if (filter != "")
			{
				bool isPhoneFilter = true;
				foreach (char symbol in filter)
				{
					if (!char.IsDigit(symbol) && symbol != '%' && symbol != '_')
					{
						isPhoneFilter = false;
						break;
					}
				}

				if (isPhoneFilter)
				{
					filterAbonent = "%";
					filterPhone = "%" + filter + "%";
				}
				else
				{
					filterPhone = "%";
					filterAbonent = "%" + filter + "%";
				}
			}
			else
			{
				filterPhone = "%";
				filterAbonent = "%";
			}

			// BindByName is needed because the account query uses :account_name twice and the
			// parameters are added by name, not in positional order.
			var command = new OracleCommand { CommandType = CommandType.Text, BindByName = true };

			// With a group id, CONNECT BY walks the abonent tree from that node through every
			// descendant and keeps only non-group leaves, and accGroupID is not used. Without one,
			// every abonent is searched, restricted by account.
			if (depGroupID.HasValue)
			{
				command.CommandText = @"SELECT AB.ID as ID, NVL(AB.NAME,'') as NAME, NVL(P.phone,'') as PHONE, p.id as PHONE_ID 
				   FROM (SELECT A.ID, A.NAME, A.IS_GROUP FROM V_BA_ABONENTS A
						 CONNECT BY ABONENT_ID = PRIOR ID
					     START WITH ID = :group_id) AB, V_BA_PHONES P
				   WHERE AB.IS_GROUP=0 AND 
						 UPPER(AB.NAME) LIKE UPPER(:filter_abonent) AND
						 P.phone LIKE :filter_phone AND
				         P.abonent_id = AB.ID
				   ORDER BY UPPER(NAME)";
				command.Parameters.Add("group_id", OracleDbType.Int64, depGroupID, ParameterDirection.Input);
				command.Parameters.Add("filter_abonent", OracleDbType.Varchar2, filterAbonent, ParameterDirection.Input);
				command.Parameters.Add("filter_phone", OracleDbType.Varchar2, filterPhone, ParameterDirection.Input);
			}
			else
			{
				command.CommandText = @"SELECT a.id as ID, NVL(a.name,'') as NAME, NVL(P.phone,'') as PHONE, p.id as PHONE_ID
					FROM V_BA_ABONENTS A, V_BA_PHONES P
					WHERE a.id = p.abonent_id AND
						a.is_group=0 AND
						UPPER(a.NAME) LIKE UPPER(:filter_abonent) AND
						P.phone LIKE :filter_phone AND
						p.account like decode(:account_name,'Все лицевые счета','%',:account_name)
					ORDER BY UPPER(NAME)";
				command.Parameters.Add("filter_abonent", OracleDbType.Varchar2, filterAbonent, ParameterDirection.Input);
				command.Parameters.Add("filter_phone", OracleDbType.Varchar2, filterPhone, ParameterDirection.Input);
				// In the decode, passing the literal all-accounts label turns the account pattern
				// into '%', so every account matches.
				command.Parameters.Add("account_name", OracleDbType.Varchar2, accGroupID, ParameterDirection.Input);
			}

			return OracleDbPull.GetDataTable<List<SubscriberReport>>(command, (resultDataTable, serviceResult) =>
			{
				var rows = resultDataTable.AsEnumerable()
					.Select(row => new
					{
						Id = (long)row.Field<decimal>("ID"),
						Name = row.Field<string>("NAME"),
						Phone = row.Field<string>("PHONE"),
						PhoneId = (long)row.Field<decimal>("PHONE_ID")
					})
					.ToList();

				// One subscriber can own several phones, and the joins can repeat a phone. Keying
				// by PhoneId keeps the first row seen for each phone and drops later duplicates.
				var reportsByPhone = new Dictionary<long, SubscriberReport>();
				foreach (var row in rows)
				{
					if (!reportsByPhone.ContainsKey(row.PhoneId))
					{
						reportsByPhone.Add(row.PhoneId, new SubscriberReport { Id = row.Id, Name = row.Name, Phone = row.Phone, PhoneId = row.PhoneId });
					}
				}

				var reports = new List<SubscriberReport>();
				foreach (var pair in reportsByPhone)
				{
					reports.Add(pair.Value);
				}

				serviceResult.DataOrNullOrDefValue = reports;
			});
		}
	}

	[Obfuscation(Exclude = true)]
	public class ServiceMoveInfo
	{
		public long id_service;
		public long id_source_agg;
		public long id_target_agg;
	}
}
