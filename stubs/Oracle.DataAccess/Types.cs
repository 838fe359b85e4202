// Stands in for ODP.NET (Oracle.DataAccess.Types): OracleString, as the stub (which hands the work to Npgsql) returns it for
// PL/SQL associative-array OUT parameters.
using System;

namespace Oracle.DataAccess.Types
{
	/// <summary>
	/// Wraps a nullable string; null stands for Null.
	/// </summary>
	public struct OracleString
	{
		readonly string _value;
		public OracleString(string value) { _value = value; }
		public static readonly OracleString Null = new OracleString(null);
		public bool IsNull { get { return _value == null; } }
		public int Length { get { return _value == null ? 0 : _value.Length; } }
		/// <summary>
		/// Throws InvalidOperationException when null, unlike ODP.NET, which throws
		/// OracleNullValueException.
		/// </summary>
		public string Value { get { if (_value == null) throw new InvalidOperationException("OracleString is null"); return _value; } }
		public static explicit operator OracleString(string s) { return new OracleString(s); }
		public static explicit operator string(OracleString s) { return s.Value; }
		public static bool operator ==(OracleString a, OracleString b) { return a._value == b._value; }
		public static bool operator !=(OracleString a, OracleString b) { return a._value != b._value; }
		public override bool Equals(object obj) { return obj is OracleString && ((OracleString)obj)._value == _value; }
		public override int GetHashCode() { return _value == null ? 0 : _value.GetHashCode(); }
		public override string ToString() { return _value ?? "Null"; }
	}
}
