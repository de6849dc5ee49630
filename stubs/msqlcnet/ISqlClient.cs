// Stand-in for the maker's database client msqlcnet (namespace MSQL), which cannot be had.
// It holds only the members SytaNorSQL calls and keeps the data in a local SQLite file through
// Mono.Data.Sqlite. A file that does not exist yet is created by Attach from the schema script
// sytanor.sql shipped beside SytaNor.Sms.dll. Remote (http) database servers are not supported.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Mono.Data.Sqlite;

namespace MSQL {
    public interface ISqlClient {
        void Attach(string dbFileName, string dbServerAddress);
        void Detach(string dbFileName);
        void Get(string dbFileName, string table, string[] colNames, ref object[] values);
        void Set(string dbFileName, string table, string[] colNames, object[] values);
        void Delete(string dbFileName, string table, string[] colNames, object[] values);
        object NextVFirst(string dbFileName, string table, string[] colNames, object[] values, int bulkSize);
        object NextV(string dbFileName, string table, string[] colNames, object[] values, int bulkSize);
        object Query(string dbFileName, string sql, string[] sqlParams, object[] paramValues);
    }

    public class SqlClientSharp : ISqlClient {
        private const string SCHEMA_SCRIPT = "sytanor.sql";
        private readonly Dictionary<string, SqliteConnection> connections = new Dictionary<string, SqliteConnection>(StringComparer.OrdinalIgnoreCase);
        private readonly object sync = new object();

        public SqlClientSharp() { }

        /// <summary>
        /// The login info serves the database server's sign-in; a local file needs none.
        /// </summary>
        public SqlClientSharp(object loginInfo) { }

        public void Attach(string dbFileName, string dbServerAddress) {
            string address = dbServerAddress ?? "";
            if (address.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || address.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) {
                throw new NotSupportedException("msqlcnet: remote database server is not supported: " + address);
            }
            string path = Path.GetFullPath(Path.Combine(address, dbFileName));
            lock (this.sync) {
                bool isNew = !File.Exists(path);
                string script = isNew ? File.ReadAllText(FindSchemaScript(Assembly.GetCallingAssembly())) : null;
                SqliteConnection connection = new SqliteConnection("Data Source=" + path + ";Version=3");
                connection.Open();
                if (isNew) {
                    using (SqliteCommand cmd = new SqliteCommand(script, connection)) {
                        cmd.ExecuteNonQuery();
                    }
                }
                SqliteConnection old;
                if (this.connections.TryGetValue(dbFileName, out old)) {
                    old.Dispose();
                }
                this.connections[dbFileName] = connection;
            }
        }

        public void Detach(string dbFileName) {
            lock (this.sync) {
                SqliteConnection connection;
                if (this.connections.TryGetValue(dbFileName, out connection)) {
                    connection.Dispose();
                    this.connections.Remove(dbFileName);
                }
            }
        }

        /// <summary>
        /// Fills values from the row whose key is held in values; without such a row they stay.
        /// </summary>
        public void Get(string dbFileName, string table, string[] colNames, ref object[] values) {
            lock (this.sync) {
                SqliteConnection connection = this.Connection(dbFileName);
                List<int> keys = this.KeyIndexes(connection, table, colNames);
                using (SqliteCommand cmd = connection.CreateCommand()) {
                    cmd.CommandText = "SELECT " + ColumnList(colNames) + " FROM " + Quote(table) + " WHERE " + Condition(cmd, colNames, values, keys);
                    object[,] rows = Read(cmd);
                    if (rows.GetLength(0) > 0) {
                        for (int c = 0; c < colNames.Length; c++) {
                            values[c] = rows[0, c];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the given columns of the row with the table's key; inserts when there is none.
        /// </summary>
        public void Set(string dbFileName, string table, string[] colNames, object[] values) {
            lock (this.sync) {
                SqliteConnection connection = this.Connection(dbFileName);
                List<int> keys = this.KeyIndexes(connection, table, colNames);
                int changed = 0;
                List<int> others = new List<int>();
                for (int i = 0; i < colNames.Length; i++) {
                    if (!keys.Contains(i)) {
                        others.Add(i);
                    }
                }
                if (others.Count > 0 && keys.Count > 0) {
                    using (SqliteCommand cmd = connection.CreateCommand()) {
                        List<string> sets = new List<string>();
                        foreach (int i in others) {
                            sets.Add(Quote(colNames[i]) + "=" + AddParameter(cmd, values[i]));
                        }
                        cmd.CommandText = "UPDATE " + Quote(table) + " SET " + string.Join(",", sets.ToArray()) + " WHERE " + Condition(cmd, colNames, values, keys);
                        changed = cmd.ExecuteNonQuery();
                    }
                }
                if (changed == 0) {
                    using (SqliteCommand cmd = connection.CreateCommand()) {
                        List<string> pars = new List<string>();
                        for (int i = 0; i < colNames.Length; i++) {
                            pars.Add(AddParameter(cmd, values[i]));
                        }
                        // A call with only the key columns leaves an existing row as it is.
                        cmd.CommandText = "INSERT " + (others.Count == 0 ? "OR IGNORE " : "") + "INTO " + Quote(table) + " (" + ColumnList(colNames) + ") VALUES (" + string.Join(",", pars.ToArray()) + ")";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        public void Delete(string dbFileName, string table, string[] colNames, object[] values) {
            lock (this.sync) {
                using (SqliteCommand cmd = this.Connection(dbFileName).CreateCommand()) {
                    List<int> all = new List<int>();
                    for (int i = 0; i < colNames.Length; i++) {
                        all.Add(i);
                    }
                    cmd.CommandText = "DELETE FROM " + Quote(table) + " WHERE " + Condition(cmd, colNames, values, all);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// First page of the table ordered by the given columns.
        /// </summary>
        public object NextVFirst(string dbFileName, string table, string[] colNames, object[] values, int bulkSize) {
            return this.Page(dbFileName, table, colNames, null, bulkSize);
        }

        /// <summary>
        /// Next page after the row held in the tail of values.
        /// </summary>
        public object NextV(string dbFileName, string table, string[] colNames, object[] values, int bulkSize) {
            object[] last = new object[colNames.Length];
            Array.Copy(values, values.Length - colNames.Length, last, 0, colNames.Length);
            return this.Page(dbFileName, table, colNames, last, bulkSize);
        }

        /// <summary>
        /// Each sqlParams entry is "@name:Type" (String, Guid, Int32); the value is bound by name.
        /// </summary>
        public object Query(string dbFileName, string sql, string[] sqlParams, object[] paramValues) {
            lock (this.sync) {
                using (SqliteCommand cmd = this.Connection(dbFileName).CreateCommand()) {
                    cmd.CommandText = sql;
                    for (int i = 0; sqlParams != null && i < sqlParams.Length; i++) {
                        string[] nameType = sqlParams[i].Split(':');
                        object value = paramValues[i];
                        if (nameType.Length > 1 && nameType[1] == "Int32" && value != null) {
                            value = Convert.ToInt32(value);
                        } else if (nameType.Length > 1 && nameType[1] == "String" && value != null) {
                            value = value.ToString();
                        }
                        cmd.Parameters.Add(new SqliteParameter(nameType[0], ToDb(value)));
                    }
                    return Read(cmd);
                }
            }
        }

        private object Page(string dbFileName, string table, string[] colNames, object[] after, int bulkSize) {
            lock (this.sync) {
                using (SqliteCommand cmd = this.Connection(dbFileName).CreateCommand()) {
                    string where = "";
                    if (after != null) {
                        List<string> pars = new List<string>();
                        foreach (object v in after) {
                            pars.Add(AddParameter(cmd, v));
                        }
                        where = " WHERE (" + ColumnList(colNames) + ") > (" + string.Join(",", pars.ToArray()) + ")";
                    }
                    cmd.CommandText = "SELECT " + ColumnList(colNames) + " FROM " + Quote(table) + where + " ORDER BY " + ColumnList(colNames) + " LIMIT " + bulkSize;
                    return Read(cmd);
                }
            }
        }

        private SqliteConnection Connection(string dbFileName) {
            SqliteConnection connection;
            if (!this.connections.TryGetValue(dbFileName, out connection)) {
                throw new InvalidOperationException("msqlcnet: database is not attached: " + dbFileName);
            }
            return connection;
        }

        /// <summary>
        /// Indexes in colNames of the table's primary key columns.
        /// </summary>
        private List<int> KeyIndexes(SqliteConnection connection, string table, string[] colNames) {
            List<int> keys = new List<int>();
            using (SqliteCommand cmd = connection.CreateCommand()) {
                cmd.CommandText = "PRAGMA table_info(" + Quote(table) + ")";
                using (SqliteDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        if (Convert.ToInt32(reader["pk"]) > 0) {
                            int i = Array.FindIndex(colNames, c => string.Equals(c, reader["name"].ToString(), StringComparison.OrdinalIgnoreCase));
                            if (i >= 0) {
                                keys.Add(i);
                            }
                        }
                    }
                }
            }
            return keys;
        }

        private static string FindSchemaScript(Assembly caller) {
            List<string> folders = new List<string>();
            foreach (Assembly a in new Assembly[] { caller, typeof(SqlClientSharp).Assembly }) {
                folders.Add(Path.GetDirectoryName(new Uri(a.CodeBase).LocalPath));
                folders.Add(Path.GetDirectoryName(a.Location));
            }
            folders.Add(AppDomain.CurrentDomain.BaseDirectory);
            foreach (string folder in folders) {
                string candidate = Path.Combine(folder, SCHEMA_SCRIPT);
                if (File.Exists(candidate)) {
                    return candidate;
                }
            }
            throw new FileNotFoundException("msqlcnet: schema script not found", SCHEMA_SCRIPT);
        }

        private static string Condition(SqliteCommand cmd, string[] colNames, object[] values, List<int> indexes) {
            List<string> parts = new List<string>();
            foreach (int i in indexes) {
                parts.Add(Quote(colNames[i]) + "=" + AddParameter(cmd, values[i]));
            }
            return string.Join(" AND ", parts.ToArray());
        }

        private static string AddParameter(SqliteCommand cmd, object value) {
            string name = "@p" + cmd.Parameters.Count;
            cmd.Parameters.Add(new SqliteParameter(name, ToDb(value)));
            return name;
        }

        /// <summary>
        /// Guid as lowercase text, bool as 1/0, enum as its number, null as NULL.
        /// </summary>
        private static object ToDb(object value) {
            if (value == null) {
                return DBNull.Value;
            }
            if (value is Guid) {
                return ((Guid)value).ToString("D");
            }
            if (value is bool) {
                return (bool)value ? 1 : 0;
            }
            if (value is Enum) {
                return Convert.ToInt64(value);
            }
            return value;
        }

        private static object[,] Read(SqliteCommand cmd) {
            List<object[]> rows = new List<object[]>();
            int cols = 0;
            using (SqliteDataReader reader = cmd.ExecuteReader()) {
                cols = reader.FieldCount;
                while (reader.Read()) {
                    object[] row = new object[cols];
                    for (int c = 0; c < cols; c++) {
                        object v = reader.GetValue(c);
                        row[c] = v is DBNull ? null : v;
                    }
                    rows.Add(row);
                }
            }
            object[,] result = new object[rows.Count, cols];
            for (int r = 0; r < rows.Count; r++) {
                for (int c = 0; c < cols; c++) {
                    result[r, c] = rows[r][c];
                }
            }
            return result;
        }

        private static string ColumnList(string[] colNames) {
            return string.Join(",", Array.ConvertAll(colNames, Quote));
        }

        private static string Quote(string name) {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
