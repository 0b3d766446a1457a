// Stand-in for SQL Server (not the real server): a TDS listener on 127.0.0.1 that speaks enough of
// the protocol for Mono's System.Data.SqlClient (PRELOGIN, LOGIN7, SQL batches, sp_executesql) and
// runs each statement on PostgreSQL through Npgsql.
// Usage: SqlServer <port> <Npgsql connection string>
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

// The T-SQL helpers that the page's queries need: text + text.
const string Helpers = "DO $$ BEGIN CREATE OPERATOR + (leftarg = text, rightarg = text, function = textcat); " +
                       "EXCEPTION WHEN duplicate_function THEN NULL; END $$;";

int port = int.Parse(args[0]);
string pg = args[1];
using (var setup = new NpgsqlConnection(pg))
{
    setup.Open();
    // Only T-SQL's + on strings is added to PostgreSQL, so T-SQL that PostgreSQL does not also
    // accept comes back as an error token instead of running as it would on SQL Server.
    new NpgsqlCommand(Helpers, setup).ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new Session(client.GetStream(), pg).Run());
}

class Session
{
    const byte Tabular = 0x04;
    readonly Stream net;
    readonly string pgConnection;
    NpgsqlConnection db;

    public Session(Stream net, string pgConnection)
    {
        this.net = net;
        this.pgConnection = pgConnection;
    }

    public void Run()
    {
        try
        {
            using (db = new NpgsqlConnection(pgConnection))
            {
                db.Open();
                byte type;
                byte[] data;
                while (ReadMessage(out type, out data))
                {
                    // Any other message type, such as an attention sent to cancel a command or a
                    // transaction manager request, throws and ends the session, where SQL Server
                    // would answer it.
                    if (type == 0x12) Send(PreLoginAnswer());
                    else if (type == 0x10) Send(LoginAnswer());
                    else if (type == 0x01) Send(Execute(Encoding.Unicode.GetString(data, AllHeaders(data), data.Length - AllHeaders(data)), false));
                    else if (type == 0x03) Send(Rpc(data));
                    else throw new InvalidDataException("TDS message type " + type + " is not handled by the stand-in");
                }
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e.Message);
        }
        finally
        {
            net.Dispose();
        }
    }

    bool ReadMessage(out byte type, out byte[] data)
    {
        var message = new MemoryStream();
        type = 0;
        while (true)
        {
            var header = new byte[8];
            if (!ReadExact(header)) { data = null; return false; }
            type = header[0];
            var body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadExact(body)) { data = null; return false; }
            message.Write(body);
            if ((header[1] & 0x01) != 0) { data = message.ToArray(); return true; }
        }
    }

    bool ReadExact(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = net.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(byte[] payload)
    {
        const int size = 4096 - 8;
        byte packetId = 1;
        for (int offset = 0; offset == 0 || offset < payload.Length; offset += size)
        {
            int n = Math.Min(size, payload.Length - offset);
            bool last = offset + n >= payload.Length;
            net.Write(new byte[] { Tabular, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, packetId++, 0 });
            net.Write(payload, offset, n);
        }
        net.Flush();
    }

    static int AllHeaders(byte[] data)
    {
        return BitConverter.ToInt32(data, 0);
    }

    // PRELOGIN: VERSION and ENCRYPTION = not supported, so the session stays in clear.
    static byte[] PreLoginAnswer()
    {
        return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 15, 0, 0x07, 0xD0, 0, 0, 0x02 };
    }

    // LOGIN7: any login is taken; the answer is the default collation, LOGINACK (TDS 7.4) and DONE.
    static byte[] LoginAnswer()
    {
        var w = new MemoryStream();
        w.Write(new byte[] { 0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 });
        var ack = new MemoryStream();
        ack.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
        WriteBVarChar(ack, "SqlServer stand-in");
        ack.Write(new byte[] { 15, 0, 0, 0 });
        w.WriteByte(0xAD);
        w.Write(BitConverter.GetBytes((ushort)ack.Length));
        ack.WriteTo(w);
        w.Write(Done(0xFD, 0, 0));
        return w.ToArray();
    }

    // RPC: only sp_executesql (procedure id 10). Parameter values go into the statement as literals,
    // so that an int column compared with a string value works as in T-SQL.
    byte[] Rpc(byte[] data)
    {
        int p = AllHeaders(data);
        ushort nameLength = BitConverter.ToUInt16(data, p);
        p += 2;
        if (nameLength != 0xFFFF || BitConverter.ToUInt16(data, p) != 10)
            return Error("The SQL Server stand-in runs only sp_executesql");
        p += 4;
        string statement = null;
        var literals = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        for (int index = 0; p < data.Length; index++)
        {
            string name = Encoding.Unicode.GetString(data, p + 1, data[p] * 2);
            p += 1 + data[p] * 2 + 1;
            string value = ReadString(data, ref p);
            if (index == 0) statement = value;
            else if (index > 1) literals[name.TrimStart('@')] = value == null ? "NULL" : "'" + value.Replace("'", "''") + "'";
        }
        statement = Regex.Replace(statement, @"@(\w+)", m => literals.TryGetValue(m.Groups[1].Value, out var v) ? v : m.Value);
        return Execute(statement, true);
    }

    // An NVARCHAR value, what SqlClient sends for a string; null for NULL.
    static string ReadString(byte[] data, ref int p)
    {
        // Only NVARCHAR parameters are read; an int, date or other typed parameter throws, and
        // Run's catch then closes the connection, where SQL Server would bind the value.
        if (data[p] != 0xE7)
            throw new InvalidDataException("Parameter type " + data[p] + " is not handled by the stand-in");
        ushort length = BitConverter.ToUInt16(data, p + 8);
        p += 10;
        if (length == 0xFFFF) return null;
        p += length;
        return Encoding.Unicode.GetString(data, p - length, length);
    }

    byte[] Execute(string sql, bool rpc)
    {
        byte doneMore = rpc ? (byte)0xFF : (byte)0xFD;
        byte doneLast = rpc ? (byte)0xFE : (byte)0xFD;
        var w = new MemoryStream();
        try
        {
            using (var command = new NpgsqlCommand(sql, db))
            using (var reader = command.ExecuteReader())
            {
                bool sets = false;
                do
                {
                    if (reader.FieldCount == 0) continue;
                    sets = true;
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    WriteResult(w, reader, rows);
                    w.Write(Done(doneMore, 0x11, rows.Count));
                } while (reader.NextResult());
                w.Write(sets || reader.RecordsAffected < 0 ? Done(doneLast, 0, 0) : Done(doneLast, 0x10, reader.RecordsAffected));
            }
            return w.ToArray();
        }
        catch (NpgsqlException e)
        {
            return Error(e is PostgresException pe ? pe.MessageText : e.Message);
        }
    }

    // ERROR token (class 16, so SqlClient throws SqlException) and a final DONE with the error bit.
    static byte[] Error(string message)
    {
        var token = new MemoryStream();
        token.Write(BitConverter.GetBytes(50000));
        token.Write(new byte[] { 1, 16 });
        token.Write(BitConverter.GetBytes((ushort)message.Length));
        token.Write(Encoding.Unicode.GetBytes(message));
        WriteBVarChar(token, "SqlServer stand-in");
        WriteBVarChar(token, "");
        token.Write(BitConverter.GetBytes(1));
        var w = new MemoryStream();
        w.WriteByte(0xAA);
        w.Write(BitConverter.GetBytes((ushort)token.Length));
        token.WriteTo(w);
        w.Write(Done(0xFD, 0x02, 0));
        return w.ToArray();
    }

    static byte[] Done(byte token, ushort status, long count)
    {
        var w = new MemoryStream();
        w.WriteByte(token);
        w.Write(BitConverter.GetBytes(status));
        w.Write(BitConverter.GetBytes((ushort)0xC1));
        w.Write(BitConverter.GetBytes(count));
        return w.ToArray();
    }

    static void WriteBVarChar(Stream w, string text)
    {
        w.WriteByte((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }

    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    // COLMETADATA and ROW tokens: int, numeric, date and nvarchar for the rest.
    static void WriteResult(Stream w, NpgsqlDataReader reader, List<object[]> rows)
    {
        int count = reader.FieldCount;
        var types = new Type[count];
        var scales = new byte[count];
        w.WriteByte(0x81);
        w.Write(BitConverter.GetBytes((ushort)count));
        for (int c = 0; c < count; c++)
        {
            var t = types[c] = reader.GetFieldType(c);
            w.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00 });
            // Only int, datetime and numeric keep a typed column; every other type, bigint,
            // smallint and boolean among them, is sent as nvarchar(4000) text in invariant
            // culture, and numeric always has precision 38 with the largest scale found in the
            // returned rows, where SQL Server sends each column's own type, precision and scale.
            if (t == typeof(int)) w.Write(new byte[] { 0x26, 4 });
            else if (t == typeof(DateTime)) w.Write(new byte[] { 0x6F, 8 });
            else if (t == typeof(decimal))
            {
                foreach (var row in rows)
                    if (row[c] is decimal d) scales[c] = Math.Max(scales[c], (byte)((decimal.GetBits(d)[3] >> 16) & 0xFF));
                w.Write(new byte[] { 0x6A, 17, 38, scales[c] });
            }
            else
            {
                w.Write(new byte[] { 0xE7, 0x40, 0x1F });
                w.Write(Collation);
            }
            WriteBVarChar(w, reader.GetName(c));
        }
        foreach (var row in rows)
        {
            w.WriteByte(0xD1);
            for (int c = 0; c < count; c++)
                WriteValue(w, types[c], scales[c], row[c]);
        }
    }

    static void WriteValue(Stream w, Type t, byte scale, object value)
    {
        bool isNull = value == null || value is DBNull;
        if (t == typeof(int) || t == typeof(DateTime) || t == typeof(decimal))
        {
            if (isNull) { w.WriteByte(0); return; }
            byte[] bytes;
            if (t == typeof(int)) bytes = BitConverter.GetBytes((int)value);
            else if (t == typeof(DateTime))
            {
                var dt = (DateTime)value;
                var days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                bytes = BitConverter.GetBytes(days).Concat(BitConverter.GetBytes((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3))).ToArray();
            }
            else
            {
                var d = (decimal)value;
                var bits = decimal.GetBits(decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, scale)));
                bytes = new[] { (byte)(d < 0 ? 0 : 1) }.Concat(BitConverter.GetBytes(bits[0])).Concat(BitConverter.GetBytes(bits[1]))
                    .Concat(BitConverter.GetBytes(bits[2])).Concat(new byte[4]).ToArray();
            }
            w.WriteByte((byte)bytes.Length);
            w.Write(bytes);
            return;
        }
        if (isNull) { w.Write(new byte[] { 0xFF, 0xFF }); return; }
        var text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        w.Write(BitConverter.GetBytes((ushort)text.Length));
        w.Write(text);
    }
}
