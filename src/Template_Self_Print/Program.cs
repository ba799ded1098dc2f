/*
 * Starts the template designer once any database settings from appSettings have been applied.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Windows.Forms;

namespace Template_Self_Print
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：App.config的appSettings给出数据库类型和连接，然后打开模板设计窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            NameValueCollection s = ConfigurationManager.AppSettings;
            // 没有给出的设置保留PubFun静态构造函数中的值
            if (s["CurDBType"] != null) Common.PubFun.CurDBType = Convert.ToByte(s["CurDBType"]);
            if (s["MyStrSqlCon"] != null) Common.PubFun.MyStrSqlCon = s["MyStrSqlCon"];
            if (s["StrSqlCon"] != null) Common.PubFun.StrSqlCon = s["StrSqlCon"];
            if (s["sqlserverConn"] != null) Common.PubFun.sqlserverConn = s["sqlserverConn"];
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TemplateSetting());
        }
    }
}
