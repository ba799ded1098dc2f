/*
 * Draws one page of labels for a PrintPage event, using a layout text read from ModInf and static
 * fields of PubFun that carry over from one page to the next. The layout is split into item lines,
 * and each line into fields. For every row and column of labels on the page, items of kind text,
 * barcode, rec, line and image are drawn; text and barcode values come from title data, column
 * lists or GetText. A second pass draws the text items flagged in field 17 with data from
 * GetPriTextData or RetPriData2. The collected values are then saved through SaveDataToMDB unless
 * the job is a reprint, serial counters in Target_List may be advanced, and the page counters move
 * on; HasMorePages is cleared when the job ends.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using MyControls;
using System.Drawing.Drawing2D;
using System.Management;
using System.Drawing.Printing;
using System.Drawing;
using System.Security;

using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.Util;
using MySql.Data.MySqlClient;
using System.IO;
using System.Text.RegularExpressions;

namespace Common
{
    public partial class PubFun
    {
        #region 标签打印
        /// <summary>
        /// 打印函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Starting true makes the printing loop ask for another page. It is cleared when a
            // unique value repeats, when a new save ends a CusType 1 job, when the level count is
            // reached, when ExitPriFlag is set, or when PrintIndex reaches PriCount.
            e.HasMorePages = true;
            // AL_TarName is replaced with an empty list at the start of every page.
            AL_TarName = new ArrayList();
            string TextData;
            // ColCnt is the number of labels across the page. It sets how many times items are
            // repeated horizontally, and it is passed to GetText and RetColumnsListData.
            int ColCnt = LabColCnt;
            string[] LabelLines = null;
            // Without CusType 1 the query has no filter, so the layout comes from whichever ModInf
            // row is returned first.
            string sqlString = "select LabInf,ID from ModInf";
            if (CusType == 1)
            {
                // For CusType 1 the layout is looked up by ModName. Single quotes are doubled so
                // the name stays inside one SQL string literal.
                sqlString = "select LabInf,ID from ModInf where ModName='" + (ModName ?? "").Replace("'", "''") + "'";
                if (StrSaveDataList != null)
                {
                    // The slots of StrSaveDataList are blanked so that values saved for the
                    // previous page do not carry over to this one.
                    for (int i = 0; i < StrSaveDataList.Length; i++)
                    {
                        StrSaveDataList[i] = "";
                    }
                }
            }

            // When no row is found, lingge stays empty, LabParFG and ModID keep their earlier
            // values, and the split below works on an empty layout.
            DataTable dt1 = GetData(sqlString, PubFun.CurDBType);
            string lingge = "";
            if (dt1.Rows.Count > 0)
            {
                lingge = dt1.Rows[0]["LabInf"].ToString();
                // Layouts that contain the newer field separator LabParFGNow are split with it;
                // all others use LabParFGPre. LabParFG records which separator applies to this
                // layout.
                if (lingge.Contains(LabParFGNow)) LabParFG = LabParFGNow;
                else LabParFG = LabParFGPre;
                // ModID is kept for the image lookup further down, which filters Target rows by it
                // whenever CusType is not 0.
                if (CusType != 0) ModID = Convert.ToInt32(dt1.Rows[0]["ID"]);
            }

            // StrFenGe is used as a case-insensitive regular expression to cut the layout into
            // item lines, which RetPriLabInf then shapes. The result is also kept in PriLines, and
            // PriLabInitFlag is set.
            LabelLines = RetPriLabInf(System.Text.RegularExpressions.Regex.Split(lingge, StrFenGe, RegexOptions.IgnoreCase));
            PriLines = LabelLines;
            PriLabInitFlag = true;
            int RowCnt = 1;
            // Only LabType 1 prints several rows of labels on a page; otherwise each page holds a
            // single row.
            if (LabType == 1) RowCnt = LabRowCnt;
            for (int i = 0; i < RowCnt; i++)
            {
                int PriTarNum = 0;
                if (CusType == 0 || CusType == 2)
                {
                    // PriTarNum is the job-wide index of the first label in row i. For example,
                    // PrintIndex 2, LabRowCnt 3, LabColCnt 4 and i 1 give 2*3*4 + 4*1 = 28. For
                    // CusType 1 it stays 0.
                    PriTarNum = (PrintIndex * LabRowCnt * LabColCnt) + (LabColCnt * i);
                    // Once that index reaches PriLabNum, the requested number of labels has been
                    // printed, so the remaining rows of the page are left blank.
                    if (PriLabNum <= PriTarNum) break;
                }

                for (int j = 0; j < LabelLines.Length; j++)
                {
                    string[] LabelContent = null;
                    // Item lines are split with the same rule as the layout: a plain string split
                    // on LabParFGNow, or a case-insensitive regex split on LabParFGPre.
                    if (LabelLines[j].Contains(LabParFGNow))
                    {
                        LabelContent = LabelLines[j].Split(new string[] { LabParFGNow }, StringSplitOptions.None);
                    }
                    else LabelContent = System.Text.RegularExpressions.Regex.Split(LabelLines[j], LabParFGPre, RegexOptions.IgnoreCase);
                    // A text item is printed when it has exactly 15 fields, or when field 15 is
                    // "1". Items whose name (field 2) contains "barcode" are skipped here. Field 3
                    // is the source kind, 5 the default text, 6 and 7 the position, 8 and 9 the
                    // font name and size, and 14 the style.
                    if (LabelContent[0] == "text" && (LabelContent.Length == 15 || (LabelContent.Length >= 16 && LabelContent[15] == "1")) && !(LabelContent[2].Contains("barcode")))
                    {
                        String PriTarName = LabelContent[2];
                        // When CtrlData is set, it replaces the value of the single item whose
                        // name equals CtrlSoureName, and all value lookups are bypassed.
                        if (CtrlData != "" && PriTarName == CtrlSoureName)
                        {
                            TextData = CtrlData;
                        }
                        else
                        {
                            // The default text from field 5 stays as the value unless a lookup
                            // below replaces it.
                            TextData = LabelContent[5];

                            String strTarTitle = "";
                            // The title key is taken from field 18, but only when the line has at
                            // least 19 fields; otherwise it is empty.
                            if (!(LabelContent.Length < 19))
                            {
                                strTarTitle = LabelContent[18];
                            }
                            // Title data is used only when PriTarTitle has entries and this item
                            // has a title key. Otherwise the value comes from the column list or
                            // from GetText.
                            if (PriTarTitle != null && PriTarTitle.Length > 0 && strTarTitle != "")
                            {
                                if (LabelContent[3] != "Screen" || (LabelContent[3] == "Screen" && strTarTitle != ""))
                                {
                                    // A result of "null" means no title data exists for this item.
                                    // The value then falls back to the RetUpdFlag and GetText
                                    // path; any other result, including an empty one, becomes the
                                    // value.
                                    string strTitleData = GetPriTextData(PriTarName, strTarTitle);
                                    if (strTitleData == "null")
                                    {
                                        // RetUpdFlag decides, from the name, the source kind and
                                        // the current text, whether GetText should supply a new
                                        // value. An empty string from GetText keeps the default
                                        // text.
                                        if (RetUpdFlag(PriTarName, LabelContent[3], TextData))
                                        {
                                            String rephString = GetText(PriTarName, UpdSerFlag, ColCnt, TextData, PriTarNum);
                                            if (rephString != "") TextData = rephString;
                                        }
                                    }
                                    else TextData = strTitleData;
                                }
                            }
                            else
                            {
                                // A Screen item on a page with more than one column uses list
                                // mode. RetColumnsListData builds the text for the whole row,
                                // starting at label PriTarNum, and the StrFG split below then
                                // gives one piece per column.
                                if (LabelContent[3] == "Screen" && ColCnt > 1)
                                {
                                    //清单模式
                                    TextData = RetColumnsListData(ColCnt, TextData, PriTarNum);
                                }
                                else
                                {
                                    if (RetUpdFlag(PriTarName, LabelContent[3], TextData))
                                    {
                                        String rephString = GetText(PriTarName, UpdSerFlag, ColCnt, TextData, PriTarNum);
                                        if (rephString != "") TextData = rephString;
                                    }
                                }
                            }
                        }
                        // An empty value draws nothing, but the else branch at the end still
                        // passes it to SetSaveData.
                        if (TextData != null && TextData != "")
                        {
                            // Getpoint turns the position strings in fields 6 and 7 into the
                            // item's point on the first label.
                            Point point1 = Getpoint(LabelContent[6], LabelContent[7]);
                            string FontStyleName = LabelContent[14];
                            string FontName = LabelContent[8];
                            float FontSize = Convert.ToSingle(LabelContent[9]);
                            // The font starts as Regular. Field 14 can name one of six styles, and
                            // any other text leaves it Regular. Convert.ToSingle throws if field 9
                            // is not a number.
                            System.Drawing.Font f1 = new System.Drawing.Font(FontName, FontSize, FontStyle.Regular);
                            if (FontStyleName != "")
                            {
                                if (FontStyleName.Equals("Regular"))
                                {
                                    f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Regular);
                                }
                                else if (FontStyleName.Equals("Bold"))
                                {
                                    f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Bold);
                                }
                                else if (FontStyleName.Equals("Italic"))
                                {
                                    f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Italic);
                                }
                                else if (FontStyleName.Equals("Strikeout"))
                                {
                                    f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Strikeout);
                                }
                                else if (FontStyleName.Equals("Underline"))
                                {
                                    f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Underline);
                                }
                                else if (FontStyleName.Equals("Bold | Italic"))
                                {
                                    f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                                }

                            }

                            // StrFG is used as a case-insensitive regular expression to split the
                            // value into pieces, usually one per column. The loop below runs once
                            // for each piece.
                            string[] StrList = System.Text.RegularExpressions.Regex.Split(TextData, StrFG, RegexOptions.IgnoreCase);

                            //填充打印列横向
                            for (int k = 0; k < StrList.Length; k++)
                            {
                                // A piece replaces the value only when there are more columns than
                                // one and no more pieces than columns. For example, two pieces
                                // with ColCnt 3 are drawn in columns 0 and 1. With ColCnt 1, the
                                // whole value is drawn once per piece, moving one column each
                                // time.
                                if (StrList.Length <= ColCnt && ColCnt > 1)
                                {
                                    TextData = StrList[k];
                                }
                                // A value that contains this marker draws a filled black dot at
                                // point1 instead of text. A size after ';' is divided by 0.254 and
                                // used only if the result is between 0 and 500; otherwise the size
                                // is 8. Dots are not passed to SetSaveData.
                                if (TextData.Contains("画圆点"))
                                {
                                    string[] strCircle = TextData.Split(';');
                                    int w = 8;
                                    int h = w;
                                    if (strCircle.Length == 2)
                                    {
                                        if (IsFloat(strCircle[1]))
                                        {
                                            // For example, a size of 2.54 gives 2.54 / 0.254 = 10,
                                            // so the dot is 10 by 10 units.
                                            double widht = Convert.ToDouble(strCircle[1])/0.254;
                                            if (widht > 0 && widht < 500)
                                            {
                                                w = Convert.ToInt16(widht);
                                                h = w;
                                            }
                                        }
                                    }
                                    SolidBrush    forebrush = new SolidBrush(System.Drawing.Color.Black);
                                    e.Graphics.FillEllipse(forebrush, new Rectangle(point1.X, point1.Y, w, h));
                                   
                                }
                                else
                                {
                                    // The angle comes from field 16 when the line has at least 17
                                    // fields. A negative angle goes straight to the plain
                                    // DrawString at the end, with no rotation, scaling or
                                    // centring.
                                    float angle = 0;

                                    if (!(LabelContent.Length < 17))
                                    {
                                        angle = Convert.ToSingle(LabelContent[16]);

                                    }

                                   

                                    // Every angle of zero or more, and not only 0, 90, 180 and
                                    // 270, goes through the rotation, scale and centring code.
                                    if (angle >= 0)
                                    {
                                        float W = LabWid;
                                        float H = LabHei;
                                        // One label pitch in drawing units is (size + gap) /
                                        // XSToMM * 100. For example, with LabWid 50, LabJGX 2 and
                                        // XSToMM 10, each column adds 52 / 10 * 100 = 520 to x.
                                        float fXX = point1.X + k * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100);
                                        float fYY = point1.Y + i * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100);
                                        // sumX and sumY keep the column and row position, because
                                        // the centring below overwrites fXX and fYY with positions
                                        // relative to the label.
                                        float sumX = fXX;
                                        float sumY = fYY;
                                        bool PageCenterFlag = false;
                                        float NewLinePY = 0;
                                        // When field 24 is "True", the text is centred across the
                                        // label and wrapped onto several lines if it is too wide.
                                        if (!(LabelContent.Length < 25))
                                        {
                                            if (LabelContent[24] == "True") PageCenterFlag = true;
                                        }

                                        // A numeric field 25 other than "0" sets a fixed distance
                                        // between wrapped lines; otherwise the measured line
                                        // height is used.
                                        if (LabelContent.Length >= 26 && LabelContent[25] != "0")
                                        {
                                            if (IsFloat(LabelContent[25])) NewLinePY = Convert.ToSingle(LabelContent[25]);
                                        }
                                        if (!(LabelContent.Length < 29))
                                        {
                                            // A field flagged as unique stops the whole job if its
                                            // value was printed before (not on a reprint,
                                            // PriRepeatFlag, where it always was). The return comes before
                                            // SetSaveData, SaveDataToMDB and the counter updates,
                                            // so nothing from this page is stored.
                                            if (LabelContent[28] == "True" && !PriRepeatFlag) //打印过的唯一数据不能重复打印，或者部分数据无效
                                            {
                                                if(CFPD(PriTarName,TextData))
                                                {
                                                    e.HasMorePages = false;
                                                    PriYCFlag = true;
                                                    MessageBox.Show("数据【" + TextData + "】不能重复!");
                                                    return;

                                                }

                                            }

                                        }
                                        // scaleX is taken from field 29 when the line has at least
                                        // MaxExcRowNum fields. scaleY is taken from field
                                        // MaxExcRowNum when the line has at least 31 fields. Each
                                        // factor stays 1 if its field is not a number.
                                        float scaleX = 1;
                                        float scaleY = 1;
                                        if (!(LabelContent.Length < MaxExcRowNum))
                                        {
                                            if (IsFloat(LabelContent[29])) scaleX = Convert.ToSingle(LabelContent[29]);
                                        }
                                        if (!(LabelContent.Length < 31))
                                        {
                                            if (IsFloat(LabelContent[MaxExcRowNum])) scaleY = Convert.ToSingle(LabelContent[MaxExcRowNum]);
                                        }

                                        // The scale goes onto the Graphics before any rotation.
                                        // Draw positions are then divided by the scale. For
                                        // example, scaleX 2 and fXX 300 draw at 150, which the
                                        // scale maps back to 300 when the angle is 0.
                                        if (scaleX != 1 || scaleY != 1)
                                        {
                                            e.Graphics.ScaleTransform(scaleX, scaleY);
                                        }

                                        // PageLX and PageUPY come from fields 26 and 27 and are
                                        // reduced from the usable width. A non-zero PageLX also
                                        // replaces the centred position as a fixed start. "0" or a
                                        // non-number leaves them at 0.
                                        if (PageCenterFlag)
                                        {
                                            float PageLX = 0;
                                            float PageUPY = 0;
                                            if (!(LabelContent.Length < 27))
                                            {
                                                if (LabelContent[26] != "0" && IsFloat(LabelContent[26]))
                                                {
                                                    PageLX = Convert.ToSingle(LabelContent[26]);
                                                }

                                            }
                                            if (!(LabelContent.Length < 28))
                                            {
                                                if (LabelContent[27] != "0" && IsFloat(LabelContent[27]))
                                                {
                                                    PageUPY = Convert.ToSingle(LabelContent[27]);
                                                }

                                            }
                                            // W0 and H0 are the label size in drawing units. For
                                            // example, with W 40 and XSToMM 10, W0 is 400; with
                                            // margins of 20 and 20, WTWidth is then 360.
                                            float W0 = W / Convert.ToSingle(XSToMM) * 100;
                                            float H0 = H / Convert.ToSingle(XSToMM) * 100;
                                            float WTWidth = 0;
                                            // At 0 and 180 degrees the text runs across the label
                                            // width; at 90 and 270 it runs along the label height.
                                            // Any other angle leaves WTWidth at 0, so the text is
                                            // never treated as fitting on one line.
                                            if (angle == 0 || angle == 180)
                                            {
                                                WTWidth = W0 - PageLX - PageUPY;
                                            }
                                            else if (angle == 90 || angle == 270)
                                            {
                                                WTWidth = H0 - PageLX - PageUPY;
                                            }

                                            //打印字体不换行
                                            String tempdata = TextData;
                                            SizeF size = e.Graphics.MeasureString(tempdata, f1);
                                            // Text narrower than WTWidth is drawn on a single
                                            // centred line. For example, WTWidth 360 and a text
                                            // width of 100 give a start of (360 - 100) / 2 = 130
                                            // at 0 degrees.
                                            if (size.Width < WTWidth)
                                            {
                                                if (angle == 0)
                                                {
                                                    if (PageLX != 0) fXX = PageLX;
                                                    else fXX = (WTWidth - size.Width) / 2;
                                                }
                                                else if (angle == 180)
                                                {
                                                    // At 180 degrees the text runs backwards from its
                                                    // start point, so the start mirrors to 360 - 130 =
                                                    // 230. The text then covers 130 to 230, just as it
                                                    // does at 0 degrees. The same rule applies along y
                                                    // at 270 degrees.
                                                    if ( PageLX != 0)fXX = PageLX; 
                                                    else  fXX = WTWidth - (WTWidth - size.Width) / 2;
                                                }
                                                else if (angle == 90)
                                                {
                                                    if (PageLX != 0) fYY = PageLX;
                                                    else fYY = (WTWidth - size.Width) / 2;
                                                }
                                                else if (angle == 270)
                                                {
                                                    if (PageLX != 0) fYY = PageLX;
                                                    else fYY = WTWidth - (WTWidth - size.Width) / 2;
                                                }
                                                // The centring is within the label; its column (or,
                                                // at 90 and 270 degrees, its row) moves it on.
                                                if (angle == 0 || angle == 180) fXX += sumX - point1.X;
                                                else if (angle == 90 || angle == 270) fYY += sumY - point1.Y;
                                                // The Graphics is rotated about the text's own start
                                                // point: move there, rotate, then move back, so the
                                                // start stays where it was placed.
                                                e.Graphics.TranslateTransform((int)fXX, (int)fYY);
                                                e.Graphics.RotateTransform(angle);
                                                e.Graphics.TranslateTransform(-(int)fXX, -(int)fYY);
                                                if (scaleX != 1 || scaleY != 1)
                                                {
                                                    // The start is divided by the scale factors so that
                                                    // the scale set earlier brings it back to fXX and
                                                    // fYY.
                                                    e.Graphics.DrawString(TextData, f1, Brushes.Black, (int)((1f / scaleX) * fXX), (int)((1f / scaleY) * fYY));
                                                }
                                                else e.Graphics.DrawString(TextData, f1, Brushes.Black, (int)fXX, (int)fYY);
                                                // ResetTransform clears both the rotation and the
                                                // scale, so the next item starts from an
                                                // untransformed Graphics.
                                                e.Graphics.ResetTransform();
                                            }
                                            else
                                            {
                                                //打印字体换行
                                                int ssum = 0;
                                                int idCount = 1;
                                                int idd = 0;
                                                // The wrap loop grows a substring one character at a
                                                // time until it reaches WTWidth. It then draws the
                                                // characters before the overflow as one line and
                                                // starts again from there. The last part is drawn
                                                // when m passes the end of the text, so m runs one
                                                // past it.
                                                for (int m = ssum; m <= TextData.Length + 1; m++)
                                                {
                                                    // For example, take five characters where three are
                                                    // too wide. At m 2, the first line draws two
                                                    // characters and ssum becomes 2. At m 5, the second
                                                    // line draws two more and ssum becomes 4. At m 6,
                                                    // past the end, Substring(4) draws the last
                                                    // character, giving three lines.
                                                    if (ssum + idCount > TextData.Length)
                                                    {
                                                        break;
                                                    }
                                                    tempdata = TextData.Substring(ssum, idCount);
                                                    size = e.Graphics.MeasureString(tempdata, f1);
                                                    if (size.Width < WTWidth)
                                                    {
                                                        idCount = idCount + 1;
                                                    }
                                                    else
                                                    {
                                                        tempdata = TextData.Substring(ssum, idCount - 1);
                                                        size = e.Graphics.MeasureString(tempdata, f1);
                                                        // At the first break, m equals the number of
                                                        // characters taken, so ssum is set from m. Later
                                                        // breaks add the idCount - 1 characters that fitted
                                                        // to ssum.
                                                        if (ssum > 0) ssum = ssum + idCount - 1;
                                                        else ssum = m;
                                                        idCount = 1;
                                                    }

                                                    // A line is drawn just after a break (idCount back
                                                    // to 1) or once m has reached the end of the text.
                                                    if (idCount == 1 || m >= TextData.Length)
                                                    {
                                                        // The remainder from ssum becomes the last line when
                                                        // m has passed the end, or when m is exactly at the
                                                        // end with a line still growing. Setting ssum to m
                                                        // then makes the next pass leave the loop.
                                                        if (m > TextData.Length || (idCount > 1 && m == TextData.Length))
                                                        {
                                                            tempdata = TextData.Substring(ssum);
                                                            size = e.Graphics.MeasureString(tempdata, f1);
                                                            ssum = m;
                                                        }

                                                        // Each wrapped line is centred by its own measured
                                                        // width. Line idd goes idd line heights below sumY.
                                                        // For example, a height of 40 and idd 2 give sumY +
                                                        // 80 - 2.
                                                        if (angle == 0)
                                                        {
                                                            if (PageLX != 0) fXX = PageLX;
                                                            else fXX = (WTWidth - size.Width) / 2;
                                                            // Wrapped lines are spaced by the measured line
                                                            // height, or by NewLinePY when that is set. Each
                                                            // line is raised by 2 units.
                                                            if (NewLinePY == 0) fYY = sumY + idd * size.Height - 2;
                                                            else fYY = sumY + idd * NewLinePY - 2;
                                                        }
                                                        else if (angle == 180)
                                                        {
                                                            if (PageLX != 0) fXX = PageLX;
                                                            else fXX = WTWidth - (WTWidth - size.Width) / 2;
                                                            // At 180 degrees the x start mirrors, as in the
                                                            // single-line case, and lines still step down from
                                                            // sumY.
                                                            if (NewLinePY == 0) fYY = sumY + idd * size.Height - 2;
                                                            else fYY = sumY + idd * NewLinePY - 2;
                                                        }
                                                        else if (angle == 90)
                                                        {
                                                            if (PageLX != 0) fYY = PageLX;
                                                            else fYY = (WTWidth - size.Width) / 2;
                                                            // At 90 and 270 degrees the lines step along x from
                                                            // sumX, and the centring works along y.
                                                            if (NewLinePY == 0) fXX = sumX + idd * size.Height - 2;
                                                            else fXX = sumX + idd * NewLinePY - 2;
                                                        }
                                                        else if (angle == 270)
                                                        {
                                                            if (PageLX != 0) fYY = PageLX;
                                                            else fYY = WTWidth - (WTWidth - size.Width) / 2;
                                                            if (NewLinePY == 0) fXX = sumX + idd * size.Height - 2;
                                                            else fXX = sumX + idd * NewLinePY - 2;
                                                        }

                                                        if (angle == 0 || angle == 180) fXX += sumX - point1.X;
                                                        else if (angle == 90 || angle == 270) fYY += sumY - point1.Y;
                                                        // idd counts the lines drawn so far and sets the
                                                        // offset of the next line.
                                                        idd++;
                                                        // ResetTransform cleared the scale after the first
                                                        // line; each later line puts it back.
                                                        if (idd > 1 && (scaleX != 1 || scaleY != 1)) e.Graphics.ScaleTransform(scaleX, scaleY);
                                                        e.Graphics.TranslateTransform((int)fXX, (int)fYY);
                                                        e.Graphics.RotateTransform(angle);
                                                        e.Graphics.TranslateTransform(-(int)fXX, -(int)fYY);
                                                        if (scaleX != 1 || scaleY != 1)
                                                        {
                                                            e.Graphics.DrawString(tempdata, f1, Brushes.Black, (int)((1f / scaleX) * fXX), (int)((1f / scaleY) * fYY));
                                                        }
                                                        else e.Graphics.DrawString(tempdata, f1, Brushes.Black, (int)fXX, (int)fYY);

                                                        e.Graphics.ResetTransform();
                                                    }
                                                }

                                            }

                                        }
                                        else
                                        {
                                            // Without centring, the text is drawn at its column
                                            // and row position, rotated about that point, with the
                                            // scale handled as in the centred case.
                                            e.Graphics.TranslateTransform((int)fXX, (int)fYY);
                                            e.Graphics.RotateTransform(angle);
                                            e.Graphics.TranslateTransform(-(int)fXX, -(int)fYY);
                                            if (scaleX != 1 || scaleY != 1)
                                            {
                                                e.Graphics.DrawString(TextData, f1, Brushes.Black, (int)((1f / scaleX) * fXX), (int)((1f / scaleY) * fYY));
                                            }
                                            else e.Graphics.DrawString(TextData, f1, Brushes.Black, (int)fXX, (int)fYY);
                                            e.Graphics.ResetTransform();
                                        }
                                    }
                                    else e.Graphics.DrawString(TextData, f1, Brushes.Black, point1.X + ( k) * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100), point1.Y + (i) * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100));
                                    // Every piece that is drawn goes to SetSaveData, except on a
                                    // reprint. SaveDataToMDB stores the collected values once the
                                    // page is drawn.
                                    if (!PriRepeatFlag) SetSaveData(PriTarName, TextData);
                                }
                            } //填充打印列横向
                        }
                        else
                        {
                            // Empty values are still recorded, so the saved data has an entry for
                            // this item even though nothing was drawn.
                            if (!PriRepeatFlag) SetSaveData(PriTarName, TextData);
                        }
                    }
                    else if (LabelContent[0] == "barcode")
                    {
                        // Barcode fields: 1 is the name, 2 the source kind, 4 the type, 5 the text
                        // flag, 6 the data, 7 and 8 the position, and 9 and 10 the size. Later
                        // fields follow from 16 onwards. FieldShift moves every index from 7
                        // upwards.
                        int FieldShift = 0;
                        int BarFieldNum = 19;
                        // The base field count depends on the layout's form. It is MaxExcColNum
                        // when the last two fields are both "True" or "False"; it is 24 when the
                        // fifth and sixth fields from the end are; otherwise it is 19.
                        if ((LabelContent[LabelContent.Length - 1] == "False" || LabelContent[LabelContent.Length - 1] == "True") && (LabelContent[LabelContent.Length - 2] == "False" || LabelContent[LabelContent.Length - 2] == "True")) BarFieldNum = MaxExcColNum;
                        else if ((LabelContent[LabelContent.Length - 5] == "False" || LabelContent[LabelContent.Length - 5] == "True") && (LabelContent[LabelContent.Length - 6] == "False" || LabelContent[LabelContent.Length - 6] == "True")) BarFieldNum = 24;

                        // Extra fields are joined back with commas into field 6. FieldShift then
                        // holds how many extra fields shift every later index. For example, with a
                        // base of 19 and 21 fields, fields 6 to 8 are joined and later indexes
                        // move by 2.
                        if (LabelContent.Length > BarFieldNum)
                        {
                            FieldShift = LabelContent.Length- (BarFieldNum-1);
                            string strpei1 = "";
                            for (int ii = 0; ii < FieldShift; ii++)
                            {
                                strpei1 += LabelContent[6 + ii];
                                if( ii < FieldShift -1) strpei1 += ",";

                            }
                            LabelContent[6] = strpei1;
                            FieldShift--;
                        }
                        // Width and height come from fields 9 and 10 after the shift;
                        // Convert.ToInt32 throws if either is not a number. PriTarNum here is the
                        // index of the current row's first label.
                        int X1 = Convert.ToInt32(LabelContent[9 + FieldShift]);
                        int Y1 = Convert.ToInt32(LabelContent[10 + FieldShift]);
                        // Value lookup follows the text branch, except that the source kind is
                        // field 2 and the title key is field 17 plus the shift.
                        string PriTarName = LabelContent[1];
                        if (CtrlData != "" && PriTarName == CtrlSoureName)
                        {
                            TextData = CtrlData;
                        }
                        else
                        {
                            TextData = LabelContent[6];
                            String strTarTitle = "";
                            if (!(LabelContent.Length < 18))
                            {
                                // This guard checks the unshifted length (at least 18 fields),
                                // while the index read is 17 plus FieldShift.
                                strTarTitle = LabelContent[17 + FieldShift];
                            }
                            if (PriTarTitle != null && PriTarTitle.Length > 0 && strTarTitle != "")
                            {
                                if (LabelContent[2] != "Screen" || (LabelContent[2] == "Screen" && strTarTitle != ""))
                                {
                                    string strTitleData = "";
                                    if (strTarTitle != "")
                                    {
                                        strTitleData = GetPriTextData(PriTarName, strTarTitle);
                                    }
                                    // Unlike text items, an empty result also counts as missing
                                    // here. Because a title key is always present at this point,
                                    // missing title data empties the value, so no barcode is
                                    // drawn.
                                    if (strTitleData == "null" || strTitleData == "")
                                    {
                                        if (strTarTitle == "")
                                        {
                                            if (RetUpdFlag(PriTarName, LabelContent[2], TextData))
                                            {
                                                String rephString = GetText(PriTarName, UpdSerFlag, ColCnt, TextData, PriTarNum);
                                                if (rephString != "") TextData = rephString;
                                            }
                                        }
                                        else TextData = "";
                                    }
                                    else TextData = strTitleData;
                                }
                            }
                            else
                            {
                                if (LabelContent[2] == "Screen" && ColCnt > 1)
                                {
                                    TextData = RetColumnsListData(ColCnt, TextData, PriTarNum);
                                }
                                else
                                {
                                    if (RetUpdFlag(PriTarName, LabelContent[2], TextData))
                                    {
                                        String rephString = GetText(PriTarName, UpdSerFlag, ColCnt, TextData, PriTarNum);
                                        if (rephString != "") TextData = rephString;
                                    }
                                }
                            }
                        }
                        // An empty value draws nothing and, unlike a text item, is not passed to
                        // SetSaveData.
                        if (TextData != null && TextData != "")
                        {
                            Point point1 = Getpoint(LabelContent[7 + FieldShift], LabelContent[8 + FieldShift]);
                            PictureBox pictureBox1 = new PictureBox();
                            Single PriBily = 1;
                            if (!(LabelContent.Length < 17))
                            {
                                // PriBily is a size ratio from field 16 plus the shift, read when
                                // the line has at least 17 fields; 1 means no rescaling.
                                // Convert.ToSingle throws if it is not a number.
                                PriBily = Convert.ToSingle(LabelContent[16 + FieldShift]);
                            }
                            if (LabelContent.Length > 18 + FieldShift)
                            {
                                // A barcode flagged unique in field 18 plus the shift stops the
                                // job on a repeated value, just as text does. Nothing from the
                                // page is saved and the counters stay unchanged.
                                if (LabelContent[18 + FieldShift] == "True" && !PriRepeatFlag) //打印过的唯一数据不能重复打印，或者部分数据无效
                                {
                                    if (CFPD(PriTarName, TextData))
                                    {
                                        e.HasMorePages = false;
                                        PriYCFlag = true;
                                        MessageBox.Show("数据【" + TextData + "】不能重复!");
                                        return;

                                    }

                                }
                            }
                            string barcodeType = LabelContent[4];
                            Boolean barprint = Convert.ToBoolean(LabelContent[5]);
                            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                            
                            // QRWid is added on both sides of the width, and QR and DataMatrix
                            // codes are made square. For example, a width of 100 with QRWid 10
                            // gives a 120 by 120 box.
                            X1 = X1+ QRWid * 2;
                            if (barcodeType == "QR" || barcodeType == "DataMatrix") Y1 =  X1;
                            pictureBox1.Width = X1;
                            pictureBox1.Height = Y1;

                            string[] StrList = System.Text.RegularExpressions.Regex.Split(TextData, StrFG, RegexOptions.IgnoreCase);
                            // The image is moved right by QRWid, which is one side's margin.
                            point1.X = point1.X + QRWid;
                            
                            //填充打印列横向
                            for (int k = 0; k < StrList.Length; k++)
                            {
                                // Pieces fill the columns by the same rule as text. QR and
                                // DataMatrix encode TextData, while CODE128, EAN13 and PDF417
                                // encode StrList[k]; the two differ only when the value was not
                                // replaced by a piece.
                                if (StrList.Length <= ColCnt && ColCnt > 1)
                                {
                                    TextData = StrList[k];
                                }
                                


                                if (barcodeType == "QR")
                                {
                                    // iw2 and ih2 are the code size without the two margins. With
                                    // ratio 1, SetFBLSize returns a factor from the text and the
                                    // inner width, and that factor scales the box; any other ratio
                                    // scales it directly, so 120 at ratio 1.5 becomes 180.
                                    Image imagebarcode = CreateBarQR(X1, Y1, TextData, 1);
                                    int iw2 = X1 - QRWid * 2;
                                    int ih2 = Y1 - QRWid * 2;
                                    pictureBox1.Image = imagebarcode;
                                    if (PriBily != 1)
                                    {
                                        pictureBox1.Width = (int)Convert.ToInt16(PriBily * Convert.ToSingle(X1));
                                        pictureBox1.Height = (int)Convert.ToInt16(PriBily * Convert.ToSingle(Y1));
                                    }
                                    else
                                    {
                                        float cc = SetFBLSize(TextData, iw2);
                                        pictureBox1.Width = (int)Convert.ToInt16(cc * Convert.ToSingle(X1));
                                        pictureBox1.Height = (int)Convert.ToInt16(cc * Convert.ToSingle(Y1));
                                    }
                                }
                                else if (barcodeType == "CODE128")
                                {
                                    // CODE128 keeps the box at its computed width and height, with
                                    // no ratio.
                                    pictureBox1.Image = CreateBarCode_128(X1, Y1, StrList[k]);
                                }
                                else if (barcodeType == "EAN13")
                                {
                                    // EAN13 is drawn into the picture box by GetEAN13Image with a
                                    // fixed 14-point font. The ratio is then applied if it is not
                                    // 1.
                                    System.Drawing.Font fb = new System.Drawing.Font("宋体", 14);
                                    GetEAN13Image(pictureBox1, StrList[k], fb);
                                    if (PriBily != 1)
                                    {
                                        pictureBox1.Width = (int)Convert.ToInt16(PriBily * Convert.ToSingle(X1));
                                        pictureBox1.Height = (int)Convert.ToInt16(PriBily * Convert.ToSingle(Y1));
                                    }
                                }
                                else if (barcodeType == "PDF417")
                                {
                                    // PDF417 is built from the piece alone, and only the ratio
                                    // changes the box it is drawn into.
                                    pictureBox1.Image = CreatePDF417(StrList[k], 1, 1);
                                    if (PriBily != 1)
                                    {
                                        pictureBox1.Width = (int)Convert.ToInt16(PriBily * Convert.ToSingle(X1));
                                        pictureBox1.Height = (int)Convert.ToInt16(PriBily * Convert.ToSingle(Y1));
                                    }
                                }
                                else if (barcodeType == "DataMatrix")
                                {
                                    // DataMatrix reads its ratio from field 16 (shifted by the
                                    // extra fields), and falls back to 1.
                                    PriBily = 1;
                                    if ( LabelContent.Length >16 + FieldShift && IsFloat(LabelContent[16 + FieldShift]) )
                                        {
                                            PriBily = Convert.ToSingle(LabelContent[16 + FieldShift]);
                                        }
                                    Boolean fnz = false;
                                    if (LabelContent.Length >= MaxExcColNum && LabelContent[19] == "True")
                                    {
                                        fnz = true;
                                    }

                                    // The DataMatrix code is built at the square box size; its own
                                    // ratio, read just above, then resizes the box.
                                    pictureBox1.Image = CreateDataMatrix(X1, Y1, TextData);
                                    if (PriBily != 1)
                                    {
                                        pictureBox1.Width = (int)Convert.ToInt16(PriBily * Convert.ToSingle(X1));
                                        pictureBox1.Height = (int)Convert.ToInt16(PriBily * Convert.ToSingle(Y1));
                                    }
                                }

                                // The image is stretched to the box size and placed at the column
                                // and row offsets used for text.
                                e.Graphics.DrawImage(pictureBox1.Image, point1.X + (k) * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100), point1.Y + (i) * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100), Convert.ToSingle(pictureBox1.Width), Convert.ToSingle(pictureBox1.Height));

                                // Each drawn piece is recorded, except on a reprint, just as for
                                // text.
                                if (!PriRepeatFlag) SetSaveData(PriTarName, TextData);
                            }
                            // When field 5 is true, the barcode's value is also printed as text.
                            // The layout is scanned for the first text item named "text" followed
                            // by this barcode's name, and the first piece is drawn at that item's
                            // position in every column.
                            if (barprint)
                            {
                                 for (int k = 0; k < LabelLines.Length; k++)
                                 {
                                    if (LabelLines[k].Contains(LabParFGNow))
                                    {
                                        LabelContent = LabelLines[k].Split(new string[] { LabParFGNow }, StringSplitOptions.None);
                                    }
                                    else LabelContent = System.Text.RegularExpressions.Regex.Split(LabelLines[k], LabParFGPre, RegexOptions.IgnoreCase);
                                    if (LabelContent[0] == "text")
                                    {
                                        // Only a text item whose name is "text" plus the barcode
                                        // name is used; other text items are passed over.
                                        if (LabelContent[2] == "text" + PriTarName)
                                        {
                                            int BlankSpace = 1;

                                            // BlankSpace comes from field 19 when the line has at
                                            // least MaxExcColNum fields, and defaults to 1. It is
                                            // used only by RetTextBlankSpace below.
                                            if (!(LabelContent.Length < MaxExcColNum)) BlankSpace = Convert.ToInt16(LabelContent[19]);
                                            string FKHData = StrList[0];
                                            TextData = LabelContent[5];
                                            float TextOffX = 0;
                                            // When the item's default text contains "域E:" and the
                                            // line has at least 24 fields, RetTextBlankSpace
                                            // reformats the value and the item's x position is
                                            // recomputed so the text is centred.
                                            if (LabelContent[5].Contains("域E:") && LabelContent.Length >= 24)
                                            {
                                                FKHData = RetTextBlankSpace(StrList[0], BlankSpace);
                                                System.Drawing.Font fb = new System.Drawing.Font(LabelContent[8], Convert.ToSingle(LabelContent[9]));
                                                SizeF size = e.Graphics.MeasureString(FKHData, fb);
                                                // The new x is field MaxExcColNum + (field 21 -
                                                // measured width) / 2 + field 22. For example, 100 +
                                                // (200 - 80) / 2 + 5 = 165. Field 23 is then kept as
                                                // an extra x offset.
                                                LabelContent[6] = Convert.ToString(Convert.ToInt16(LabelContent[MaxExcColNum]) + (Convert.ToInt16(LabelContent[21]) - Convert.ToInt16(size.Width))/2+Convert.ToInt16(LabelContent[22]));
                                                TextOffX = Convert.ToSingle(LabelContent[23]);
                                            }
                                            point1 = Getpoint(LabelContent[6], LabelContent[7]);
                                            System.Drawing.Font fb1 = new System.Drawing.Font(LabelContent[8],Convert.ToSingle(LabelContent[9]));
                                            // The text is drawn once for every column, whatever
                                            // the number of pieces, and always with the first
                                            // piece.
                                            for (int m = 0; m < ColCnt; m++)
                                            {
                                                e.Graphics.DrawString(FKHData, fb1, Brushes.Black, point1.X +TextOffX+ m * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100), point1.Y + (i) * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100));
                                            }
                                            // The scan stops at the first matching text item.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (LabelContent[0] == "rec")
                    {
                        // Fields 1 and 2 give the position, 3 and 4 the size, and 6 the line
                        // width. When field 8 is "True", an ellipse is drawn instead of a
                        // rectangle.
                        Point point1 = Getpoint(LabelContent[1], LabelContent[2]);
                        int Rwid1 = Convert.ToInt32(LabelContent[3]);
                        int Rhei1 = Convert.ToInt32(LabelContent[4]);
                        Single Dxk1 = 1;
                        Dxk1 = Convert.ToSingle(LabelContent[6]);
                        Boolean cercleFlag = false;
                        if (!(LabelContent.Length < 9))
                        {
                            if (LabelContent[8] == "True") cercleFlag = true;
                        }
                        // An ellipse is filled black unless field 9 is "True", in which case it is
                        // outlined with a pen of width Dxk1.
                        if (cercleFlag)//圆形
                        {
                            SolidBrush forebrush = new SolidBrush(System.Drawing.Color.Black);
                            Boolean fkzflag = false;
                            if (!(LabelContent.Length < 10))
                            {
                                if (LabelContent[9] == "True") fkzflag = true;
                            }
                            // The if-else is the whole body of this loop, so one ellipse is drawn
                            // in each column.
                            for (int k = 0; k < ColCnt; k++)
                                if (fkzflag == false) e.Graphics.FillEllipse(forebrush, new System.Drawing.Rectangle(Convert.ToInt32(point1.X + k * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100)), Convert.ToInt32(point1.Y + i * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100)), Rwid1, Rhei1));
                                else
                                {
                                    Pen forePen = new Pen(System.Drawing.Color.Black,Dxk1);
                                    e.Graphics.DrawEllipse(forePen, new System.Drawing.Rectangle(Convert.ToInt32(point1.X + k * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100)), Convert.ToInt32(point1.Y + i * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100)), Rwid1, Rhei1));
                                }
                        }
                        else //矩形
                        {
                            System.Drawing.Brush forebrush = System.Drawing.Brushes.Black;
                            for (int k = 0; k < ColCnt; k++)
                            {
                                // A rectangle with field 5 "White" is drawn as four lines under a
                                // translation, and any other rectangle with DrawRectangle at
                                // offset coordinates. Both place the outline in the same label.
                                if (LabelContent[5]== "White")
                                {
                                    // The outline is drawn at the first label's corner and
                                    // moved to its column and row.
                                    float W0 = Rwid1;
                                    float H0 = Rhei1;
                                    // The translation moves everything to column k and row i;
                                    // ResetTransform below removes it before the next column.
                                    e.Graphics.TranslateTransform(k * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100), i * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100));

                                    e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, Dxk1), new Point(point1.X, point1.Y), new Point((int)(point1.X + W0), point1.Y));
                                    e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, Dxk1), new Point(point1.X, point1.Y), new Point(point1.X, (int)(point1.Y+ H0)));
                                    e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, Dxk1), new Point(point1.X, (int)(point1.Y + H0)), new Point((int)(point1.X+W0), (int)(point1.Y + H0)));
                                    e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, Dxk1), new Point((int)( point1.X + W0), point1.Y), new Point((int)(point1.X + W0), (int)(point1.Y+ H0)));
                                    e.Graphics.ResetTransform();

                                }
                                else e.Graphics.DrawRectangle(new System.Drawing.Pen(forebrush, Dxk1), new Rectangle(new Point(point1.X + (int)( k * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100)) , point1.Y + (int)( i * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100))), new Size(Rwid1, Rhei1)));
                            }
                        }
                    }
                    else if (LabelContent[0] == "line")
                    {
                        // A line item is a horizontal bar. Its height becomes the pen width, and
                        // the line runs through the bar's vertical middle.
                        Point point1 = Getpoint(LabelContent[1], LabelContent[2]);
                        int Rwid1 = Convert.ToInt32(LabelContent[3]);
                        int Rhei1 = Convert.ToInt32(LabelContent[4]);
                        for (int k = 0; k < ColCnt; k++)//横向
                        {
                            // For LabType 1, columns past the requested total of labels are not
                            // drawn. For CusType 1, PriTarNum is 0, so this counts from the start
                            // of the job.
                            if (LabType == 1)
                            {
                                if (PriLabNum <= PriTarNum + k) break;
                            }


                            double wishi1 = Rwid1;
                            double heshi1 = Rhei1;
                            double startX1 = point1.X + k * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100);
                            // For example, a point of (10, 20) with width 100 and height 4 draws
                            // from (10, 22) to (110, 22) with a pen 4 wide, which covers y 20 to
                            // 24.
                            double startY1 = point1.Y + (i) * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100) + heshi1 / 2;
                            double endX1 = point1.X + wishi1 + k * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100);
                            double endY1 = point1.Y + (i) * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100) + heshi1 / 2;

                            e.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, Convert.ToSingle(heshi1)), new Point((int)startX1, (int)startY1), new Point((int)endX1, (int)endY1));
                        }
                    }
                    else if (LabelContent[0] == "table")
                    {
                        for (int k = 0; k < ColCnt; k++)//横向
                        {
                            Point point1 = Getpoint(LabelContent[1] + k * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100), LabelContent[2] + (i) * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100));
                        }
                    }


                    else if (LabelContent[0] == "image")
                    {
                        Point point1 = Getpoint(LabelContent[1], LabelContent[2]);
                        PictureBox pictureBox1 = new PictureBox();
                        byte[] arrBytes = null;
                        // For CusType 0 the image bytes are read through OleDb with mdbX86Conn,
                        // using field 6 as a parameter for the target name. Other types use
                        // GetData, filtered by ModID and the name with quotes doubled.
                        if (CusType == 0)
                        {
                            OleDbConnection cnn = new OleDbConnection(mdbX86Conn);
                            cnn.Open();
                            sqlString = "select ImaInf from Target  where TarName=? and ImaInf is not null";
                            OleDbCommand sqlcom = new OleDbCommand(sqlString, cnn);
                            sqlcom.Parameters.AddWithValue("?", LabelContent[6]);
                            OleDbDataReader objDataRdr = sqlcom.ExecuteReader();
                            if (objDataRdr.Read())
                            {
                                arrBytes = (byte[])objDataRdr["ImaInf"];
                            }
                            objDataRdr.Close();
                            cnn.Close();
                        }
                        else
                        {
                            sqlString = "select ImaInf from Target  where ModID=" + ModID + " and  TarName='" + LabelContent[6].Replace("'", "''") + "' and ImaInf is not null";
                            dt1 = GetData(sqlString, PubFun.CurDBType);
                            if (dt1.Rows.Count > 0)
                            {
                                arrBytes = (byte[])dt1.Rows[0]["ImaInf"];
                            }
                        }

                        // If no stored image is found, nothing is drawn for this item.
                        if (arrBytes != null)
                        {
                            MemoryStream ms = new MemoryStream(arrBytes);
                            Image img = Image.FromStream(ms);
                            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                            pictureBox1.Image = img;
                            int qw = Convert.ToInt32(LabelContent[3]);
                            int qh = Convert.ToInt32(LabelContent[4]);
                            // The image is stretched to the size in fields 3 and 4 in every column
                            // of the row.
                            for (int k = 0; k < ColCnt; k++)
                            {
                                e.Graphics.DrawImage(pictureBox1.Image, point1.X + (k) * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100), point1.Y + (i) * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100), qw, qh);
                            }
                        }
                    }

                    else if (LabelContent[0] == "rect")
                    {
                        CustomRectangleControl btn = new CustomRectangleControl();
                        btn.Left = int.Parse(LabelContent[1]);
                        btn.Top = int.Parse(LabelContent[2]);
                        btn.Width = int.Parse(LabelContent[3]);
                        btn.Height = int.Parse(LabelContent[4]);
                    }
                    else if (LabelContent[0] == "size")
                    {
                    }
                }
                
            }
            ///打印函数
            for(int i=0;i<RowCnt;i++)
            {
                // This second pass runs after all items of the page. It draws only the text items
                // that the first pass also accepts and that have at least 18 fields with field 17
                // equal to "1".
                for (int j = 0; j < LabelLines.Length; j++)
                {
                    string[] LabelContent = null;
                    if (LabelLines[j].Contains(LabParFGNow))
                    {
                        LabelContent = LabelLines[j].Split(new string[] { LabParFGNow }, StringSplitOptions.None);
                    }
                    else LabelContent = System.Text.RegularExpressions.Regex.Split(LabelLines[j], LabParFGPre, RegexOptions.IgnoreCase);
                    if (LabelContent[0] == "text" && (LabelContent.Length == 15 || (LabelContent.Length >= 16 && LabelContent[15] == "1")) && !(LabelContent[2].Contains("barcode")) && (LabelContent.Length >= 18 && LabelContent[17] == "1")) //文本内容
                    {
                        String PriTarName = LabelContent[2];
                        TextData = LabelContent[5];
                        // When PriTarTitle has entries, title data is looked up with an empty key.
                        // Otherwise RetPriData2 supplies the value, replacing the default text.
                        if (PriTarTitle != null && PriTarTitle.Length > 0)
                        {
                            string strTitleData = GetPriTextData(PriTarName, "");
                            // "null" marks a field with no title data: it keeps its own text.
                            if (strTitleData != "" && strTitleData != "null")  TextData = strTitleData;
                        }
                        else
                        {
                            TextData = RetPriData2(PriTarName);
                        }
                        Point point1 = Getpoint(LabelContent[6], LabelContent[7]);
                        string FontStyleName = LabelContent[14];
                        string FontName = LabelContent[8];
                        float FontSize = Convert.ToSingle(LabelContent[9]);
                        System.Drawing.Font f1 = new System.Drawing.Font(FontName, FontSize, FontStyle.Regular);
                        if (FontStyleName != "")
                        {
                            if (FontStyleName.Equals("Regular"))
                            {
                                f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Regular);
                            }
                            else if (FontStyleName.Equals("Bold"))
                            {
                                f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Bold);
                            }
                            else if (FontStyleName.Equals("Italic"))
                            {
                                f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Italic);
                            }
                            else if (FontStyleName.Equals("Strikeout"))
                            {
                                f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Strikeout);
                            }
                            else if (FontStyleName.Equals("Underline"))
                            {
                                f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Underline);
                            }
                            else if (FontStyleName.Equals("Bold | Italic"))
                            {
                                f1 = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
                            }

                        }
                        // The pieces are split with StrFG as in the first pass, but this loop runs
                        // over the columns, not over the pieces.
                        string[] StrList = System.Text.RegularExpressions.Regex.Split(TextData, StrFG, RegexOptions.IgnoreCase);

                        //填充打印列横向
                        for (int k = 0; k < ColCnt; k++)
                        {
                            // A piece is used only when the count of pieces equals ColCnt. For
                            // example, ColCnt 3 with two pieces draws the whole value in all three
                            // columns.
                            if (StrList.Length == ColCnt) TextData = StrList[k];
                            // As in the first pass, labels past the requested count are not drawn.
                            if ((CusType == 0 || CusType == 2) && PriLabNum <= (PrintIndex * LabRowCnt * LabColCnt) + (LabColCnt * i) + k) break;

                            if (LabelContent.Length >= 17)
                            {
                                // Text here is only rotated about its start point. It is not
                                // centred, scaled, wrapped or passed to SetSaveData.
                                float angle = Convert.ToSingle(LabelContent[16]);
                                float fXX = point1.X + k * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100);
                                float fYY = point1.Y + i * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100);
                                e.Graphics.TranslateTransform((int)fXX, (int)fYY);
                                e.Graphics.RotateTransform(angle);
                                e.Graphics.TranslateTransform(-(int)fXX, -(int)fYY);
                                e.Graphics.DrawString(TextData, f1, Brushes.Black, (int)fXX, (int)fYY);
                                e.Graphics.ResetTransform();
                            }
                            else e.Graphics.DrawString(TextData, f1, Brushes.Black, point1.X + ( k) * ((LabWid + LabJGX) / Convert.ToSingle(XSToMM) * 100), point1.Y + (i ) * ((LabHei + LabJGY) / Convert.ToSingle(XSToMM) * 100));
                             
                        } //填充打印列横向
                    }
                }
            }
            ///打印函数
            if (!PriRepeatFlag)
            {
                // This save runs before the serial and page counters change. The return below
                // therefore leaves PrintIndex and PriSerIndex as they were.
                Boolean pdNewFlag = SaveDataToMDB();
                if (CusType == 1 && pdNewFlag)//新建保存完条码后退出程序
                {
                    e.HasMorePages = false;
                    PriYCFlag = true;
                    return;
                }
            }
            // Every Target_List row with DataType 6 holds a counter as text. Each one is
            // incremented, keeping its width with leading zeros, and goes back to 0 when the
            // number would need one more digit.
            if (UpdSerFlagLast)//顺序
            {
                sqlString = "select TextData,id from  Target_List  where  Target_List.DataType=6";
                dt1 = GetData(sqlString, PubFun.CurDBType);
                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    int TarListID = Convert.ToInt32(dt1.Rows[i]["id"]);
                    String SerText = dt1.Rows[i]["TextData"].ToString();
                    int SerNum = 0;
                    // Convert.ToInt32 throws if the text is not a number. An empty text becomes 1,
                    // which is longer than zero digits, so it is stored as "0".
                    if (SerText != "") SerNum = Convert.ToInt32(SerText);
                    SerNum++;
                    // For example, "0099" becomes "0100", while "999" would become 1000, which is
                    // four digits, so it wraps to "000".
                    if (SerNum.ToString().Length > SerText.Length)
                    {
                        SerNum = 0;
                    }
                    SerText = SerNum.ToString().PadLeft(SerText.Length, '0');

                    sqlString = "update Target_List set TextData='" + SerText + "' where ID=" + TarListID + "";
                    ExecuteSql(sqlString, PubFun.CurDBType);
                }
            }
            // Each PrintIndex is used for PriSerCnt pages in a row. UpdSerFlag is true only for
            // the page after the index moves on, and it is passed to GetText on the next page.
            PriSerIndex++;//顺序加1
            if (PriSerIndex >= PriSerCnt)
            {
                PriSerIndex = 0;
                PrintIndex++;
                UpdSerFlag = true;
                // DataCurRow goes back to 1 once it has reached DataMaxRow.
                if (DataCurRow >= DataMaxRow) DataCurRow = 1;
            }
            else
            {
                UpdSerFlag = false;
            }
            // For CusType 1 on SQL Server, pages are counted against PriNumAllCengJi, and only
            // while CengJiIndex is 0. Reaching the total ends the job and clears the counters.
            if (CusType == 1 && PubFun.CurDBType == DBType.SqlServer)
            {
                // When CengJiIndex is not 0, this branch changes nothing, and the job ends through
                // ExitPriFlag or PriCount.
                if (CengJiIndex == 0)
                {
                    PriNumIndexCengJi++;
                    if (PriNumIndexCengJi >= PriNumAllCengJi)
                    {
                        e.HasMorePages = false;
                        PrintIndex = 0;
                        PriSerIndex = 0;
                        PriNumIndexCengJi = 0;
                        PriNumAllCengJi = 0;
                    }
                }
            }
            else
            {
                // Otherwise, PriDSIndex maps the print position to a data row. For example,
                // PrintIndex 3 with LabColCnt 2 reads entry 4, if the array is long enough.
                if (PriDSIndex != null)
                {
                    int iindex0 = PrintIndex + LabColCnt-1;
                    if(iindex0 < PriDSIndex.Length ) DataCurRow = PriDSIndex[iindex0];
                }
            }
            // ExitPriFlag ends the job after this page, without resetting PrintIndex.
            if (ExitPriFlag) e.HasMorePages = false;
            // When PriCount pages have been indexed, the job ends and PrintIndex returns to 0 for
            // the next job.
            if (PrintIndex >= PriCount)
            {
                e.HasMorePages = false;
                PrintIndex = 0;
            }
            // Delay is called with 1 after every page, including the last.
            Delay(1);
        }
        #endregion
    }
}
