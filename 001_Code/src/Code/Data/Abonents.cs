/*
 * Loads subscriber records from the V_BA_ABONENTS view into lists of Abonent. Each method builds a
 * text OracleCommand and hands it to OracleDbPull.GetDataTable along with a callback. The callback
 * maps the returned DataTable rows, drops repeated IDs and stores the list in the ServiceResult.
 * The three methods differ only in their query: all rows, group rows only, or group rows marked by
 * how many of their members' phones are tied to one compensation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BillAnalyserWebApp.Code.EldaVo.DB;
using Oracle.DataAccess.Client;
using System.Data;
using CrossCompileSharing.Data;

namespace BillAnalyserWebApp.Code.Data
{
  public static class Abonents
  {
    /// <summary>
    /// Returns every row of the view, groups and single subscribers alike, because the query has no
    /// filter.
    /// </summary>
    internal static ServiceResult<List<Abonent>> AbonentsGet()
    {
      OracleCommand command =
        new OracleCommand(
          @"
            SELECT
              A.ID
            , A.ABONENT_ID
            , A.NAME
            , A.IS_GROUP
            , A.EMAIL
            , A.POST
            , A.ROLES_ID
            , A.EXPORT_TYPE
            , A.CODE_1C
            , A.LOGIN
            FROM
              V_BA_ABONENTS A
            ")
        {
          CommandType = CommandType.Text
        };
      // The lambda receives only the filled DataTable, and the list reaches the caller solely
      // through the DataOrNullOrDefValue assignment at its end.
      return OracleDbPull.GetDataTable<List<Abonent>>(command,
        (DataTable resultDataTable, ServiceResult<List<Abonent>> serviceResult) =>
        {
          // Oracle NUMBER columns arrive as decimal and are narrowed here. ID and IS_GROUP use
          // non-nullable Field calls, so a NULL in either makes the mapping throw, while
          // ABONENT_ID, ROLES_ID and EXPORT_TYPE stay nullable. IS_GROUP must come back as a
          // 16-bit integer for its cast to succeed, and only the value 1 counts as a group.
          var rows =
            resultDataTable
            .AsEnumerable()
            .Select(
              row =>
                new
                {
                  Id = (long)row.Field<decimal>("ID"),
                  ParentId = (long?)row.Field<decimal?>("ABONENT_ID"),
                  Name = row.Field<string>("NAME"),
                  IsGroup = row.Field<Int16>("IS_GROUP") == 1,
                  Email = row.Field<string>("EMAIL"),
                  Appointment = row.Field<string>("POST"),
                  RoleId = (int?)row.Field<decimal?>("ROLES_ID"),
                  ExportType = (int?)row.Field<Int16?>("EXPORT_TYPE"),
                  Code1C = row.Field<string>("CODE_1C"),
                  Login = row.Field<string>("LOGIN"),
                }
            )
            .ToList();

          // Keyed by Id so that if the view yields the same ID twice, the first row read wins; for
          // rows (7, "A") then (7, "B") only "A" is kept.
          var dictionary = new Dictionary<long, Abonent>();

          foreach (var row in rows)
          {
            if (!dictionary.ContainsKey(row.Id))
            {
              dictionary.Add(row.Id,
                new Abonent
                {
                  Id = row.Id,
                  ParentId = row.ParentId,
                  Name = row.Name,
                  IsGroup = row.IsGroup,
                  Email = row.Email,
                  Appointment = row.Appointment,
                  RoleId = row.RoleId,
                  ExportType = row.ExportType,
                  Code1C = row.Code1C,
                  Login = row.Login,
                });
            }
          }

          var result = new List<Abonent>();

          // The SQL has no ORDER BY and the list follows the dictionary's enumeration, so callers
          // should not rely on any particular order.
          foreach (var pair in dictionary)
          {
            result.Add(pair.Value);
          }

          serviceResult.DataOrNullOrDefValue = result;
        });
    }

    /// <summary>
    /// Same mapping as AbonentsGet, but the WHERE clause keeps only IS_GROUP = 1, so every returned
    /// item has IsGroup true.
    /// </summary>
    internal static ServiceResult<List<Abonent>> AbonentGroupsGet()
    {
      OracleCommand command =
        new OracleCommand(
          @"
            SELECT
              A.ID
            , A.ABONENT_ID
            , A.NAME
            , A.IS_GROUP
            , A.EMAIL
            , A.POST
            , A.ROLES_ID
            , A.EXPORT_TYPE
            , A.CODE_1C
            , A.LOGIN
            FROM
              V_BA_ABONENTS A
            WHERE IS_GROUP = 1
            ")
        {
          CommandType = CommandType.Text
        };
      return OracleDbPull.GetDataTable<List<Abonent>>(command,
        (DataTable resultDataTable, ServiceResult<List<Abonent>> serviceResult) =>
        {
          var rows =
            resultDataTable
            .AsEnumerable()
            .Select(
              row =>
                new
                {
                  Id = (long)row.Field<decimal>("ID"),
                  ParentId = (long?)row.Field<decimal?>("ABONENT_ID"),
                  Name = row.Field<string>("NAME"),
                  IsGroup = row.Field<Int16>("IS_GROUP") == 1,
                  Email = row.Field<string>("EMAIL"),
                  Appointment = row.Field<string>("POST"),
                  RoleId = (int?)row.Field<decimal?>("ROLES_ID"),
                  ExportType = (int?)row.Field<Int16?>("EXPORT_TYPE"),
                  Code1C = row.Field<string>("CODE_1C"),
                  Login = row.Field<string>("LOGIN"),
                }
            )
            .ToList();

          var dictionary = new Dictionary<long, Abonent>();

          foreach (var row in rows)
          {
            // Duplicate IDs collapse to the first row read here as well.
            if (!dictionary.ContainsKey(row.Id))
            {
              dictionary.Add(row.Id,
                new Abonent
                {
                  Id = row.Id,
                  ParentId = row.ParentId,
                  Name = row.Name,
                  IsGroup = row.IsGroup,
                  Email = row.Email,
                  Appointment = row.Appointment,
                  RoleId = row.RoleId,
                  ExportType = row.ExportType,
                  Code1C = row.Code1C,
                  Login = row.Login,
                });
            }
          }

          var result = new List<Abonent>();

          foreach (var pair in dictionary)
          {
            result.Add(pair.Value);
          }

          serviceResult.DataOrNullOrDefValue = result;
        });
    }

    /// <summary>
    /// Returns groups with a three-way mark telling whether their member subscribers' phones are
    /// linked to compensation idCompensation.
    /// </summary>
    internal static ServiceResult<List<Abonent>> AbonentGroupsGetWithCompensation(long idCompensation)
    {
      // The inline view lim counts two things for each parent group: the phones of its non-group
      // members (c1), and how many of those phones match a v_ba_phones_compensation row through
      // the Oracle (+) outer join (c2). CHECKED is -1 when none are linked, 1 when all are, and 0
      // otherwise: 5 member phones with 3 linked gives 0. Groups whose direct members have no
      // phones produce no lim row, so the join leaves them out of the result.
      OracleCommand command =
        new OracleCommand(
          @"
                select ab.*
                ,case
                 when lim.c2 = 0 then
                  -1
                 when lim.c1 = lim.c2 then
                  1
                 when lim.c1 <> lim.c2 then
                  0
                end as checked
                from v_ba_abonents ab
                ,(select a.abonent_id
                      ,count(p.id) c1
                      ,count(c.phones_id) c2
                  from v_ba_phones              p
                      ,v_ba_abonents            a
                      ,v_ba_phones_compensation c
                 where p.ABONENT_ID = a.id
                   and a.is_group = 0
                   and p.ID = c.phones_id(+)
                   and (c.id = :id_compensation or c.id is null)
                 group by a.abonent_id) lim
                where ab.is_group = 1
                and ab.id = lim.abonent_id
            ")
        {
          CommandType = CommandType.Text
        };

      // The single placeholder :id_compensation receives idCompensation as a decimal; with only
      // one parameter its name and position coincide.
      command.Parameters.Add("id_compensation", OracleDbType.Decimal, idCompensation, ParameterDirection.Input);

      return OracleDbPull.GetDataTable<List<Abonent>>(command,
        (DataTable resultDataTable, ServiceResult<List<Abonent>> serviceResult) =>
        {
          // Adds CHECKED to the usual columns. Reading it as a non-nullable decimal holds because
          // the CASE covers every combination of the two counts.
          var rows =
            resultDataTable
            .AsEnumerable()
            .Select(
              row =>
                new
                {
                  Id = (long)row.Field<decimal>("ID"),
                  ParentId = (long?)row.Field<decimal?>("ABONENT_ID"),
                  Name = row.Field<string>("NAME"),
                  IsGroup = row.Field<Int16>("IS_GROUP") == 1,
                  Email = row.Field<string>("EMAIL"),
                  Appointment = row.Field<string>("POST"),
                  RoleId = (int?)row.Field<decimal?>("ROLES_ID"),
                  ExportType = (int?)row.Field<Int16?>("EXPORT_TYPE"),
                  Code1C = row.Field<string>("CODE_1C"),
                  Login = row.Field<string>("LOGIN"),
                  Checked = (short)row.Field<decimal>("CHECKED"),
                }
            )
            .ToList();

          var dictionary = new Dictionary<long, Abonent>();
          Abonent abonent;

          foreach (var row in rows)
          {
            if (!dictionary.ContainsKey(row.Id))
            {
              abonent =
                new Abonent
                {
                  Id = row.Id,
                  ParentId = row.ParentId,
                  Name = row.Name,
                  IsGroup = row.IsGroup,
                  Email = row.Email,
                  Appointment = row.Appointment,
                  RoleId = row.RoleId,
                  ExportType = row.ExportType,
                  Code1C = row.Code1C,
                  Login = row.Login,
                  Checked = row.Checked,
                };
              // HasChild mirrors CHECKED: 1 gives true and -1 gives false. The partial case 0
              // gives null, so a partly linked group is neither true nor false.
              if (abonent.Checked == 1)
                abonent.HasChild = true;
              else if (abonent.Checked == -1)
                abonent.HasChild = false;
              else
                abonent.HasChild = null;
              dictionary.Add(row.Id, abonent);
            }
          }

          var result = new List<Abonent>();

          foreach (var pair in dictionary)
          {
            result.Add(pair.Value);
          }

          serviceResult.DataOrNullOrDefValue = result;
        });
    }
  }
}
