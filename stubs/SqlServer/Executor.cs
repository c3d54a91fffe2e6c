// Stand-in for SQL Server: runs a rewritten T-SQL batch on a SQLite connection and gives each
// statement's result with SQL Server column types (int, bigint, bit, money, datetime, float,
// nvarchar) taken from the declared column types, or from the values for computed columns.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Each statement yields one Result, whose Columns carry a guessed SQL Server type and whose Rows
/// are then converted to match it. Unlike SQL Server, that type comes from SQLite's declared column
/// type or, for computed columns, from the values actually returned, so the same expression can be
/// reported with a different type depending on the rows it yields.
/// </summary>
enum ColType { Int, BigInt, Bit, Money, DateTime, Float, NVarChar }

record Column(string Name, ColType Type);

class Result
{
    public List<Column> Columns = new();
    public List<object[]> Rows = new();
    public long RowCount = -1;
}

class Executor
{
    /// <summary>How datetime values are stored in SQLite, so that they compare and sort as text.</summary>
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly Regex DateText = new(@"^\d{4}-\d{2}-\d{2}( \d{2}:\d{2}:\d{2}(\.\d{1,3})?)?$");

    readonly SqliteConnection _db;

    public Executor(SqliteConnection db)
    {
        _db = db;
    }

    public void Run(string sql, List<SqliteParameter> parameters, Action<Result> onResult)
    {
        foreach (Node node in TSql.Parse(sql))
            Exec(node, parameters, onResult);
    }

    void Exec(Node node, List<SqliteParameter> parameters, Action<Result> onResult)
    {
        if (node is IfNode f)
        {
            var condition = Query("SELECT EXISTS (" + f.Condition + ")", parameters);
            bool exists = System.Convert.ToInt64(condition.Rows[0][0]) != 0;
            foreach (Node inner in exists != f.Not ? f.Then : f.Else)
                Exec(inner, parameters, onResult);
        }
        else if (node is SqlNode s && s.Sql.Length > 0)
        {
            Result result = Query(s.Sql, parameters);
            onResult?.Invoke(result);
        }
    }

    Result Query(string sql, List<SqliteParameter> parameters)
    {
        using var cmd = _db.CreateCommand();
        cmd.CommandText = sql;
        foreach (SqliteParameter p in parameters)
            cmd.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
        var result = new Result();
        using (var reader = cmd.ExecuteReader())
        {
            if (reader.FieldCount == 0)
            {
                reader.Close();
                result.RowCount = reader.RecordsAffected;
                return result;
            }
            var declared = new string[reader.FieldCount];
            for (int i = 0; i < reader.FieldCount; i++)
            {
                try { declared[i] = reader.GetDataTypeName(i); } catch (Exception) { declared[i] = null; }
            }
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                result.Rows.Add(row);
            }
            for (int i = 0; i < reader.FieldCount; i++)
            {
                int c = i;
                ColType type = TypeOf(declared[i], result.Rows.Select(r => r[c]).Where(v => v != DBNull.Value).ToList());
                result.Columns.Add(new Column(reader.GetName(i), type));
            }
        }
        foreach (object[] row in result.Rows)
        {
            for (int i = 0; i < row.Length; i++)
                row[i] = Convert(row[i], result.Columns[i].Type);
        }
        result.RowCount = result.Rows.Count;
        return result;
    }

    /// <summary>The SQL Server type of a column: from its declared type, or, for a computed column
    /// (SQLite names only the storage class), from the values it holds.</summary>
    static ColType TypeOf(string declared, List<object> values)
    {
        string d = (declared ?? "").ToLowerInvariant();
        bool storageClass = declared is null or "INTEGER" or "REAL" or "TEXT" or "BLOB";
        if (!storageClass || (declared == "INTEGER" && values.All(v => v is long)))
        {
            if (d.Contains("bigint")) return ColType.BigInt;
            if (d.Contains("int")) return values.All(v => !(v is long l) || (l >= int.MinValue && l <= int.MaxValue)) ? ColType.Int : ColType.BigInt;
            if (d.Contains("bit")) return ColType.Bit;
            // Decimal and numeric columns are reported as money, with four decimal places, whereas
            // SQL Server keeps each column's own precision and scale.
            if (d.Contains("money") || d.Contains("decimal") || d.Contains("numeric")) return ColType.Money;
            if (d.Contains("date")) return ColType.DateTime;
            if (d.Contains("real") || d.Contains("float") || d.Contains("double")) return ColType.Float;
            if (d.Contains("char") || d.Contains("text")) return ColType.NVarChar;
        }
        // A computed column with no non-null values is typed int only when SQLite reports INTEGER,
        // and nvarchar otherwise, whereas SQL Server reports the expression's own type even for an
        // empty result.
        if (values.Count == 0) return declared == "INTEGER" ? ColType.Int : ColType.NVarChar;
        if (values.All(v => v is long)) return values.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? ColType.Int : ColType.BigInt;
        if (values.All(v => v is long or double)) return ColType.Float;
        if (values.All(v => v is string s && DateText.IsMatch(s))) return ColType.DateTime;
        return ColType.NVarChar;
    }

    static object Convert(object value, ColType type)
    {
        if (value == null || value == DBNull.Value) return DBNull.Value;
        switch (type)
        {
            case ColType.Int: return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
            case ColType.BigInt: return System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
            case ColType.Bit: return System.Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            case ColType.Money: return System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            case ColType.Float: return System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            case ColType.DateTime:
                return value is string s ? DateTime.Parse(s, CultureInfo.InvariantCulture) : System.Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            default:
                return value is byte[] b ? System.Convert.ToBase64String(b) : System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
