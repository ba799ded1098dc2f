using System;
using System.IO;
using MySql.Data.MySqlClient;

namespace Template_Self_Print.Tests.Harness
{
    /// <summary>
    /// A MariaDB database of the test class's own (use as IClassFixture&lt;TestDatabase&gt;): made
    /// with a unique name, loaded with src/Template_Self_Print/db/schema.sql, set as
    /// Common.PubFun's MySqlServer connection (CurDBType 3), and dropped at the end.
    /// The server is this machine's, set up by scripts/setup.sh (user tsp may create databases).
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        public const string Server = "server=127.0.0.1;User Id=tsp;password=tsp;PORT=3306;Charset=utf8;";
        public readonly string Name;
        public readonly string ConnectionString;

        public TestDatabase()
        {
            Name = "tsp_test_" + Guid.NewGuid().ToString("N").Substring(0, 16);
            Execute(Server, "CREATE DATABASE " + Name + " CHARACTER SET utf8mb4");
            ConnectionString = Server + "Database=" + Name + ";";
            try
            {
                // CodeBase: the build folder, also when the runner shadow-copies the assembly.
                string dir = Path.GetDirectoryName(new Uri(typeof(TestDatabase).Assembly.CodeBase).LocalPath);
                using (var con = new MySqlConnection(ConnectionString))
                {
                    con.Open();
                    new MySqlScript(con, File.ReadAllText(Path.Combine(dir, "schema.sql"))).Execute();
                }
            }
            catch
            {
                Dispose();
                throw;
            }
            Use();
        }

        /// <summary>Points Common.PubFun at this database again (another fixture may have moved it).</summary>
        public void Use()
        {
            Common.PubFun.CurDBType = Common.PubFun.DBType.MySqlServer;
            Common.PubFun.MyStrSqlCon = ConnectionString;
            // SQL Server is not on this machine: its settings point here too, never at the code's addresses.
            Common.PubFun.StrSqlCon = "server=127.0.0.1;database=" + Name + ";user=sa;pwd=;Connect Timeout=3";
            Common.PubFun.sqlserverConn = Common.PubFun.StrSqlCon;
        }

        /// <summary>Runs SQL on this database (to make a test's rows); returns the rows affected.</summary>
        public int Execute(string sql)
        {
            return Execute(ConnectionString, sql);
        }

        /// <summary>The first value the query returns, or null.</summary>
        public object Scalar(string sql)
        {
            using (var con = new MySqlConnection(ConnectionString))
            {
                con.Open();
                object o = new MySqlCommand(sql, con).ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        static int Execute(string connection, string sql)
        {
            using (var con = new MySqlConnection(connection))
            {
                con.Open();
                return new MySqlCommand(sql, con).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Execute(Server, "DROP DATABASE IF EXISTS " + Name);
        }
    }
}
