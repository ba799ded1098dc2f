/*
 * Gives static access through ADO.NET to three database types. NewConnection creates an unopened
 * OleDb, SqlClient or MySQL connection from the byte type code. NewCommand binds positional values
 * as @p0, @p1 and rewrites a leading TOP for MySQL. FillTable and ExecNonQuery then run the
 * command and dispose the connection passed to them. The public GetData, ExecuteSql and scalar
 * helpers only choose the connection and SQL and delegate, and exceptions from opening or
 * executing reach the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace Common
{
    public partial class PubFun
    {
        #region 数据库操作
        //dbType按DBType：1 ACCESS(OleDb,AccSqlPath) 2 SqlServer(StrSqlCon) 3 MySqlServer(MyStrSqlCon)
        //出错时异常抛给调用者，调用者自行处理(有的调用者捕获后改用别的语句重试)

        /// <summary>
        /// 按数据库类型新建连接(未打开)
        /// </summary>
        private static DbConnection NewConnection(byte dbType)
        {
            // An unknown code throws ArgumentException before any connection object is created.
            switch (dbType)
            {
                case DBType.ACCESS:
                    return NewOleDbConnection(AccSqlPath);
                case DBType.SqlServer:
                    return new SqlConnection(StrSqlCon);
                case DBType.MySqlServer:
                    return new MySqlConnection(MyStrSqlCon);
                default:
                    throw new ArgumentException("未知的数据库类型:" + dbType);
            }
        }

        /// <summary>
        /// 新建OleDb连接。Mono未实现OleDb：其构造函数抛异常后，半成品对象的终结器调用Dispose
        /// 又抛异常，会使整个进程崩溃，所以在Mono下不构造，直接抛NotSupportedException
        /// </summary>
        private static OleDbConnection NewOleDbConnection(string conStr)
        {
            // Type.GetType("Mono.Runtime") is non-null only under Mono, so the check happens
            // before the OleDb constructor runs.
            if (Type.GetType("Mono.Runtime") != null)
                throw new NotSupportedException("OleDb(ACCESS)在Mono下不可用");
            return new OleDbConnection(conStr);
        }

        /// <summary>
        /// 建命令，values依次绑定为参数@p0,@p1...(OleDb按位置绑定)
        /// </summary>
        private static DbCommand NewCommand(DbConnection conn, string sql, object[] values)
        {
            DbCommand cmd = conn.CreateCommand();
            //MySQL没有TOP：select top n ... 改为 select ... limit n
            if (conn is MySqlConnection)
                sql = System.Text.RegularExpressions.Regex.Replace(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", "select $2 limit $1", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            cmd.CommandText = sql;
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter par = cmd.CreateParameter();
                    // Names follow position; OleDb ignores them and binds in order, so values must
                    // follow the order of the placeholders in sql.
                    par.ParameterName = "@p" + i;
                    // A null entry becomes DBNull.Value so it is sent as SQL NULL.
                    par.Value = values[i] ?? DBNull.Value;
                    cmd.Parameters.Add(par);
                }
            }
            return cmd;
        }

        /// <summary>
        /// 在给定连接上查询，返回结果表；连接用完即关闭
        /// </summary>
        private static DataTable FillTable(DbConnection conn, string sql, object[] values)
        {
            // The connection passed in is disposed here, so each call needs a new connection
            // object.
            using (conn)
            using (DbCommand cmd = NewCommand(conn, sql, values))
            {
                DbDataAdapter da;
                // The adapter type must match the connection; anything that is neither OleDb nor
                // SqlClient is cast to the MySQL types.
                if (conn is OleDbConnection) da = new OleDbDataAdapter((OleDbCommand)cmd);
                else if (conn is SqlConnection) da = new SqlDataAdapter((SqlCommand)cmd);
                else da = new MySqlDataAdapter((MySqlCommand)cmd);
                DataTable dt = new DataTable();
                using (da)
                {
                    // Fill opens a closed connection itself and closes it afterwards, which is why
                    // this path has no Open call.
                    da.Fill(dt);
                }
                return dt;
            }
        }

        /// <summary>
        /// 执行语句，返回影响行数
        /// </summary>
        private static int ExecNonQuery(DbConnection conn, string sql, object[] values)
        {
            using (conn)
            using (DbCommand cmd = NewCommand(conn, sql, values))
            {
                // ExecuteNonQuery, unlike Fill, needs the connection to be open already.
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 查询，返回DataTable
        /// </summary>
        public static DataTable GetData(string sql, byte dbType)
        {
            return FillTable(NewConnection(dbType), sql, null);
        }

        /// <summary>
        /// 查询，ACCESS时用给定的OleDb连接字符串accPath，其它类型同GetData(sql,dbType)
        /// </summary>
        public static DataTable GetData(string sql, byte dbType, string accPath)
        {
            // ACCESS uses the given connection string instead of AccSqlPath; the other types
            // ignore accPath.
            if (dbType == DBType.ACCESS)
                return FillTable(NewOleDbConnection(accPath), sql, null);
            return GetData(sql, dbType);
        }

        /// <summary>
        /// 查询绑定的SQL Server数据源(sqlserverConn)
        /// </summary>
        public static DataTable GetData(string sql)
        {
            // This overload always uses SQL Server through sqlserverConn, whatever CurDBType is.
            return FillTable(new SqlConnection(sqlserverConn), sql, null);
        }

        /// <summary>
        /// 参数化查询：sql中依次用@p0,@p1...指代values
        /// </summary>
        public static DataTable GetDataPar(string sql, byte dbType, params object[] values)
        {
            return FillTable(NewConnection(dbType), sql, values);
        }

        /// <summary>
        /// 执行语句，返回影响行数
        /// </summary>
        public static int ExecuteSql(string sql, byte dbType)
        {
            return ExecNonQuery(NewConnection(dbType), sql, null);
        }

        /// <summary>
        /// 参数化执行：sql中依次用@p0,@p1...指代values，返回影响行数
        /// </summary>
        public static int ExecuteSqlPar(string sql, byte dbType, params object[] values)
        {
            return ExecNonQuery(NewConnection(dbType), sql, values);
        }

        /// <summary>
        /// 返回第一行第一列的值；无记录或值为NULL时返回null
        /// </summary>
        public static object ExecuteSqlReturnObject(string sql, byte dbType)
        {
            using (DbConnection conn = NewConnection(dbType))
            using (DbCommand cmd = NewCommand(conn, sql, null))
            {
                conn.Open();
                object obj = cmd.ExecuteScalar();
                return obj == DBNull.Value ? null : obj;
            }
        }

        /// <summary>
        /// 查询是否有记录返回
        /// </summary>
        public static bool ExecuteSqlReturnBool(string sql, byte dbType)
        {
            using (DbConnection conn = NewConnection(dbType))
            using (DbCommand cmd = NewCommand(conn, sql, null))
            {
                conn.Open();
                using (DbDataReader dr = cmd.ExecuteReader())
                {
                    // Read returns true as soon as a first row exists and reads no further, so
                    // only existence is tested.
                    return dr.Read();
                }
            }
        }

        /// <summary>
        /// 本机当前时间
        /// </summary>
        public static string RetDT()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 数据库服务器当前时间
        /// </summary>
        public static string RetDT(byte dbType)
        {
            string sql = "select NOW()";
            // MySQL keeps the default NOW(), while ACCESS and SQL Server get their own function
            // names.
            if (dbType == DBType.ACCESS) sql = "select Now()";
            else if (dbType == DBType.SqlServer) sql = "select GETDATE()";
            return Convert.ToDateTime(ExecuteSqlReturnObject(sql, dbType)).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 查询绑定的ACCESS数据源(AccFilePath0，密码SQL_PW)
        /// </summary>
        public static DataTable RetDT(string sql)
        {
            // The Jet connection string is rebuilt from AccFilePath0 and SQL_PW on every call, so
            // changes to those fields apply to the next query.
            string conStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AccFilePath0 + ";Jet OLEDB:Database Password=" + SQL_PW;
            return FillTable(NewOleDbConnection(conStr), sql, null);
        }
        #endregion
    }
}
