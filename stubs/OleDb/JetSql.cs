// Stand-in for the Jet engine's SQL dialect: rewrites one Jet statement, as the project writes it,
// into SQLite's. Positional ? and @name markers become @p0, @p1, ... in their order of
// appearance, and so do names that are no column (Jet takes them for parameters too); [ ] and
// back-quoted names, "strings", #date# literals, True/False, @@IDENTITY,
// TOP n, &, Now(), UCase, LCase, IIF, DATEADD, DATEDIFF and the Jet column types of CREATE/ALTER TABLE are mapped.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        // Dates are stored as sortable text, so comparisons and ORDER BY work on them as in Jet.
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        internal static readonly Regex StoredDate = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$");

        internal static string FormatDate(DateTime d) { return d.ToString(DateFormat, CultureInfo.InvariantCulture); }

        private enum TokenKind { Word, Name, Str, Param, Punct, Space }

        private struct Token
        {
            public TokenKind Kind; public string Text;
            public Token(TokenKind kind, string text) { Kind = kind; Text = text; }
        }

        public static string ToSqlite(string jet, ICollection<string> parameterNames, out int markers)
        {
            List<Token> t = Lex(jet, parameterNames, out markers);
            string first = FirstWord(t, 0), second = FirstWord(t, 1);
            if (first == "CREATE" && second == "TABLE") return CreateTable(t);
            if (first == "ALTER" && second == "TABLE") return AlterTable(t);
            return Emit(t, 0, t.Count);
        }

        private static List<Token> Lex(string s, ICollection<string> parameterNames, out int markers)
        {
            var t = new List<Token>();
            markers = 0;
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int j;
                if (char.IsWhiteSpace(c))
                {
                    while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                    t.Add(new Token(TokenKind.Space, " "));
                }
                else if (c == '\'' || c == '"')
                {
                    var sb = new StringBuilder();
                    for (j = i + 1; j < s.Length; j++)
                    {
                        if (s[j] == c) { if (j + 1 < s.Length && s[j + 1] == c) { sb.Append(c); j++; } else break; }
                        else sb.Append(s[j]);
                    }
                    t.Add(new Token(TokenKind.Str, "'" + sb.ToString().Replace("'", "''") + "'"));
                    i = j + 1;
                }
                else if (c == '[' || c == '`')
                {
                    j = s.IndexOf(c == '[' ? ']' : '`', i + 1);
                    if (j < 0) j = s.Length;
                    t.Add(new Token(TokenKind.Name, "\"" + s.Substring(i + 1, j - i - 1) + "\""));
                    i = j + 1;
                }
                else if (c == '#' && (j = s.IndexOf('#', i + 1)) > 0 && IsDate(s.Substring(i + 1, j - i - 1)))
                {
                    t.Add(new Token(TokenKind.Str, "'" + FormatDate(DateTime.Parse(s.Substring(i + 1, j - i - 1), CultureInfo.InvariantCulture)) + "'"));
                    i = j + 1;
                }
                else if (c == '?' || (c == '@' && i + 1 < s.Length && s[i + 1] != '@'))
                {
                    i++;
                    if (c == '@') while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
                    t.Add(new Token(TokenKind.Param, "@p" + markers++ + " "));
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '@')
                {
                    j = i + 1;
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '@' || (s[j] == '.' && char.IsDigit(c)))) j++;
                    string w = s.Substring(i, j - i);
                    bool named = parameterNames.Contains(w) && (i == 0 || s[i - 1] != '.') && (j == s.Length || s[j] != '.');
                    t.Add(named ? new Token(TokenKind.Param, "@p" + markers++ + " ") : new Token(TokenKind.Word, w));
                    i = j;
                }
                else
                {
                    t.Add(new Token(TokenKind.Punct, c.ToString()));
                    i++;
                }
            }
            return t;
        }

        private static bool IsDate(string s)
        {
            DateTime d;
            return s.Length > 0 && DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        }

        private static string FirstWord(List<Token> t, int n)
        {
            foreach (Token x in t)
                if (x.Kind != TokenKind.Space && n-- == 0) return x.Kind == TokenKind.Word ? x.Text.ToUpperInvariant() : null;
            return null;
        }

        private static int Skip(List<Token> t, int i, int end)
        {
            while (i < end && t[i].Kind == TokenKind.Space) i++;
            return i;
        }

        // The index of the ')' closing the '(' at i, and the ranges of the arguments between them.
        private static int Args(List<Token> t, int i, int end, List<int[]> args)
        {
            int depth = 0, from = i + 1;
            for (int j = i; j < end; j++)
            {
                string x = t[j].Kind == TokenKind.Punct ? t[j].Text : null;
                if (x == "(") depth++;
                else if (x == ")" && --depth == 0) { args.Add(new[] { from, j }); return j; }
                else if (x == "," && depth == 1) { args.Add(new[] { from, j }); from = j + 1; }
            }
            throw new OleDbException("Syntax error (missing operator) in query expression.", OleDbException.E_FAIL, "3075", -1);
        }

        private static string Emit(List<Token> t, int from, int to)
        {
            var sb = new StringBuilder();
            var limits = new Stack<KeyValuePair<int, string>>();
            int depth = 0;
            for (int i = from; i < to; i++)
            {
                Token x = t[i];
                if (x.Kind == TokenKind.Punct && x.Text == "(") depth++;
                if (x.Kind == TokenKind.Punct && x.Text == ")")
                {
                    if (limits.Count > 0 && limits.Peek().Key == depth) sb.Append(" LIMIT ").Append(limits.Pop().Value);
                    depth--;
                }
                // SQLite's || yields NULL when either side is NULL, unlike Jet's &, which treats a
                // Null operand as an empty string.
                if (x.Kind == TokenKind.Punct && x.Text == "&") { sb.Append("||"); continue; }
                if (x.Kind != TokenKind.Word) { sb.Append(x.Text); continue; }
                string w = x.Text.ToUpperInvariant();
                int p = Skip(t, i + 1, to);
                bool call = p < to && t[p].Text == "(";
                switch (w)
                {
                    // Unlike Jet, where True is -1, this emits 1, so SQL that compares a Yes/No
                    // value with -1 behaves otherwise here.
                    case "TRUE": sb.Append("1"); continue;
                    case "FALSE": sb.Append("0"); continue;
                    case "@@IDENTITY": sb.Append("last_insert_rowid()"); continue;
                    // Jet's DISTINCTROW drops rows that repeat whole records of the underlying
                    // tables, while DISTINCT here compares only the selected columns, so results
                    // can have fewer rows.
                    case "DISTINCTROW": sb.Append("DISTINCT"); continue;
                    // SQLite's built-in upper and lower change only ASCII letters, whereas Jet's
                    // UCase and LCase also change accented letters.
                    case "UCASE": case "LCASE": if (call) { sb.Append(w == "UCASE" ? "upper" : "lower"); continue; } break;
                    // TOP n becomes LIMIT n at the close of its own parentheses level; unlike Jet,
                    // rows tied with the last one on the ORDER BY values are not also returned.
                    case "TOP":
                        if (p < to && t[p].Kind == TokenKind.Word) { limits.Push(new KeyValuePair<int, string>(depth, t[p].Text)); i = p; continue; }
                        break;
                }
                if (call && (w == "NOW" || w == "IIF" || w == "DATEADD" || w == "DATEDIFF"))
                {
                    var a = new List<int[]>();
                    i = Args(t, p, to, a);
                    var e = a.ConvertAll(r => Emit(t, r[0], r[1]).Trim());
                    sb.Append(Function(w, e));
                    continue;
                }
                sb.Append(x.Text);
            }
            while (limits.Count > 0) sb.Append(" LIMIT ").Append(limits.Pop().Value);
            return sb.ToString();
        }

        // Jet's interval names: the SQLite modifier unit, and the format that truncates a date to it.
        private static readonly Dictionary<string, string[]> Units = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "yyyy", new[] { "years", "%Y-01-01 00:00:00" } }, { "m", new[] { "months", "%Y-%m-01 00:00:00" } },
            { "d", new[] { "days", "%Y-%m-%d 00:00:00" } }, { "y", new[] { "days", "%Y-%m-%d 00:00:00" } },
            { "w", new[] { "days", "%Y-%m-%d 00:00:00" } }, { "h", new[] { "hours", "%Y-%m-%d %H:00:00" } },
            { "n", new[] { "minutes", "%Y-%m-%d %H:%M:00" } }, { "s", new[] { "seconds", "%Y-%m-%d %H:%M:%S" } },
        };

        private static string Function(string name, List<string> a)
        {
            switch (name)
            {
                case "NOW":
                    return "datetime('now','localtime')";
                case "IIF":
                    return "(CASE WHEN " + a[0] + " THEN " + a[1] + " ELSE " + a[2] + " END)";
                case "DATEADD":
                    return "datetime(" + a[2] + ", (" + a[1] + ") || ' " + Unit(a[0])[0] + "')";
                default: // DATEDIFF: the number of unit boundaries between the two dates
                    string[] u = Unit(a[0]);
                    if (u[0] == "months" || u[0] == "years")
                    {
                        string f = u[0] == "years" ? "(strftime('%Y',{0}))" : "(strftime('%Y',{0})*12+strftime('%m',{0}))";
                        return "(" + string.Format(f, a[2]) + "-" + string.Format(f, a[1]) + ")";
                    }
                    // For the interval w this counts days, unlike Jet's DateDiff, which counts
                    // weeks for w.
                    int secs = u[0] == "days" ? 86400 : u[0] == "hours" ? 3600 : u[0] == "minutes" ? 60 : 1;
                    return "((strftime('%s',strftime('" + u[1] + "'," + a[2] + "))-strftime('%s',strftime('" + u[1] + "'," + a[1] + ")))/" + secs + ")";
            }
        }

        private static string[] Unit(string quoted)
        {
            string[] u;
            // Jet also accepts q and ww, which are not in Units, so they end here in the invalid
            // procedure call error.
            if (Units.TryGetValue(quoted.Trim('\''), out u)) return u;
            throw new OleDbException("Invalid procedure call argument.", OleDbException.E_FAIL, "5", -1);
        }

        // CREATE TABLE name (col TYPE [(n)] [rest], ..., [CONSTRAINT ...])
        private static string CreateTable(List<Token> t)
        {
            int open = t.FindIndex(x => x.Text == "(");
            var defs = new List<int[]>();
            int close = Args(t, open, t.Count, defs);
            var sb = new StringBuilder(Emit(t, 0, open)).Append("(");
            for (int d = 0; d < defs.Count; d++)
                sb.Append(d > 0 ? ", " : "").Append(Column(t, defs[d][0], defs[d][1]));
            return sb.Append(")").Append(Emit(t, close + 1, t.Count)).ToString();
        }

        // ALTER TABLE name ADD [COLUMN] col TYPE; ALTER TABLE name ALTER [COLUMN] col TYPE changes a
        // width or type that SQLite's columns do not hold, so it only reads the column and the data
        // stays; other forms pass through.
        private static string AlterTable(List<Token> t)
        {
            int table = t.FindIndex(x => x.Kind == TokenKind.Word && x.Text.Equals("TABLE", StringComparison.OrdinalIgnoreCase));
            int alter = t.FindIndex(table, x => x.Kind == TokenKind.Word && x.Text.Equals("ALTER", StringComparison.OrdinalIgnoreCase));
            if (alter > 0)
            {
                int col = Skip(t, alter + 1, t.Count);
                if (t[col].Kind == TokenKind.Word && t[col].Text.Equals("COLUMN", StringComparison.OrdinalIgnoreCase)) col = Skip(t, col + 1, t.Count);
                return "SELECT " + (t[col].Kind == TokenKind.Name ? t[col].Text : "\"" + t[col].Text + "\"") + " FROM" + Emit(t, table + 1, alter) + "LIMIT 0";
            }
            int add = t.FindIndex(x => x.Kind == TokenKind.Word && x.Text.Equals("ADD", StringComparison.OrdinalIgnoreCase));
            if (add < 0) return Emit(t, 0, t.Count);
            int c = Skip(t, add + 1, t.Count);
            if (t[c].Kind == TokenKind.Word && t[c].Text.Equals("COLUMN", StringComparison.OrdinalIgnoreCase)) c++;
            return Emit(t, 0, add) + "ADD COLUMN " + Column(t, Skip(t, c, t.Count), t.Count);
        }

        private static string Column(List<Token> t, int from, int to)
        {
            int i = Skip(t, from, to);
            string first = t[i].Kind == TokenKind.Word ? t[i].Text.ToUpperInvariant() : null;
            if (first == "CONSTRAINT" || first == "PRIMARY" || first == "UNIQUE" || first == "FOREIGN")
                return Emit(t, i, to).Trim();
            string name = t[i].Kind == TokenKind.Name ? t[i].Text : "\"" + t[i].Text + "\"";
            int ty = Skip(t, i + 1, to);
            string type = t[ty].Text.ToUpperInvariant(), size = null;
            int rest = ty + 1;
            int p = Skip(t, rest, to);
            if (p < to && t[p].Text == "(")
            {
                var a = new List<int[]>();
                rest = Args(t, p, to, a) + 1;
                size = Emit(t, a[0][0], a[0][1]).Trim();
            }
            string tail = Emit(t, rest, to);
            string sql;
            switch (type)
            {
                case "AUTOINCREMENT": case "COUNTER": case "IDENTITY":
                    sql = "INTEGER PRIMARY KEY AUTOINCREMENT";
                    tail = Regex.Replace(tail, @"\b(CONSTRAINT\s+\S+\s+)?PRIMARY\s+KEY\b", "", RegexOptions.IgnoreCase);
                    break;
                case "TEXT": case "CHAR": case "VARCHAR": case "NVARCHAR": case "STRING":
                    sql = "TEXT(" + (size ?? "255") + ") COLLATE NOCASE"; break;
                case "MEMO": case "LONGTEXT": case "NOTE": case "LONGCHAR":
                    sql = "LONGTEXT COLLATE NOCASE"; break;
                case "YESNO": case "BIT": case "LOGICAL": case "BOOLEAN":
                    sql = "YESNO DEFAULT 0"; break; // a Jet Yes/No field starts as No
                case "INTEGER": case "LONG": case "INT": case "INT4":
                    sql = "INTEGER"; break;
                case "SHORT": case "SMALLINT": case "INT2":
                    sql = "SMALLINT"; break;
                case "BYTE": case "TINYINT":
                    sql = "TINYINT"; break;
                case "DOUBLE": case "FLOAT": case "NUMBER": case "FLOAT8":
                    sql = "DOUBLE"; break;
                case "SINGLE": case "REAL": case "FLOAT4":
                    sql = "SINGLE"; break;
                case "CURRENCY": case "MONEY": case "DECIMAL": case "NUMERIC":
                    sql = "CURRENCY"; break;
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP":
                    sql = "DATETIME"; break;
                case "LONGBINARY": case "OLEOBJECT": case "GENERAL": case "IMAGE": case "BINARY": case "VARBINARY":
                    sql = "BLOB"; break;
                default:
                    throw new OleDbException("Syntax error in field definition.", OleDbException.E_FAIL, "3292", -1);
            }
            return name + " " + sql + tail.TrimEnd();
        }
    }
}
