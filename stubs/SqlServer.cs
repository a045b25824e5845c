// Stand-in for SQL Server, for tests and tries only: it listens on localhost:1433, runs the T-SQL
// script named on its command line, speaks the part of TDS that System.Data.SqlClient sends for
// LINQ to SQL and plain SqlCommands, and hands each statement to an in-memory SQLite database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

public class SqlServer
{
    static SqliteConnection db = new SqliteConnection("Data Source=:memory:");
    static byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public static void Main(string[] args)
    {
        db.Open();
        new SqliteCommand("ATTACH ':memory:' AS dbo", db).ExecuteNonQuery();
        // The script goes to SQLite unchanged, so T-SQL that SQLite cannot parse makes the stub
        // fail at start, where SQL Server would run it.
        new SqliteCommand(File.ReadAllText(args[0]), db).ExecuteNonQuery();
        TcpListener listener = new TcpListener(IPAddress.Loopback, 1433);
        listener.Start();
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() =>
            {
                try
                {
                    Serve(client.GetStream());
                }
                catch (Exception)
                {
                }
                client.Close();
            }).Start();
        }
    }

    static void Serve(Stream s)
    {
        BinaryReader r = new BinaryReader(s);
        while (true)
        {
            MemoryStream m = new MemoryStream();
            byte[] h;
            do
            {
                h = r.ReadBytes(8);
                if (h.Length < 8)
                    return;
                byte[] payload = r.ReadBytes((h[2] << 8 | h[3]) - 8);
                m.Write(payload, 0, payload.Length);
            } while ((h[1] & 1) == 0);
            BinaryReader msg = new BinaryReader(new MemoryStream(m.ToArray()));
            BinaryWriter w = new BinaryWriter(new MemoryStream());
            if (h[0] == 0x12)
                w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 10, 0, 0, 0, 0, 0, 2 });
            else if (h[0] == 0x10)
            {
                // Every login gets the same answer and none of its fields are read, whereas SQL
                // Server checks the credentials and can refuse the connection.
                w.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
                w.Write(collation);
                w.Write(new byte[] { 0, 0xAD, 10, 0, 1, 0x74, 0, 0, 4, 0, 10, 0, 0, 0 });
                Done(w, 0, 0);
            }
            else
            {
                msg.ReadBytes(msg.ReadInt32() - 4);
                if (h[0] == 0x01)
                    Run(w, Encoding.Unicode.GetString(msg.ReadBytes((int)(msg.BaseStream.Length - msg.BaseStream.Position))), null);
                else
                {
                    // sp_executesql: 0xFFFF, its proc id and the option flags, then the statement,
                    // its declarations and the values.
                    msg.ReadBytes(6);
                    List<SqliteParameter> values = new List<SqliteParameter>();
                    while (msg.BaseStream.Position < msg.BaseStream.Length)
                    {
                        string name = Encoding.Unicode.GetString(msg.ReadBytes(msg.ReadByte() * 2));
                        msg.ReadByte();
                        values.Add(new SqliteParameter(name, Value(msg)));
                    }
                    Run(w, (string)values[0].Value, values.GetRange(2, values.Count - 2));
                }
            }
            byte[] answer = ((MemoryStream)w.BaseStream).ToArray();
            for (int at = 0, n; at < answer.Length; at += n)
            {
                n = Math.Min(4088, answer.Length - at);
                s.Write(new byte[] { 4, (byte)(at + n == answer.Length ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, 1, 0 }, 0, 8);
                s.Write(answer, at, n);
            }
        }
    }

    static object Value(BinaryReader msg)
    {
        byte type = msg.ReadByte();
        if (type != 0xE7)
        {
            msg.ReadByte();
            int length = msg.ReadByte();
            if (length == 0)
                return DBNull.Value;
            if (type == 0x6D)
                return length == 4 ? msg.ReadSingle() : msg.ReadDouble();
            return length == 8 ? msg.ReadInt64() : length == 4 ? msg.ReadInt32() : length == 2 ? msg.ReadInt16() : msg.ReadByte();
        }
        int max = msg.ReadUInt16();
        msg.ReadBytes(5);
        if (max != 0xFFFF)
        {
            int length = msg.ReadUInt16();
            return length == 0xFFFF ? (object)DBNull.Value : Encoding.Unicode.GetString(msg.ReadBytes(length));
        }
        if (msg.ReadInt64() == -1)
            return DBNull.Value;
        MemoryStream text = new MemoryStream();
        for (int chunk; (chunk = msg.ReadInt32()) != 0; )
            text.Write(msg.ReadBytes(chunk), 0, chunk);
        return Encoding.Unicode.GetString(text.ToArray());
    }

    static void Run(BinaryWriter w, string sql, List<SqliteParameter> values)
    {
        List<object[]> rows = new List<object[]>();
        string[] names;
        int count;
        try
        {
            lock (db)
            {
                // Each statement is run by SQLite as sent, so T-SQL syntax SQLite lacks comes back
                // as an error, unlike SQL Server.
                SqliteCommand command = new SqliteCommand(sql, db);
                if (values != null)
                    command.Parameters.AddRange(values.ToArray());
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    names = new string[reader.FieldCount];
                    for (int i = 0; i < names.Length; i++)
                        names[i] = reader.GetName(i);
                    while (reader.Read())
                    {
                        object[] row = new object[names.Length];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    count = names.Length > 0 ? rows.Count : reader.RecordsAffected;
                }
            }
        }
        catch (Exception e)
        {
            // Every failure is sent with the fixed number 50000 and the exception's text, whereas
            // SQL Server reports the number of the actual error.
            w.Write((byte)0xAA);
            w.Write((short)(14 + e.Message.Length * 2));
            w.Write(50000);
            w.Write(new byte[] { 1, 16 });
            w.Write((short)e.Message.Length);
            w.Write(Encoding.Unicode.GetBytes(e.Message));
            w.Write(new byte[6]);
            Done(w, 2, 0);
            return;
        }
        if (names.Length > 0)
        {
            // A column's type is that of its first value that is not null.
            byte[] types = new byte[names.Length];
            w.Write((byte)0x81);
            w.Write((short)names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                object[] first = rows.Find(row => !(row[i] is DBNull));
                object value = first == null ? null : first[i];
                // Columns get one of three types: double or float at 8 bytes, long or int at 4,
                // anything else as text, unlike SQL Server, which keeps each column's own type.
                types[i] = value is double || value is float ? (byte)0x6D : value is long || value is int ? (byte)0x26 : (byte)0xE7;
                w.Write(new byte[] { 0, 0, 0, 0, 1, 0, types[i] });
                if (types[i] == 0xE7)
                {
                    w.Write((short)8000);
                    w.Write(collation);
                }
                else
                    w.Write((byte)(types[i] == 0x6D ? 8 : 4));
                w.Write((byte)names[i].Length);
                w.Write(Encoding.Unicode.GetBytes(names[i]));
            }
            foreach (object[] row in rows)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < names.Length; i++)
                {
                    if (types[i] == 0xE7)
                    {
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[i]));
                        w.Write((short)(row[i] is DBNull ? -1 : text.Length));
                        w.Write(text);
                    }
                    else if (row[i] is DBNull)
                        w.Write((byte)0);
                    else if (types[i] == 0x6D)
                    {
                        w.Write((byte)8);
                        w.Write(Convert.ToDouble(row[i]));
                    }
                    else
                    {
                        w.Write((byte)4);
                        w.Write(Convert.ToInt32(row[i]));
                    }
                }
            }
        }
        Done(w, 0x10, count);
    }

    static void Done(BinaryWriter w, short status, long count)
    {
        w.Write((byte)0xFD);
        w.Write(status);
        w.Write((short)0);
        w.Write(count);
    }
}
