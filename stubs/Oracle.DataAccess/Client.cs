// Stands in for ODP.NET (Oracle.DataAccess.Client): the API surface the server uses, with the work handed to
// Npgsql and PostgreSQL + orafce (routines: OracleRoutine.cs, SQL texts: OracleSql.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Npgsql;
using NpgsqlTypes;
using Oracle.DataAccess.Types;

namespace Oracle.DataAccess.Client
{
	/// <summary>
	/// Only seven database types exist in this stub, while ODP.NET's OracleDbType also has Blob,
	/// Clob, Char, NVarchar2 and many others, so code naming those will not compile against it.
	/// </summary>
	public enum OracleDbType { Varchar2, Int16, Int32, Int64, Date, Double, Decimal }
	public enum OracleCollectionType { None, PLSQLAssociativeArray }
	public enum OracleParameterStatus { Success, NullFetched, NullInsert, Truncation }

	/// <summary>Database error; Message carries the server's text (or an ORA-125xx/03135 code for lost connections).</summary>
	public sealed class OracleException : DbException
	{
		/// <summary>
		/// Only the message is set here, whereas ODP.NET's OracleException also exposes Number and
		/// an Errors collection, which this stub lacks, so callers can tell errors apart only by
		/// the ORA code inside Message.
		/// </summary>
		internal OracleException(string message, Exception inner = null) : base(message, inner) { }
	}

	public class OracleConnection : IDisposable
	{
		internal readonly NpgsqlConnection Npg;
		internal OracleTransaction Transaction;
		public OracleConnection(string connectionString) { Npg = new NpgsqlConnection(connectionString); }
		public ConnectionState State { get { return Npg.State; } }

		public void Open()
		{
			// Every failure to open, whatever its cause, comes out as ORA-12545 here, whereas
			// ODP.NET reports the specific error, for example ORA-01017 for a wrong user name or
			// password.
			try { Npg.Open(); }
			catch (Exception ex) { throw new OracleException("ORA-12545: Connect failed because target host or object does not exist (" + ex.Message + ")", ex); }
		}

		public void Close() { Transaction = null; Npg.Close(); }
		public void Dispose() { Transaction = null; Npg.Dispose(); }

		public OracleTransaction BeginTransaction()
		{
			return Transaction = new OracleTransaction(this, OracleCommand.Guard(null, () => Npg.BeginTransaction()));
		}
	}

	/// <summary>Commands on the connection join it implicitly (as in ODP.NET); Dispose without Commit rolls back.</summary>
	public class OracleTransaction : IDisposable
	{
		readonly OracleConnection _conn;
		internal readonly NpgsqlTransaction Npg;
		internal OracleTransaction(OracleConnection conn, NpgsqlTransaction tx) { _conn = conn; Npg = tx; }
		public void Commit() { OracleCommand.Guard(null, () => { Npg.Commit(); return 0; }); _conn.Transaction = null; }
		public void Rollback() { OracleCommand.Guard(null, () => { Npg.Rollback(); return 0; }); _conn.Transaction = null; }
		public void Dispose() { Npg.Dispose(); if (_conn.Transaction == this) _conn.Transaction = null; }
	}

	public class OracleParameter
	{
		OracleDbType _type = OracleDbType.Varchar2;
		internal bool TypeSet;

		public OracleParameter() { Direction = ParameterDirection.Input; }
		public OracleParameter(string name, object value) : this() { ParameterName = name; Value = value; }
		public OracleParameter(string name, OracleDbType type, ParameterDirection direction) : this() { ParameterName = name; OracleDbType = type; Direction = direction; }
		public OracleParameter(string name, OracleDbType type, object value, ParameterDirection direction) : this(name, type, direction) { Value = value; }
		public OracleParameter(string name, OracleDbType type, int size, object value, ParameterDirection direction) : this(name, type, value, direction) { Size = size; }

		public string ParameterName { get; set; }
		public OracleDbType OracleDbType { get { return _type; } set { _type = value; TypeSet = true; } }
		public ParameterDirection Direction { get; set; }
		public OracleCollectionType CollectionType { get; set; }
		public object Value { get; set; }
		public int Size { get; set; }
		public int[] ArrayBindSize { get; set; }
		public OracleParameterStatus[] ArrayBindStatus { get; set; }

		internal bool IsInput { get { return Direction == ParameterDirection.Input || Direction == ParameterDirection.InputOutput; } }
		internal bool IsOutput { get { return Direction != ParameterDirection.Input; } }
		internal bool NameIs(string name) { return string.Equals(Norm(ParameterName), Norm(name), StringComparison.OrdinalIgnoreCase); }
		static string Norm(string n) { return (n ?? "").Trim().TrimStart(':'); }

		/// <summary>Value as sent to PostgreSQL. Oracle semantics: null, DBNull and "" are all NULL.</summary>
		internal object DbValue
		{
			get
			{
				var v = Value;
				if (v == null || v is DBNull || (v is string && ((string)v).Length == 0)) return DBNull.Value;
				return v;
			}
		}

		/// <summary>Effective type: the one set, else inferred from the value as ODP.NET does.</summary>
		internal OracleDbType EffectiveType
		{
			get
			{
				if (TypeSet) return _type;
				var v = Value;
				if (v is long) return OracleDbType.Int64;
				if (v is int || v is bool) return OracleDbType.Int32;
				if (v is short) return OracleDbType.Int16;
				if (v is decimal) return OracleDbType.Decimal;
				if (v is double || v is float) return OracleDbType.Double;
				if (v is DateTime) return OracleDbType.Date;
				return OracleDbType.Varchar2;
			}
		}

		/// <summary>A typed Npgsql parameter for SQL text; strings go untyped so PostgreSQL infers them (Oracle converts implicitly).</summary>
		internal NpgsqlParameter ToNpgsqlTyped()
		{
			var v = DbValue;
			if (v is DBNull) return new NpgsqlParameter { Value = v, NpgsqlDbType = Npgsql(EffectiveType) };
			var ci = CultureInfo.InvariantCulture;
			switch (EffectiveType)
			{
				case OracleDbType.Int16: return new NpgsqlParameter { Value = Convert.ToInt16(v, ci), NpgsqlDbType = NpgsqlDbType.Smallint };
				case OracleDbType.Int32: return new NpgsqlParameter { Value = Convert.ToInt32(v, ci), NpgsqlDbType = NpgsqlDbType.Integer };
				case OracleDbType.Int64: return new NpgsqlParameter { Value = Convert.ToInt64(v, ci), NpgsqlDbType = NpgsqlDbType.Bigint };
				case OracleDbType.Decimal: return new NpgsqlParameter { Value = Convert.ToDecimal(v, ci), NpgsqlDbType = NpgsqlDbType.Numeric };
				case OracleDbType.Double: return new NpgsqlParameter { Value = Convert.ToDouble(v, ci), NpgsqlDbType = NpgsqlDbType.Double };
				case OracleDbType.Date: return new NpgsqlParameter { Value = DateTime.SpecifyKind(Convert.ToDateTime(v, ci), DateTimeKind.Unspecified), NpgsqlDbType = NpgsqlDbType.Timestamp };
				default: return new NpgsqlParameter { Value = Text(v), NpgsqlDbType = NpgsqlDbType.Unknown };
			}
		}

		static NpgsqlDbType Npgsql(OracleDbType t)
		{
			switch (t)
			{
				case OracleDbType.Int16: return NpgsqlDbType.Smallint;
				case OracleDbType.Int32: return NpgsqlDbType.Integer;
				case OracleDbType.Int64: return NpgsqlDbType.Bigint;
				case OracleDbType.Decimal: return NpgsqlDbType.Numeric;
				case OracleDbType.Double: return NpgsqlDbType.Double;
				case OracleDbType.Date: return NpgsqlDbType.Timestamp;
				default: return NpgsqlDbType.Unknown;
			}
		}

		/// <summary>The value as text (text[] for arrays), for routine calls that cast it to the declared argument type.</summary>
		internal NpgsqlParameter ToNpgsqlText(bool send)
		{
			var v = send ? DbValue : DBNull.Value;
			if (CollectionType == OracleCollectionType.PLSQLAssociativeArray || (v is IEnumerable && !(v is string)))
				return new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Array | NpgsqlDbType.Text,
					Value = v is DBNull ? (object)DBNull.Value : ((IEnumerable)v).Cast<object>().Select(e => e == null || e is DBNull || "".Equals(e) ? null : Text(e)).ToArray() };
			return new NpgsqlParameter { NpgsqlDbType = NpgsqlDbType.Text, Value = v is DBNull ? v : Text(v) };
		}

		internal static string Text(object v)
		{
			if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
			if (v is bool) return (bool)v ? "1" : "0";
			if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
			if (v is float) return ((float)v).ToString("R", CultureInfo.InvariantCulture);
			var f = v as IFormattable;
			return f != null ? f.ToString(null, CultureInfo.InvariantCulture) : v.ToString();
		}

		/// <summary>Stores a value read back from PostgreSQL as the plain .NET type of the OracleDbType (OracleString[] for arrays).</summary>
		internal void SetFromDb(object v)
		{
			if (v == null || v is DBNull) { Value = DBNull.Value; return; }
			if (CollectionType == OracleCollectionType.PLSQLAssociativeArray)
			{
				var items = ((IEnumerable)v).Cast<object>().Select(e => e == null || e is DBNull ? OracleString.Null : new OracleString(Text(e))).ToArray();
				if (Size > 0 && items.Length > Size)
					throw new OracleException("ORA-06513: PL/SQL: index for PL/SQL table out of range for host language array (" + ParameterName + ")");
				ArrayBindStatus = items.Select(s => s.IsNull ? OracleParameterStatus.NullFetched : OracleParameterStatus.Success).ToArray();
				ArrayBindSize = items.Select(s => s.Length).ToArray();
				Value = items;
				return;
			}
			var ci = CultureInfo.InvariantCulture;
			if (v is DateTime && ((DateTime)v).Kind == DateTimeKind.Utc) v = ((DateTime)v).ToLocalTime();
			if (!TypeSet) { Value = v; return; }
			switch (_type)
			{
				case OracleDbType.Int16: Value = Convert.ToInt16(v, ci); break;
				case OracleDbType.Int32: Value = Convert.ToInt32(v, ci); break;
				case OracleDbType.Int64: Value = Convert.ToInt64(v, ci); break;
				case OracleDbType.Decimal: Value = Convert.ToDecimal(v, ci); break;
				case OracleDbType.Double: Value = Convert.ToDouble(v, ci); break;
				case OracleDbType.Date: Value = Convert.ToDateTime(v, ci); break;
				default: var s = Text(v); Value = s.Length == 0 ? (object)DBNull.Value : s; break;
			}
		}
	}

	public class OracleParameterCollection : IEnumerable<OracleParameter>
	{
		readonly List<OracleParameter> _list = new List<OracleParameter>();
		public int Count { get { return _list.Count; } }
		public OracleParameter this[int index] { get { return _list[index]; } }
		public OracleParameter this[string name]
		{
			get
			{
				var p = Find(name);
				if (p == null) throw new IndexOutOfRangeException("Parameter not found: " + name);
				return p;
			}
		}
		internal OracleParameter Find(string name) { return _list.FirstOrDefault(p => p.NameIs(name)); }
		public OracleParameter Add(OracleParameter p) { _list.Add(p); return p; }
		public OracleParameter Add(string name, object value) { return Add(new OracleParameter(name, value)); }
		public OracleParameter Add(string name, OracleDbType type, ParameterDirection direction) { return Add(new OracleParameter(name, type, direction)); }
		public OracleParameter Add(string name, OracleDbType type, object value, ParameterDirection direction) { return Add(new OracleParameter(name, type, value, direction)); }
		public OracleParameter Add(string name, OracleDbType type, int size, object value, ParameterDirection direction) { return Add(new OracleParameter(name, type, size, value, direction)); }
		public IEnumerator<OracleParameter> GetEnumerator() { return _list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
	}

	public class OracleCommand : IDisposable
	{
		public OracleCommand() { CommandType = CommandType.Text; Parameters = new OracleParameterCollection(); }
		public OracleCommand(string commandText) : this() { CommandText = commandText; }
		public string CommandText { get; set; }
		public CommandType CommandType { get; set; }
		public bool BindByName { get; set; }
		public OracleConnection Connection { get; set; }
		public OracleParameterCollection Parameters { get; private set; }
		/// <summary>
		/// Dispose does nothing here, unlike ODP.NET's OracleCommand, which releases its resources;
		/// this class holds no open Npgsql command between calls, since each execution creates and
		/// disposes its own.
		/// </summary>
		public void Dispose() { }

		public int ExecuteNonQuery()
		{
			if (CommandType == CommandType.StoredProcedure) return OracleRoutine.Call(this);
			var sql = OracleSql.Translate(CommandText, Parameters, BindByName);
			using (var cmd = Npg(sql))
			{
				if (sql.OutParam == null)
				{
					int n = Guard(Connection, () => cmd.ExecuteNonQuery());
					foreach (var p in Parameters.Where(p => p.IsOutput)) p.Value = DBNull.Value;
					return n;
				}
				var v = Guard(Connection, () => cmd.ExecuteScalar());
				foreach (var p in Parameters.Where(p => p.IsOutput)) p.Value = DBNull.Value;
				(Parameters.Find(sql.OutParam) ?? Parameters.First(p => p.IsOutput)).SetFromDb(v);
				return -1;
			}
		}

		internal NpgsqlCommand Npg(OracleSql.Statement sql)
		{
			if (Connection == null || Connection.State != ConnectionState.Open) throw new InvalidOperationException("Connection must be open for this operation");
			var cmd = new NpgsqlCommand(sql.Text, Connection.Npg);
			if (Connection.Transaction != null) cmd.Transaction = Connection.Transaction.Npg;
			foreach (var p in sql.Binds) cmd.Parameters.Add(p);
			return cmd;
		}

		/// <summary>Runs one statement: inside a transaction under a savepoint (a failed statement is undone alone, as in Oracle);
		/// database errors become OracleException with the server's message.</summary>
		internal static T Guard<T>(OracleConnection conn, Func<T> body)
		{
			var tx = conn == null || conn.Transaction == null ? null : conn.Transaction.Npg;
			try
			{
				if (tx != null) Exec(conn, "SAVEPOINT ora_stmt");
				var r = body();
				if (tx != null) Exec(conn, "RELEASE SAVEPOINT ora_stmt");
				return r;
			}
			catch (Exception ex) when (ex is NpgsqlException || ex is InvalidCastException || ex is FormatException || ex is OverflowException)
			{
				if (tx != null && conn.Npg.State == ConnectionState.Open)
					try { Exec(conn, "ROLLBACK TO SAVEPOINT ora_stmt; RELEASE SAVEPOINT ora_stmt"); } catch (NpgsqlException) { }
				throw Wrap(ex);
			}
		}

		static void Exec(OracleConnection conn, string sql)
		{
			using (var c = new NpgsqlCommand(sql, conn.Npg)) c.ExecuteNonQuery();
		}

		internal static OracleException Wrap(Exception ex)
		{
			var pg = ex as PostgresException;
			if (pg == null && ex is NpgsqlException || pg != null && (pg.SqlState.StartsWith("08") || pg.SqlState.StartsWith("57P")))
				return new OracleException("ORA-03135: connection lost contact (" + ex.Message + ")", ex);
			return new OracleException(ex.Message, ex);
		}
	}

	public class OracleDataAdapter : IDisposable
	{
		public OracleDataAdapter(OracleCommand selectCommand) { SelectCommand = selectCommand; }
		public OracleCommand SelectCommand { get; set; }
		/// <summary>
		/// Dispose is empty here, unlike ODP.NET's adapter; it does not dispose SelectCommand or
		/// its connection.
		/// </summary>
		public void Dispose() { }

		/// <summary>Opens the connection if closed (and closes it again). Column types as ODP.NET gives them for NUMBER columns:
		/// smallint → Int16, other integers and numeric → decimal, real/double → double, date/timestamp → DateTime.</summary>
		public int Fill(DataTable table)
		{
			var cmdO = SelectCommand;
			var conn = cmdO.Connection;
			bool open = conn.State != ConnectionState.Open;
			if (open) conn.Open();
			try
			{
				var sql = OracleSql.Translate(cmdO.CommandText, cmdO.Parameters, cmdO.BindByName);
				using (var cmd = cmdO.Npg(sql))
					return OracleCommand.Guard(conn, () =>
					{
						using (var rd = cmd.ExecuteReader())
						{
							var cols = new DataColumn[rd.FieldCount];
							for (int i = 0; i < cols.Length; i++)
							{
								var name = rd.GetName(i);
								for (int k = 1; table.Columns.Contains(name) && table.Columns[name].Ordinal < i; k++) name = rd.GetName(i) + k;
								cols[i] = table.Columns.Contains(name) ? table.Columns[name] : table.Columns.Add(name, ClrType(rd.GetFieldType(i)));
							}
							int n = 0;
							table.BeginLoadData();
							while (rd.Read())
							{
								var row = table.NewRow();
								for (int i = 0; i < cols.Length; i++)
								{
									var v = rd.IsDBNull(i) ? DBNull.Value : rd.GetValue(i);
									if (v is DateTime && ((DateTime)v).Kind == DateTimeKind.Utc) v = ((DateTime)v).ToLocalTime();
									row[cols[i]] = v is DBNull || cols[i].DataType == v.GetType() || cols[i].DataType == typeof(object)
										? v : Convert.ChangeType(v, cols[i].DataType, CultureInfo.InvariantCulture);
								}
								table.Rows.Add(row);
								n++;
							}
							table.EndLoadData();
							table.AcceptChanges();
							return n;
						}
					});
			}
			finally { if (open) conn.Close(); }
		}

		static Type ClrType(Type t)
		{
			if (t == typeof(short) || t == typeof(string) || t == typeof(DateTime) || t == typeof(bool)) return t;
			if (t == typeof(int) || t == typeof(long) || t == typeof(decimal) || t == typeof(byte)) return typeof(decimal);
			if (t == typeof(double) || t == typeof(float)) return typeof(double);
			return typeof(object);
		}
	}
}
