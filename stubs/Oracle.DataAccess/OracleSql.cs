// Stands in for ODP.NET (Oracle.DataAccess): turns the Oracle SQL texts the server sends into PostgreSQL (+ orafce) SQL
// for Npgsql: comments dropped, the few Oracle-only constructs rewritten, :name binds turned into $n.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace Oracle.DataAccess.Client
{
	internal static class OracleSql
	{
		internal sealed class Statement
		{
			public string Text;
			public List<NpgsqlParameter> Binds = new List<NpgsqlParameter>();
			public string OutParam; // set for "begin :x := f(...); end;"
		}

		const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;

		// Fixed fragments of the server's SQL where Oracle's implicit conversions have no general PostgreSQL equivalent.
		static readonly KeyValuePair<Regex, string>[] Exact =
		{
			// ReportByDetails: Oracle 'D' (Sunday = 1) mapped to Monday = 1 … Sunday = 7, compared with the text binds :start_DoW/:end_DoW
			Pair(@"decode\s*\(\s*to_char\s*\(\s*([\w.]+)\s*,\s*'D'\s*\)\s*,\s*1\s*,\s*7\s*,\s*2\s*,\s*1\s*,\s*3\s*,\s*2\s*,\s*4\s*,\s*3\s*,\s*5\s*,\s*4\s*,\s*6\s*,\s*5\s*,\s*7\s*,\s*6\s*\)",
				"CAST(extract(isodow from $1) AS integer)"),
			// ReportGenerals: NVL(<text>, 0) — Oracle turns 0 into '0'
			Pair(@"(NVL\s*\(\s*decode\s*\(\s*ab\.roles_id\s*,\s*1\s*,\s*'[^']*'\s*,\s*'[^']*'\s*\)\s*,\s*)0(\s*\))", "$1'0'$2"),
			// ReportByGroups: the id cut out of SYS_CONNECT_BY_PATH (text) compared with a number
			Pair(@"\blim\.gr_id\s*=\s*gr\.id\b", "CAST(lim.gr_id AS numeric) = gr.id"),
			// 'RRRR' (year) in date formats
			Pair(@"'((?:DD|MM|[.\-/ ])*)RRRR'", "'$1YYYY'"),
		};

		static KeyValuePair<Regex, string> Pair(string re, string to) { return new KeyValuePair<Regex, string>(new Regex(re, I), to); }

		internal static Statement Translate(string sql, OracleParameterCollection pars, bool bindByName)
		{
			var st = new Statement();
			sql = StripComments(sql ?? "");
			var block = Regex.Match(sql, @"^\s*begin\s+:(\w+)\s*:=\s*(.+?)\s*;\s*end\s*;?\s*$", I);
			if (block.Success) { st.OutParam = block.Groups[1].Value; sql = "SELECT " + block.Groups[2].Value; }
			foreach (var e in Exact) sql = e.Key.Replace(sql, e.Value);
			sql = ConnectBy(sql);
			sql = OuterJoins(sql);
			sql = Calls(sql, "table", a => a.Count == 1 ? a[0] : null);
			sql = Calls(sql, "decode", Decode);
			sql = Calls(sql, "nvl", a => "COALESCE(" + string.Join(",", a) + ")");
			st.Text = Binds(sql, pars, bindByName, st.Binds);
			return st;
		}

		// ---- lexical helpers (quotes '…' and "…" are skipped everywhere) ----

		static string StripComments(string s)
		{
			var b = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\'' || c == '"') { int j = EndQuote(s, i); b.Append(s, i, j - i); i = j - 1; }
				else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') i++; b.Append('\n'); }
				else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int j = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = j < 0 ? s.Length : j + 1; b.Append(' '); }
				else b.Append(c);
			}
			return b.ToString();
		}

		static int EndQuote(string s, int i)
		{
			char q = s[i];
			for (int j = i + 1; j < s.Length; j++)
				if (s[j] == q) { if (j + 1 < s.Length && s[j + 1] == q) j++; else return j + 1; }
			return s.Length;
		}

		/// <summary>Paren depth before each char; -1 inside quotes.</summary>
		static int[] Depths(string s)
		{
			var d = new int[s.Length + 1];
			int depth = 0;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\'' || c == '"') { int j = EndQuote(s, i); for (; i < j; i++) d[i] = -1; i--; continue; }
				d[i] = depth;
				if (c == '(') depth++; else if (c == ')') depth--;
			}
			d[s.Length] = depth;
			return d;
		}

		static int Close(string s, int[] d, int open) // index of the ')' matching s[open] == '('
		{
			for (int j = open + 1; j < s.Length; j++) if (s[j] == ')' && d[j] == d[open] + 1) return j;
			throw new OracleException("ORA-00907: missing right parenthesis");
		}

		static List<string> SplitTop(string s, char sep)
		{
			var d = Depths(s);
			var r = new List<string>();
			int start = 0;
			for (int i = 0; i < s.Length; i++) if (s[i] == sep && d[i] == 0) { r.Add(s.Substring(start, i - start).Trim()); start = i + 1; }
			r.Add(s.Substring(start).Trim());
			return r;
		}

		/// <summary>Rewrites every call name(args) (outside quotes) with make(args); args are rewritten first. make returns null to keep the call.</summary>
		static string Calls(string s, string name, Func<List<string>, string> make)
		{
			var re = new Regex(@"\b" + name + @"\s*\(", I);
			for (int from = 0; ;)
			{
				var d = Depths(s);
				var m = re.Match(s, from);
				while (m.Success && d[m.Index] < 0) m = m.NextMatch();
				if (!m.Success) return s;
				int open = m.Index + m.Length - 1, close = Close(s, d, open);
				var args = SplitTop(s.Substring(open + 1, close - open - 1), ',').Select(a => Calls(a, name, make)).ToList();
				var rep = make(args);
				if (rep == null) { from = open + 1; continue; }
				s = s.Substring(0, m.Index) + rep + s.Substring(close + 1);
				from = m.Index + rep.Length;
			}
		}

		/// <summary>DECODE(e, s1, r1, …, [default]) → CASE with Oracle's NULL = NULL match; no orafce type restrictions.</summary>
		static string Decode(List<string> a)
		{
			var b = new StringBuilder("(CASE");
			for (int i = 1; i + 1 < a.Count; i += 2) b.Append(" WHEN (" + a[0] + ") IS NOT DISTINCT FROM (" + a[i] + ") THEN " + a[i + 1]);
			if (a.Count % 2 == 0) b.Append(" ELSE " + a[a.Count - 1]);
			return b.Append(" END)").ToString();
		}

		/// <summary>(SELECT cols FROM tab al CONNECT BY [PRIOR] x = [PRIOR] y START WITH cond) → recursive CTE;
		/// LEVEL → cb_level, SYS_CONNECT_BY_PATH(col, 'sep') → cb_path.</summary>
		static string ConnectBy(string s)
		{
			var re = new Regex(@"\bconnect\s+by\b", I);
			for (var m = re.Match(s); m.Success; m = re.Match(s))
			{
				var d = Depths(s);
				int open = m.Index;
				while (open >= 0 && !(s[open] == '(' && d[open] == d[m.Index] - 1)) open--;
				int close = Close(s, d, open);
				var q = Regex.Match(s.Substring(open + 1, close - open - 1),
					@"^\s*select\s+(?<cols>.+?)\s+from\s+(?<tab>[\w.]+)\s+(?<al>\w+)\s+connect\s+by\s+(?<cb>.+?)\s+start\s+with\s+(?<sw>.+?)\s*$", I);
				var j = Regex.Match(q.Groups["cb"].Value, @"^(?<p1>prior\s+)?(?:\w+\.)?(?<c1>\w+)\s*=\s*(?<p2>prior\s+)?(?:\w+\.)?(?<c2>\w+)$", I);
				if (!q.Success || !j.Success) throw new OracleException("ORA-01436: CONNECT BY form not supported by the PostgreSQL stand-in");
				string al = q.Groups["al"].Value, tab = q.Groups["tab"].Value;
				Func<string, string> side = g => (j.Groups["p" + g].Success ? "p_." : al + ".") + j.Groups["c" + g].Value;
				string seed = "CAST(NULL AS text)", step = "p_.cb_path";
				var cols = Regex.Replace(q.Groups["cols"].Value, @"\bsys_connect_by_path\s*\(\s*([\w.]+)\s*,\s*('[^']*')\s*\)", p =>
				{
					var col = p.Groups[1].Value.Contains(".") ? p.Groups[1].Value : al + "." + p.Groups[1].Value;
					seed = p.Groups[2].Value + " || " + col;
					step = "p_.cb_path || " + p.Groups[2].Value + " || " + col;
					return "cb_path";
				}, I);
				cols = Regex.Replace(cols, @"\blevel\b", "cb_level", I);
				var cte = "WITH RECURSIVE cb_ AS (SELECT " + al + ".*, 1 AS cb_level, " + seed + " AS cb_path FROM " + tab + " " + al + " WHERE " + q.Groups["sw"].Value
					+ " UNION ALL SELECT " + al + ".*, p_.cb_level + 1, " + step + " FROM " + tab + " " + al + " JOIN cb_ p_ ON " + side("1") + " = " + side("2")
					+ ") SELECT " + cols + " FROM cb_ " + al;
				s = s.Substring(0, open + 1) + cte + s.Substring(close);
			}
			return s;
		}

		/// <summary>FROM a x, b y, c z WHERE … AND x.k = z.k(+) … → FROM a x CROSS JOIN b y LEFT JOIN c z ON x.k = z.k WHERE …</summary>
		static string OuterJoins(string s)
		{
			for (Match m; (m = FindPlus(s)) != null;)
			{
				var d = Depths(s);
				int depth = d[m.Index];
				var optCol = m.Groups[m.Groups["lp"].Success ? "l" : "r"].Value;
				var opt = optCol.Contains(".") ? optCol.Substring(0, optCol.IndexOf('.')) : "";
				var cond = m.Groups["l"].Value + " = " + m.Groups["r"].Value;
				var where = LastAt(s, d, @"\bwhere\b", m.Index, depth);
				var from = LastAt(s, d, @"\bfrom\b", where.Index, depth);
				// drop the condition (with one AND next to it, or the WHERE when it is alone)
				var before = Regex.Match(s.Substring(0, m.Index), @"\band\s*$", I);
				var after = Regex.Match(s.Substring(m.Index + m.Length), @"^\s*and\b", I);
				if (before.Success) s = s.Substring(0, before.Index) + " " + s.Substring(m.Index + m.Length);
				else if (after.Success) s = s.Substring(0, m.Index) + " " + s.Substring(m.Index + m.Length + after.Length);
				else s = s.Substring(0, where.Index) + " " + s.Substring(m.Index + m.Length);
				var items = SplitTop(s.Substring(from.Index + from.Length, where.Index - from.Index - from.Length), ',');
				var o = items.FirstOrDefault(t => Regex.IsMatch(t, @"\b" + Regex.Escape(opt) + @"$", I));
				if (o == null) throw new OracleException("ORA-01417: outer-joined table not found for " + optCol);
				items.Remove(o);
				s = s.Substring(0, from.Index + from.Length) + " " + string.Join(" CROSS JOIN ", items) + " LEFT JOIN " + o + " ON " + cond + " "
					+ s.Substring(where.Index);
			}
			return s;
		}

		static readonly Regex Plus = new Regex(@"(?<l>[\w.]+)\s*(?<lp>\(\+\))?\s*=\s*(?<r>[\w.]+)\s*(?<rp>\(\+\))?", I);

		static Match FindPlus(string s)
		{
			var d = Depths(s);
			for (var m = Plus.Match(s); m.Success; m = m.NextMatch())
				if ((m.Groups["lp"].Success || m.Groups["rp"].Success) && d[m.Index] >= 0) return m;
			return null;
		}

		static Match LastAt(string s, int[] d, string pattern, int before, int depth)
		{
			var m = Regex.Matches(s.Substring(0, before), pattern, I).Cast<Match>().LastOrDefault(x => d[x.Index] == depth);
			if (m == null) throw new OracleException("ORA-00933: SQL command not properly ended (no " + pattern + " for an outer join)");
			return m;
		}

		// ---- binds ----

		/// <summary>:name → $n. BindByName: one value per name. Otherwise Oracle binds by position (each occurrence takes the next
		/// input parameter); when there are fewer input parameters than placeholders, the names are matched instead.</summary>
		static string Binds(string s, OracleParameterCollection pars, bool byName, List<NpgsqlParameter> binds)
		{
			var spots = new List<KeyValuePair<int, string>>();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\'' || c == '"') { i = EndQuote(s, i) - 1; continue; }
				if (c == ':' && i + 1 < s.Length && (char.IsLetter(s[i + 1]) || s[i + 1] == '_') && (i == 0 || s[i - 1] != ':'))
				{
					int j = i + 1;
					while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '$' || s[j] == '#')) j++;
					spots.Add(new KeyValuePair<int, string>(i, s.Substring(i + 1, j - i - 1)));
					i = j - 1;
				}
			}
			if (spots.Count == 0) return s;
			var inputs = pars.Where(p => p.IsInput).ToList();
			bool positional = !byName && inputs.Count >= spots.Count;
			var numbers = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			var b = new StringBuilder();
			int last = 0;
			for (int k = 0; k < spots.Count; k++)
			{
				string name = spots[k].Value;
				int n;
				if (positional || !numbers.TryGetValue(name, out n))
				{
					var p = positional ? inputs[k] : pars.Find(name);
					if (p == null) throw new OracleException("ORA-01008: not all variables bound (:" + name + ")");
					binds.Add(p.ToNpgsqlTyped());
					n = binds.Count;
					if (!positional) numbers[name] = n;
				}
				b.Append(s, last, spots[k].Key - last).Append('$').Append(n);
				last = spots[k].Key + 1 + name.Length;
			}
			return b.Append(s, last, s.Length - last).ToString();
		}
	}
}
