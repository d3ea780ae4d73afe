// Stand-in for SQL Server Compact 3.5: rewrites the T-SQL forms the suite sends that SQLite reads
// otherwise, and lists the parameters a statement names.
using System.Collections.Generic;
using System.Text;

namespace System.Data.SqlServerCe
{
    internal sealed class TranslatedSql
    {
        internal string Text;
        internal List<string> ParameterNames = new List<string>();
    }

    /// <summary>
    /// Rewrites, on the tokens of the statement (string literals are left alone):
    /// DELETE table WHERE... (no FROM) gets FROM; SELECT TOP n ... becomes ... LIMIT n;
    /// ISNULL( becomes IFNULL(; N'...' loses its N; UPDATE t SET t.column = ... loses the t.;
    /// ALTER TABLE t ADD/DROP CONSTRAINT does nothing; CONVERT's type becomes text; joins whose ON follows later joins are
    /// bracketed; and + becomes || where one side is text
    /// (a literal, a text column, a CASE giving text, a text function), as T-SQL joins strings.
    /// </summary>
    internal sealed class TSqlTranslator
    {
        private enum Kind { Space, String, Word, Number, Param, Symbol }

        private sealed class Token
        {
            internal Kind Kind;
            internal string Text;
            internal Token(Kind kind, string text) { Kind = kind; Text = text; }
            internal bool Is(string word) { return (Kind == Kind.Word || Kind == Kind.Symbol) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        }

        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AND", "OR", "NOT", "IN", "WHEN", "THEN", "ELSE", "ON", "WHERE", "SELECT", "FROM", "AS", "IS", "LIKE",
            "EXISTS", "VALUES", "BY", "JOIN", "CASE", "END", "SET", "INTO", "HAVING", "UNION", "BETWEEN", "NULL",
            "DISTINCT", "TOP", "ORDER", "GROUP", "INNER", "OUTER", "LEFT", "RIGHT", "CROSS", "UPDATE", "DELETE", "INSERT"
        };

        private static readonly HashSet<string> TextFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "REPLACE", "SUBSTRING", "SUBSTR", "LEFT", "RIGHT", "LTRIM", "RTRIM", "TRIM", "UPPER", "LOWER", "SPACE", "STR", "DATENAME"
        };

        private static readonly HashSet<string> FirstArgumentFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "COALESCE", "ISNULL", "IFNULL", "NULLIF", "MIN", "MAX"
        };

        private readonly Func<string, string, bool> _isTextColumn;
        private List<Token> _tokens;

        /// <param name="isTextColumn">(table or alias, column) -> whether the column holds text.</param>
        internal TSqlTranslator(Func<string, string, bool> isTextColumn)
        {
            _isTextColumn = isTextColumn;
        }

        internal TranslatedSql Translate(string sql)
        {
            _tokens = Tokenize(sql);
            var limits = new Dictionary<int, string>();
            GroupNestedJoins(limits);

            for (int i = 0; i < _tokens.Count; i++)
            {
                var t = _tokens[i];
                if (t.Kind == Kind.Word && t.Text == "N" && i + 1 < _tokens.Count && _tokens[i + 1].Kind == Kind.String)
                {
                    t.Text = "";
                }
                else if (t.Is("ISNULL") && Next(i) >= 0 && _tokens[Next(i)].Is("("))
                {
                    t.Text = "IFNULL";
                }
                else if (t.Is("DELETE") && (Previous(i) < 0 || _tokens[Previous(i)].Is(";")))
                {
                    int n = Next(i);
                    if (n >= 0 && _tokens[n].Kind == Kind.Word && !_tokens[n].Is("FROM"))
                    {
                        t.Text = t.Text + " FROM";
                    }
                }
                else if (t.Is("CONVERT") && Next(i) >= 0 && _tokens[Next(i)].Is("("))
                {
                    QuoteConvertType(Next(Next(i)));
                }
                else if (t.Is("TOP") && PreviousIsSelect(i))
                {
                    RewriteTop(i, limits);
                }
                else if (t.Is("SET") && IsUpdateSet(i))
                {
                    UnqualifySetColumns(i);
                }
                else if (t.Is("ALTER") && IsConstraintChange(i))
                {
                    // The schema has no foreign keys, so adding or dropping one changes nothing.
                    var nothing = new TranslatedSql();
                    // Every ADD or DROP CONSTRAINT is skipped here, primary key and unique
                    // constraints included, while SQL Server Compact would apply it; the whole
                    // text, with any statements after a ';', becomes one query that returns no
                    // rows and names no parameters.
                    nothing.Text = "SELECT 0 WHERE 0";
                    return nothing;
                }
            }

            for (int i = 0; i < _tokens.Count; i++)
            {
                if (_tokens[i].Is("+") && JoinsText(i))
                {
                    // When one side counts as text, + becomes ||, so '1' + 1 gives '11' here,
                    // where SQL Server Compact converts the text and gives 2. When neither side is
                    // seen as text, as with two @parameters holding strings, + stays SQLite's
                    // numeric addition, so 'ab' and 'cd' give 0 here instead of 'abcd'.
                    _tokens[i].Text = "||";
                }
            }

            var result = new TranslatedSql();
            var text = new StringBuilder();
            for (int i = 0; i < _tokens.Count; i++)
            {
                string limit;
                if (limits.TryGetValue(i, out limit))
                {
                    text.Append(limit);
                }
                var t = _tokens[i];
                text.Append(t.Text);
                if (t.Kind == Kind.Param && !result.ParameterNames.Exists(p => string.Equals(p, t.Text, StringComparison.OrdinalIgnoreCase)))
                {
                    result.ParameterNames.Add(t.Text);
                }
            }
            string endLimit;
            if (limits.TryGetValue(_tokens.Count, out endLimit))
            {
                text.Append(endLimit);
            }
            result.Text = text.ToString();
            return result;
        }

        #region CONVERT(type, ...)

        /// <summary>
        /// "CONVERT(VARCHAR(19), x, 120)" becomes "CONVERT('VARCHAR(19)', x, 120)": the type is
        /// handed to the CONVERT function (TSqlFunctions) as text.
        /// </summary>
        private void QuoteConvertType(int type)
        {
            if (type < 0 || _tokens[type].Kind != Kind.Word) return;
            var text = new StringBuilder(_tokens[type].Text);
            int k = Next(type);
            if (k >= 0 && _tokens[k].Is("("))
            {
                int close = Match(k);
                for (; k <= close; k++)
                {
                    text.Append(_tokens[k].Text);
                    _tokens[k].Text = "";
                }
            }
            _tokens[type].Text = "'" + text + "'";
        }

        #endregion

        #region UPDATE ... SET table.column

        private bool IsUpdateSet(int set)
        {
            int table = Previous(set);
            int update = table < 0 ? -1 : Previous(table);
            return update >= 0 && _tokens[update].Is("UPDATE");
        }

        /// <summary>"UPDATE T SET T.A = 1, T.B = 2" becomes "UPDATE T SET A = 1, B = 2".</summary>
        private void UnqualifySetColumns(int set)
        {
            int depth = 0;
            bool atTarget = true;
            for (int k = Next(set); k >= 0; k = Next(k))
            {
                var t = _tokens[k];
                if (t.Is("(")) depth++;
                else if (t.Is(")")) depth--;
                else if (depth == 0 && (t.Is("WHERE") || t.Is("FROM") || t.Is(";"))) return;
                else if (depth == 0 && t.Is(",")) { atTarget = true; continue; }
                else if (atTarget && t.Kind == Kind.Word)
                {
                    int dot = Next(k);
                    if (dot >= 0 && _tokens[dot].Is("."))
                    {
                        t.Text = "";
                        _tokens[dot].Text = "";
                    }
                }
                atTarget = false;
            }
        }

        private bool IsConstraintChange(int alter)
        {
            int table = Next(alter);
            if (table < 0 || !_tokens[table].Is("TABLE")) return false;
            int name = Next(table);
            int action = name < 0 ? -1 : Next(name);
            int constraint = action < 0 ? -1 : Next(action);
            return constraint >= 0 && (_tokens[action].Is("ADD") || _tokens[action].Is("DROP")) && _tokens[constraint].Is("CONSTRAINT");
        }

        #endregion

        #region Nested joins

        /// <summary>
        /// T-SQL lets a join's ON come after further joins ("A RIGHT JOIN B INNER JOIN C ON c ON a");
        /// SQLite needs the inner joins in brackets ("A RIGHT JOIN (B INNER JOIN C ON c) ON a").
        /// </summary>
        private void GroupNestedJoins(Dictionary<int, string> inserts)
        {
            var open = new Dictionary<int, Stack<int>>();
            var lastJoined = new Dictionary<int, int>();
            int depth = 0;
            for (int k = 0; k < _tokens.Count; k++)
            {
                var t = _tokens[k];
                if (t.Is("(")) { depth++; continue; }
                if (t.Is(")")) { open.Remove(depth); depth--; continue; }
                if (!open.ContainsKey(depth)) open[depth] = new Stack<int>();
                if (t.Is("FROM") || t.Is("WHERE") || t.Is("SELECT"))
                {
                    open[depth].Clear();
                }
                else if (t.Is("JOIN"))
                {
                    int table = Next(k);
                    int before = Previous(k);
                    lastJoined[depth] = table;
                    if (table >= 0 && !(before >= 0 && _tokens[before].Is("CROSS")))
                    {
                        open[depth].Push(table);
                    }
                }
                else if (t.Is("ON") && open[depth].Count > 0)
                {
                    int table = open[depth].Pop();
                    if (table != lastJoined[depth])
                    {
                        Insert(inserts, table, "(");
                        Insert(inserts, k, ") ");
                    }
                }
            }
        }

        private static void Insert(Dictionary<int, string> inserts, int at, string text)
        {
            string before;
            inserts[at] = inserts.TryGetValue(at, out before) ? before + text : text;
        }

        #endregion

        #region TOP

        private bool PreviousIsSelect(int i)
        {
            int p = Previous(i);
            if (p >= 0 && (_tokens[p].Is("DISTINCT") || _tokens[p].Is("ALL"))) p = Previous(p);
            return p >= 0 && _tokens[p].Is("SELECT");
        }

        /// <summary>TOP n / TOP (n) is removed and " LIMIT n" put at the end of that SELECT.</summary>
        private void RewriteTop(int top, Dictionary<int, string> limits)
        {
            int n = Next(top);
            string count;
            int last;
            if (_tokens[n].Is("("))
            {
                last = Match(n);
                var sb = new StringBuilder();
                for (int k = n + 1; k < last; k++) sb.Append(_tokens[k].Text);
                count = sb.ToString().Trim();
            }
            else
            {
                last = n;
                count = _tokens[n].Text;
            }
            for (int k = top; k <= last; k++) _tokens[k].Text = "";

            int depth = 0;
            int end = last + 1;
            for (; end < _tokens.Count; end++)
            {
                if (_tokens[end].Is("(")) depth++;
                else if (_tokens[end].Is(")"))
                {
                    if (depth == 0) break;
                    depth--;
                }
                else if (_tokens[end].Is(";") && depth == 0) break;
            }
            // The scan passes over UNION and stops only at a ';' or an unmatched ')', so SELECT
            // TOP 1 a FROM t UNION SELECT b FROM u returns at most one row in all here, where SQL
            // Server Compact limits only the first SELECT.
            Insert(limits, end, " LIMIT " + count + " ");
        }

        #endregion

        #region String +

        private bool JoinsText(int plus)
        {
            int left = Previous(plus);
            int right = Next(plus);
            if (left < 0 || right < 0) return false;
            return OperandIsText(OperandStart(left), left) || OperandIsText(right, OperandEnd(right));
        }

        /// <summary>The first token of the operand that ends at token last.</summary>
        private int OperandStart(int last)
        {
            var t = _tokens[last];
            if (t.Is(")"))
            {
                int open = MatchBack(last);
                int p = Previous(open);
                if (p >= 0 && _tokens[p].Kind == Kind.Word && !Keywords.Contains(_tokens[p].Text)) return p;
                return open;
            }
            if (t.Is("END")) return MatchBack(last);
            if (t.Kind == Kind.Word)
            {
                int start = last;
                while (true)
                {
                    int dot = Previous(start);
                    if (dot < 0 || !_tokens[dot].Is(".")) break;
                    int w = Previous(dot);
                    if (w < 0 || _tokens[w].Kind != Kind.Word) break;
                    start = w;
                }
                return start;
            }
            return last;
        }

        /// <summary>The last token of the operand that starts at token first.</summary>
        private int OperandEnd(int first)
        {
            var t = _tokens[first];
            if (t.Is("(") || t.Is("CASE")) return Match(first);
            if (t.Kind == Kind.Word)
            {
                int n = Next(first);
                if (n >= 0 && _tokens[n].Is("(") && !Keywords.Contains(t.Text)) return Match(n);
                int end = first;
                while (true)
                {
                    int dot = Next(end);
                    if (dot < 0 || !_tokens[dot].Is(".")) break;
                    int w = Next(dot);
                    if (w < 0 || _tokens[w].Kind != Kind.Word) break;
                    end = w;
                }
                return end;
            }
            return first;
        }

        private bool OperandIsText(int first, int last)
        {
            if (first < 0 || last < first) return false;
            var t = _tokens[first];
            if (t.Kind == Kind.String) return true;
            if (t.Is("CASE")) return CaseIsText(first, last);
            if (t.Is("(")) return ExpressionIsText(Next(first), Previous(last));
            if (t.Kind != Kind.Word) return false;

            int n = Next(first);
            if (n >= 0 && n <= last && _tokens[n].Is("("))
            {
                if (TextFunctions.Contains(t.Text)) return true;
                if (FirstArgumentFunctions.Contains(t.Text))
                {
                    int argument = Next(n);
                    return argument >= 0 && OperandIsText(argument, OperandEnd(argument));
                }
                if (t.Is("CAST") || t.Is("CONVERT"))
                {
                    for (int k = n; k <= last; k++)
                    {
                        if (_tokens[k].Kind == Kind.Word && _tokens[k].Text.IndexOf("CHAR", StringComparison.OrdinalIgnoreCase) >= 0) return true;
                    }
                }
                return false;
            }

            // A column: [table.]column, looked up in the schema.
            string column = _tokens[last].Text.Trim('[', ']');
            string table = null;
            int dotAt = Previous(last);
            if (dotAt > first && _tokens[dotAt].Is("."))
            {
                table = _tokens[Previous(dotAt)].Text.Trim('[', ']');
            }
            return _isTextColumn(table, column);
        }

        /// <summary>A CASE gives text when one of its THEN or ELSE results does.</summary>
        private bool CaseIsText(int first, int last)
        {
            for (int k = Next(first); k >= 0 && k < last; k = Next(k))
            {
                if (_tokens[k].Is("CASE") || _tokens[k].Is("("))
                {
                    k = Match(k);
                    continue;
                }
                if (_tokens[k].Is("THEN") || _tokens[k].Is("ELSE"))
                {
                    int result = Next(k);
                    if (result >= 0 && result < last && ExpressionIsText(result, last - 1)) return true;
                }
            }
            return false;
        }

        /// <summary>An expression gives text when its first operand does.</summary>
        private bool ExpressionIsText(int first, int last)
        {
            if (first < 0 || last < first) return false;
            int end = OperandEnd(first);
            if (OperandIsText(first, Math.Min(end, last))) return true;
            int op = Next(end);
            if (op >= 0 && op < last && _tokens[op].Is("+"))
            {
                return ExpressionIsText(Next(op), last);
            }
            return false;
        }

        #endregion

        #region Tokens

        private int Next(int i)
        {
            for (int k = i + 1; k < _tokens.Count; k++)
            {
                if (_tokens[k].Kind != Kind.Space && _tokens[k].Text.Length > 0) return k;
            }
            return -1;
        }

        private int Previous(int i)
        {
            for (int k = i - 1; k >= 0; k--)
            {
                if (_tokens[k].Kind != Kind.Space && _tokens[k].Text.Length > 0) return k;
            }
            return -1;
        }

        /// <summary>The closing ")" of a "(", or the END of a CASE.</summary>
        private int Match(int open)
        {
            bool paren = _tokens[open].Is("(");
            int depth = 0;
            for (int k = open; k < _tokens.Count; k++)
            {
                if (paren ? _tokens[k].Is("(") : _tokens[k].Is("CASE")) depth++;
                else if (paren ? _tokens[k].Is(")") : _tokens[k].Is("END"))
                {
                    depth--;
                    if (depth == 0) return k;
                }
            }
            return _tokens.Count - 1;
        }

        private int MatchBack(int close)
        {
            bool paren = _tokens[close].Is(")");
            int depth = 0;
            for (int k = close; k >= 0; k--)
            {
                if (paren ? _tokens[k].Is(")") : _tokens[k].Is("END")) depth++;
                else if (paren ? _tokens[k].Is("(") : _tokens[k].Is("CASE"))
                {
                    depth--;
                    if (depth == 0) return k;
                }
            }
            return 0;
        }

        private static List<Token> Tokenize(string sql)
        {
            var tokens = new List<Token>();
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int close = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = close < 0 ? sql.Length : close + 2;
                    tokens.Add(new Token(Kind.Space, sql.Substring(start, i - start)));
                }
                else if (c == '\'')
                {
                    i++;
                    while (i < sql.Length)
                    {
                        if (sql[i] == '\'')
                        {
                            if (i + 1 < sql.Length && sql[i + 1] == '\'') { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    tokens.Add(new Token(Kind.String, sql.Substring(start, i - start)));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    int end = sql.IndexOf(close, i + 1);
                    i = end < 0 ? sql.Length : end + 1;
                    tokens.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
                }
                else if (c == '@')
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@')) i++;
                    tokens.Add(new Token(Kind.Param, sql.Substring(start, i - start)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                    tokens.Add(new Token(Kind.Word, sql.Substring(start, i - start)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                    tokens.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
                }
                else
                {
                    i++;
                    if (i < sql.Length && "<>!|".IndexOf(c) >= 0 && "=>|".IndexOf(sql[i]) >= 0) i++;
                    tokens.Add(new Token(Kind.Symbol, sql.Substring(start, i - start)));
                }
            }
            return tokens;
        }

        #endregion
    }
}
