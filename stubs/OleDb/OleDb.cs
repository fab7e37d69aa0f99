// Stand-in for the System.Data.OleDb provider and for the Jet and SQL Server OLE DB providers,
// which these machines lack (under Mono, OleDbConnection throws NotImplementedException).
// Compiled into the program only where the OS is not Windows. It hands the work to SQLite
// through Mono.Data.Sqlite: the Data Source of the connection string is the SQLite database
// file, whatever the Provider. Only the members that the program calls are here.
using System.Collections.Generic;
using System.Collections;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        VarChar = 200
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(SqliteException inner) : base(inner.Message, (int)inner.ErrorCode)
        {
        }

        /// <summary>Runs a call into SQLite, so that its errors reach the caller as OleDbException.</summary>
        internal static T Run<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (SqliteException ex)
            {
                throw new OleDbException(ex);
            }
        }
    }

    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        // SQLite lets go of the file only once the commands and readers run on it are disposed;
        // closing an OLE DB connection releases them.
        internal readonly List<IDisposable> Opened = new List<IDisposable>();

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            Match source = Regex.Match(connectionString, @"(?:^|;)\s*Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            string file = source.Groups[1].Value.Trim().Trim('\'', '"').Replace('\\', '/');
            Inner.ConnectionString = "Data Source=" + file + ";FailIfMissing=True";
        }

        public void Open()
        {
            OleDbException.Run(() => { Inner.Open(); return 0; });
        }

        public void Close()
        {
            Opened.Reverse();
            Opened.ForEach(opened => opened.Dispose());
            Opened.Clear();
            Inner.Close();
        }

        public OleDbCommand CreateCommand()
        {
            return new OleDbCommand(this);
        }

        public void Dispose()
        {
            Close();
            Inner.Dispose();
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbParameter()
        {
        }

        public OleDbParameter(string name, OleDbType dataType, int size = 0)
        {
            ParameterName = name;
            Size = size;
        }

        public string ParameterName { get; set; }
        public DbType DbType { get; set; }
        public ParameterDirection Direction { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : List<OleDbParameter>
    {
    }

    public sealed class OleDbCommand
    {
        private readonly OleDbConnection _connection;

        internal OleDbCommand(OleDbConnection connection)
        {
            _connection = connection;
        }

        public CommandType CommandType { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public OleDbParameter CreateParameter()
        {
            return new OleDbParameter();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior = CommandBehavior.Default)
        {
            SqliteCommand command = _connection.Inner.CreateCommand();
            _connection.Opened.Add(command);
            command.CommandText = Translate(CommandText);
            foreach (OleDbParameter param in Parameters)
            {
                object value = param.Value;
                // A sized text parameter cuts longer values, as the OLE DB providers do.
                if (param.Size > 0 && value is string text && text.Length > param.Size)
                    value = text.Substring(0, param.Size);
                command.Parameters.Add(new SqliteParameter { Value = value });
            }
            OleDbConnection closeWith = behavior.HasFlag(CommandBehavior.CloseConnection) ? _connection : null;
            SqliteDataReader reader = OleDbException.Run(() => command.ExecuteReader(behavior & ~CommandBehavior.CloseConnection));
            _connection.Opened.Add(reader);
            return new OleDbDataReader(reader, closeWith);
        }

        /// <summary>
        /// Rewrites what the Jet and SQL Server dialects have and SQLite lacks: SELECT TOP n, and
        /// a select-list alias that a later item of the same select list uses.
        /// </summary>
        internal static string Translate(string sql)
        {
            Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;

            // Split the outer select list into its items, at the commas outside brackets.
            int start = Regex.Match(sql, @"^\s*SELECT\s", RegexOptions.IgnoreCase).Length;
            if (start == 0)
                return sql;
            List<string> items = new List<string>();
            int depth = 0, itemStart = start, end = -1;
            for (int i = start; i < sql.Length && end < 0; i++)
            {
                char c = sql[i];
                if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (c == '\'') i = sql.IndexOf('\'', i + 1);
                else if (depth == 0 && c == ',') { items.Add(sql.Substring(itemStart, i - itemStart)); itemStart = i + 1; }
                else if (depth == 0 && Regex.IsMatch(sql.Substring(i), @"^\sFROM\s", RegexOptions.IgnoreCase)) end = i;
            }
            if (end < 0)
                return sql;
            items.Add(sql.Substring(itemStart, end - itemStart));

            Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int n = 0; n < items.Count; n++)
            {
                foreach (KeyValuePair<string, string> alias in aliases)
                    items[n] = Regex.Replace(items[n], @"(?<![.\w\[])" + alias.Key + @"(?![\w\]])", "(" + alias.Value + ")", RegexOptions.IgnoreCase);
                Match named = Regex.Match(items[n], @"^(.*)\sAS\s+\[?(\w+)\]?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (named.Success)
                {
                    aliases[named.Groups[2].Value] = named.Groups[1].Value;
                    items[n] = named.Groups[1].Value + " AS " + named.Groups[2].Value;
                }
            }
            return sql.Substring(0, start) + string.Join(",", items) + sql.Substring(end);
        }
    }

    /// <summary>A forward-only reader over SQLite's rows.</summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteDataReader _inner;
        private readonly OleDbConnection _closeWith;

        internal OleDbDataReader(SqliteDataReader inner, OleDbConnection closeWith)
        {
            _inner = inner;
            _closeWith = closeWith;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => _inner.Depth;
        public override int FieldCount => _inner.FieldCount;
        public override bool HasRows => _inner.HasRows;
        public override bool IsClosed => _inner.IsClosed;
        public override int RecordsAffected => _inner.RecordsAffected;
        public override bool GetBoolean(int ordinal) => _inner.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => _inner.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _inner.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => _inner.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => _inner.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => _inner.GetDouble(ordinal);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        // A computed column has no declared type, and SQLite gives each of its values the type
        // of its own: typing the column by its first value would round the rest.
        public override Type GetFieldType(int ordinal) => _inner.GetDataTypeName(ordinal) == "" ? typeof(object) : _inner.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => _inner.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => _inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => _inner.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => _inner.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => _inner.GetInt64(ordinal);
        public override string GetName(int ordinal) => _inner.GetName(ordinal);
        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);

        public override DataTable GetSchemaTable()
        {
            // As a provider's reader without KeyInfo, no column is a key: DataTable.Load would
            // otherwise merge the rows of a join that share one.
            DataTable schema = _inner.GetSchemaTable();
            foreach (DataRow column in schema.Rows)
            {
                column["DataType"] = GetFieldType((int)column["ColumnOrdinal"]);
                column["IsKey"] = false;
                column["IsUnique"] = false;
            }
            return schema;
        }

        public override string GetString(int ordinal) => _inner.GetString(ordinal);
        public override object GetValue(int ordinal) => _inner.GetValue(ordinal);
        public override int GetValues(object[] values) => _inner.GetValues(values);
        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);
        public override bool NextResult() => OleDbException.Run(() => _inner.NextResult());
        public override bool Read() => OleDbException.Run(() => _inner.Read());
        public override void Close()
        {
            _inner.Close();
            _closeWith?.Close();
        }
    }
}
