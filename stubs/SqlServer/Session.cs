// Stand-in for SQL Server: one client connection speaking TDS 7.4 ([MS-TDS]) as Mono's managed
// SqlClient sends it: PRELOGIN (no encryption), LOGIN7, SQL batches, RPC calls of sp_executesql,
// transaction manager requests and attention; answers with result sets, row counts and errors.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

/// <summary>
/// Run reads one client message at a time and dispatches it by type, writing the whole reply into
/// _out; Flush then splits that reply into packets of the negotiated size. The SQLite connection
/// and Executor exist only after a successful Login, and _transaction is nonzero while a SQLite
/// transaction is open. Unlike SQL Server, requests on a connection are handled strictly one after
/// another, so an attention message never finds running work to cancel.
/// </summary>
class Session
{
    const byte SqlBatch = 1, Rpc = 3, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18, Reply = 4;
    const ushort DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttention = 0x20;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly Server _server;
    readonly TcpClient _client;
    readonly NetworkStream _stream;
    SqliteConnection _db;
    Executor _executor;
    int _packetSize = 4096;
    long _transaction;
    readonly MemoryStream _out = new();

    public Session(Server server, TcpClient client)
    {
        _server = server;
        _client = client;
        _stream = client.GetStream();
    }

    public void Run()
    {
        try
        {
            while (ReadMessage(out byte type, out byte status, out byte[] data))
            {
                // A reset only rolls back an open transaction, and not at all for the
                // skip-transaction form, before it is acknowledged. SQL Server would also restore
                // the session's SET options and drop its temporary objects, which are left
                // untouched here.
                if ((status & 0x18) != 0)
                    ResetConnection((status & 0x08) != 0);
                switch (type)
                {
                    case PreLogin: AnswerPreLogin(); break;
                    case Login7: if (!Login(data)) return; break;
                    case SqlBatch: RunBatch(Encoding.Unicode.GetString(data.AsSpan(SkipHeaders(data))), new List<SqliteParameter>(), false); break;
                    case Rpc: RunRpc(data); break;
                    case TransactionManager: RunTransactionRequest(data); break;
                    case Attention: Done(DoneAttention, 0); break;
                }
                Flush();
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        finally
        {
            if (_transaction != 0) Execute("ROLLBACK");
            _db?.Dispose();
            _client.Dispose();
        }
    }

    bool ReadMessage(out byte type, out byte status, out byte[] data)
    {
        var message = new MemoryStream();
        type = status = 0;
        byte[] header = new byte[8];
        bool first = true;
        while (true)
        {
            if (!ReadExactly(header)) { data = null; return false; }
            if (first) { type = header[0]; status = header[1]; first = false; }
            int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            byte[] body = new byte[length - 8];
            if (!ReadExactly(body)) { data = null; return false; }
            message.Write(body);
            if ((header[1] & 0x01) != 0) break;
        }
        data = message.ToArray();
        return true;
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = _stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Flush()
    {
        byte[] data = _out.ToArray();
        _out.SetLength(0);
        int offset = 0, packet = 1;
        do
        {
            int chunk = Math.Min(_packetSize - 8, data.Length - offset);
            bool last = offset + chunk >= data.Length;
            byte[] header = { Reply, (byte)(last ? 1 : 0), 0, 0, 0, 0, (byte)packet++, 0 };
            BinaryPrimitives.WriteUInt16BigEndian(header.AsSpan(2), (ushort)(chunk + 8));
            _stream.Write(header);
            _stream.Write(data, offset, chunk);
            offset += chunk;
        } while (offset < data.Length);
    }

    static int SkipHeaders(byte[] data) => data.Length >= 4 ? BinaryPrimitives.ReadInt32LittleEndian(data) : 0;

    void ResetConnection(bool rollback)
    {
        if (rollback && _transaction != 0)
        {
            Execute("ROLLBACK");
            _transaction = 0;
        }
        EnvChange(18, Array.Empty<byte>(), Array.Empty<byte>(), false);
    }

    void AnswerPreLogin()
    {
        // VERSION (6 bytes), ENCRYPTION = not supported, INSTOPT = 0, MARS = off.
        byte[] options = { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF };
        _out.Write(options);
        _out.Write(new byte[] { 15, 0, 0x07, 0xD0, 0, 0 });
        _out.Write(new byte[] { 2, 0, 0 });
    }

    bool Login(byte[] d)
    {
        _packetSize = Math.Clamp(BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(8)), 512, 32767);
        string Field(int at) => Encoding.Unicode.GetString(d, BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at)), BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at + 2)) * 2);
        string user = Field(40);
        byte[] password = new byte[BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(46)) * 2];
        Array.Copy(d, BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(44)), password, 0, password.Length);
        for (int i = 0; i < password.Length; i++)
        {
            byte b = (byte)(password[i] ^ 0xA5);
            password[i] = (byte)((b << 4) | (b >> 4));
        }
        string database = Field(68);
        if (user != _server.User || Encoding.Unicode.GetString(password) != _server.Password)
        {
            Error(18456, 14, $"Login failed for user '{user}'.");
            Done(DoneError, 0);
            Flush();
            return false;
        }
        // An empty database name fails here, whereas SQL Server would connect to the login's
        // default database.
        if (!_server.Exists(database))
        {
            Error(4060, 11, $"Cannot open database \"{database}\" requested by the login. The login failed.");
            Done(DoneError, 0);
            Flush();
            return false;
        }
        _db = _server.Open(database);
        _executor = new Executor(_db);
        EnvChange(1, Encoding.Unicode.GetBytes(database), Encoding.Unicode.GetBytes("master"), true);
        EnvChange(7, Collation, Array.Empty<byte>(), false);
        EnvChange(4, Encoding.Unicode.GetBytes(_packetSize.ToString()), Encoding.Unicode.GetBytes("4096"), true);
        var ack = new MemoryStream();
        ack.WriteByte(1);
        ack.Write(new byte[] { 0x74, 0, 0, 4 });
        WriteBVarChar(ack, "Microsoft SQL Server");
        ack.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        _out.WriteByte(0xAD);
        WriteUInt16(_out, (ushort)ack.Length);
        _out.Write(ack.ToArray());
        Done(0, 0);
        return true;
    }

    void RunTransactionRequest(byte[] d)
    {
        int at = SkipHeaders(d);
        ushort request = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at));
        byte[] descriptor = new byte[8];
        BinaryPrimitives.WriteInt64LittleEndian(descriptor, _transaction);
        // Only begin (5), commit (7) and rollback (8) have any effect. Other requests, such as
        // save points, are still acknowledged with DONE but do nothing, and the isolation level
        // sent with a begin is ignored, unlike SQL Server.
        switch (request)
        {
            case 5:
                Execute("BEGIN");
                _transaction = Environment.TickCount64 | 1;
                BinaryPrimitives.WriteInt64LittleEndian(descriptor, _transaction);
                EnvChange(8, descriptor, Array.Empty<byte>(), false);
                break;
            case 7:
            case 8:
                if (_transaction != 0) Execute(request == 7 ? "COMMIT" : "ROLLBACK");
                _transaction = 0;
                EnvChange((byte)(request == 7 ? 9 : 10), Array.Empty<byte>(), descriptor, false);
                break;
        }
        Done(0, 0);
    }

    void Execute(string sql)
    {
        using var cmd = _db.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    /// <summary>sp_executesql (procedure id 10 or by name): the statement, the parameter
    /// declarations, then the parameters' values.</summary>
    void RunRpc(byte[] d)
    {
        int at = SkipHeaders(d);
        ushort nameLength = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at));
        at += 2;
        // The procedure name or id is skipped, so every RPC runs as sp_executesql. The first value
        // is the statement, the second (the declarations) is ignored, and the rest bind by name.
        // Output parameters are never sent back.
        if (nameLength == 0xFFFF) at += 2;
        else at += nameLength * 2;
        at += 2;
        var values = new List<(string Name, object Value)>();
        while (at < d.Length && d[at] != 0xFF && d[at] != 0x80)
            values.Add(ReadParameter(d, ref at));
        if (values.Count == 0)
        {
            Done(0, 0);
            return;
        }
        var parameters = values.Skip(2).Select(v => new SqliteParameter(v.Name, v.Value ?? DBNull.Value)).ToList();
        RunBatch((string)values[0].Value, parameters, true);
    }

    (string, object) ReadParameter(byte[] d, ref int at)
    {
        int nameLength = d[at++];
        string name = Encoding.Unicode.GetString(d, at, nameLength * 2);
        at += nameLength * 2;
        at++; // status flags
        byte type = d[at++];
        int maxLength = 0;
        byte scale = 0;
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: maxLength = d[at++]; break;
            case 0x6A: case 0x6C: maxLength = d[at++]; at++; scale = d[at++]; break;
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: maxLength = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at)); at += 7; break;
            case 0xA5: case 0xAD: maxLength = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at)); at += 2; break;
            case 0x28: break;
            case 0x29: case 0x2A: case 0x2B: scale = d[at++]; break;
            default: throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported.");
        }
        byte[] raw;
        if ((type is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD) && maxLength == 0xFFFF)
        {
            ulong total = BinaryPrimitives.ReadUInt64LittleEndian(d.AsSpan(at));
            at += 8;
            if (total == ulong.MaxValue) return (name, null);
            var plp = new MemoryStream();
            while (true)
            {
                int chunk = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(at));
                at += 4;
                if (chunk == 0) break;
                plp.Write(d, at, chunk);
                at += chunk;
            }
            raw = plp.ToArray();
        }
        else if (type is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD)
        {
            int length = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at));
            at += 2;
            if (length == 0xFFFF) return (name, null);
            raw = d.AsSpan(at, length).ToArray();
            at += length;
        }
        else
        {
            int length = d[at++];
            if (length == 0) return (name, null);
            raw = d.AsSpan(at, length).ToArray();
            at += length;
        }
        return (name, Value(type, raw, scale));
    }

    /// <summary>
    /// Money, decimal and numeric values become double here, so they can lose digits that SQL
    /// Server would keep. Datetime values become text in Executor.DateFormat.
    /// </summary>
    static object Value(byte type, byte[] b, byte scale)
    {
        switch (type)
        {
            case 0x26:
                return b.Length switch { 1 => (long)b[0], 2 => BinaryPrimitives.ReadInt16LittleEndian(b), 4 => BinaryPrimitives.ReadInt32LittleEndian(b), _ => BinaryPrimitives.ReadInt64LittleEndian(b) };
            case 0x68: return b[0] != 0 ? 1L : 0L;
            case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6E:
                long money = b.Length == 4 ? BinaryPrimitives.ReadInt32LittleEndian(b) : ((long)BinaryPrimitives.ReadInt32LittleEndian(b) << 32) | BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(4));
                return (double)(money / 10000m);
            case 0x6F:
                DateTime date = b.Length == 4
                    ? new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadUInt16LittleEndian(b)).AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(2)))
                    : new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadInt32LittleEndian(b)).AddMilliseconds(Math.Round(BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(4)) * 10 / 3.0));
                return date.ToString(Executor.DateFormat);
            case 0x6A:
            case 0x6C:
                var magnitude = new System.Numerics.BigInteger(b.AsSpan(1), isUnsigned: true);
                decimal dec = (decimal)magnitude / (decimal)Math.Pow(10, scale);
                return (double)(b[0] == 1 ? dec : -dec);
            case 0x28:
            case 0x2A:
                int days = b[^3] | (b[^2] << 8) | (b[^1] << 16);
                DateTime day = new DateTime(1, 1, 1).AddDays(days);
                if (type == 0x2A)
                {
                    var time = new byte[8];
                    Array.Copy(b, time, b.Length - 3);
                    day = day.AddTicks(BitConverter.ToInt64(time) * (long)Math.Pow(10, 7 - scale));
                }
                return day.ToString(Executor.DateFormat);
            case 0xE7:
            case 0xEF:
                return Encoding.Unicode.GetString(b);
            case 0xA7:
            case 0xAF:
                return Encoding.Latin1.GetString(b);
            case 0x24:
                return new Guid(b).ToString();
            default:
                return b;
        }
    }

    void RunBatch(string sql, List<SqliteParameter> parameters, bool procedure)
    {
        var results = new List<Result>();
        try
        {
            _executor.Run(sql, parameters, results.Add);
        }
        catch (Exception ex)
        {
            // Every failure becomes error 50000, severity 16, carrying SQLite's message rather
            // than SQL Server's number for that condition. Results produced before the failure are
            // still sent.
            foreach (Result r in results) WriteResult(r, DoneMore, procedure);
            Error(50000, 16, ex.Message);
            Token(procedure ? (byte)0xFE : (byte)0xFD, DoneError, 0);
            return;
        }
        for (int i = 0; i < results.Count; i++)
            WriteResult(results[i], (ushort)(i < results.Count - 1 || procedure ? DoneMore : 0), procedure);
        if (results.Count == 0 && !procedure) Done(0, 0);
        if (procedure)
        {
            // The return status is always 0.
            _out.WriteByte(0x79);
            WriteInt32(_out, 0);
            Token(0xFE, 0, 0);
        }
    }

    void WriteResult(Result r, ushort status, bool procedure)
    {
        if (r.Columns.Count > 0)
        {
            _out.WriteByte(0x81);
            WriteUInt16(_out, (ushort)r.Columns.Count);
            var plp = new bool[r.Columns.Count];
            for (int i = 0; i < r.Columns.Count; i++)
            {
                Column c = r.Columns[i];
                WriteInt32(_out, 0);
                WriteUInt16(_out, 0x0001 | 0x0008);
                switch (c.Type)
                {
                    case ColType.Int: _out.Write(new byte[] { 0x26, 4 }); break;
                    case ColType.BigInt: _out.Write(new byte[] { 0x26, 8 }); break;
                    case ColType.Bit: _out.Write(new byte[] { 0x68, 1 }); break;
                    case ColType.Money: _out.Write(new byte[] { 0x6E, 8 }); break;
                    case ColType.DateTime: _out.Write(new byte[] { 0x6F, 8 }); break;
                    case ColType.Float: _out.Write(new byte[] { 0x6D, 8 }); break;
                    default:
                        // Every text column is sent as nvarchar with one fixed collation, whatever
                        // its source type. It is widened to nvarchar(max) only when some value is
                        // longer than 4000 characters.
                        plp[i] = r.Rows.Any(row => row[i] is string s && s.Length > 4000);
                        _out.WriteByte(0xE7);
                        WriteUInt16(_out, (ushort)(plp[i] ? 0xFFFF : 8000));
                        _out.Write(Collation);
                        break;
                }
                WriteBVarChar(_out, c.Name);
            }
            foreach (object[] row in r.Rows)
            {
                _out.WriteByte(0xD1);
                for (int i = 0; i < row.Length; i++)
                    WriteValue(r.Columns[i].Type, row[i], plp[i]);
            }
        }
        ushort count = (ushort)(r.RowCount >= 0 ? DoneCount : 0);
        Token(procedure ? (byte)0xFF : (byte)0xFD, (ushort)(status | count), Math.Max(0, r.RowCount));
    }

    void WriteValue(ColType type, object value, bool plp)
    {
        bool isNull = value == DBNull.Value;
        switch (type)
        {
            case ColType.Int:
                _out.WriteByte((byte)(isNull ? 0 : 4));
                if (!isNull) WriteInt32(_out, (int)value);
                break;
            case ColType.BigInt:
                _out.WriteByte((byte)(isNull ? 0 : 8));
                if (!isNull) WriteInt64(_out, (long)value);
                break;
            case ColType.Bit:
                _out.WriteByte((byte)(isNull ? 0 : 1));
                if (!isNull) _out.WriteByte((byte)((bool)value ? 1 : 0));
                break;
            case ColType.Money:
                _out.WriteByte((byte)(isNull ? 0 : 8));
                if (!isNull)
                {
                    long money = (long)decimal.Round((decimal)value * 10000m);
                    WriteInt32(_out, (int)(money >> 32));
                    WriteInt32(_out, (int)(money & 0xFFFFFFFF));
                }
                break;
            case ColType.DateTime:
                _out.WriteByte((byte)(isNull ? 0 : 8));
                if (!isNull)
                {
                    DateTime date = (DateTime)value;
                    WriteInt32(_out, (date.Date - new DateTime(1900, 1, 1)).Days);
                    WriteInt32(_out, (int)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                }
                break;
            case ColType.Float:
                _out.WriteByte((byte)(isNull ? 0 : 8));
                if (!isNull) _out.Write(BitConverter.GetBytes((double)value));
                break;
            default:
                byte[] text = isNull ? null : Encoding.Unicode.GetBytes((string)value);
                if (plp)
                {
                    WriteInt64(_out, isNull ? -1 : text.Length);
                    if (isNull) break;
                    WriteInt32(_out, text.Length);
                    _out.Write(text);
                    WriteInt32(_out, 0);
                }
                else
                {
                    WriteUInt16(_out, (ushort)(isNull ? 0xFFFF : text.Length));
                    if (!isNull) _out.Write(text);
                }
                break;
        }
    }

    void Done(ushort status, long rows) => Token(0xFD, status, rows);

    void Token(byte token, ushort status, long rows)
    {
        _out.WriteByte(token);
        WriteUInt16(_out, status);
        WriteUInt16(_out, 0);
        WriteInt64(_out, rows);
    }

    void Error(int number, byte severity, string message)
    {
        var e = new MemoryStream();
        WriteInt32(e, number);
        e.WriteByte(1);
        e.WriteByte(severity);
        WriteUInt16(e, (ushort)message.Length);
        e.Write(Encoding.Unicode.GetBytes(message));
        WriteBVarChar(e, "SqlServerStandIn");
        WriteBVarChar(e, "");
        WriteInt32(e, 1);
        _out.WriteByte(0xAA);
        WriteUInt16(_out, (ushort)e.Length);
        _out.Write(e.ToArray());
    }

    void EnvChange(byte type, byte[] newValue, byte[] oldValue, bool text)
    {
        _out.WriteByte(0xE3);
        WriteUInt16(_out, (ushort)(3 + newValue.Length + oldValue.Length));
        _out.WriteByte(type);
        _out.WriteByte((byte)(text ? newValue.Length / 2 : newValue.Length));
        _out.Write(newValue);
        _out.WriteByte((byte)(text ? oldValue.Length / 2 : oldValue.Length));
        _out.Write(oldValue);
    }

    static void WriteBVarChar(Stream s, string text)
    {
        s.WriteByte((byte)text.Length);
        s.Write(Encoding.Unicode.GetBytes(text));
    }

    static void WriteUInt16(Stream s, ushort v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, v); s.Write(b); }
    static void WriteInt32(Stream s, int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); s.Write(b); }
    static void WriteInt64(Stream s, long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); s.Write(b); }
}
