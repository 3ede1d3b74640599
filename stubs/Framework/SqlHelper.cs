// Stand-in for the host's data-access helper (LORVAVEX.PROCNASA.DataAccess.SqlHelper) over MariaDB
// (MySqlConnector). Db is the small internal helper every stand-in class uses; it always turns on
// AllowUserVariables so report scripts can read @FINI, @Valores, ... as session user variables, and turns
// off AllowZeroDateTime so dates come back as DateTime.
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace LORVAVEX.PROCNASA.DataAccess
{
    public static class SqlHelper
    {
        /// <summary>
        /// Sets each key of <paramref name="parameters"/> (e.g. "@FINI") as a session user variable from a
        /// command parameter, then CALLs the procedure (no parameters) on the same connection and returns its
        /// first result set.
        /// </summary>
        public static DataTable GetTableFromStoredProcedure(string procedureName, Hashtable parameters, string connectionString)
        {
            Db.CheckIdentifier(procedureName);
            using (var cn = Db.Open(connectionString))
            {
                if (parameters != null && parameters.Count > 0)
                {
                    using (var set = cn.CreateCommand())
                    {
                        var sql = new System.Text.StringBuilder();
                        int i = 0;
                        foreach (DictionaryEntry entry in parameters)
                        {
                            string name = Convert.ToString(entry.Key).Trim();
                            if (!name.StartsWith("@")) name = "@" + name;
                            if (!Regex.IsMatch(name, @"^@[A-Za-z_][A-Za-z0-9_]*$"))
                                throw new ArgumentException("Nombre de parámetro no válido: " + name);
                            sql.AppendFormat("SET {0} = @__p{1};", name, i);
                            set.Parameters.AddWithValue("@__p" + i, entry.Value ?? DBNull.Value);
                            i++;
                        }
                        set.CommandText = sql.ToString();
                        set.ExecuteNonQuery();
                    }
                }
                using (var call = cn.CreateCommand())
                {
                    call.CommandText = "CALL `" + procedureName + "`()";
                    call.CommandTimeout = 600;
                    var table = new DataTable(procedureName);
                    using (var da = new MySqlDataAdapter(call))
                        da.Fill(table);
                    return table;
                }
            }
        }
    }

    internal static class Db
    {
        internal static string Resolve(string connectionString)
        {
            if (!string.IsNullOrWhiteSpace(connectionString))
                return connectionString;
            string cs = GLOBAL.CONFIG?.SystemConnectionString;
            if (string.IsNullOrWhiteSpace(cs))
                throw new InvalidOperationException("GLOBAL.CONFIG.SystemConnectionString no está configurada.");
            return cs;
        }

        internal static MySqlConnection Open(string connectionString)
        {
            // AllowZeroDateTime would return DATETIME values as MySqlDateTime: turned off so DataTables hold DateTime
            // (zero dates become DateTime.MinValue).
            var b = new MySqlConnectionStringBuilder(Resolve(connectionString))
            {
                AllowUserVariables = true, AllowZeroDateTime = false, ConvertZeroDateTime = true
            };
            var cn = new MySqlConnection(b.ConnectionString);
            cn.Open();
            return cn;
        }

        /// <summary>A command with parameters given as name/value pairs ("@id", 5, "@name", "x", ...).</summary>
        internal static MySqlCommand Command(MySqlConnection cn, string sql, object[] pairs, MySqlTransaction tx = null)
        {
            var cmd = cn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Transaction = tx;
            for (int i = 0; pairs != null && i + 1 < pairs.Length; i += 2)
                cmd.Parameters.AddWithValue((string)pairs[i], pairs[i + 1] ?? DBNull.Value);
            return cmd;
        }

        internal static DataTable Query(string connectionString, string sql, params object[] pairs)
        {
            using (var cn = Open(connectionString))
            using (var cmd = Command(cn, sql, pairs))
            using (var da = new MySqlDataAdapter(cmd))
            {
                var table = new DataTable();
                da.Fill(table);
                return table;
            }
        }

        internal static object Scalar(string connectionString, string sql, params object[] pairs)
        {
            using (var cn = Open(connectionString))
            using (var cmd = Command(cn, sql, pairs))
            {
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        internal static int Execute(string connectionString, string sql, params object[] pairs)
        {
            using (var cn = Open(connectionString))
            using (var cmd = Command(cn, sql, pairs))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>Table and procedure names are interpolated into SQL, so they must be plain identifiers.</summary>
        internal static string CheckIdentifier(string name)
        {
            if (string.IsNullOrEmpty(name) || !Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*$"))
                throw new ArgumentException("Identificador SQL no válido: " + name);
            return name;
        }

        internal static string Str(object o) => o == null || o == DBNull.Value ? string.Empty : Convert.ToString(o);
        internal static bool Bool(object o) => o != null && o != DBNull.Value && Convert.ToBoolean(o);
        internal static int Int(object o) => o == null || o == DBNull.Value ? 0 : Convert.ToInt32(o);
        internal static object DbDate(DateTime d) => d == DateTime.MinValue ? (object)DBNull.Value : d;
    }
}
