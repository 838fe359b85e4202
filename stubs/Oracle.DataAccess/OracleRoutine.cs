// Stands in for ODP.NET (Oracle.DataAccess): CommandType.StoredProcedure calls of PL/SQL "pkg.proc", handed to Npgsql as
// CALL pkg.proc(...) for a PostgreSQL PROCEDURE or SELECT * FROM pkg.proc(...) for a FUNCTION (schema = package, lower case).
// The routine's signature is read from pg_proc: arguments are matched by position (by name with BindByName), every value is
// sent as text and cast to the declared type, OUT/INOUT columns come back into the Output parameters.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace Oracle.DataAccess.Client
{
	internal static class OracleRoutine
	{
		sealed class Sig { public string Schema, Name, Kind; public string[] Modes, Names, Types; }

		static readonly ConcurrentDictionary<string, Sig[]> Cache = new ConcurrentDictionary<string, Sig[]>();

		const string LookupSql = @"select n.nspname, p.proname, p.prokind::text,
	coalesce(p.proargmodes::text[], array_fill('i'::text, array[p.pronargs::int])),
	p.proargnames,
	array(select format_type(t, null) from unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) with ordinality u(t, i) order by i)
from pg_proc p join pg_namespace n on n.oid = p.pronamespace
where p.proname = $2 and (n.nspname = $1 or $1 = '' and pg_function_is_visible(p.oid))
order by p.oid";

		internal static int Call(OracleCommand c)
		{
			var conn = c.Connection;
			if (conn == null || conn.State != ConnectionState.Open) throw new InvalidOperationException("Connection must be open for this operation");
			var full = (c.CommandText ?? "").Trim();
			int dot = full.LastIndexOf('.');
			string schema = dot < 0 ? "" : full.Substring(0, dot).Trim().ToLowerInvariant(), name = full.Substring(dot + 1).Trim().ToLowerInvariant();
			var key = conn.Npg.DataSource + "/" + conn.Npg.Database + "/" + schema + "." + name;
			Sig[] sigs;
			if (!Cache.TryGetValue(key, out sigs))
			{
				sigs = OracleCommand.Guard(conn, () => Lookup(conn, schema, name));
				if (sigs.Length > 0) Cache[key] = sigs;
			}
			if (sigs.Length == 0) throw new OracleException("ORA-06550: PLS-00201: identifier '" + full + "' must be declared");

			var args = c.Parameters.Where(p => p.Direction != ParameterDirection.ReturnValue).ToList();
			var ret = c.Parameters.FirstOrDefault(p => p.Direction == ParameterDirection.ReturnValue);
			// An overload is chosen by argument count alone, taking the first match in pg_proc
			// order, whereas Oracle also weighs argument types; with two overloads of equal count
			// the earlier one is always used, and with no count match the first signature is tried
			// anyway.
			var sig = sigs.FirstOrDefault(x => x.Modes.Length == args.Count) ?? sigs[0];
			var map = new OracleParameter[sig.Modes.Length];
			for (int k = 0; k < map.Length; k++)
				map[k] = c.BindByName ? args.FirstOrDefault(p => p.NameIs(sig.Names[k])) : k < args.Count ? args[k] : null;
			if (args.Any(p => !map.Contains(p)))
				throw new OracleException("ORA-06550: PLS-00306: wrong number or types of arguments in call to '" + full + "'");

			bool proc = sig.Kind == "p";
			var sql = new StringBuilder(proc ? "CALL " : "SELECT * FROM ").Append(Quote(sig.Schema)).Append('.').Append(Quote(sig.Name)).Append('(');
			var binds = new List<NpgsqlParameter>();
			var outs = new List<OracleParameter>(); // one per result column
			for (int k = 0; k < map.Length; k++)
			{
				string mode = sig.Modes[k];
				bool isOut = mode == "o" || mode == "b" || mode == "t";
				if (isOut) outs.Add(map[k]);
				if (!proc && (mode == "o" || mode == "t")) continue;
				if (binds.Count > 0 || sql[sql.Length - 1] != '(') sql.Append(", ");
				if (mode == "o") { sql.Append("NULL::").Append(sig.Types[k]); continue; }
				var p = map[k];
				binds.Add(p != null ? p.ToNpgsqlText(p.IsInput) : new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Text, Value = DBNull.Value });
				sql.Append('$').Append(binds.Count).Append("::").Append(sig.Types[k]);
			}
			sql.Append(')');
			if (!proc && outs.Count == 0) outs.Add(ret);

			foreach (var p in c.Parameters.Where(p => p.IsOutput)) p.Value = DBNull.Value;
			try
			{
				return OracleCommand.Guard(conn, () =>
				{
					using (var cmd = c.Npg(new OracleSql.Statement { Text = sql.ToString(), Binds = binds }))
					using (var rd = cmd.ExecuteReader())
					{
						// Only the first result row is read, so a routine returning several rows
						// fills the output parameters from the first alone.
						if (rd.Read())
							for (int j = 0; j < rd.FieldCount && j < outs.Count; j++)
								if (outs[j] != null && outs[j].IsOutput) outs[j].SetFromDb(rd.GetValue(j));
						return -1;
					}
				});
			}
			catch (OracleException)
			{
				Sig[] dropped;
				Cache.TryRemove(key, out dropped); // the schema may have been reloaded
				throw;
			}
		}

		static Sig[] Lookup(OracleConnection conn, string schema, string name)
		{
			var r = new List<Sig>();
			using (var cmd = new NpgsqlCommand(LookupSql, conn.Npg))
			{
				if (conn.Transaction != null) cmd.Transaction = conn.Transaction.Npg;
				cmd.Parameters.Add(new NpgsqlParameter { Value = schema, NpgsqlDbType = NpgsqlDbType.Text });
				cmd.Parameters.Add(new NpgsqlParameter { Value = name, NpgsqlDbType = NpgsqlDbType.Text });
				using (var rd = cmd.ExecuteReader())
					while (rd.Read())
					{
						var modes = (string[])rd.GetValue(3);
						r.Add(new Sig
						{
							Schema = rd.GetString(0), Name = rd.GetString(1), Kind = rd.GetString(2), Modes = modes,
							Names = rd.IsDBNull(4) ? new string[modes.Length] : (string[])rd.GetValue(4), Types = (string[])rd.GetValue(5)
						});
					}
			}
			return r.ToArray();
		}

		static string Quote(string id) { return "\"" + id.Replace("\"", "\"\"") + "\""; }
	}
}
