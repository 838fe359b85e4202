/*
 * Reads and writes application settings kept in the Oracle view v_ba_settings and the package
 * ba_setting_iapi, and returns each outcome wrapped in a ServiceResult. SettingsGet calls
 * UnsafeSettingsGet and then overwrites the password setting's value with PasswordMark.Value, so
 * its callers get a mark instead of the stored text. UnsafeSettingsGet builds one AnalyserSetting
 * per row, and for each row it runs GetListValue as a separate query to fill the setting's
 * selectable values. SettingGroupsGet returns only the top-level rows, without list values.
 * SetValue writes a value through a stored procedure and then reads back the setting's group id,
 * so the caller knows which group to reload.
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
    public static class AnalyserSettings
    {
        /// <summary>
        /// Identifies the setting whose value SettingsGet masks. A row matches when either its name
        /// equals Name or its id equals Id, so one match is enough.
        /// </summary>
        internal static class SmtpServerPasswordSettingMetadata
        {
            public static readonly string Name = "пароль";
            public static readonly int Id = 84;
        }
        
        //Тема отправляемого письма ID=130
        internal static class EmailSubjectSettingMetadata
        {
            public static readonly string Name = "тема отправляемого сообщения";
            public static readonly int Id = 130;
        }

        #region Settings

        /// <summary>
        /// Runs the UnsafeSettingsGet query with the id used as the parent. When the result carries
        /// no data, for example after a failed query, it is returned unchanged.
        /// </summary>
        internal static ServiceResult<CrossCompileSharing.Data.GetSettingsResult> SettingsGet(long parentId)
        {
            var serviceResult = UnsafeSettingsGet(parentId, true);

            if (null == serviceResult.DataOrNullOrDefValue) return serviceResult;

            // The parent setting is added to the sequence because the requested setting may itself
            // be the password; the null check covers a null ParentSetting. ToList is needed
            // because ForEach is defined on List, not on IEnumerable.
            serviceResult.DataOrNullOrDefValue.Settings.Concat(new[] { serviceResult.DataOrNullOrDefValue.ParentSetting })
                .Where(el => null != el && (el.SettingName == SmtpServerPasswordSettingMetadata.Name || el.Id == SmtpServerPasswordSettingMetadata.Id))
                .ToList()
                .ForEach(el => el.Value_V = PasswordMark.Value)
                ;

            return serviceResult;
        }

        /// <summary>
        /// With Id 0 every row of the view is read. Otherwise only the rows whose id or setting_id
        /// equals Id are read, that is, the setting itself and its direct children. When
        /// useIdAsParent is true, the row whose id equals Id becomes ParentSetting and every other
        /// row goes to Settings; when it is false, every row goes to Settings. All values, the
        /// password included, are returned as stored.
        /// </summary>
        internal static ServiceResult<CrossCompileSharing.Data.GetSettingsResult> UnsafeSettingsGet(long Id, bool useIdAsParent)
        {
            string sql;
            OracleCommand command;

            if (Id == 0)
            {
                sql = String.Format(@"select id, 
setting_id, 
sysname, 
value_type, 
value_v, 
value_n, 
value_d, 
value_list, 
dsc from v_ba_settings t");

                command = new OracleCommand(sql);
            }
            else
            {
                sql = String.Format(@"select id, 
setting_id, 
sysname, 
value_type, 
value_v, 
value_n, 
value_d, 
value_list, 
dsc from v_ba_settings t where setting_id = :parentId or id = :parentId");

                command = new OracleCommand(sql);
                // The SQL uses the name :parentId twice. BindByName lets this single named
                // parameter fill both places; with positional binding the command would expect two
                // parameters.
                command.Parameters.Add("parentId", OracleDbType.Int64, Id, System.Data.ParameterDirection.Input);   
                command.BindByName = true;
            }

            var result = OracleDbPull.GetDataTable<CrossCompileSharing.Data.GetSettingsResult>(command, delegate(System.Data.DataTable resultDataTable, ServiceResult<CrossCompileSharing.Data.GetSettingsResult> serviceResult )
            {
                // ParentSetting starts as an empty AnalyserSetting, so it is not null even when no
                // row has an id equal to Id.
                serviceResult.DataOrNullOrDefValue = new CrossCompileSharing.Data.GetSettingsResult { ParentSetting = new AnalyserSetting(), Settings = new List<AnalyserSetting>() };

                var query = from row in resultDataTable.AsEnumerable()
                            select
                                new
                                    {
                                        // Oracle NUMBER columns arrive as decimal and are
                                        // converted here. value_n becomes a double, which can lose
                                        // digits when a value has many of them.
                                        id = (long) row.Field<decimal>("id"),
                                        setting_id = (long?) row.Field<decimal?>("setting_id"),
                                        sysname = row.Field<string>("sysname"),
                                        value_type = row.Field<string>("value_type"),
                                        value_v = row.Field<string>("value_v"),
                                        value_n = (double?) row.Field<decimal?>("value_n"),
                                        value_d = row.Field<DateTime?>("value_d"),
                                        value_list = row.Field<string>("value_list"),
                                        dsc = row.Field<string>("dsc"),
                                    };

                serviceResult.DataOrNullOrDefValue.Settings.Clear();

                foreach (var x in query)
                {
                    AnalyserSetting setting = new AnalyserSetting();

                    setting.Id = Convert.ToInt64(x.id);
                    setting.ParentId = x.setting_id;
                    setting.SettingName = x.sysname;
                    setting.Value_type = x.value_type;
                    setting.Value_V = x.value_v;
                    setting.Value_N = x.value_n;
                    setting.Value_D = x.value_d;

                        // A text value is derived only when value_v is null. Type N takes the
                        // number's ToString and type D takes the short date, and both are
                        // formatted with the current culture; for example, value_n 2.5 gives "2.5"
                        // or "2,5" depending on the culture. Settings of any other type keep a
                        // null value.
                        if (setting.Value_V == null)
                        {
                            if (setting.Value_type == "N")
                            {
                                setting.Value_V = setting.Value_N.HasValue? setting.Value_N.Value.ToString() : null;
                            }
                            if (setting.Value_type == "D")
                            {
                                setting.Value_V = setting.Value_D.HasValue ? setting.Value_D.Value.ToShortDateString() : null;
                            }
                        }

                    setting.Values = x.value_list;
                    setting.Dsc = x.dsc;

                    // Every loaded setting starts read-only, with its cancel action hidden.
                    setting.IsReadOnlyValue = true;
                    setting.IsVisibleCancel = false;

                    // A non-null value_list selects the list editor and a null one selects the
                    // text box; exactly one of the two flags ends up true.
                    if (setting.Values != null)
                    {
                        setting.IsVisibleList = true;
                        setting.IsVisibleBox = false;
                    }
                    else
                    {
                        setting.IsVisibleList = false;
                        setting.IsVisibleBox = true;
                    }

                    // Each row costs one extra query. On the first failure, that query's error
                    // states are copied into this result and the remaining rows are skipped, while
                    // the settings already added stay in the lists.
                    var listValueResult = GetListValue(setting.Id);
                    if (!listValueResult.IsDone)
                    {
                        serviceResult.AddResultStates(listValueResult);
                        return;
                    }

                    setting.ListValues = listValueResult.DataOrNullOrDefValue;
                    // ReSharper disable ConvertIfStatementToNullCoalescingExpression
                    if (setting.ListValues == null)
                    {
                        setting.ListValues = new List<string>();
                    }
                    // ReSharper restore ConvertIfStatementToNullCoalescingExpression
                    if (setting.ListValues != null && setting.ListValues.Count > 0)
                    {
                        // SelectedIndex is the position of the text value in the list, or -1 when
                        // the value is not in it; for example, the list [A, B] with the value B
                        // gives 1.
                        setting.SelectedIndex = setting.ListValues.IndexOf(setting.Value_V);
                    }
                    // ReSharper disable ConvertIfStatementToSwitchStatement
                    if (setting.ListValues != null) if (setting.ListValues.Count == 0)
                    {
                        setting.SelectedIndex = -1;
                    }
                    // ReSharper restore ConvertIfStatementToSwitchStatement

                    if (setting.Id == Id && useIdAsParent)
                    {
                        serviceResult.DataOrNullOrDefValue.ParentSetting = setting;
                    }
                    else
                    {
                        serviceResult.DataOrNullOrDefValue.Settings.Add(setting);
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// Returns the groups, that is, the rows with no setting_id. Unlike UnsafeSettingsGet, it
        /// does not fill Value_V from numbers or dates, sets no UI flags and loads no list values.
        /// </summary>
        internal static ServiceResult<List<AnalyserSetting>> SettingGroupsGet()
        {
            var sql = String.Format(@"select id, setting_id, sysname, value_type, value_v, value_n, value_d, value_list, dsc from v_ba_settings t where setting_id is null");

            var command = new OracleCommand(sql);

            return OracleDbPull.GetDataTable<List<AnalyserSetting>>(command, delegate(System.Data.DataTable resultDataTable, ServiceResult<List<AnalyserSetting>> serviceResult)
            {
                var query = from row in resultDataTable.AsEnumerable()
                            select
                                new
                                {
                                    id = (long) row.Field<decimal>("id"),
                                    setting_id = (long?) row.Field<decimal?>("setting_id"),
                                    sysname = row.Field<string>("sysname"),
                                    value_type = row.Field<string>("value_type"),
                                    value_v = row.Field<string>("value_v"),
                                    value_n = (double?) row.Field<decimal?>("value_n"),
                                    value_d = row.Field<DateTime?>("value_d"),
                                    value_list = row.Field<string>("value_list"),
                                    dsc = row.Field<string>("dsc"),
                                };
                List<AnalyserSetting> ml = new List<AnalyserSetting>();
                foreach (var x in query)
                {
                    AnalyserSetting m = new AnalyserSetting();
                    m.Id = Convert.ToInt64(x.id);
                    m.ParentId = x.setting_id;
                    m.SettingName = x.sysname;
                    m.Value_type = x.value_type;
                    m.Value_V = x.value_v;
                    m.Value_N = x.value_n;
                    m.Value_D = x.value_d;
                    m.Values = x.value_list;
                    m.Dsc = x.dsc;
                    ml.Add(m);
                }

                serviceResult.DataOrNullOrDefValue = ml;
            });
        }

        /// <summary>
        /// Reads the selectable values of one setting from the table function
        /// ba_setting_iapi.get_value_list. The first column of each row is taken as text, in the
        /// order the rows are returned. The single parameter is bound by position.
        /// </summary>
        internal static ServiceResult<List<string>> GetListValue(long idSetting)
        {
            const string s = "select * from table(ba_setting_iapi.get_value_list(:id))";

            var command = new OracleCommand
            {
                CommandType = System.Data.CommandType.Text,
                CommandText = s
            };

            command.Parameters.Add("id", idSetting);

            return OracleDbPull.GetDataTable<List<string>>(command, delegate(System.Data.DataTable resultDataTable, ServiceResult<List<string>> serviceResult)
            {
                var ml = new List<string>();
                foreach (System.Data.DataRow row in resultDataTable.Rows)
                {
                    const int idx = 0;
                    var tmpDecr = (string) row.ItemArray[idx];

                    ml.Add(tmpDecr);
                }

                serviceResult.DataOrNullOrDefValue = ml;
            });
        }

        /// <summary>
        /// Writes one setting through ba_setting_iapi.setVal, passing the numeric, date and text
        /// values together. When the write succeeds, it reads back the setting's setting_id so the
        /// caller learns which group to refresh.
        /// </summary>
        internal static ServiceResult<SetSettingsValueResult> SetValue(long id, double? vn, string vv, DateTime? vd)
        {
            var command = new OracleCommand("ba_setting_iapi.setVal ")
                              {
                                  CommandType = System.Data.CommandType.StoredProcedure
                              };

            command.Parameters.Add("i_id", OracleDbType.Int32, id, System.Data.ParameterDirection.Input);

            command.Parameters.Add("i_vn", OracleDbType.Decimal, vn, System.Data.ParameterDirection.Input);
            command.Parameters.Add("i_vd", OracleDbType.Date, vd, System.Data.ParameterDirection.Input);
            command.Parameters.Add("i_vv", OracleDbType.Varchar2, vv, System.Data.ParameterDirection.Input);

            var execResult = OracleDbPull.ExecuteNonQuery(command, delegate(ServiceResult<bool> serviceResult)
                                                                        {
                                                                            serviceResult.DataOrNullOrDefValue = true;
                                                                        });

            // Only the delegate above sets the data to true, so a false value is taken as a failed
            // procedure call.
            if (execResult.DataOrNullOrDefValue)
            {
                const string s = @"select setting_id from v_ba_settings t where id = :SettingId";

                var command2 = new OracleCommand(s);
                command2.Parameters.Add("SettingId", OracleDbType.Int64, id, System.Data.ParameterDirection.Input);

                var result = OracleDbPull.GetDataTable<SetSettingsValueResult>(command2, delegate(System.Data.DataTable resultDataTable, ServiceResult<SetSettingsValueResult> serviceResult )
                {
                    serviceResult.DataOrNullOrDefValue = new SetSettingsValueResult();

                    var query = from row in resultDataTable.AsEnumerable()
                                select
                                    new
                                    {
                                        setting_id = (long?) row.Field<decimal?>("setting_id"),
                                    };

                    var l = query.ToList();

                    // Success requires exactly one matching row with a non-null setting_id. A
                    // top-level group, whose setting_id is null, or an id with no row gives Result
                    // false, ParentId 0 and an error message, even though the value has already
                    // been written.
                    if (l.Count == 1 && l[0].setting_id.HasValue)
                    {
                        serviceResult.DataOrNullOrDefValue.Id = id;
                        serviceResult.DataOrNullOrDefValue.ParentId = l[0].setting_id.Value;
                        serviceResult.DataOrNullOrDefValue.Result = true;
                        serviceResult.DataOrNullOrDefValue.ErrorMessage = "";
                    }
                    else
                    {
                        serviceResult.DataOrNullOrDefValue.Id = id;
                        serviceResult.DataOrNullOrDefValue.ParentId = 0;
                        serviceResult.DataOrNullOrDefValue.Result = false;
                        serviceResult.DataOrNullOrDefValue.ErrorMessage = @"Невозможно получить идентификатор группы настроек";
                    }
                });

                return result;
            }

            {
                // The failure result is built from scratch: Id and ParentId are 0, and only the
                // message from the procedure call's result is carried over.
                ServiceResult<SetSettingsValueResult> serviceResult = new ServiceResult<SetSettingsValueResult> { DataOrNullOrDefValue = new SetSettingsValueResult() };

                serviceResult.DataOrNullOrDefValue.Id = 0;
                serviceResult.DataOrNullOrDefValue.ParentId = 0;
                serviceResult.DataOrNullOrDefValue.Result = false;
                serviceResult.DataOrNullOrDefValue.ErrorMessage = execResult.ErrorMessageOrMessageFromServer;

                return serviceResult;
            }
        }
        #endregion Settings
    }
}
