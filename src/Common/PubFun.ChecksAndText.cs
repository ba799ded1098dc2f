/*
 * Holds input checks, text formatting and date-code helpers used when producing label text. The
 * Is* checks use TryParse or anchored regular expressions. IsDatTim also accepts a custom date
 * format if the current time can be written with it and read back with it. RetStrDT chooses how to
 * write a date object from DateFormatList. For custom and day-offset formats it reads DateZDY or
 * Target_List through GetDataPar, and the custom branch joins the year, month and day codes that
 * RetZDYCode finds in comma-separated tables. The other helpers pad serial numbers in other bases,
 * space out characters, wait while the UI keeps running, and fill font and colour lists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Common
{
    public partial class PubFun
    {
        #region 数据检查
        /// <summary>
        /// 是否为单精度数（与随后的Convert.ToSingle同一区域格式）
        /// </summary>
        public static bool IsFloat(string str)
        {
            float f;
            return float.TryParse(str, out f);
        }

        /// <summary>
        /// 是否为双精度数（与随后的Convert.ToDouble同一区域格式）
        /// </summary>
        public static bool IsDouble(string str)
        {
            double d;
            return double.TryParse(str, out d);
        }

        /// <summary>
        /// 是否全为数字0-9（空串为否）
        /// </summary>
        public static bool IsZNum(string str)
        {
            // The null test comes first because Regex.IsMatch throws on a null input; the +
            // quantifier makes the empty string fail.
            return str != null && Regex.IsMatch(str, "^[0-9]+$");
        }

        /// <summary>
        /// 是否全为数字和英文字母（空串为否）
        /// </summary>
        public static bool IsNum_A_(string str)
        {
            return str != null && Regex.IsMatch(str, "^[0-9A-Za-z]+$");
        }

        /// <summary>
        /// 是否全为ASCII字符（空串为否）
        /// </summary>
        public static bool IsASCII(string str)
        {
            return str != null && Regex.IsMatch(str, "^[\\x00-\\x7F]+$");
        }

        /// <summary>
        /// 是否为日期，或为日期时间格式串：如"yyyy-MM-dd"，按它写出的当前时间能按它读回。
        /// "UUID"、"001-366"、"自定义"、"yyyywk"这类写不出日期的串为否。
        /// </summary>
        public static bool IsDatTim(string str)
        {
            if (string.IsNullOrEmpty(str)) return false;
            DateTime dt;
            // Text that already reads as a date or time succeeds here, and only other strings go
            // on to the format test.
            if (DateTime.TryParse(str, out dt)) return true;
            // 格式串中的英文字母都须是日期时间格式符，引号内为原样文字
            string plain = Regex.Replace(str, "'[^']*'|\"[^\"]*\"|\\\\.", "");
            // Character-class subtraction: any ASCII letter other than d f F g h H K m M s t y z
            // rejects the string, so "UUID" fails on U and "yyyywk" fails on w.
            if (Regex.IsMatch(plain, "[A-Za-z-[dfFghHKmMstyz]]"))
                return false;
            try
            {
                string text = DateTime.Now.ToString(str, DateTimeFormatInfo.InvariantInfo);
                // A string with no active specifier, such as "001-366" or "自定义", writes itself
                // back unchanged, so equality means it formats no date.
                if (text == str) return false;
                // InvariantInfo is used for both writing and reading, so the current culture
                // affects neither step.
                return DateTime.TryParseExact(text, str, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dt);
            }
            catch (FormatException)
            {
                // ToString throws FormatException for malformed patterns, for example a lone quote
                // after yyyy, and that counts as not a date format.
                return false;
            }
        }
        #endregion

        #region 文本与日期
        /// <summary>
        /// 一年中的第几周（周一为一周之首，1月1日所在周为第1周），两位数字，如"05"
        /// </summary>
        public static string WeekOfYear(DateTime dt)
        {
            // With FirstDay, week 1 is the week holding January 1 even if it has only one day, so
            // late-December dates can go past week 52; this is not ISO week numbering.
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(dt, CalendarWeekRule.FirstDay, DayOfWeek.Monday).ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// 字符之间插入n个空格，如("AB12",1)得"A B 1 2"
        /// </summary>
        public static string RetTextBlankSpace(string text, int n)
        {
            // n of zero or less, and text of zero or one character, return text unchanged; text
            // must not be null because Length is read.
            if (n <= 0 || text.Length < 2) return text;
            StringBuilder sb = new StringBuilder();
            string blank = new string(' ', n);
            for (int i = 0; i < text.Length; i++)
            {
                if (i > 0) sb.Append(blank);
                sb.Append(text[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 把序列值写成指定进制，左补0到width位。jinzhi为0或10时为十进制；
        /// 2-36进制用数字0-9和大写字母A-Z，如(255,16,4)得"00FF"
        /// </summary>
        public static string RetSerJinZhi(int value, int jinzhi, int width)
        {
            // Bases outside 2 to 36, including 0, fall back to plain decimal, as does base 10, all
            // with the same zero padding.
            if (jinzhi < 2 || jinzhi > 36 || jinzhi == 10)
                return value.ToString().PadLeft(width, '0');
            const string digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string str = "";
            // Taking the absolute value as long keeps int.MinValue from overflowing; -2147483648
            // in base 16 gives "-80000000".
            long v = Math.Abs((long)value);
            do
            {
                // Digits are built right to left. For (255,16,4), 255%16=15 adds "F" and leaves
                // v=15, then 15%16=15 adds a second "F" and leaves v=0; padding then gives "00FF".
                str = digits[(int)(v % jinzhi)] + str;
                v /= jinzhi;
            } while (v > 0);
            if (value < 0) str = "-" + str;
            return str.PadLeft(width, '0');
        }

        // 自定义日期的年、月、日定义串（DateZDYMod.ZDY_YMD，DateZDY.Year_ZDY/Mon_ZDY/Day_ZDY，
        // 编辑于tbZDY_Year等）：逗号分隔的代码表，每项为"数值=代码"，或只写"代码"表示上一项数值加1；
        // 首项无数值时从1起。如月"1,2,3,4,5,6,7,8,9,A,B,C"，日"1,2,...,9,A,...,V"，
        // 年"2024=A,B,C"（2024为A，2025为B，2026为C）。当前的年、月、日不在表中时为空串。
        static string RetZDYCode(string definition, int value)
        {
            if (string.IsNullOrEmpty(definition)) return "";
            // Both the ASCII comma and the full-width comma separate items.
            string[] items = definition.Split(new char[] { ',', '，' });
            // key holds the previous item's value; starting at 0 makes a first item without "="
            // stand for 1.
            int key = 0;
            for (int i = 0; i < items.Length; i++)
            {
                string code = items[i].Trim();
                int eq = code.IndexOf('=');
                int k;
                // eq > 0 needs text before "="; an item such as "=A", or one with a non-numeric
                // prefix, is kept whole as the code and only increments key.
                if (eq > 0 && int.TryParse(code.Substring(0, eq).Trim(), out k))
                {
                    key = k;
                    code = code.Substring(eq + 1).Trim();
                }
                else key++;
                // Trace of "2024=A,B,C" for 2025: A sets key to 2024, B increments it to 2025 and
                // matches, so "B" is returned; if values repeat, the first match wins.
                if (key == value) return code;
            }
            return "";
        }

        /// <summary>
        /// 按年定义串返回今年的代码
        /// </summary>
        public static string RetYear(string definition)
        {
            return RetZDYCode(definition, DateTime.Now.Year);
        }

        /// <summary>
        /// 按月定义串返回本月的代码
        /// </summary>
        public static string RetMon(string definition)
        {
            return RetZDYCode(definition, DateTime.Now.Month);
        }

        /// <summary>
        /// 按日定义串返回今天的代码
        /// </summary>
        public static string RetDay(string definition)
        {
            return RetZDYCode(definition, DateTime.Now.Day);
        }

        /// <summary>
        /// 含"自定义"字样的日期格式：去掉该字样后按余下的格式写出日期
        /// </summary>
        /// <param name="format">日期格式，如"自定义yyMM"</param>
        /// <param name="date">日期文本，空串为当前时间</param>
        public static string RetYMD(string format, string date)
        {
            // Convert.ToDateTime parses with the current culture and throws on text that is not a
            // date; an empty date means now.
            DateTime dt = date == "" ? DateTime.Now : Convert.ToDateTime(date);
            string fmt = format.Replace("自定义", "");
            // A format that was only the word 自定义 leaves nothing, so an empty string is returned
            // instead of ToString("") output in the general format.
            if (fmt == "") return "";
            return dt.ToString(fmt);
        }

        /// <summary>
        /// 日期对象的文本：格式为DateFormatList[formatIndex]，Target_List中该行的ExcelColunmIndex为日期偏移天数；
        /// 与TextLabelSetting.cb5_DateFormat_SelectedIndexChanged的算法相同
        /// </summary>
        /// <param name="formatIndex">格式序号（Target_List.DTType_SerLen）</param>
        /// <param name="targetListId">Target_List.ID</param>
        public static string RetStrDT(int formatIndex, int targetListId)
        {
            // formatIndex must be a valid index into DateFormatList or this throws; the special
            // names below are matched exactly before the general case.
            string DateF = DateFormatList[formatIndex];
            string Date2 = "";
            if (DateF == "001-366")
            {
                Date2 = DateTime.Now.DayOfYear.ToString().PadLeft(3, '0');
            }
            else if (DateF == "自定义")
            {
                // If no DateZDY row exists for the target, the result stays empty; any of the
                // three parts can also be empty when the current value is not in its table.
                DataTable dt = GetDataPar("select Year_ZDY,Mon_ZDY,Day_ZDY from DateZDY where TarListID=@p0", CurDBType, targetListId);
                if (dt.Rows.Count > 0)
                {
                    Date2 = RetYear(dt.Rows[0]["Year_ZDY"].ToString()) + RetMon(dt.Rows[0]["Mon_ZDY"].ToString()) + RetDay(dt.Rows[0]["Day_ZDY"].ToString());
                }
            }
            else if (DateF == "UUID")
            {
                Date2 = Guid.NewGuid().ToString("D");
            }
            else if (DateF == "yyyywk")
            {
                Date2 = DateTime.Now.ToString("yyyy") + WeekOfYear(DateTime.Now);
            }
            else if (DateF == "yywk")
            {
                Date2 = DateTime.Now.ToString("yy") + WeekOfYear(DateTime.Now);
            }
            else if (!DateF.Contains("自定义"))
            {
                int AddCount = 0;
                DataTable dt = GetDataPar("select ExcelColunmIndex from Target_List where ID=@p0", CurDBType, targetListId);
                // ExcelColunmIndex is read as a day offset, so 30 gives a date 30 days after
                // today; a missing row or a NULL value keeps the offset at 0.
                if (dt.Rows.Count > 0 && dt.Rows[0]["ExcelColunmIndex"] != DBNull.Value)
                    AddCount = Convert.ToInt32(dt.Rows[0]["ExcelColunmIndex"]);
                Date2 = DateTime.Now.AddDays(AddCount).ToString(DateF);
            }
            else
                Date2 = RetYMD(DateF, "");
            return Date2;
        }

        /// <summary>
        /// 等待ms毫秒，其间界面照常响应
        /// </summary>
        public static void Delay(int ms)
        {
            // The do-while pumps messages at least once even for ms of zero or less, and queued UI
            // events such as clicks can run during the wait.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
            } while (DateTime.Now < end);
        }

        /// <summary>
        /// 模板中的坐标转为点；模板与设计器同用打印单位（1/100英寸），不换算
        /// </summary>
        public static Point Getpoint(string x, string y)
        {
            // Convert.ToSingle uses the current culture and the int cast truncates toward zero, so
            // "12.7" gives 12 and "-3.5" gives -3.
            return new Point((int)Convert.ToSingle(x), (int)Convert.ToSingle(y));
        }

        /// <summary>
        /// 装入已安装的字体名和已知颜色名（调用方以其Text建Font、Color.FromName）
        /// </summary>
        public static void loadAllFont_Color(ComboBox fonts, ComboBox colours)
        {
            fonts.Items.Clear();
            using (InstalledFontCollection ifc = new InstalledFontCollection())
            {
                foreach (FontFamily ff in ifc.Families)
                {
                    // Contains skips family names already added, so each name appears once.
                    if (!fonts.Items.Contains(ff.Name)) fonts.Items.Add(ff.Name);
                }
            }
            colours.Items.Clear();
            foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
            {
                Color c = Color.FromKnownColor(kc);
                // System colours such as Control or WindowText are left out, so only fixed named
                // colours remain.
                if (!c.IsSystemColor) colours.Items.Add(c.Name);
            }
        }
        #endregion
    }
}
