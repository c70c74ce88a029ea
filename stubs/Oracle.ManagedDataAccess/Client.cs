// Stand-in for Oracle.ManagedDataAccess.Client (the Oracle managed data provider's ADO.NET
// classes). No Oracle server runs here: each class hands on to MySqlConnector against a local
// MariaDB running in sql_mode=ORACLE. The server is read from the appSettings
// "OracleStandIn.Server" and "OracleStandIn.Port" (this machine when they are not set); the
// Oracle "Data Source" names the MariaDB database (or, like a net service name, the appSetting
// "OracleStandIn.Alias.<name>" names it), User Id and Password go through as they are.
// Calls of Oracle built-ins that MariaDB has only in a narrower form go to the stand-in's stored
// functions (db/standin-setup.sql); a parameterless package function named without parentheses
// gets them, "sysdate + days" becomes a date interval, and a sequence's nextval comes back as
// a decimal, as Oracle's NUMBER does.
// The same file builds the stand-in for System.Data.OracleClient (stubs/OracleClient), whose
// classes are the same but for their namespace.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text;
using MySqlConnector;

#if SYSTEM_DATA_ORACLECLIENT
namespace System.Data.OracleClient
#else
namespace Oracle.ManagedDataAccess.Client
#endif
{
    public sealed class OracleClientFactory : DbProviderFactory
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        public override DbConnection CreateConnection() { return new OracleConnection(); }
        public override DbCommand CreateCommand() { return new OracleCommand(); }
        public override DbParameter CreateParameter() { return new OracleParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new OracleDataAdapter(); }
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() { return new DbConnectionStringBuilder(); }
    }

    public sealed partial class OracleConnection : DbConnection
    {
        private readonly MySqlConnection inner = new MySqlConnection();
        private string connectionString = "";

        public OracleConnection()
        {
            inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public OracleConnection(string connectionString) : this() { ConnectionString = connectionString; }

        internal MySqlConnection Inner { get { return inner; } }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                inner.ConnectionString = ToMySqlConnectionString(connectionString);
            }
        }

        /// <summary>The Oracle data source (net service name) given in the connection string.</summary>
        public override string DataSource { get { return GetSetting(connectionString, "Data Source"); } }
        public override string Database { get { return inner.Database; } }
        public override string ServerVersion { get { return inner.ServerVersion; } }
        public override ConnectionState State { get { return inner.State; } }
        protected override DbProviderFactory DbProviderFactory { get { return OracleClientFactory.Instance; } }

        public override void Open()
        {
            inner.Open();
            using (MySqlCommand mode = new MySqlCommand("SET SESSION sql_mode='ORACLE'", inner))
            {
                mode.ExecuteNonQuery();
            }
        }

        public override void Close() { inner.Close(); }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new OracleTransaction(this, inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OracleCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Reads one keyword of an Oracle connection string; empty when it is not there.</summary>
        internal static string GetSetting(string oracleConnectionString, string keyword)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = oracleConnectionString ?? "";
            object value;
            return builder.TryGetValue(keyword, out value) ? Convert.ToString(value) : "";
        }

        /// <summary>
        /// Turns the Oracle keywords into MySqlConnector's. An empty connection string stays empty;
        /// without a User Id the operating system user logs on (OSAuthent).
        /// </summary>
        internal static string ToMySqlConnectionString(string oracleConnectionString)
        {
            if (string.IsNullOrWhiteSpace(oracleConnectionString))
            {
                return "";
            }
            string server = ConfigurationManager.AppSettings["OracleStandIn.Server"];
            string port = ConfigurationManager.AppSettings["OracleStandIn.Port"];
            string dataSource = GetSetting(oracleConnectionString, "Data Source");
            string user = GetSetting(oracleConnectionString, "User Id");
            // A data source such as "host:1521/SERVICE" names the database after its last part.
            int slash = dataSource.LastIndexOf('/');
            if (slash >= 0)
            {
                dataSource = dataSource.Substring(slash + 1);
            }
            string alias = ConfigurationManager.AppSettings["OracleStandIn.Alias." + dataSource];
            if (!string.IsNullOrEmpty(alias))
            {
                dataSource = alias;
            }

            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
            builder.Server = string.IsNullOrEmpty(server) ? "localhost" : server;
            if (!string.IsNullOrEmpty(port))
            {
                builder.Port = uint.Parse(port);
            }
            builder.Database = dataSource;
            builder.UserID = user.Length > 0 ? user : Environment.UserName;
            builder.Password = GetSetting(oracleConnectionString, "Password");
            builder.AllowUserVariables = true;
            return builder.ConnectionString;
        }
    }

    public sealed class OracleTransaction : DbTransaction
    {
        private readonly OracleConnection connection;

        internal OracleTransaction(OracleConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        internal MySqlTransaction Inner { get; private set; }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed partial class OracleCommand : DbCommand, ICloneable
    {
        private readonly MySqlCommand inner = new MySqlCommand();
        private readonly OracleParameterCollection parameters = new OracleParameterCollection();
        private OracleConnection connection;
        private OracleTransaction transaction;

        public OracleCommand() { }
        public OracleCommand(string commandText) { CommandText = commandText; }
        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        public new OracleParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public new OracleConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (OracleConnection)value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (OracleTransaction)value; }
        }

        public override void Cancel()
        {
            if (inner.Connection != null && inner.Connection.State == ConnectionState.Open)
            {
                inner.Cancel();
            }
        }

        public override void Prepare() { Bind().Prepare(); }

        public object Clone()
        {
            OracleCommand clone = new OracleCommand(CommandText, connection);
            clone.CommandType = CommandType;
            clone.CommandTimeout = CommandTimeout;
            clone.transaction = transaction;
            foreach (OracleParameter parameter in parameters)
            {
                clone.Parameters.Add(parameter.Clone());
            }
            return clone;
        }
        protected override DbParameter CreateDbParameter() { return new OracleParameter(); }

        public override int ExecuteNonQuery()
        {
            int rows = Bind().ExecuteNonQuery();
            ReadBack();
            return rows;
        }

        public override object ExecuteScalar()
        {
            object value = Bind().ExecuteScalar();
            ReadBack();
            return value;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Bind().ExecuteReader(behavior);
        }

        /// <summary>Hands the text, connection, transaction and parameters on to MySqlConnector.</summary>
        private MySqlCommand Bind()
        {
            inner.Connection = connection == null ? null : connection.Inner;
            inner.Transaction = transaction == null ? null : transaction.Inner;
            inner.CommandText = CommandType == CommandType.Text ? ToMySqlPlaceholders(ToStandInFunctions(WithColumnSets(WithRowId(CommandText)), PackageFunctions())) : CommandText;
            inner.Parameters.Clear();
            foreach (OracleParameter parameter in parameters)
            {
                MySqlParameter mySqlParameter = new MySqlParameter();
                mySqlParameter.ParameterName = "@" + parameter.ParameterName.TrimStart(':', '@');
                if (parameter.HasDbType)
                {
                    mySqlParameter.DbType = parameter.DbType;
                }
                mySqlParameter.Direction = parameter.Direction;
                mySqlParameter.Size = parameter.Size;
                mySqlParameter.Value = ToTypedValue(parameter);
                inner.Parameters.Add(mySqlParameter);
            }
            return inner;
        }

        /// <summary>
        /// Like the Oracle client, text bound to a date or number parameter is read as a date or
        /// number of the current culture before it goes to the server, and an empty text is NULL
        /// (Oracle keeps no zero-length strings).
        /// </summary>
        private static object ToTypedValue(OracleParameter parameter)
        {
            string text = parameter.Value as string;
            if (text != null && text.Length == 0)
            {
                return DBNull.Value;
            }
            if (text == null || !parameter.HasDbType)
            {
                return parameter.Value ?? DBNull.Value;
            }
            switch (parameter.DbType)
            {
                case DbType.Date:
                case DbType.DateTime:
                    return text.Length == 0 ? (object)DBNull.Value : DateTime.Parse(text, System.Globalization.CultureInfo.CurrentCulture);
                case DbType.Decimal:
                case DbType.Double:
                case DbType.Int16:
                case DbType.Int32:
                case DbType.Int64:
                    return text.Length == 0 ? (object)DBNull.Value : decimal.Parse(text, System.Globalization.CultureInfo.CurrentCulture);
                default:
                    return text;
            }
        }

        private void ReadBack()
        {
            for (int i = 0; i < parameters.Count; i++)
            {
                if (parameters[i].Direction != ParameterDirection.Input)
                {
                    parameters[i].Value = inner.Parameters[i].Value;
                }
            }
        }

        /// <summary>
        /// Oracle built-ins that MariaDB has under the same name in a narrower form (to_char of dates
        /// only, instr with two arguments), or whose stored function takes every argument (to_date):
        /// a call goes to the function named here (db/standin-setup.sql), NULL for each left out.
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<string, int>> StandInFunctions = new Dictionary<string, KeyValuePair<string, int>>(StringComparer.OrdinalIgnoreCase)
        {
            { "to_char", new KeyValuePair<string, int>("oracle.to_char", 2) },
            { "instr", new KeyValuePair<string, int>("oracle.instr", 4) },
            { "to_date", new KeyValuePair<string, int>("to_date", 2) },
        };

        /// <summary>The parameterless functions of the packages of each database ("package.function"), read once a database.</summary>
        private static readonly Dictionary<string, HashSet<string>> packageFunctions = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The parameterless functions declared in the package specs of the connection's database
        /// (Oracle calls them without parentheses, MariaDB only with). Read on a connection of its
        /// own, so that a reader open on the command's connection is left alone; read again after a
        /// package is created.
        /// </summary>
        private HashSet<string> PackageFunctions()
        {
            if (connection == null || CommandText == null)
            {
                return null;
            }
            if (System.Text.RegularExpressions.Regex.IsMatch(CommandText, @"^\s*create\s+(or\s+replace\s+)?package\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                lock (packageFunctions)
                {
                    packageFunctions.Clear();
                }
                return null;
            }
            if (CommandText.IndexOf('.') < 0)
            {
                return null;
            }
            string mySqlConnectionString = OracleConnection.ToMySqlConnectionString(connection.ConnectionString);
            HashSet<string> functions;
            lock (packageFunctions)
            {
                if (packageFunctions.TryGetValue(mySqlConnectionString, out functions))
                {
                    return functions;
                }
            }
            functions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                using (MySqlConnection lookup = new MySqlConnection(mySqlConnectionString))
                using (MySqlCommand specs = new MySqlCommand("select routine_name, routine_definition from information_schema.routines where routine_schema = database() and routine_type = 'PACKAGE'", lookup))
                {
                    lookup.Open();
                    using (MySqlDataReader reader = specs.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string spec = reader.IsDBNull(1) ? "" : reader.GetString(1);
                            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(spec, @"\bfunction\s+(\w+)\s+return\b", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                            {
                                functions.Add(reader.GetString(0) + "." + m.Groups[1].Value);
                            }
                        }
                    }
                }
            }
            catch (MySqlException)
            {
                return null;
            }
            lock (packageFunctions)
            {
                packageFunctions[mySqlConnectionString] = functions;
            }
            return functions;
        }

        /// <summary>True where a value stands next: after "=", ",", "(" or the word SELECT.</summary>
        private static bool FollowsValuePosition(StringBuilder written)
        {
            string before = written.ToString().TrimEnd();
            return before.EndsWith("=") || before.EndsWith(",") || before.EndsWith("(")
                || before.EndsWith(" select", StringComparison.OrdinalIgnoreCase) || before.Equals("select", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Oracle's ROWID pseudo-column: a table created with a column list gets a hidden row
        /// number named rowid (left out of select * and of the dictionary views).
        /// </summary>
        internal static string WithRowId(string sql)
        {
            string trimmed = sql == null ? "" : sql.TrimEnd();
            if (trimmed.EndsWith(")") && System.Text.RegularExpressions.Regex.IsMatch(trimmed, @"^\s*create\s+table\s+[\w.""`]+\s*\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                return trimmed.Substring(0, trimmed.Length - 1) + ", rowid BIGINT INVISIBLE NOT NULL AUTO_INCREMENT UNIQUE)";
            }
            return sql;
        }

        /// <summary>
        /// Oracle's update of several columns from one subquery, "set (a, b) = (select x, y from
        /// ...)", which MariaDB lacks: one subquery a column, "set a = (select x from ...), b =
        /// (select y from ...)".
        /// </summary>
        internal static string WithColumnSets(string sql)
        {
            System.Text.RegularExpressions.Match m = sql == null ? null : System.Text.RegularExpressions.Regex.Match(sql,
                @"^(\s*update\s+\S+(\s+\w+)?\s+set\s*)\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            int columnsEnd, selectOpen, selectEnd, n;
            if (m == null || !m.Success || (columnsEnd = ArgumentsEnd(sql, m.Length - 1, out n)) < 0)
            {
                return sql;
            }
            selectOpen = sql.IndexOf('(', columnsEnd + 1);
            if (selectOpen < 0 || sql.Substring(columnsEnd + 1, selectOpen - columnsEnd - 1).Trim() != "=" || (selectEnd = ArgumentsEnd(sql, selectOpen, out n)) < 0)
            {
                return sql;
            }
            List<string> columns = TopLevelParts(sql.Substring(m.Length, columnsEnd - m.Length), ",");
            string select = sql.Substring(selectOpen + 1, selectEnd - selectOpen - 1).Trim();
            List<string> fromParts = TopLevelParts(select, " from ");
            if (!select.StartsWith("select ", StringComparison.OrdinalIgnoreCase) || fromParts.Count < 2)
            {
                return sql;
            }
            List<string> values = TopLevelParts(fromParts[0].Substring(7), ",");
            string from = select.Substring(fromParts[0].Length);
            if (values.Count != columns.Count)
            {
                return sql;
            }
            StringBuilder result = new StringBuilder(m.Groups[1].Value);
            for (int i = 0; i < columns.Count; i++)
            {
                result.Append(i > 0 ? ", " : "").Append(columns[i].Trim()).Append(" = (select ").Append(values[i].Trim()).Append(from).Append(')');
            }
            return result.Append(sql.Substring(selectEnd + 1)).ToString();
        }

        /// <summary>The text split at each separator outside quotes and parentheses.</summary>
        private static List<string> TopLevelParts(string text, string separator)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            char quote = '\0';
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quote != '\0')
                {
                    quote = c == quote ? '\0' : quote;
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '(')
                {
                    depth++;
                }
                else if (c == ')')
                {
                    depth--;
                }
                else if (depth == 0 && string.Compare(text, i, separator, 0, separator.Length, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + separator.Length;
                    i = start - 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts;
        }

        /// <summary>
        /// Oracle's functions, pseudo-columns and words in the stand-in's SQL; a parameterless
        /// function of a package in functions, which Oracle calls without parentheses
        /// ("select pkg.fn from dual"), gets "()".
        /// </summary>
        internal static string ToStandInFunctions(string sql, ICollection<string> functions = null)
        {
            if (sql == null)
            {
                return null;
            }
            StringBuilder result = new StringBuilder(sql.Length);
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0' || c == '\'' || c == '"')
                {
                    quote = quote == '\0' ? c : (c == quote ? '\0' : quote);
                    result.Append(c);
                    continue;
                }
                int end = i;
                while (end < sql.Length && (char.IsLetterOrDigit(sql[end]) || sql[end] == '_' || sql[end] == '.'))
                {
                    end++;
                }
                int open = end;
                while (open < sql.Length && char.IsWhiteSpace(sql[open]))
                {
                    open++;
                }
                KeyValuePair<string, int> target;
                int arguments, close;
                System.Text.RegularExpressions.Match days;
                if (end > i && open < sql.Length && sql[open] == '(' && StandInFunctions.TryGetValue(sql.Substring(i, end - i), out target)
                    && (close = ArgumentsEnd(sql, open, out arguments)) > 0)
                {
                    result.Append(target.Key).Append('(').Append(ToStandInFunctions(sql.Substring(open + 1, close - open - 1), functions));
                    for (; arguments < target.Value; arguments++)
                    {
                        result.Append(", NULL");
                    }
                    result.Append(')');
                    i = close;
                }
                else if (end > i && string.Equals(sql.Substring(i, end - i), "user", StringComparison.OrdinalIgnoreCase)
                    && (open >= sql.Length || sql[open] != '(') && FollowsValuePosition(result))
                {
                    // Oracle's USER pseudo-column: the session user, upper-cased.
                    result.Append("sys_context('USERENV', 'SESSION_USER')");
                    i = end - 1;
                }
                else if (end > i && string.Equals(sql.Substring(i, end - i), "sysdate", StringComparison.OrdinalIgnoreCase)
                    && (days = System.Text.RegularExpressions.Regex.Match(sql.Substring(end), @"^\s*([+-])\s*(\d+)(?![\w.])(?!\s*[*/])")).Success)
                {
                    // Oracle's date + days: "sysdate + 45" is 45 days on, where MariaDB would add to a number.
                    result.Append(sql, i, end - i).Append(' ').Append(days.Groups[1].Value).Append(" interval ").Append(days.Groups[2].Value).Append(" day");
                    i = end + days.Length - 1;
                }
                else if (end > i && sql.Substring(i, end - i).EndsWith(".nextval", StringComparison.OrdinalIgnoreCase))
                {
                    // A sequence value is an Oracle NUMBER, which the client reads as decimal; MariaDB's is a BIGINT.
                    result.Append("cast(").Append(sql, i, end - i).Append(" as decimal(38,0))");
                    i = end - 1;
                }
                else if (end > i && string.Equals(sql.Substring(i, end - i), "sql", StringComparison.OrdinalIgnoreCase)
                    && (end >= sql.Length || sql[end] != '%'))
                {
                    // A column named SQL: a reserved word in MariaDB, a plain name in Oracle.
                    result.Append('`').Append(sql, i, end - i).Append('`');
                    i = end - 1;
                }
                else if (end > i)
                {
                    result.Append(sql, i, end - i);
                    if ((open >= sql.Length || sql[open] != '(') && functions != null && functions.Contains(sql.Substring(i, end - i)))
                    {
                        result.Append("()");
                    }
                    i = end - 1;
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>The position of the parenthesis closing the one at open (-1 if none), and the number of arguments between.</summary>
        private static int ArgumentsEnd(string sql, int open, out int arguments)
        {
            int depth = 0;
            char quote = '\0';
            arguments = sql.Substring(open + 1).TrimStart().StartsWith(")") ? 0 : 1;
            for (int i = open; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0')
                {
                    quote = c == quote ? '\0' : quote;
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '(')
                {
                    depth++;
                }
                else if (c == ')' && --depth == 0)
                {
                    return i;
                }
                else if (c == ',' && depth == 1)
                {
                    arguments++;
                }
            }
            return -1;
        }

        /// <summary>Oracle binds ":name"; MySqlConnector binds "@name". Quoted text is left alone.</summary>
        internal static string ToMySqlPlaceholders(string sql)
        {
            if (sql == null)
            {
                return null;
            }
            StringBuilder result = new StringBuilder(sql.Length);
            char quote = '\0';
            bool number = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                char previous = i > 0 ? sql[i - 1] : ' ';
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == ':' && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_'))
                {
                    c = '@';
                }
                else if (char.IsDigit(c) && !number && !(char.IsLetterOrDigit(previous) || "_$#@:.".IndexOf(previous) >= 0))
                {
                    number = true;
                }
                else if (number && char.IsLetter(c) && !((c == 'e' || c == 'E') && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
                {
                    // Oracle ends a number at the first letter ("= 9401order by"); MariaDB reads
                    // "9401order" as one name, so a space goes between them.
                    result.Append(' ');
                    number = false;
                }
                else if (number && !char.IsLetterOrDigit(c) && c != '.')
                {
                    number = false;
                }
                result.Append(c);
            }
            return result.ToString();
        }
    }

    public sealed partial class OracleParameter : DbParameter, ICloneable
    {
        private string parameterName = "";
        private string sourceColumn = "";

        public OracleParameter() { }
        public OracleParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        private DbType? dbType;

        /// <summary>Like the Oracle client, a parameter whose type is not set takes it from its value.</summary>
        public override DbType DbType { get { return dbType ?? DbType.String; } set { dbType = value; } }
        internal bool HasDbType { get { return dbType.HasValue; } }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return parameterName; } set { parameterName = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get { return sourceColumn; } set { sourceColumn = value ?? ""; } }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() { dbType = null; }
        public object Clone() { return MemberwiseClone(); }
    }

    public sealed partial class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> items = new List<OracleParameter>();

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
        public new OracleParameter this[int index] { get { return items[index]; } set { items[index] = value; } }

        public override int Add(object value)
        {
            items.Add((OracleParameter)value);
            return items.Count - 1;
        }

        public OracleParameter Add(string parameterName, object value)
        {
            OracleParameter parameter = new OracleParameter(parameterName, value);
            items.Add(parameter);
            return parameter;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OracleParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as OracleParameter); }

        public override int IndexOf(string parameterName)
        {
            string name = (parameterName ?? "").TrimStart(':', '@');
            return items.FindIndex(p => string.Equals(p.ParameterName.TrimStart(':', '@'), name, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) { items.Insert(index, (OracleParameter)value); }
        public override void Remove(object value) { items.Remove(value as OracleParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OracleParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OracleParameter)value; }
    }

    public sealed partial class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter() { }
        public OracleDataAdapter(OracleCommand selectCommand) { SelectCommand = selectCommand; }
    }
}
