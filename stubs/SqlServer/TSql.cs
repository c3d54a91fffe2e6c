// Stand-in for SQL Server: rewrites the T-SQL that the program sends into SQLite. Only what the
// program's SQL uses is handled, no general T-SQL engine: IF [NOT] EXISTS (...) ... [ELSE ...],
// BEGIN ... END, [dbo]. and [names], N'...', CREATE TABLE with IDENTITY(1,1) and
// CONSTRAINT ... PRIMARY KEY CLUSTERED (...) WITH (...) ON [PRIMARY], nvarchar(MAX),
// INFORMATION_SCHEMA.TABLES, sys.columns with OBJECT_ID, ISNULL, SCOPE_IDENTITY(), string
// concatenation with + next to a string literal, ALTER TABLE ... ADD/DROP COLUMN.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

/// <summary>
/// Turns a T-SQL batch into a list of nodes that SQLite can run. Tokenize splits the text into
/// tokens and drops comments. Rewrite maps those tokens to SQLite forms. ParseBlock and
/// ParseStatement then cut the result at top-level semicolons, ELSE and END, and nest IF EXISTS
/// branches.
/// </summary>
enum TokenKind { Word, Bracketed, String, Number, Symbol, Space }

record Token(TokenKind Kind, string Text)
{
    public bool Is(string word) => Kind == TokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsSymbol(string s) => Kind == TokenKind.Symbol && Text == s;
}

/// <summary>A statement of a batch: plain SQL for SQLite, or an IF [NOT] EXISTS with its branches.</summary>
abstract record Node;
record SqlNode(string Sql) : Node;
record IfNode(bool Not, string Condition, List<Node> Then, List<Node> Else) : Node;

static class TSql
{
    public static List<Token> Tokenize(string sql)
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
                tokens.Add(new Token(TokenKind.Space, " "));
            }
            else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                while (i < sql.Length && sql[i] != '\n') i++;
            }
            else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
            {
                int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = end < 0 ? sql.Length : end + 2;
            }
            else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''))
            {
                if (c != '\'') i++;
                var sb = new StringBuilder("'");
                i++;
                while (i < sql.Length)
                {
                    if (sql[i] == '\'')
                    {
                        if (i + 1 < sql.Length && sql[i + 1] == '\'') { sb.Append("''"); i += 2; continue; }
                        i++;
                        break;
                    }
                    sb.Append(sql[i++]);
                }
                tokens.Add(new Token(TokenKind.String, sb.Append('\'').ToString()));
            }
            else if (c == '[')
            {
                int end = sql.IndexOf(']', i);
                i = end < 0 ? sql.Length : end + 1;
                tokens.Add(new Token(TokenKind.Bracketed, sql.Substring(start + 1, Math.Max(0, i - start - 2))));
            }
            else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
            {
                while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                tokens.Add(new Token(TokenKind.Word, sql.Substring(start, i - start)));
            }
            else if (char.IsDigit(c))
            {
                while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                tokens.Add(new Token(TokenKind.Number, sql.Substring(start, i - start)));
            }
            else
            {
                string two = i + 1 < sql.Length ? sql.Substring(i, 2) : "";
                if (two is "<=" or ">=" or "<>" or "!=" or "||") { tokens.Add(new Token(TokenKind.Symbol, two)); i += 2; }
                else { tokens.Add(new Token(TokenKind.Symbol, c.ToString())); i++; }
            }
        }
        return tokens;
    }

    /// <summary>Splits a batch into statements and IF constructs, each rewritten for SQLite.</summary>
    public static List<Node> Parse(string sql)
    {
        var tokens = Rewrite(Tokenize(sql));
        int i = 0;
        return ParseBlock(tokens, ref i, false);
    }

    static List<Node> ParseBlock(List<Token> t, ref int i, bool untilEnd)
    {
        var nodes = new List<Node>();
        while (true)
        {
            SkipSpace(t, ref i, true);
            if (i >= t.Count) break;
            if (untilEnd && t[i].Is("END")) { i++; break; }
            nodes.Add(ParseStatement(t, ref i));
        }
        return nodes;
    }

    static Node ParseStatement(List<Token> t, ref int i)
    {
        if (t[i].Is("IF"))
        {
            i++;
            SkipSpace(t, ref i, false);
            bool not = false;
            if (t[i].Is("NOT")) { not = true; i++; SkipSpace(t, ref i, false); }
            // SQL Server accepts any boolean condition after IF, but this stub throws
            // NotSupportedException for anything other than an EXISTS subquery.
            if (!t[i].Is("EXISTS")) throw new NotSupportedException("Only IF [NOT] EXISTS (...) is supported.");
            i++;
            SkipSpace(t, ref i, false);
            string condition = Join(Group(t, ref i));
            var then = ParseBranch(t, ref i);
            var otherwise = new List<Node>();
            int save = i;
            SkipSpace(t, ref i, false);
            if (i < t.Count && t[i].Is("ELSE")) { i++; otherwise = ParseBranch(t, ref i); }
            else i = save;
            return new IfNode(not, condition, then, otherwise);
        }
        int start = i, depth = 0, caseDepth = 0;
        for (; i < t.Count; i++)
        {
            Token k = t[i];
            if (k.IsSymbol("(")) depth++;
            else if (k.IsSymbol(")")) depth--;
            else if (k.Is("CASE")) caseDepth++;
            else if (k.Is("END") && caseDepth > 0) caseDepth--;
            else if (depth == 0 && caseDepth == 0 && (k.IsSymbol(";") || k.Is("ELSE") || k.Is("END"))) break;
        }
        return new SqlNode(Join(t.GetRange(start, i - start)).Trim());
    }

    static List<Node> ParseBranch(List<Token> t, ref int i)
    {
        SkipSpace(t, ref i, false);
        if (t[i].Is("BEGIN")) { i++; return ParseBlock(t, ref i, true); }
        return new List<Node> { ParseStatement(t, ref i) };
    }

    /// <summary>The tokens inside a parenthesised group starting at i; i moves past it.</summary>
    static List<Token> Group(List<Token> t, ref int i)
    {
        if (!t[i].IsSymbol("(")) throw new NotSupportedException("'(' expected.");
        int start = ++i, depth = 1;
        for (; i < t.Count; i++)
        {
            if (t[i].IsSymbol("(")) depth++;
            else if (t[i].IsSymbol(")") && --depth == 0) break;
        }
        var inner = t.GetRange(start, i - start);
        i++;
        return inner;
    }

    static void SkipSpace(List<Token> t, ref int i, bool semicolons)
    {
        while (i < t.Count && (t[i].Kind == TokenKind.Space || (semicolons && t[i].IsSymbol(";")))) i++;
    }

    static string Join(IEnumerable<Token> tokens) => string.Concat(tokens.Select(k => k.Text));

    static int Next(List<Token> t, int i)
    {
        i++;
        while (i < t.Count && t[i].Kind == TokenKind.Space) i++;
        return i;
    }

    static int Prev(List<Token> t, int i)
    {
        i--;
        while (i >= 0 && t[i].Kind == TokenKind.Space) i--;
        return i;
    }

    static readonly Regex SimpleName = new(@"^[A-Za-z_][A-Za-z0-9_]*$");

    /// <summary>Token-level rewrites of the T-SQL forms listed at the top of this file.</summary>
    static List<Token> Rewrite(List<Token> t)
    {
        var r = new List<Token>();
        for (int i = 0; i < t.Count; i++)
        {
            Token k = t[i];
            int n = Next(t, i);
            Token next = n < t.Count ? t[n] : null;
            // [dbo]. and dbo. go.
            if ((k.Kind == TokenKind.Bracketed || k.Kind == TokenKind.Word) && k.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && next != null && next.IsSymbol("."))
            {
                i = n;
                continue;
            }
            if (k.Is("INFORMATION_SCHEMA") && next != null && next.IsSymbol("."))
            {
                // The name after the dot is skipped without being checked. So any
                // INFORMATION_SCHEMA view, COLUMNS included, becomes this table list, and
                // TABLE_SCHEMA is always 'dbo', unlike SQL Server.
                i = Next(t, n);
                r.AddRange(Tokenize("(SELECT 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%')"));
                continue;
            }
            if (k.Is("sys") && next != null && next.IsSymbol(".") && Next(t, n) < t.Count && t[Next(t, n)].Is("columns"))
            {
                i = Next(t, n);
                // Here object_id holds the table name instead of SQL Server's integer id. It only
                // compares equal to the string that the OBJECT_ID rewrite below produces.
                r.AddRange(Tokenize("(SELECT m.name AS object_id, p.name AS name FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table')"));
                continue;
            }
            if (k.Is("OBJECT_ID") && next != null && next.IsSymbol("("))
            {
                int j = n;
                var inner = Group(t, ref j);
                string name = inner.First(x => x.Kind == TokenKind.String).Text.Trim('\'');
                name = Regex.Replace(name, @"^\[?dbo\]?\.", "", RegexOptions.IgnoreCase).Trim('[', ']');
                // OBJECT_ID yields the bare table name as a string, with no existence check. SQL
                // Server returns an integer id, or NULL when there is no such object.
                r.Add(new Token(TokenKind.String, "'" + name + "'"));
                i = j - 1;
                continue;
            }
            if (k.Is("ISNULL")) { r.Add(new Token(TokenKind.Word, "IFNULL")); continue; }
            if ((k.Is("SCOPE_IDENTITY") || k.Is("@@IDENTITY")) )
            {
                r.Add(new Token(TokenKind.Word, "last_insert_rowid"));
                continue;
            }
            // int IDENTITY(1,1): the column becomes SQLite's INTEGER PRIMARY KEY AUTOINCREMENT.
            if (k.Is("IDENTITY") && next != null && next.IsSymbol("("))
            {
                int j = n;
                Group(t, ref j);
                int p = r.Count - 1;
                while (p >= 0 && r[p].Kind == TokenKind.Space) p--;
                if (p >= 0) r[p] = new Token(TokenKind.Word, "INTEGER");
                r.AddRange(Tokenize("PRIMARY KEY AUTOINCREMENT"));
                i = j - 1;
                continue;
            }
            // [,] CONSTRAINT name PRIMARY KEY CLUSTERED (...) [WITH (...)]: the key is the identity column already.
            if (k.Is("CONSTRAINT"))
            {
                int j = Next(t, n);
                if (j < t.Count && t[j].Is("PRIMARY"))
                {
                    while (j < t.Count && !t[j].IsSymbol("(")) j++;
                    Group(t, ref j);
                    int w = Next(t, j - 1);
                    if (w < t.Count && t[w].Is("WITH")) { j = Next(t, w); Group(t, ref j); }
                    int p = r.Count - 1;
                    while (p >= 0 && r[p].Kind == TokenKind.Space) p--;
                    // The whole PRIMARY KEY constraint is dropped, and any comma before it is
                    // removed. A key on a column that is not IDENTITY is lost, whereas SQL Server
                    // would enforce it.
                    if (p >= 0 && r[p].IsSymbol(",")) r.RemoveRange(p, r.Count - p);
                    i = j - 1;
                    continue;
                }
            }
            if (k.Is("ON") && next != null && next.Text.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase) && next.Kind == TokenKind.Bracketed)
            {
                i = n;
                continue;
            }
            if (k.Is("CLUSTERED") || k.Is("NONCLUSTERED")) continue;
            // nvarchar(MAX) becomes nvarchar.
            if (k.IsSymbol("(") && next != null && (next.Is("MAX") || (next.Kind == TokenKind.Bracketed && next.Text.Equals("MAX", StringComparison.OrdinalIgnoreCase))) && Next(t, n) < t.Count && t[Next(t, n)].IsSymbol(")"))
            {
                i = Next(t, n);
                continue;
            }
            // + next to a string literal is string concatenation.
            if (k.IsSymbol("+"))
            {
                int p = Prev(t, i);
                if ((p >= 0 && t[p].Kind == TokenKind.String) || (next != null && next.Kind == TokenKind.String))
                {
                    r.Add(new Token(TokenKind.Symbol, "||"));
                    continue;
                }
            }
            if (k.Kind == TokenKind.Bracketed)
            {
                r.Add(SimpleName.IsMatch(k.Text) ? new Token(TokenKind.Word, k.Text) : new Token(TokenKind.Word, "\"" + k.Text.Replace("\"", "\"\"") + "\""));
                continue;
            }
            r.Add(k);
        }
        return r;
    }
}
