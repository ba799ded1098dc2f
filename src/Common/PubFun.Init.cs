/*
 * Holds the shared static state of the PubFun partial class and a set of standalone helpers. The
 * static constructor assigns starting values to the class's static fields: connection strings,
 * label and page sizes, counters, separators, date-format lists, and per-row print arrays sized
 * from MaxExcRowNum and MaxExcColNum. BDFlagA checks a device's expiry. It looks the device up in
 * the local Access par table, pings a fixed host to choose an online SQL Server path (BD_DevID) or
 * an offline local path, writes check times back to par, and returns a prefixed status string. The
 * remaining helpers read or write small text files, register a file association, check image
 * files, turn hex text into bytes and decode balance readings.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.IO;

namespace Common
{
    public partial class PubFun
    {
        #region 数据来源
        /// <summary>
        /// Byte tags for where printed content comes from; CurDataSource starts as TextFlag in the
        /// static constructor.
        /// </summary>
        public struct DataSource
        {
            public const byte TextFlag = 0;//文本标识，供指令调用 
            public const byte QRBarFlag = 1;//二维码或条码标识，供指令调用
        }
        #endregion
        #region 对齐方式
        public struct Align
        {
            public const byte Left = 0;
            public const byte Top = 1;
        }
        #endregion

        #region 时间单位
        /// <summary>
        /// Unit codes read by DateDiffToTime; there, any value other than 1, 2 or 3 (not only 4)
        /// yields seconds.
        /// </summary>
        public struct T_Type
        {
            public const byte T_Day = 1;
            public const byte T_Hour = 2;
            public const byte T_Minute = 3;
            public const byte T_Second = 4;
        }
        #endregion

        /// <summary>
        /// Instance fields, unlike the static state below, so each PubFun object carries its own
        /// start offsets (3.5, 3) and step sizes (40, 15).
        /// </summary>
        private float Xpos = 3.5f;
        private float Ypos = 3f;
        private float X_Shift = 40f;
        private float Y_Shift = 15f;

        #region 静态参数初始化
        /// <summary>
        /// Runs once, before the first use of any static member, so these are the values every
        /// caller sees until they are reassigned.
        /// </summary>
        static PubFun()
        {
            StrSQLCon = "";
            MyStrSqlCon = "server=localhost;User Id=root;PORT=3306;password=YOUR_PASSWORD;Database=jatczk;Charset=utf8;";
            CusType = 0;
            FlagZC = false;
            // CurDBType selects the backend for calls such as GetCtrlName; it starts on Access
            // (1).
            CurDBType = DBType.ACCESS;
            ZhuCeFlag = false;
            PCSerLocal = "";
            SerSameNumFlag = false;
            WCDQFlag = false;
            USBFlag = false;
            COMFlag = true;
            RenSuFlag = true;
            UserZhuCe = false;
            DeBug = true;
            AdmFlag = true;
            LoadType = true;
            JiaMi = false;
            CusBDTest = false;
            CusBDPCSer = false;
            PriFlagYC = false;
            ModName = "";
            StrDDHao_ZaoC = "";
            SBID = 1;
            ModID = 0;
            ModIDLast = 0;
            CengJi = 1;
            CengJiIndex = 0;
            CJID2 = 0;
            CJID3 = 0;
            CusProModID = 0;
            PriNumAllCengJi = 0;
            PriNumIndexCengJi = 0;
            PriRepeatFlag = false;
            PriYCFlag = false;
            CtrlSoureName = "";
            CtrlData = "";
            ExcelTitleName = "";
            SQL_IP = "192.168.0.102";
            SQL_DB = "FMS";
            SQL_User = "sa";
            SQL_PW = "SQL_PW";
            SQL_PORT = "";
            // Built by concatenation from the four SQL_ fields just above, so those assignments
            // must stay before this line or the string picks up earlier values.
            sqlserverConn = "server = " + SQL_IP + ";database = " + SQL_DB + ";user = " + SQL_User + ";pwd = " + SQL_PW;
            // The Jet 4.0 OLE DB provider is available only to 32-bit processes; this string and
            // the ones at AccFilePath and AccSqlPath are identical.
            mdbX86Conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\dat.dll;Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            FBLSize = 1f;
            QRWid = 0;
            QRTextPY = 0;
            // 210 by 297 millimetres is the ISO A4 page size.
            Lab_Wid_A4 = 210f;
            Lab_Hei_A4 = 297f;
            LabWid = 80f;
            LabHei = 60f;
            PrintIndex = 0;
            PriSerCnt = 1;
            PriSerIndex = 0;
            PriLabNum = 1;
            // 25.4 is the number of millimetres in one inch.
            XSToMM = 25.4;
            TemFilePath = "";
            AccessFilePath = Application.StartupPath + "\\dat.dll";
            TarID = 0;
            CurDataType = 0;
            CurTableName = "";
            SaveFlag = false;
            ExcelFilePath = "";
            AccFilePath0 = "";
            AccFilePath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\dat.dll;Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            AccSqlPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\dat.dll;Jet OLEDB:Database Password=YOUR_DB_PASSWORD";
            DataCurRow = 1;
            DataMaxRow = 1;
            PriCount = 1;
            // EAN-13 codes have 12 data digits followed by one check digit.
            EAN13_Len = 12;
            UserPWAdmin = "123";
            ExcelColumnsName = null;
            StrSaveDataTarNameList = null;
            StrSaveDataList = null;
            StrTarNameList = null;
            StrTarTitleList = null;
            StrDataList = null;
            TargetIDList = null;
            TarTitleIDList = null;
            PriDSIndex = null;
            PriText = null;
            PriTarTitle = null;
            UpdSerFlag = false;
            LabColCnt = 1;
            LabRowCnt = 1;
            LabJGX = 0f;
            LabJGY = 0f;
            LabType = 0;
            HXFlag = false;
            NoXiaFaSizeFlag = false;
            ParExistFlag = true;
            sheetnamecur = "";
            // Entries such as "001-366", "自定义", "UUID", "yyyywk" and "yywk" are not .NET date
            // patterns, so passing them straight to DateTime.ToString would not produce a
            // day-of-year, a week or a UUID. The list holds 46 entries.
            DateFormatList = new string[]
            {
                "yyyy-MM-dd", "yyyyMMdd", "yyyy/MM/dd", "yyyy.MM.dd", "yyyy年MM月dd日",
                "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "yyyyMMdd HH:mm", "yyyyMMdd HH:mm:ss",
                "yyyy/MM/dd HH:mm", "yyyy/MM/dd HH:mm:ss", "yyyy-M-d", "yyyy/M/d", "yyyy年M月d日",
                "yyyy-M-d HH:mm", "yyyy-M-d HH:mm:ss", "yyyy/M/d HH:mm", "yyyy/M/d HH:mm:ss",
                "yy-MM-dd", "yy/MM/dd", "yyMMdd", "yy年MM月dd日", "yy-MM-dd HH:mm", "yy-MM-dd HH:mm:ss",
                "yy/MM/dd HH:mm", "yy/MM/dd HH:mm:ss", "yy-M-d", "yy/M/d", "yy年M月d日",
                "yy-M-d HH:mm", "yy-M-d HH:mm:ss", "yy/M/d HH:mm", "yy/M/d HH:mm:ss",
                "HH:mm:ss", "HH:mm", "mm:ss", "yyyy", "MMdd", "001-366", "自定义", "UUID",
                "yyyywk", "yywk", "yy", "MM", "dd"
            };
            // The 22 entries here are the first 22 entries of DateFormatList in the same order, so
            // any index below 22 names the same format in both lists.
            DateFormatListXZ = new string[]
            {
                "yyyy-MM-dd", "yyyyMMdd", "yyyy/MM/dd", "yyyy.MM.dd", "yyyy年MM月dd日",
                "yyyy-MM-dd HH:mm", "yyyy-MM-dd HH:mm:ss", "yyyyMMdd HH:mm", "yyyyMMdd HH:mm:ss",
                "yyyy/MM/dd HH:mm", "yyyy/MM/dd HH:mm:ss", "yyyy-M-d", "yyyy/M/d", "yyyy年M月d日",
                "yyyy-M-d HH:mm", "yyyy-M-d HH:mm:ss", "yyyy/M/d HH:mm", "yyyy/M/d HH:mm:ss",
                "yy-MM-dd", "yy/MM/dd", "yyMMdd", "yy年MM月dd日"
            };
            // The separators differ: StrFG is four dashes, StrFenGe is three backticks and
            // PriStrFenGe is one backtick; LabParFGPre and LabParFGNow both start as a comma.
            StrFG = "----";
            LabParFG = "";
            LabParFGPre = ",";
            LabParFGNow = ",";
            LabExcelDataFG = "";
            // These ArrayLists start empty rather than null, so callers can Add to them at once,
            // whereas the lists set a few lines above start null and need a null check.
            AL_TarName = new ArrayList();
            AL_TextData = new ArrayList();
            Data_Ser = "";
            DTList = null;
            DTSer = "";
            DTSerLast = "";
            ModIDList = null;
            Str_F3 = "";
            Str_F5 = "";
            Str_F9 = "";
            StrFenGe = "```";
            UserName = "张三";
            UserPW = "";
            UserSty = "";
            UserSer = "";
            PriLines = null;
            PriLabInitFlag = false;
            OpeTemFlag = false;
            UpdSerFlagLast = false;
            LahTxtTitle = null;
            CurDataSource = DataSource.TextFlag;
            DTXT = "";
            al_tarname = new ArrayList();
            al_qz = new ArrayList();
            al_hz = new ArrayList();
            al_ser_id = new ArrayList();
            al_ser_id_list = new ArrayList();
            al_ser_list = new ArrayList();
            al_jinzhi_list = new ArrayList();
            al_ser_tarname_list = new ArrayList();
            QZ_Ctrl = "";
            HZ_Ctrl = "";
            SerID_Ctrl = 0;
            SerID_Flag = false;
            str_labinf = "";
            No_UpdSerFlag = false;
            PriSerCntA = 1;
            PriSerIndexA = 0;
            ExitPriFlag = false;
            GetPrinterFlag = false;
            TxtFilePriName = Application.StartupPath + "\\pri.dll";
            IsPreview = false;
            DGWRowIndex = 1;
            JESum = 0d;
            SumProNum = 0;
            NoIndex = 0;
            // Starts at -1, unlike the counters around it, so it matches no array index until it
            // is assigned.
            PriIndex = -1;
            // Zero-length arrays rather than null, so reading Length or looping over them is valid
            // before any barcode is added.
            BarCode_Type = new byte[0];
            BarCode_X = new float[0];
            BarCode_Y = new float[0];
            BarCode_Str = new string[0];
            BarCode_Height = new float[0];
            BarCode_LineWidth = new float[0];
            BarCode_LineGap = new float[0];
            // Jagged arrays: only the outer dimension (MaxExcRowNum) is allocated, so each row
            // stays null until assigned, and reading Pri_Text[r][c] before row r is set throws
            // NullReferenceException.
            Pri_Text = new string[MaxExcRowNum][];
            Pri_Name = new string[MaxExcRowNum][];
            Pri_Size = new string[MaxExcRowNum][];
            Pri_Bold = new string[MaxExcRowNum][];
            Pri_Italic = new string[MaxExcRowNum][];
            Pri_UndLine = new string[MaxExcRowNum][];
            LineHengXiangWidth = new string[MaxExcRowNum][];
            LineZongXiangWidth = new string[MaxExcRowNum][];
            LineHengLianXu = new string[MaxExcRowNum][];
            LineZongLianXu = new string[MaxExcRowNum][];
            // Width arrays are sized by the column count and height arrays by the row count; the
            // same split applies to the four Line…Last arrays.
            Pri_Wid = new string[MaxExcColNum];
            Pri_Het = new string[MaxExcRowNum];
            LineHXWidLast = new string[MaxExcColNum];
            LineHXLXLast = new string[MaxExcRowNum];
            LineZXWidLast = new string[MaxExcColNum];
            LineZXLXLast = new string[MaxExcRowNum];
            RowNum = 0;
            ColNum = 0;
            Space_Left = 0f;
            Space_Top = 0f;
            Mid_Left = 0f;
            Mid_Top = 0f;
            PriTitleOK = new string[0];
            PriTextOK = new string[0];
            PicBox = new PictureBox[0];
            PriStrFenGe = "`";
            StrSqlCon = "server=192.168.1.99;database=ttxzglg;user=appuser;pwd=YOUR_PASSWORD";
            ApiKey = "YOUR_API_KEY";
        }
        #endregion

        #region 读第1行数据
        // 定义要读取的文件路径
        public static string GetTxtInf(string TxtFilePath)
        {
            // Returns the first comma-separated field of the file's first line, or "" when the
            // file is missing or empty. For example, "A12,B,C" gives "A12", a line without commas
            // is returned whole, and an empty line splits to one empty field.
            string txtdata = "";
            // 检查文件是否存在
            if (File.Exists(TxtFilePath))
            {
                // 打开文件并读取内容
                FileStream fs = new FileStream(TxtFilePath, FileMode.Open);
                // This StreamReader constructor also honours a byte-order mark if one is present.
                StreamReader streamReader = new StreamReader(fs, Encoding.UTF8);
                string line = streamReader.ReadLine();
                if (line != null)
                {
                    string[] tmparr = line.Split(new char[] { ',' });
                    if (tmparr.Length > 0)
                    {
                        txtdata = tmparr[0];
                    }
                }
                // Closing the reader also closes the underlying stream, so the following fs.Close
                // has nothing left to release.
                streamReader.Close();
                fs.Close();
            }
            return txtdata;
            
        }
        #endregion

        #region ping IP
        public static bool pingIP()
        {
            bool isexit = false;
            Ping ping = new Ping();
            // Sends one echo request with a 10 ms timeout; any status other than Success,
            // including TimedOut, returns false. Ping.Send can also throw, which in BDFlagA falls
            // to the outer catch.
            PingReply reply = ping.Send("203.0.113.10", 10);
            if (reply.Status == IPStatus.Success)
            {
                isexit = true;
            }
            return isexit;

        }
        #endregion

        #region    时间相减  T_Type 1天2小时3分钟4秒
        /// <summary>
        /// Returns endtime minus starttime in the chosen unit, fractional and negative when endtime
        /// is earlier. For example, end 54 hours after start gives 2.25 for T_Day, 54 for T_Hour
        /// and 3240 for T_Minute. Raw ticks are compared, so DateTimeKind is ignored.
        /// </summary>
        public static double DateDiffToTime(DateTime endtime, DateTime starttime, byte T_Types)
        {
            TimeSpan ts1 = new TimeSpan(endtime.Ticks);//大的时间
            TimeSpan ts2 = new TimeSpan(starttime.Ticks);//小的时间
            TimeSpan ts = ts1.Subtract(ts2);
            if (T_Types == T_Type.T_Day)
            {
                return ts.TotalDays;
            }
            else if (T_Types == T_Type.T_Hour)
            {
                return ts.TotalHours;
            }
            else if (T_Types == T_Type.T_Minute)
            {
                return ts.TotalMinutes;
            }
            else
            {
                return ts.TotalSeconds;
            }

        }
        #endregion

        #region 获取数据标签数据定义
        public struct DataType
        {
            public const byte Screen = 0;
            public const byte Crtl = 1;
            public const byte Excel = 3;
            public const byte SQL = 4;
            public const byte Date = 5;
            public const byte SerialNumber = 6;
            public const byte ACCESS = 7;
        }
        #endregion
        #region 原材料编码类型定义
        public struct CusTypeList
        {
            public const byte Mod_LSC = 0;
            public const byte Mod_DB = 1;
        }
        #endregion

        #region 数据库连接
        /// <summary>
        /// Backend selectors passed to GetData, ExecuteSql and RetDT; BDFlagA always passes ACCESS
        /// or SqlServer explicitly rather than using CurDBType.
        /// </summary>
        public struct DBType
        {
            public const byte ACCESS = 1;
            public const byte SqlServer = 2;
            public const byte MySqlServer = 3;
        }
        #endregion

        #region 获取屏幕控件名称
        public static void GetCtrlName()
        {
            // Only the first returned row is read; with no rows, CtrlSoureName and ExcelTitleName
            // keep their previous values ("" after the static constructor).
            string StrSql = "select par10,par11 from par";
            DataTable dt = GetData(StrSql,CurDBType);
            if (dt.Rows.Count > 0)
            {
                CtrlSoureName = Convert.ToString(dt.Rows[0]["par10"]);
                ExcelTitleName = Convert.ToString(dt.Rows[0]["par11"]);
            }
        }
        #endregion 

        #region 判断使用期限 可带返回剩余天数


        #region 根据指定参数性质计算更新到期时间（比用月更准确）
        /// <summary>
        /// The result is a status string: "SUC:OK" for no expiry, "SUC:n" or "Suc:n" for n days
        /// left, or "ERROR:" plus a code. The inner catch returns a bare exception message, and one
        /// path returns "". The online path uses the mixed-case "Suc:" prefix.
        /// </summary>
        public static string BDFlagA(string BDCompanyName,string DTDaoQi,string PCSer,int LimDays)
        {
            try
            {
                string RetBD = "";//OK表示无限制 L1006表示授权到期,大于零为距离到期天数
                bool IsExit = false;
                string DeviceCode = "";
                // With a positive LimDays, any passed date is dropped, so registration later sets
                // the expiry to the current time plus LimDays.
                if (LimDays > 0) DTDaoQi = "";
                // An empty DTDaoQi skips this check and means no expiry; a non-empty one must pass
                // IsDatTim before any database access.
                if (DTDaoQi != "")
                {
                    if (!IsDatTim(DTDaoQi))
                    {
                        return "ERROR:日期格式不正确!";

                    }
                }

                // The device code comes from PCSer, or else from sFingerPrint; if both are empty,
                // the method returns ERROR:S1003.
                if (PCSer != "") DeviceCode = PCSer; else DeviceCode = sFingerPrint;

                string strSql = "";
                DataTable dt = null;
                if (DeviceCode != "")
                {
                    // The local record is always read from Access, whatever CurDBType holds; par17
                    // to par20 are aliased as DevID, DTFirst, DTLast and DTDaoQi.
                    strSql = "select  par17 as DevID,par18 as DTFirst,par19 as DTLast,par20 as DTDaoQi from par where par17='" + EscapeSqlValue(DeviceCode) + "'";
                    dt = GetData(strSql, DBType.ACCESS);
                    int Rows = dt.Rows.Count;
                    // A local row leads to the online or offline check; no local row leads to the
                    // registration branch further down.
                    if (Rows > 0)
                    {
                        bool IfClientLink = pingIP();
                        ///判断网络是否正常//
                        if (IfClientLink)///在线情况
                        {
                            try
                            {
                                // Days_Cha is selected but not read; the remaining days are
                                // recomputed from the server's DTCur text with DateDiffToTime.
                                dt = GetData("select GETDATE() as DTCur,DATEDIFF(day,GETDATE(), DTDaoQi) AS Days_Cha,DTDaoQi from BD_DevID where  DevID='" + EscapeSqlValue(DeviceCode) + "'", DBType.SqlServer);
                                if (dt.Rows.Count > 0)
                                {

                                    string DTDaoQiBD = dt.Rows[0]["DTDaoQi"].ToString();
                                    string DTCur = dt.Rows[0]["DTCur"].ToString();

                                    // A non-empty passed date that differs from the server's value
                                    // overwrites the server record and is used from here on.
                                    if (DTDaoQi != "" && DTDaoQiBD != DTDaoQi)
                                    {
                                        DTDaoQiBD = DTDaoQi;
                                        strSql = "update  BD_DevID set DTDaoQi='" + DTDaoQiBD + "' WHERE DevID='" + EscapeSqlValue(DeviceCode) + "'";
                                        ExecuteSql(strSql, DBType.SqlServer);
                                    }

                                    // An empty server expiry means no limit; RetBD is set and
                                    // returned at the end, and par is not updated on this path.
                                    if (DTDaoQiBD == "")///无限期账户，截止时间设为空
                                    {

                                        RetBD = "SUC:OK";
                                    }
                                    else//有限期账户
                                    {
                                        // The result is rounded by Convert.ToInt32, which rounds
                                        // halves to even. For example, 10.5 days gives "Suc:10"
                                        // and 11.5 gives "Suc:12", while 0.3 days passes the check
                                        // and gives "Suc:0".
                                        double timespan = DateDiffToTime(Convert.ToDateTime(DTDaoQiBD), Convert.ToDateTime(DTCur), T_Type.T_Day);
                                        if (timespan <= 0)
                                        {
                                            return "ERROR:L1006";
                                        }
                                        return "Suc:" + Convert.ToInt32(timespan);
                                    }

                                }
                                else
                                {


                                    // The server has no row for a device that exists locally, so
                                    // one is inserted with DTDaoQi as it stands, which is "" when
                                    // LimDays cleared it. RetBD stays empty, so this path returns
                                    // "".
                                    strSql = "INSERT INTO BD_DevID(SBType,DevID,CompanyName,DTDaoQi) VALUES('PC','" + EscapeSqlValue(DeviceCode) + "','" + EscapeSqlValue(BDCompanyName) + "','" + DTDaoQi + "')";
                                    ExecuteSql(strSql, DBType.SqlServer);
                                    string DTCur = RetDT(DBType.SqlServer);
                                    if (LimDays > 0)//注册时按天计算
                                    {
                                        DateTime DTRestart = Convert.ToDateTime(DTCur);
                                        DTRestart = DTRestart.AddDays(LimDays);
                                        DTDaoQi = DTRestart.ToString();
                                    }
                                    // This update has no WHERE clause, so it rewrites every par
                                    // row; par18 and par19 both get the current time.
                                    strSql = "update par set par17='" + EscapeSqlValue(DeviceCode) + "',par18='" + DTCur + "',par19='" + DTCur + "',par20='" + DTDaoQi + "'";
                                    ExecuteSql(strSql, DBType.ACCESS);
                                }
                            }
                            catch (Exception e)
                            {
                                // Unlike the outer catch, this returns the message without an
                                // "ERROR:" prefix.
                                return e.Message;
                            }
                        }
                        else//离线情况下
                        {
                            // dt still holds the local par result here, because only the online
                            // branch reassigns it, so this test repeats the earlier row check.
                            if (dt.Rows.Count > 0)
                            {

                                string DevID = dt.Rows[0]["DevID"].ToString();
                                string DTFirst = dt.Rows[0]["DTFirst"].ToString();
                                string DTLast = dt.Rows[0]["DTLast"].ToString();
                                string DTDaoQiBD = dt.Rows[0]["DTDaoQi"].ToString();
                                // Whenever the argument differs from the stored expiry, the
                                // argument wins, so an empty DTDaoQi makes this path report no
                                // limit.
                                if (DTDaoQiBD != DTDaoQi) DTDaoQiBD = DTDaoQi;
                                string DTCur = DateTime.Now.ToString();
                                // Measures the days from the last recorded check (DTLast) to the
                                // local clock. A negative value means the clock now reads earlier
                                // than that check, and the method returns ERROR:L2001 with DTLast
                                // appended.
                                double TimeSpan = DateDiffToTime(Convert.ToDateTime(DTCur), Convert.ToDateTime(DTLast), T_Type.T_Day);
                                if (TimeSpan < 0)
                                {
                                    return "ERROR:L2001" + DTLast;
                                }
                                else
                                {
                                    if (DTDaoQiBD == "")///无限期账户
                                    {
                                        RetBD = "SUC:OK";
                                    }
                                    else
                                    {
                                        double timespan = DateDiffToTime(Convert.ToDateTime(DTDaoQiBD), Convert.ToDateTime(DTCur), T_Type.T_Day);
                                        if (timespan <= 0)
                                        {
                                            return "ERROR:L1006";
                                        }
                                        else
                                        {
                                            // Saving the current time as par19 makes it the DTLast
                                            // reference for the next offline check.
                                            strSql = "update par set par19='" + DTCur + "',par20='" + DTDaoQiBD + "' where par17='" + EscapeSqlValue(DeviceCode) + "'";
                                            ExecuteSql(strSql, DBType.ACCESS);
                                            RetBD = "SUC:" + Convert.ToInt32(timespan);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {

                        // Registration path: first ask the server whether it already knows this
                        // device, so an existing server row is not inserted twice.
                        IsExit = ExecuteSqlReturnBool("select DevID from BD_DevID where  DevID='" + EscapeSqlValue(DeviceCode) + "'", DBType.SqlServer);
                        // For example, with LimDays = 30, DTDaoQi becomes DTCur plus 30 days, the
                        // check below gives 30, and the result is "SUC:30".
                        string DTCur = RetDT(DBType.SqlServer);
                        if (LimDays > 0)//注册时按天计算
                        {
                            DateTime DTRestart = Convert.ToDateTime(DTCur);
                            DTRestart = DTRestart.AddDays(LimDays);
                            DTDaoQi = DTRestart.ToString();
                        }

                        if (!IsExit)///电脑序列号表中不存在
                        {
                            strSql = "INSERT INTO BD_DevID(SBType,DevID,CompanyName,DTDaoQi) VALUES('PC','" + EscapeSqlValue(DeviceCode) + "','" + EscapeSqlValue(BDCompanyName) + "','" + DTDaoQi + "')";
                            ExecuteSql(strSql, DBType.SqlServer);
                        }

                        // Like the earlier par update, this has no WHERE clause and stores the
                        // device code with DTCur as both par18 and par19.
                        strSql = "update par set par17='" + EscapeSqlValue(DeviceCode) + "',par18='" + DTCur + "',par19='" + DTCur + "',par20='" + DTDaoQi + "'";
                        ExecuteSql(strSql, DBType.ACCESS);
                        if (DTDaoQi != "")
                        {
                            double timespan = DateDiffToTime(Convert.ToDateTime(DTDaoQi), Convert.ToDateTime(DTCur), T_Type.T_Day);
                            if (timespan <= 0)
                            {
                                RetBD = "ERROR:L1006";
                            }
                            else
                                RetBD = "SUC:" + Convert.ToInt32(timespan);
                        }
                        else
                        {
                            RetBD = "SUC:OK";
                        }

                    }
                    return RetBD;
                }
                else
                {
                    return "ERROR:S1003";
                }
            }
            catch (Exception e)
            {
                // Catches everything not handled earlier, including date-parse errors from
                // Convert.ToDateTime, failures of the ping and database errors.
                return "ERROR:S1004" + e.Message;
            }
        }

        // SQL文本值中的单引号转义
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote, so ab'c becomes ab''c; null is returned unchanged and
            // adds nothing when concatenated.
            if (value == null)
                return value;
            return value.Replace("'", "''");
        }
        #endregion


        #endregion



        #region 文件操作
        //文本文件存储

        public static void SaveToTxtDLL(string FilePath, string Data, bool FuGaiFlag)
        {

            // FuGaiFlag true overwrites the file and false appends to it, since the constructor's
            // second argument means append. The file is created if absent, and WriteLine adds a
            // line break after Data.
            StreamWriter W = new StreamWriter(FilePath, !FuGaiFlag, System.Text.Encoding.UTF8);/////false表示覆盖,true表示追加
            W.WriteLine(Data);
            W.Close();
        }

        #endregion

        #region 修改服务器本地的注册表

        /// <summary>
        /// Writes three values under HKEY_CLASSES_ROOT. The extension key's default value names
        /// progId, the progId key holds the description, and shell\open\command holds the quoted
        /// application path followed by "%1". The extension is used as given, so it needs its
        /// leading dot. Without enough rights CreateSubKey throws, and the error is shown in a
        /// message box instead of being rethrown.
        /// </summary>
        public static void RegisterFileAssociation(string extension, string progId, string description, string applicationPath)
        {
            try
            {
                // 创建或打开文件关联
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(extension))
                {
                    key.SetValue("", progId);
                }

                // 创建或打开程序的注册表项
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId))
                {
                    key.SetValue("", description);

                    // 创建或打开 shell 命令项
                    using (RegistryKey shellKey = key.CreateSubKey("shell"))
                    {
                        using (RegistryKey openKey = shellKey.CreateSubKey("open"))
                        {
                            using (RegistryKey commandKey = openKey.CreateSubKey("command"))
                            {
                                commandKey.SetValue("", string.Format("\"{0}\" \"%1\"", applicationPath));
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("注册文件关联时出现错误: " + ex.Message);
            }
        }

        #endregion

        #region 获取图片文件大小
        ///获取图片大小///
        public static long GetImageFileSize(string filePath)
        {
            // Returns the size in bytes, or -1 after a message box when the file is missing or its
            // extension is not listed. The extension match ignores case, so ".PNG" passes. Only
            // the name is checked, not the file content.
            string[] AlFileType = { ".jpg", ".jpeg", ".png", ".ico",".bmp",".gif" };
            string extension;
            if (!File.Exists(filePath))
            {
                MessageBox.Show("错误: 文件 '" + filePath + "' 不存在");
                return -1;
            }
            extension = Path.GetExtension(filePath);
            if (Array.Exists(AlFileType, ext => ext.Equals(extension, StringComparison.OrdinalIgnoreCase)))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                return fileInfo.Length;
            }
            else {
                MessageBox.Show("错误: 不支持的文件类型:" + extension);
                return -1;
            }
        }
        ///转换图片大小///
        public static string FormatFileSize(long bytes)
        {
            // 定义常量
            string[] sizeSuffixes = { "B", "KB", "MB", "GB" };
            // Divides by 1024 until the value is below 1024 or the unit reaches GB. For example,
            // 1536 gives "1.5 KB", 1023 gives "1023 B", and 5 TB shows as "5120 GB". Negative
            // input stays in B.
            int order = 0;
            double size = bytes;

            // 逐步除以1024，找到适当的单位
            while (size >= 1024 && order < sizeSuffixes.Length - 1)
            {
                order++;
                size /= 1024;
            }

            // 返回格式化后的字符串
            return string.Format("{0:0.##} {1}", size, sizeSuffixes[order]);
        }



        ///获取图片分辨率///
        public static string GetImageResolution(string filePath, int maxWidth, int maxHeight)
        {
            // Returns "" when the image fits within both limits, and otherwise returns a message
            // describing the problem. Image.FromFile throws for unreadable or non-image files, and
            // the exception reaches the caller because there is only a finally block.
            if (!File.Exists(filePath))
                return "文件(" + filePath + ")不存在";

            if (maxWidth <= 0)
                return "最大宽度必须大于0";

            if (maxHeight <= 0)
                return "最大高度必须大于0";

            Image image = null;
            try
            {
                image = Image.FromFile(filePath);

                if (image.Width > maxWidth || image.Height > maxHeight)
                {
                    string message = string.Format("图像尺寸超过限制! 当前尺寸: {0}x{1}, 最大允许尺寸: {2}x{3}", image.Width, image.Height, maxWidth, maxHeight);
                    return message;
                }
            }
            finally
            {
                // Image.FromFile keeps the file locked until the image is disposed, so this
                // release also frees the file.
                if (image != null)
                    image.Dispose();
            }
            return "";
        }



        #endregion

        #region  ///十六进制字符串转字节数组///

        public static byte[] RetByt(String str)
        {
            // Splits on spaces only and parses each token as hex. For example, "0A 1B FF" gives
            // {0x0A, 0x1B, 0xFF}. RemoveEmptyEntries already drops empty tokens, so the check
            // below never fails. A token above FF throws OverflowException, and a non-hex token
            // throws FormatException.
            string[] my_Arr_In = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] my_Byte = new byte[my_Arr_In.Length];

            for (int i = 0; i < my_Byte.Length; i++)
            { if (my_Arr_In[i] != "")
                { 
                int intNO = Convert.ToInt32(my_Arr_In[i], 16);
                my_Byte[i] = Convert.ToByte(intNO);
                }
            }
            return my_Byte;

        }
            #endregion
        #region  ///转换天平称量的数据///
        public static string ConvertScaleData(byte[] byteData)
        {
            // Null or fewer than 7 bytes yields "0.0"; bytes after the seventh are ignored.
            if (byteData == null || byteData.Length < 7)
            {  
                return "0.0"; }

            // 将7个字节转换为字符串
            string dataString = Encoding.ASCII.GetString(byteData, 0, 7);

            // 反转字符顺序
            string reversedData = ReverseString(dataString);

            // For example, the bytes of "0.5210=" read as that text, reverse to "=0125.0" and
            // become "0125.0" once "=" is removed. Non-ASCII bytes decode as '?'.
            return reversedData.Replace("=", "");
        }

        // 辅助方法：反转字符串
        private static string ReverseString(string input)
        {
            // Returns null or "" unchanged; the reversal works per char, which is enough for the
            // ASCII text ConvertScaleData passes in.
            if (string.IsNullOrEmpty(input))
                return input;

            char[] charArray = input.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        #endregion //  ///转换天平称量的数据///
    }
}
