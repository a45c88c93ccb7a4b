// Part of the SQL Server stand-in (see Program.cs): the TDS 7.4 front that SqlClient talks to.
// ../../../shared/TDS-NOTES.md records what the client was seen to send and accept.
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>
/// Accepts TDS connections on the loopback address and answers pre-login, login, SQL batch, RPC,
/// transaction-manager and attention messages against one Engine. Unlike SQL Server, it refuses
/// encryption, accepts any login without checking credentials, and runs each request to completion
/// before reading the next message.
/// </summary>
sealed class TdsServer
{
    readonly Engine engine;
    readonly TcpListener listener;

    public TdsServer(Engine engine, int port)
    {
        this.engine = engine;
        listener = new TcpListener(IPAddress.Loopback, port);
    }

    public void Start() => listener.Start();

    public async Task Serve()
    {
        while (true)
        {
            TcpClient client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(() => new TdsConnection(engine, client).Run());
        }
    }
}

/// <summary>Reads the fields of a request.</summary>
sealed class TdsReader
{
    readonly byte[] data;
    public int Position;

    public TdsReader(byte[] data, int position = 0)
    {
        this.data = data;
        Position = position;
    }

    public bool More => Position < data.Length;
    public byte Peek() => data[Position];
    public byte U8() => data[Position++];
    public ushort U16() { ushort v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(Position)); Position += 2; return v; }
    public short I16() => (short)U16();
    public uint U32() { uint v = BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(Position)); Position += 4; return v; }
    public int I32() => (int)U32();
    public ulong U64() { ulong v = BinaryPrimitives.ReadUInt64LittleEndian(data.AsSpan(Position)); Position += 8; return v; }
    public byte[] Bytes(int n) { byte[] b = data.AsSpan(Position, n).ToArray(); Position += n; return b; }
    public string Unicode(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public string BVarChar() => Unicode(U8());
    public string UsVarChar() => Unicode(U16());
}

/// <summary>Builds a reply's tokens.</summary>
sealed class TokenWriter
{
    readonly MemoryStream stream = new();
    public byte[] ToArray() => stream.ToArray();
    public void U8(int v) => stream.WriteByte((byte)v);
    public void U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); stream.Write(b); }
    public void U32(uint v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(b, v); stream.Write(b); }
    public void I32(int v) => U32((uint)v);
    public void U64(ulong v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(b, v); stream.Write(b); }
    public void Bytes(byte[] b) => stream.Write(b);
    public void BVarChar(string s) { U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    /// <summary>A token whose body starts with its u16 length.</summary>
    public void Sized(byte token, Action<TokenWriter> body)
    {
        TokenWriter inner = new();
        body(inner);
        byte[] b = inner.ToArray();
        U8(token);
        U16(b.Length);
        Bytes(b);
    }
}

sealed class TdsConnection
{
    // Chinese_PRC_CI_AS: LCID 0x0804, case-insensitive; VarChar parameters arrive in code page 936.
    static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    const byte More = 0x01, Error = 0x02, Count = 0x10, Attention = 0x20;

    readonly Engine engine;
    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly Session session = new();
    int packetSize = 4096;
    byte packetId;
    long transactionId;

    static TdsConnection() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

    public TdsConnection(Engine engine, TcpClient client)
    {
        this.engine = engine;
        this.client = client;
        stream = client.GetStream();
    }

    public void Run()
    {
        try
        {
            while (Receive(out byte type, out byte status, out byte[] payload))
            {
                if ((status & 0x18) != 0) engine.Reset(session);
                switch (type)
                {
                    case 0x12: Send(PreLogin()); break;
                    case 0x10: Send(Login(payload)); break;
                    case 0x01: Send(Batch(payload)); break;
                    case 0x03: Send(Rpc(payload)); break;
                    case 0x0E: Send(Transaction(payload)); break;
                    // An attention is acknowledged at once and nothing is cancelled, because the
                    // request it targets has already finished; SQL Server would stop the running
                    // request.
                    case 0x06: Send(Done(0xFD, Attention, 0, 0)); break;
                    default: return;
                }
            }
        }
        catch (IOException)
        {
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("stand-in: connection dropped after an internal error: " + e);
        }
        finally
        {
            engine.Reset(session);
            client.Dispose();
        }
    }

    bool Receive(out byte type, out byte status, out byte[] payload)
    {
        type = status = 0;
        MemoryStream message = new();
        byte[] header = new byte[8];
        bool first = true;
        while (true)
        {
            if (!ReadExactly(header)) { payload = null; return false; }
            int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            byte[] body = new byte[length - 8];
            if (!ReadExactly(body)) { payload = null; return false; }
            message.Write(body);
            if (first) { type = header[0]; status = header[1]; first = false; }
            if ((header[1] & 0x01) != 0) break;
        }
        payload = message.ToArray();
        return true;
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(byte[] data)
    {
        int max = packetSize - 8, offset = 0;
        do
        {
            int n = Math.Min(max, data.Length - offset);
            byte[] packet = new byte[n + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(offset + n >= data.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(n + 8));
            packet[6] = packetId++;
            Array.Copy(data, offset, packet, 8, n);
            stream.Write(packet);
            offset += n;
        } while (offset < data.Length);
    }

    static byte[] PreLogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator; then their data.
        byte[] reply = { 0x00, 0, 26, 0, 6, 0x01, 0, 32, 0, 1, 0x02, 0, 33, 0, 1, 0x03, 0, 34, 0, 0, 0x04, 0, 34, 0, 1, 0xFF,
                         0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00 };
        return reply;
    }

    byte[] Login(byte[] payload)
    {
        TdsReader r = new(payload);
        r.Position = 8;
        int size = (int)r.U32();
        r.Position = 68;
        int dbOffset = r.U16(), dbLength = r.U16();
        // A login that names no database gets MES here, where SQL Server would use the login's
        // default database.
        string database = dbLength == 0 ? "MES" : new TdsReader(payload, dbOffset).Unicode(dbLength);
        TokenWriter w = new();
        EnvChange(w, 1, database, "master");
        w.Sized(0xE3, t => { t.U8(7); t.U8(Collation.Length); t.Bytes(Collation); t.U8(0); });
        EnvChange(w, 2, "us_english", "");
        w.Sized(0xAD, t =>
        {
            t.U8(1);
            t.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            t.BVarChar("Microsoft SQL Server");
            t.Bytes(new byte[] { 0x0F, 0x00, 0x07, 0xD0 });
        });
        int agreed = size is >= 512 and <= 32767 ? size : 4096;
        EnvChange(w, 4, agreed.ToString(), packetSize.ToString());
        WriteDone(w, 0xFD, 0, 0, 0);
        packetSize = agreed;
        return w.ToArray();
    }

    static void EnvChange(TokenWriter w, byte type, string value, string old) =>
        w.Sized(0xE3, t => { t.U8(type); t.BVarChar(value); t.BVarChar(old); });

    static void SkipHeaders(TdsReader r) => r.Position = (int)r.U32();

    byte[] Batch(byte[] payload)
    {
        TdsReader r = new(payload);
        SkipHeaders(r);
        string text = Encoding.Unicode.GetString(payload, r.Position, payload.Length - r.Position);
        TokenWriter w = new();
        Results(w, engine.Batch(session, text, null), false);
        return w.ToArray();
    }

    byte[] Rpc(byte[] payload)
    {
        TdsReader r = new(payload);
        SkipHeaders(r);
        TokenWriter w = new();
        while (r.More)
        {
            ushort nameLength = r.U16();
            // Only the well-known procedure ID 10 (sp_executesql) is recognised. Any other ID that
            // SQL Server accepts, such as sp_prepare or the cursor procedures, is passed to
            // Engine.Call under the name unsupported.
            string name = nameLength == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "unsupported") : r.Unicode(nameLength);
            r.U16();
            List<Param> parameters = new();
            string notSupplied = null;
            while (r.More && r.Peek() is not (0x80 or 0xFF))
            {
                string pname = r.BVarChar();
                byte status = r.U8();
                (SqlType type, object value) = ReadValue(r);
                // A parameter sent as "default" (a null Value on the client) is not supplied.
                if ((status & 0x02) != 0) notSupplied ??= pname;
                else parameters.Add(new Param(pname, type, value));
            }
            List<Result> results;
            if (name == "sp_executesql")
                results = parameters.Count == 0
                    ? new List<Result> { new ErrorResult(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.") }
                    : notSupplied != null
                    ? new List<Result> { new ErrorResult(8178, $"The parameterized query '({parameters.ElementAtOrDefault(1)?.Value}){parameters[0].Value}' expects the parameter '{notSupplied}', which was not supplied.") }
                    : engine.Batch(session, (string)parameters[0].Value, parameters.Skip(2).ToList());
            else
                results = engine.Call(session, name, parameters);
            Results(w, results, true);
            if (r.More) r.U8();
        }
        return w.ToArray();
    }

    byte[] Transaction(byte[] payload)
    {
        TdsReader r = new(payload);
        SkipHeaders(r);
        ushort request = r.U16();
        TokenWriter w = new();
        byte[] descriptor = new byte[8];
        switch (request)
        {
            case 5:
                engine.Begin(session);
                BinaryPrimitives.WriteInt64LittleEndian(descriptor, ++transactionId + ((long)session.Id << 32));
                w.Sized(0xE3, t => { t.U8(8); t.U8(8); t.Bytes(descriptor); t.U8(0); });
                break;
            case 7:
            case 8:
                engine.End(session, request == 7);
                BinaryPrimitives.WriteInt64LittleEndian(descriptor, transactionId + ((long)session.Id << 32));
                w.Sized(0xE3, t => { t.U8(request == 7 ? 9 : 10); t.U8(0); t.U8(8); t.Bytes(descriptor); });
                break;
            // Only begin (5), commit (7) and rollback (8) are handled. Other transaction-manager
            // requests that SQL Server accepts, such as save and promote, get error 50000 here.
            default:
                WriteError(w, 50000, "This transaction request is not supported by the stand-in.");
                WriteDone(w, 0xFD, Error, 0, 0);
                return w.ToArray();
        }
        WriteDone(w, 0xFD, 0, 0, 0);
        return w.ToArray();
    }

    static byte[] Done(byte token, int status, byte command, long count)
    {
        TokenWriter w = new();
        WriteDone(w, token, status, command, count);
        return w.ToArray();
    }

    static void WriteDone(TokenWriter w, byte token, int status, byte command, long count)
    {
        w.U8(token);
        w.U16(status);
        w.U16(command);
        w.U64((ulong)count);
    }

    static void WriteError(TokenWriter w, int number, string message) =>
        w.Sized(0xAA, t =>
        {
            t.I32(number);
            t.U8(1);
            t.U8(16);
            t.UsVarChar(message);
            t.BVarChar("stand-in");
            t.BVarChar("");
            t.I32(1);
        });

    static void Results(TokenWriter w, List<Result> results, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        bool failed = false;
        foreach (Result result in results)
        {
            switch (result)
            {
                case RowsResult rows:
                    Rows(w, rows);
                    WriteDone(w, done, More | Count, 0xC1, rows.Rows.Count);
                    break;
                case CountResult changed:
                    WriteDone(w, done, More | Count, changed.Command, changed.Count);
                    break;
                case ErrorResult error:
                    WriteError(w, error.Number, error.Message);
                    failed = true;
                    break;
            }
        }
        if (rpc)
        {
            w.U8(0x79);
            w.I32(failed ? -6 : 0);
            WriteDone(w, 0xFE, failed ? Error : 0, 0, 0);
        }
        else
        {
            WriteDone(w, 0xFD, failed ? Error : 0, 0, 0);
        }
    }

    // ---------------------------------------------------------------- result sets

    static void Rows(TokenWriter w, RowsResult result)
    {
        int n = result.Columns.Count;
        bool[] plp = new bool[n];
        w.U8(0x81);
        w.U16(n);
        for (int i = 0; i < n; i++)
        {
            SqlType type = result.Columns[i].Type;
            plp[i] = type.Max || result.Rows.Any(row => row[i] is string s && s.Length > 4000 || row[i] is byte[] b && b.Length > 8000);
            w.U32(0);
            // Every column is flagged nullable whatever its definition, where SQL Server reports
            // each column's actual nullability.
            w.U16(0x0001);
            TypeInfo(w, type, plp[i]);
            w.BVarChar(result.Columns[i].Name);
        }
        foreach (object[] row in result.Rows)
        {
            w.U8(0xD1);
            for (int i = 0; i < n; i++) Value(w, result.Columns[i].Type, plp[i], row[i]);
        }
    }

    static void TypeInfo(TokenWriter w, SqlType type, bool plp)
    {
        switch (type.Kind)
        {
            case TypeKind.Int: w.U8(0x26); w.U8(4); break;
            case TypeKind.BigInt: w.U8(0x26); w.U8(8); break;
            case TypeKind.SmallInt: w.U8(0x26); w.U8(2); break;
            case TypeKind.TinyInt: w.U8(0x26); w.U8(1); break;
            case TypeKind.Bit: w.U8(0x68); w.U8(1); break;
            case TypeKind.Float: w.U8(0x6D); w.U8(8); break;
            case TypeKind.Real: w.U8(0x6D); w.U8(4); break;
            // Decimal columns are always declared and sent with length 17, whereas SQL Server
            // sizes them by precision (5, 9, 13 or 17 bytes).
            case TypeKind.Decimal: w.U8(0x6A); w.U8(17); w.U8(Math.Clamp((int)type.Precision, 1, 38)); w.U8(type.Scale); break;
            case TypeKind.DateTime: w.U8(0x6F); w.U8(8); break;
            case TypeKind.DateTime2: w.U8(0x2A); w.U8(7); break;
            case TypeKind.Date: w.U8(0x28); break;
            case TypeKind.Guid: w.U8(0x24); w.U8(16); break;
            case TypeKind.Binary: w.U8(0xA5); w.U16(plp ? 0xFFFF : 8000); break;
            default: w.U8(0xE7); w.U16(plp ? 0xFFFF : 8000); w.Bytes(Collation); break;
        }
    }

    static void Value(TokenWriter w, SqlType type, bool plp, object value)
    {
        switch (type.Kind)
        {
            case TypeKind.String:
            case TypeKind.Binary:
            {
                byte[] bytes = value == null ? null : value as byte[] ?? Encoding.Unicode.GetBytes((string)value);
                if (plp)
                {
                    if (bytes == null) { w.U64(ulong.MaxValue); return; }
                    w.U64((ulong)bytes.Length);
                    if (bytes.Length > 0) { w.U32((uint)bytes.Length); w.Bytes(bytes); }
                    w.U32(0);
                }
                else if (bytes == null) w.U16(0xFFFF);
                else { w.U16(bytes.Length); w.Bytes(bytes); }
                return;
            }
        }
        if (value == null)
        {
            w.U8(0);
            return;
        }
        switch (value)
        {
            case int v: w.U8(4); w.I32(v); break;
            case long v: w.U8(8); w.U64((ulong)v); break;
            case short v: w.U8(2); w.U16(v); break;
            case byte v: w.U8(1); w.U8(v); break;
            case bool v: w.U8(1); w.U8(v ? 1 : 0); break;
            case double v: w.U8(8); w.U64((ulong)BitConverter.DoubleToInt64Bits(v)); break;
            case float v: w.U8(4); w.U32(BitConverter.SingleToUInt32Bits(v)); break;
            case Guid v: w.U8(16); w.Bytes(v.ToByteArray()); break;
            case decimal v:
            {
                BigInteger magnitude = BigInteger.Abs(new BigInteger(decimal.Round(v * (decimal)Math.Pow(10, type.Scale))));
                byte[] bytes = new byte[16];
                magnitude.TryWriteBytes(bytes, out _, isUnsigned: true);
                w.U8(17);
                w.U8(v < 0 ? 0 : 1);
                w.Bytes(bytes);
                break;
            }
            case DateTime d when type.Kind == TypeKind.DateTime:
            {
                long ticks = (long)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
                int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                if (ticks >= 300L * 86400) { ticks = 0; days++; }
                w.U8(8);
                w.I32(days);
                w.U32((uint)ticks);
                break;
            }
            case DateTime d when type.Kind == TypeKind.Date:
                w.U8(3);
                Days(w, d);
                break;
            case DateTime d:
            {
                w.U8(8);
                byte[] time = new byte[8];
                BinaryPrimitives.WriteInt64LittleEndian(time, d.TimeOfDay.Ticks);
                w.Bytes(time[..5]);
                Days(w, d);
                break;
            }
            default:
                throw new InvalidOperationException($"A {value.GetType().Name} cannot be sent as {type.Kind}.");
        }
    }

    static void Days(TokenWriter w, DateTime d)
    {
        int days = (d.Date - DateTime.MinValue).Days;
        w.U8(days & 0xFF);
        w.U8((days >> 8) & 0xFF);
        w.U8((days >> 16) & 0xFF);
    }

    // ---------------------------------------------------------------- parameter values

    static Encoding CodePage(byte[] collation)
    {
        int lcid = collation[0] | collation[1] << 8 | (collation[2] & 0x0F) << 16;
        int page = collation[4] != 0 ? 1252 : lcid switch
        {
            0x0804 or 0x1004 => 936,
            0x0404 or 0x0C04 or 0x1404 => 950,
            0x0411 => 932,
            0x0412 => 949,
            _ => 1252,
        };
        return Encoding.GetEncoding(page);
    }

    static byte[] Plp(TdsReader r)
    {
        ulong total = r.U64();
        if (total == ulong.MaxValue) return null;
        MemoryStream data = new();
        for (uint chunk = r.U32(); chunk != 0; chunk = r.U32()) data.Write(r.Bytes((int)chunk));
        return data.ToArray();
    }

    static DateTime Date3(TdsReader r) => DateTime.MinValue.AddDays(r.U8() | r.U8() << 8 | r.U8() << 16);

    static long Time(TdsReader r, int length, byte scale)
    {
        byte[] b = new byte[8];
        r.Bytes(length).CopyTo(b, 0);
        return BinaryPrimitives.ReadInt64LittleEndian(b) * (long)Math.Pow(10, 7 - scale);
    }

    static (SqlType, object) ReadValue(TdsReader r)
    {
        byte type = r.U8();
        switch (type)
        {
            case 0x1F: return (SqlType.Int, null);
            case 0x30: return (new SqlType(TypeKind.TinyInt), r.U8());
            case 0x32: return (SqlType.Bit, r.U8() != 0);
            case 0x34: return (new SqlType(TypeKind.SmallInt), r.I16());
            case 0x38: return (SqlType.Int, r.I32());
            case 0x7F: return (SqlType.BigInt, (long)r.U64());
            case 0x3B: return (new SqlType(TypeKind.Real), BitConverter.Int32BitsToSingle(r.I32()));
            case 0x3E: return (SqlType.Float, BitConverter.Int64BitsToDouble((long)r.U64()));
            case 0x3D: return (SqlType.DateTime, DateTime4(r));
            case 0x26:
            {
                byte max = r.U8(), len = r.U8();
                SqlType t = max switch { 8 => SqlType.BigInt, 2 => new SqlType(TypeKind.SmallInt), 1 => new SqlType(TypeKind.TinyInt), _ => SqlType.Int };
                object v = len switch { 0 => null, 1 => r.U8(), 2 => r.I16(), 4 => r.I32(), _ => (long)r.U64() };
                return (t, v);
            }
            case 0x68:
            {
                r.U8();
                return (SqlType.Bit, r.U8() == 0 ? null : r.U8() != 0);
            }
            case 0x6D:
            {
                r.U8();
                byte len = r.U8();
                return (SqlType.Float, len switch { 0 => null, 4 => (double)BitConverter.Int32BitsToSingle(r.I32()), _ => BitConverter.Int64BitsToDouble((long)r.U64()) });
            }
            case 0x6A:
            case 0x6C:
            {
                r.U8();
                byte precision = r.U8(), scale = r.U8(), len = r.U8();
                SqlType t = new(TypeKind.Decimal, 0, false, precision, scale);
                if (len == 0) return (t, null);
                bool positive = r.U8() == 1;
                BigInteger magnitude = new(r.Bytes(len - 1), isUnsigned: true);
                decimal v = (decimal)magnitude / (decimal)Math.Pow(10, scale);
                return (t, positive ? v : -v);
            }
            case 0x6E:
            {
                r.U8();
                byte len = r.U8();
                SqlType t = new(TypeKind.Decimal, 0, false, 19, 4);
                if (len == 0) return (t, null);
                long raw = len == 4 ? r.I32() : ((long)r.I32() << 32) | r.U32();
                return (t, raw / 10000m);
            }
            case 0x6F:
            {
                r.U8();
                byte len = r.U8();
                if (len == 0) return (SqlType.DateTime, null);
                if (len == 4) return (SqlType.DateTime, new DateTime(1900, 1, 1).AddDays(r.U16()).AddMinutes(r.U16()));
                return (SqlType.DateTime, DateTime4(r));
            }
            case 0x28:
                return (new SqlType(TypeKind.Date), r.U8() == 0 ? null : Date3(r));
            case 0x29:
            {
                byte scale = r.U8(), len = r.U8();
                // A time parameter becomes an nvarchar string in TimeSpan "c" format here, while
                // SQL Server keeps it as time.
                return (SqlType.NVarChar, len == 0 ? null : new TimeSpan(Time(r, len, scale)).ToString("c"));
            }
            case 0x2A:
            case 0x2B:
            {
                byte scale = r.U8(), len = r.U8();
                if (len == 0) return (SqlType.DateTime2, null);
                int timeLength = len - (type == 0x2B ? 5 : 3);
                long ticks = Time(r, timeLength, scale);
                DateTime d = Date3(r).AddTicks(ticks);
                // A datetimeoffset parameter is shifted by its offset into local time and becomes
                // datetime2, dropping the offset that SQL Server would keep.
                if (type == 0x2B) d = d.AddMinutes(r.I16());
                return (SqlType.DateTime2, d);
            }
            case 0x24:
            {
                r.U8();
                byte len = r.U8();
                return (SqlType.Guid, len == 0 ? null : new Guid(r.Bytes(16)));
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF:
            {
                ushort max = r.U16();
                byte[] collation = r.Bytes(5);
                bool unicode = type is 0xE7 or 0xEF;
                SqlType t = new(TypeKind.String, max == 0xFFFF ? 0 : unicode ? max / 2 : max, max == 0xFFFF);
                byte[] bytes;
                if (max == 0xFFFF) bytes = Plp(r);
                else
                {
                    ushort len = r.U16();
                    bytes = len == 0xFFFF ? null : r.Bytes(len);
                }
                return (t, bytes == null ? null : unicode ? Encoding.Unicode.GetString(bytes) : CodePage(collation).GetString(bytes));
            }
            case 0xA5: case 0xAD:
            {
                ushort max = r.U16();
                SqlType t = new(TypeKind.Binary, max == 0xFFFF ? 0 : max, max == 0xFFFF);
                if (max == 0xFFFF) return (t, Plp(r));
                ushort len = r.U16();
                return (t, len == 0xFFFF ? null : r.Bytes(len));
            }
            case 0x23: case 0x63: case 0x22:
            {
                r.U32();
                byte[] collation = type == 0x22 ? null : r.Bytes(5);
                int len = r.I32();
                byte[] bytes = len < 0 ? null : r.Bytes(len);
                if (type == 0x22) return (new SqlType(TypeKind.Binary, 0, true), bytes);
                return (SqlType.NVarCharMax, bytes == null ? null : type == 0x63 ? Encoding.Unicode.GetString(bytes) : CodePage(collation).GetString(bytes));
            }
            default:
                throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported by the stand-in.");
        }
    }

    static DateTime DateTime4(TdsReader r)
    {
        int days = r.I32();
        uint ticks = r.U32();
        return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0)));
    }
}
