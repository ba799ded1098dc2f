/*
 * Composes the text for a named target, one column at a time. It reads the target's definition
 * rows from Target_List in CurRow and ID order and joins each row's piece, chosen by its DataType:
 * literal text, an embedded child target, an Excel, Access or SQL Server field, a date, or a
 * serial number. Date and serial rows can write their new values back to Target_List, and
 * SetTextData copies such values into parent rows that embed the target. GetTextA also splits each
 * column into the text before and after the serial and registers it per target name through
 * AddTarInf. It passes control data between steps in the static fields QZ_Ctrl, HZ_Ctrl,
 * SerID_Ctrl and SerID_Flag. InitSaveData and InitSaveDataA prepare the static arrays of saved or
 * uploaded item names, and InitSaveDataA also fills their titles, merged values and list-row IDs.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Management;
using System.Drawing.Imaging;
using System.Management.Instrumentation;
namespace Common
{
    public partial class PubFun
    {
        //获取序列ID号
        // byte DataType,0时，为文本常量，1：为文本变量（引用其他文本变量的值），2：为时间（文本）变量，3：来自EXCEL表的数据在获取文本值之前，必须通过OpenExcelTable方式打开相应表格 5:日期 6：自动获取的序列 7：来自ACCESS数据库的数据
        static int GetSerID(int Tar_FatherID)
        {
            // Returns the list-row ID of the serial that a target resolves to, or 0. Only the
            // first Target_List row of the target decides: a SerialNumber row yields its own ID, a
            // Crtl row recurses into the child target named by TarID_Son, and any other type or an
            // empty result yields 0. For example, target 7 whose first row is Crtl pointing at
            // target 9, whose first row is SerialNumber with ID 42, returns 42.
            int SerID = 0;
            string s = "select DataType,TarID_Son,ID,jinzhi,TextData,TarID from Target_List  where TarID=" + Tar_FatherID;
            DataTable dt = null;
            try
            {
                dt = GetData(s,CurDBType);
            }
            catch (Exception ex)
            {
                SerID = 0;
                // The fallback query drops the jinzhi column; neither query's jinzhi value is read
                // below, and an exception from this second query propagates to the caller.
                s = "select DataType,TarID_Son,ID,TextData,TarID from Target_List  where TarID=" + Tar_FatherID;
                dt = GetData(s,CurDBType);

            }
            if (dt.Rows.Count > 0)
            {
                byte DataType = Convert.ToByte(dt.Rows[0]["DataType"]);
                if (DataType == PubFun.DataType.SerialNumber)
                {
                    SerID = Convert.ToInt32(dt.Rows[0]["ID"]);
                    for (int i = 0; i < al_ser_id_list.Count; i++)
                    {
                        if (Convert.ToInt32(al_ser_id_list[i]) == SerID)
                        {
                            break;
                        }
                    }

                }
                else
                    if (DataType == PubFun.DataType.Crtl)
                    {
                        SerID = GetSerID(Convert.ToInt32(dt.Rows[0]["TarID_Son"]));
                    }
            }
            return SerID;
        }

        //获取序列值
        static string GetSerData(int SerID)
        {
            // Looks up SerID in the parallel static lists al_ser_id_list, al_ser_list and
            // al_jinzhi_list, which must share indexes, and formats the first match; an ID that is
            // not in the list gives an empty string.
            string Ser_D = "";
            for (int i = 0; i < al_ser_id_list.Count; i++)
            {
                if (Convert.ToInt32(al_ser_id_list[i]) == SerID)
                {
                    string Str_Ser = Convert.ToString(al_ser_list[i]);
                    string jz_Ser = Convert.ToString(al_jinzhi_list[i]);
                    // An empty base falls back to decimal. Example: a stored serial "007" with
                    // base "" calls RetSerJinZhi(7, 10, 3), passing the stored text's length as
                    // the width.
                    if (jz_Ser == "")
                        jz_Ser = "10";
                    int J_Z = Convert.ToInt32(jz_Ser);
                    Ser_D = RetSerJinZhi(Convert.ToInt32(Str_Ser),J_Z, Str_Ser.Length);
                    break;
                }
            }
            return Ser_D;
        }
        static string SqlText(string Str)
        {
            // Prepares text for a single-quoted SQL literal by doubling each apostrophe, so "it's"
            // becomes "it''s"; null becomes an empty string so the concatenated SQL still forms.
            if (Str == null)
                return "";
            return Str.Replace("'", "''");
        }
        //获取指定表格类型，指定标签行数据
        //以下参数，CusType为0时，主要为标签打印，为2,为合格证打印，为1 为数据输入窗口
        public static string GetText(string TarName, bool flag,int ColNum, string TextDataSoure,int LabNumIndex)
        {
            // Builds the text for ColNum consecutive columns of one target; the loop index i is
            // both the column number and the row offset handed to the Excel, Access and SQL field
            // readers. Columns are joined with StrFG, and for label or certificate printing the
            // output stops once LabNumIndex + i + 1 reaches PriLabNum. Database lookups, date rows
            // and serial rows are processed again on every column, so their write-backs repeat per
            // column.
            string TextData = "";
            string StrData = "";
            for (int i = 0; i < ColNum; i++)
            {
                string Str_FieldName;
                // A source starting with the "域F:" marker is an Excel field list: the marker is
                // stripped and each column's value is added, separated by StrFG.
                if (ExcelColumnsName != null && TextDataSoure.Length >= 3 && TextDataSoure.Substring(0, 3) == "域F:")
                {
                    // Only the marker is removed; the remainder goes whole to StrExcelData, which
                    // splits it into field names and literal text. The separator is prefixed from
                    // the second column on, so N columns yield N-1 separators, and unlike the
                    // database branch this path ignores PriLabNum.
                    Str_FieldName = TextDataSoure.Replace("域F:", "");
                    StrData += (i > 0 ? StrFG : "") + StrExcelData(TarName, Str_FieldName, i);
                }
                else
                {
                    // When CusType is 1 the lookup is narrowed to the current module through
                    // ModID; otherwise a target of that name from any module may match.
                    TextData = "select ID from Target where TarName='" + SqlText(TarName)+"'";
                    if (CusType == 1)
                    {
                        TextData = "select ID from Target where ModID=" + ModID + " and  TarName='" + SqlText(TarName) + "'";
                    }
                    int TarID = Convert.ToInt32(ExecuteSqlReturnObject(TextData, CurDBType));
                    // Rows are ordered by CurRow and then ID, and that order is the order in which
                    // their pieces appear in the text.
                    TextData = "select DataType,TextData,FiledName,CurRow,DTType_SerLen,TarID_Son,Target_List.ID from Target_List where TarID=" + TarID+" order by Target_List.CurRow,Target_List.ID";
                    DataTable dt = GetData(TextData, CurDBType);
                    if (dt.Rows.Count > 0)
                    {
                        // StrD collects this column's text; it is added to StrData only after
                        // every row has been processed.
                        string StrD = "";
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            // The DataType byte selects one branch per row; a value that matches
                            // none of the branches adds nothing to the column.
                            byte DataType = Convert.ToByte(dt.Rows[j]["DataType"]);
                            Str_FieldName = dt.Rows[j]["FiledName"].ToString();
                            if (DataType == PubFun.DataType.Screen)
                            {
                                // Screen rows contribute their stored TextData verbatim.
                                StrD += dt.Rows[j]["TextData"].ToString();
                            }
                            else
                                if (DataType == PubFun.DataType.Crtl)
                                {
                                    // A Crtl row embeds another target: the child's rows are read
                                    // in ID order and their TextData joined into Str_D.
                                    int TarID_Son = Convert.ToInt32(dt.Rows[j]["TarID_Son"]);
                                    TextData = "select TextData,DataType from Target_List where TarID=" + TarID_Son+" order by ID";
                                    DataTable dt_Son = GetData(TextData, CurDBType);
                                    string Str_D = "";
                                    if (dt_Son.Rows.Count > 0)
                                    {
                                        for (int k = 0; k < dt_Son.Rows.Count; k++)
                                        {
                                            int DataType_Son = Convert.ToInt32(dt.Rows[j]["DataType"]);
                                            if (DataType_Son == PubFun.DataType.SerialNumber)
                                            {
                                                string strRow = dt.Rows[j]["TextData"].ToString();
                                                int Row = 0;
                                                if (strRow != "")
                                                    Row = Convert.ToInt16(strRow) - 1;
                                                strRow = Row.ToString().PadLeft(strRow.Length, '0');
                                            }
                                            else
                                                Str_D += dt_Son.Rows[k]["TextData"].ToString();
                                        }
                                    }
                                    // The joined child text is written into this Crtl row's own
                                    // TextData by its row ID and then appended to the column.
                                    int SerID = Convert.ToInt32(dt.Rows[j]["ID"]);
                                    TextData = "update Target_List set TextData='" + SqlText(Str_D) + "' where ID=" + SerID;
                                    ExecuteSql(TextData, CurDBType);
                                    StrD += Str_D;
                                }
                                else
                                    if (DataType == PubFun.DataType.Excel)
                                    {
                                        // Excel fields resolve only after the Excel column names
                                        // are loaded; otherwise the row adds nothing.
                                        if (ExcelColumnsName != null)
                                            StrD += StrExcelData(TarName, Str_FieldName, i);
                                    }
                                    else if (DataType == PubFun.DataType.ACCESS)
                                    {
                                        // Access and SQL Server rows read the field named in
                                        // FiledName from CurTableName, at the row chosen by
                                        // DataCurRow and the column index i.
                                        StrD += StrACCESSData(Str_FieldName, i);
                                    }
                                    else
                                        if (DataType == PubFun.DataType.SQL)
                                        {
                                            StrD += StrSQLSERVERData(Str_FieldName, i);
                                        }
                                        else
                                            if (DataType == PubFun.DataType.Date)
                                            {
                                                // DTType_SerLen selects the date format and indexes
                                                // DateFormatList, so it must be a valid index or the
                                                // lookup throws.
                                                int DTType_SerLen = Convert.ToInt16(dt.Rows[j]["DTType_SerLen"]);
                                                string TextData_DT = "";
                                                string Str_TextData_DT = DateFormatList[DTType_SerLen];
                                                int ID = Convert.ToInt32(dt.Rows[j]["ID"]);
                                                TextData_DT = RetStrDT(DTType_SerLen, ID);
                                                // The newly formatted date is compared with the
                                                // caller's TextDataSoure; only when they differ is
                                                // it stored in this row and pushed to parent targets
                                                // through SetTextData, which also records those
                                                // parents' names in AL_TarName.
                                                if (TextData_DT != TextDataSoure)
                                                {
                                                    int SerID = Convert.ToInt32(dt.Rows[j]["ID"]);
                                                    TextData = "update Target_List set TextData='" + SqlText(TextData_DT) + "' where ID=" + SerID;
                                                    ExecuteSql(TextData, CurDBType);
                                                    SetTextData(TarName, TextData_DT);
                                                }
                                                StrD += TextData_DT;
                                            }
                                            else if (DataType == PubFun.DataType.SerialNumber)
                                            {
                                                //flag ture 标签时，只能向标签中提供当前行号，而不能更改数据库中对应值，但合格证或数据收集中更改相应行，并回写到数据库中
                                                string strRow = dt.Rows[j]["TextData"].ToString();
                                                int SerID = Convert.ToInt32(dt.Rows[j]["ID"]);
                                                // SerList rows linked to this list row by TarListID
                                                // supply the text placed around the serial. The
                                                // right join keeps SerList rows that have no
                                                // matching Target_List row, and those give an empty
                                                // TextDataA.
                                                TextData = "SELECT TarName,Target_List.TextData as TextDataA,SerList.TextData as TextDataB,QianZhuiFlag from Target_List  RIGHT JOIN SerList on Target_List.TarID=SerList.TarID where SerList.TarListID=" + SerID + "  ORDER BY SerList.ID";
                                                DataTable dtS_T = GetData(TextData, CurDBType);
                                                string Str_Qz = "";
                                                string Str_Hz = "";
                                                if (dtS_T.Rows.Count > 0)
                                                {
                                                    for (int k = 0; k < dtS_T.Rows.Count; k++)
                                                    {
                                                        string TextDataA = dtS_T.Rows[k]["TextDataA"].ToString();
                                                        string TextDataB = dtS_T.Rows[k]["TextDataB"].ToString();
                                                        // A linked target's current text wins; otherwise
                                                        // SerList's own text is used, and the literal "yyyy"
                                                        // is replaced by the current four-digit year.
                                                        if (TextDataA == "")
                                                        {
                                                            TextDataA = TextDataB;
                                                            if (TextDataA == "yyyy")
                                                            {
                                                                TextDataA = DateTime.Now.ToString(TextDataA);
                                                            }
                                                        }
                                                        bool bo_qz = false;
                                                        string qz = Convert.ToString(dtS_T.Rows[k]["QianZhuiFlag"]);
                                                        // QianZhuiFlag "1" puts the piece before the serial,
                                                        // and any other value, including null, puts it
                                                        // after; the pieces keep SerList ID order on each
                                                        // side.
                                                        if (qz == "1")
                                                            bo_qz = true;
                                                        if (bo_qz)
                                                            Str_Qz += TextDataA;
                                                        else
                                                            Str_Hz += TextDataA;
                                                    }
                                                    // RetUniqueSequence receives the table name "Data",
                                                    // the column "Ser", the stored width and the prefix
                                                    // and suffix, and its result replaces the stored
                                                    // serial.
                                                    strRow = RetUniqueSequence("Data", "Ser", strRow.Length, Str_Qz, Str_Hz, true);//添加受号则不应该更受标签中获取的受号
                                                    if (CusType == 1)//自动受号用
                                                    {
                                                        // For data entry (CusType 1) the serial is checked
                                                        // against saved Data rows with the same F5, F9 and
                                                        // F3 values. When ExecuteSqlReturnBool reports a row
                                                        // already using it in F10, or the serial is 1, the
                                                        // number after the most recent F10 of that group is
                                                        // taken instead.
                                                        TextData = "select F11 FROM Data where  F5='" + SqlText(Str_F5) + "' AND F9='" + SqlText(Str_F9) + "' AND F3='" + SqlText(Str_F3) + "' AND F10='" + SqlText(strRow) + "'";
                                                        bool Flag = ExecuteSqlReturnBool(TextData, CurDBType);
                                                        if (!Flag)
                                                            if (Convert.ToInt32(strRow) == 1)//保证能从1开始
                                                                Flag = true;
                                                        if (Flag)
                                                        {
                                                            // The most recent row by ID decides, not the largest
                                                            // F10. Example: width 4 and a latest F10 of "0012"
                                                            // give "0013"; an empty result counts as 0 and gives
                                                            // "0001". The stored F10 must parse as an integer.
                                                            TextData = "select TOP 1 F10 FROM Data where  F5='" + SqlText(Str_F5) + "' AND F9='" + SqlText(Str_F9) + "' AND F3='" + SqlText(Str_F3) + "' order by ID DESC";
                                                            string Str_SerNo = Convert.ToString(ExecuteSqlReturnObject(TextData, CurDBType));
                                                            if (Str_SerNo == "")
                                                            {
                                                                Str_SerNo = "0";
                                                            }
                                                            strRow = (Convert.ToInt32(Str_SerNo) + 1).ToString().PadLeft(strRow.Length, '0');
                                                        }
                                                    }
                                                    // The chosen serial is pushed to parent rows, stored
                                                    // in this row, and kept together with its prefix and
                                                    // suffix in Data_Ser.
                                                    SetTextData(TarName, strRow);
                                                    TextData = "update Target_List set TextData='" + SqlText(strRow) + "' where ID=" + SerID;
                                                    ExecuteSql(TextData, CurDBType);
                                                    Data_Ser = Str_Qz + strRow + Str_Hz;
                                                }
                                                else
                                                {
                                                    // Without SerList rows, the serial advances only
                                                    // when flag is set and UpdSerFlagLast is off.
                                                    if (flag)
                                                    {
                                                        if (!UpdSerFlagLast)
                                                        {
                                                            int Row_Temp = 0;
                                                            if (strRow != "")
                                                                Row_Temp = Convert.ToInt16(strRow);
                                                            // Increment with wrap: "041" becomes "042", while
                                                            // "999" gives 1000, which is longer than three
                                                            // digits and so resets to "000". An empty value
                                                            // starts at 1, which already exceeds width 0 and
                                                            // becomes "0". Convert.ToInt16 limits stored serials
                                                            // to 32767.
                                                            Row_Temp++;
                                                            if (Row_Temp.ToString().Length > strRow.Length)
                                                            {
                                                                Row_Temp = 0;//增加位数后，结构中不设置序列进度，直接清零
                                                            }
                                                            strRow = Row_Temp.ToString().PadLeft(strRow.Length, '0');
                                                            SetTextData(TarName, strRow);
                                                            TextData = "update Target_List set TextData='" + SqlText(strRow) + "' where ID=" + SerID;
                                                            ExecuteSql(TextData, CurDBType);
                                                        }
                                                    }
                                                }
                                                // The base comes from the row's jinzhi column. An
                                                // empty value or a failing query leaves it at 0,
                                                // unlike GetSerData, which falls back to 10.
                                                int JinZhi = 0;
                                                TextData = "select jinzhi from Target_List  where ID=" + SerID;
                                                try
                                                {
                                                    string str_jz = Convert.ToString(ExecuteSqlReturnObject(TextData, CurDBType));
                                                    if (str_jz != "")
                                                        JinZhi = Convert.ToInt16(str_jz);
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                                // strRow must parse as an integer here; the number,
                                                // base and stored width go to RetSerJinZhi, and its
                                                // result is the piece appended.
                                                StrD += RetSerJinZhi(Convert.ToInt32(strRow), JinZhi, strRow.Length);
                                            }
                        }
                        // A target with no Target_List rows never reaches this point, so it adds
                        // neither text nor separator.
                        StrData += StrD;
                        if (i < ColNum - 1)
                        {
                            // For label (0) and certificate (2) printing, the separator depends on
                            // how many labels remain. With PriLabNum 5, LabNumIndex 3 and ColNum
                            // 4, column 0 gets a separator because 4 < 5, and column 1 reaches 5
                            // and breaks, so only two columns are produced. Data entry always
                            // separates.
                            if (CusType == 0 || CusType == 2)
                            {
                                if (LabNumIndex + i + 1 < PriLabNum)//当最后一列时，不需要添加分割符
                                {
                                    StrData += StrFG;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                                StrData += StrFG;
                        }
                    }
                }
            }
            return StrData;
        }
        //获取指定表格类型，指定标签行数据
        //以下参数，CusType为0时，主要为标签打印，为2,为合格证打印，为1 为数据输入窗口
        //常用
        public static string GetTextA(string TarName, bool flag, int ColNum, string TextDataSoure, int LabNumIndex)
        {
            // Like GetText, builds ColNum columns for one target, but also tracks per column the
            // text before the serial in Str_QZ and after it in Str_HZ, switching sides once
            // Flag_QZ_Temp turns true. The serial's list-row ID is kept in SerID_Temp. At the end
            // of each processed column these are registered with AddTarInf and the shared control
            // fields are cleared. Serial and date rows write back as in GetText, except that
            // No_UpdSerFlag can suppress the serial write.
            string TextData = "";
            string StrData = "";
            string Str_QZ="";
            string Str_HZ="";
            string Str_Ser="";
            // SerID_Temp is not reset per column, so a column that sets no serial carries over the
            // previous column's ID.
            int SerID_Temp = 0;
            int jinzhi_Temp = 0;
            bool Flag_QZ_Temp = false;
            for (int i = 0; i < ColNum; i++)
            {
                // Each column gathers its own text before and after the serial.
                Str_QZ = "";
                Str_HZ = "";
                Flag_QZ_Temp = false;
                bool Flag_E = false;
                string Str_FieldName;
                if (Flag_E)
                {
                    Str_FieldName = "";
                    Str_FieldName = TextDataSoure.Replace("域E:", StrFenGe);
                    StrData = StrExcelData(TarName, Str_FieldName, i);
                }
                else
                {
                    // Same target lookup as GetText, narrowed to ModID for data entry.
                    TextData = "select ID from Target where TarName='" + SqlText(TarName)+"'";
                    if (CusType == 1)
                    {
                        TextData = "select ID from Target where ModID=" + ModID + " and  TarName='" + SqlText(TarName) + "'";
                    }
                    int TarID = Convert.ToInt32(ExecuteSqlReturnObject(TextData, CurDBType));
                    TextData = "select DataType,TextData,FiledName,CurRow,DTType_SerLen,TarID_Son,Target_List.ID from Target_List where TarID=" + TarID+" order by Target_List.CurRow,Target_List.ID";
                    DataTable dt = GetData(TextData, CurDBType);
                    if (dt.Rows.Count > 0)
                    {
                        string StrD = "";
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            byte DataType = Convert.ToByte(dt.Rows[j]["DataType"]);
                            Str_FieldName = dt.Rows[j]["FiledName"].ToString();
                            if (DataType == PubFun.DataType.Screen)
                            {
                                string Str_T = dt.Rows[j]["TextData"].ToString();
                                StrD += Str_T;
                                // Literal text goes into the prefix until a serial has been placed
                                // and into the suffix afterwards; the same routing applies to
                                // every piece below.
                                if (!Flag_QZ_Temp)
                                    Str_QZ += Str_T;
                                else
                                    Str_HZ += Str_T;
                            }
                            else
                                if (DataType == PubFun.DataType.Crtl)
                                {
                                    DataTable dt_Son = null;
                                    int TarID_Son = Convert.ToInt32(dt.Rows[j]["TarID_Son"]);
                                    // Reads the child target's rows together with the child's own
                                    // title and name. The join is on the child's TarID, so every
                                    // row of one child shares the same TarTitle and TarName and
                                    // takes the same branch below. When the query with jinzhi
                                    // throws, the catch repeats it without that column.
                                    TextData = "select Target_List.TextData,Target_List.DataType,Target_List.jinzhi,Target_List.id,Target_List.FiledName,target.TarTitle,target.TarName from Target_List left join target on target.id=Target_List.TarID  where Target_List.TarID=" + TarID_Son+" order by Target_List.ID";
                                    try
                                    {
                                        dt_Son = GetData(TextData, CurDBType);
                                    }
                                    catch
                                    {
                                        TextData = "select Target_List.TextData,Target_List.DataType,Target_List.id,Target_List.FiledName,target.TarTitle,target.TarName from Target_List  left join target on target.id=Target_List.TarID  where Target_List.TarID="+TarID_Son+" order by Target_List.ID";
                                        dt_Son = GetData(TextData, CurDBType);
                                    }
                                    string Str_D = "";
                                    if (dt_Son.Rows.Count > 0)
                                    {
                                        for (int k = 0; k < dt_Son.Rows.Count; k++)
                                        {
                                            string Str_T = dt_Son.Rows[k]["TextData"].ToString();
                                            string Tar_Name = dt_Son.Rows[k]["TarName"].ToString();
                                            // When this child is the control source named
                                            // CtrlSoureName and CtrlData is non-empty, CtrlData
                                            // replaces the stored text.
                                            if (Tar_Name == CtrlSoureName&&CtrlData!="")
                                            {
                                                Str_T = CtrlData;
                                            }
                                            string Tar_Title = Convert.ToString(dt_Son.Rows[k]["TarTitle"]);
                                            // A titled child is printed through GetPriTextData
                                            // only when PriTarTitle holds entries; otherwise a
                                            // titled child adds nothing. Titled text is never
                                            // routed into the prefix or suffix.
                                            if (Tar_Title != "")
                                            {
                                                if (PriTarTitle != null && PriTarTitle.Length > 0 && Tar_Title != "")
                                                {
                                                    // GetPriTextData is called with an empty first
                                                    // argument and the child's title; its result goes
                                                    // into both the child text and the column text.
                                                    Str_T = GetPriTextData("", Tar_Title);
                                                    Str_D += Str_T;
                                                    StrD += Str_T;
                                                }
                                            }
                                            else
                                            {
                                                Str_FieldName = dt_Son.Rows[k]["FiledName"].ToString();
                                                int DataType_Son = Convert.ToInt32(dt_Son.Rows[k]["DataType"]);
                                                if (DataType_Son == PubFun.DataType.Crtl)
                                                {
                                                    // A nested Crtl row is expanded only while QZ_Ctrl
                                                    // is empty. UpdTarCrtl is called with the child
                                                    // target, this row's ID and false, and then the
                                                    // shared fields SerID_Ctrl, SerID_Flag, QZ_Ctrl and
                                                    // HZ_Ctrl are read. Those fields are cleared again
                                                    // by a later Screen child or at the end of the
                                                    // column.
                                                    if (QZ_Ctrl == "")
                                                    {
                                                        UpdTarCrtl(TarID_Son, Convert.ToInt32(dt.Rows[j]["ID"]),false);
                                                        SerID_Temp = SerID_Ctrl;
                                                        Flag_QZ_Temp = SerID_Flag;
                                                        Str_QZ += QZ_Ctrl;
                                                        Str_HZ += HZ_Ctrl;
                                                        // StrD is first extended and then overwritten, so
                                                        // the column text becomes exactly the accumulated
                                                        // prefix, the serial from GetSerData and the suffix;
                                                        // text gathered in StrD earlier survives only
                                                        // through Str_QZ.
                                                        Str_D = Str_D + Str_QZ + GetSerData(SerID_Temp) + Str_HZ;
                                                        StrD += Str_D;
                                                        Str_D = Str_QZ + GetSerData(SerID_Temp) + Str_HZ;
                                                        StrD = Str_D;
                                                    }
                                                }
                                                else
                                                    if (DataType_Son == PubFun.DataType.SerialNumber)
                                                    {
                                                        // A serial child takes its value from the cached
                                                        // serial lists through GetSerData, keyed by its own
                                                        // row ID rather than its stored TextData, and
                                                        // switches later pieces to the suffix.
                                                        string strRow = Str_T;
                                                        SerID_Temp = Convert.ToInt32(dt_Son.Rows[k]["ID"]);
                                                        Str_T = GetSerData(SerID_Temp);
                                                        StrD += Str_T;
                                                        Str_D += Str_T;
                                                        Flag_QZ_Temp = true;
                                                    }
                                                    else
                                                        if (DataType_Son == PubFun.DataType.Excel)
                                                        {
                                                            if (ExcelColumnsName != null)
                                                            {
                                                                // Str_D is replaced by the Excel value rather than
                                                                // extended, and that value is then routed to the
                                                                // prefix or suffix.
                                                                Str_D = StrExcelData(TarName, Str_FieldName, i);
                                                                StrD += Str_D;
                                                            }
                                                            if (!Flag_QZ_Temp)
                                                                Str_QZ += Str_D;
                                                            else
                                                                Str_HZ += Str_D;

                                                        }
                                                        else
                                                            if (DataType_Son == PubFun.DataType.Screen)
                                                            {
                                                                // A Screen child first clears the shared control
                                                                // fields, then asks GetSerID whether the child
                                                                // target resolves to a serial. GetSerID looks only
                                                                // at the child's first row, so the answer is the
                                                                // same for every row of that child. When it finds
                                                                // one, each row prints the serial text and closes
                                                                // the prefix side; otherwise the literal text joins
                                                                // the prefix or suffix.
                                                                QZ_Ctrl = "";
                                                                HZ_Ctrl = "";
                                                                SerID_Ctrl = 0;
                                                                SerID_Flag = false;
                                                                int SerID_Son = GetSerID(TarID_Son);
                                                                if (SerID_Son > 0 )
                                                                {
                                                                    SerID_Temp = SerID_Son;
                                                                    Flag_QZ_Temp = true;
                                                                    Str_T = GetSerData(SerID_Temp);
                                                                }
                                                                else
                                                                {//增加是否用于自定义序列的指定
                                                                    if (!Flag_QZ_Temp)
                                                                        Str_QZ += Str_T;
                                                                    else
                                                                        Str_HZ += Str_T;
                                                                }
                                                                Str_D += Str_T;
                                                                StrD += Str_T;
                                                            }
                                            }
                                        }
                                    }
                                }
                                else
                                    if (DataType == PubFun.DataType.Excel)
                                    {
                                        // With no Excel column names loaded, the field adds an
                                        // empty string to the text and to the prefix or suffix.
                                        string Str_TextData = "";
                                        if (ExcelColumnsName != null)
                                        {
                                            Str_TextData = StrExcelData(TarName, Str_FieldName, i);
                                            StrD += Str_TextData;
                                        }
                                        if (!Flag_QZ_Temp)
                                            Str_QZ += Str_TextData;
                                        else
                                            Str_HZ += Str_TextData;
                                    }
                                    else if (DataType == PubFun.DataType.ACCESS)
                                    {
                                        string Str_TextData = "";
                                        // Access values use the same row arithmetic as in GetText
                                        // and are routed to the prefix or suffix like literal
                                        // text.
                                        Str_TextData = StrACCESSData(Str_FieldName, i);
                                        StrD += Str_TextData;
                                        if (!Flag_QZ_Temp)
                                            Str_QZ += Str_TextData;
                                        else
                                            Str_HZ += Str_TextData;
                                    }
                                    else if (DataType == PubFun.DataType.SQL)
                                    {
                                        string Str_TextData = "";
                                        Str_TextData = StrSQLSERVERData(Str_FieldName, i);
                                        StrD += Str_TextData;
                                        if (!Flag_QZ_Temp)
                                            Str_QZ += Str_TextData;
                                        else
                                            Str_HZ += Str_TextData;
                                        StrD += Str_TextData;
                                    }
                                    else
                                        if (DataType == PubFun.DataType.Date)
                                        {
                                            // Same date handling as GetText, with the date also
                                            // routed into the prefix or suffix.
                                            int DTType_SerLen = Convert.ToInt16(dt.Rows[j]["DTType_SerLen"]);
                                            string TextData_DT = "";
                                            string Str_TextData_DT = DateFormatList[DTType_SerLen];
                                            int ID = Convert.ToInt32(dt.Rows[j]["ID"]);
                                            TextData_DT = RetStrDT(DTType_SerLen, ID);
                                            if (TextData_DT != TextDataSoure)
                                            {
                                                int SerID = Convert.ToInt32(dt.Rows[j]["ID"]);
                                                TextData = "update Target_List set TextData='" + SqlText(TextData_DT) + "' where ID=" + SerID;
                                                ExecuteSql(TextData, CurDBType);
                                                SetTextData(TarName, TextData_DT);
                                            }
                                            StrD += TextData_DT;
                                            if (!Flag_QZ_Temp)
                                                Str_QZ += TextData_DT;
                                            else
                                                Str_HZ += TextData_DT;
                                        }
                                        else if (DataType == PubFun.DataType.SerialNumber)
                                        {
                                            // Same SerList collection and RetUniqueSequence call
                                            // as in GetText. Str_Qz and Str_Hz here are separate
                                            // variables from the column's Str_QZ and Str_HZ,
                                            // because C# names are case-sensitive.
                                            string strRow = dt.Rows[j]["TextData"].ToString();
                                            int SerID = Convert.ToInt32(dt.Rows[j]["ID"]);
                                            TextData = "SELECT TarName,Target_List.TextData as TextDataA,SerList.TextData as TextDataB,QianZhuiFlag from Target_List  RIGHT JOIN SerList on Target_List.TarID=SerList.TarID where SerList.TarListID=" + SerID + "  ORDER BY SerList.ID";
                                            DataTable dtS_T = GetData(TextData, CurDBType);
                                            string Str_Qz = "";
                                            string Str_Hz = "";
                                            if (dtS_T.Rows.Count > 0)
                                            {
                                                for (int k = 0; k < dtS_T.Rows.Count; k++)
                                                {
                                                    string TextDataA = dtS_T.Rows[k]["TextDataA"].ToString();
                                                    string TextDataB = dtS_T.Rows[k]["TextDataB"].ToString();
                                                    if (TextDataA == "")
                                                    {
                                                        TextDataA = TextDataB;
                                                        if (TextDataA == "yyyy")
                                                        {
                                                            TextDataA = DateTime.Now.ToString(TextDataA);
                                                        }
                                                    }
                                                    bool bo_qz = false;
                                                    string qz = Convert.ToString(dtS_T.Rows[k]["QianZhuiFlag"]);
                                                    if (qz == "1")
                                                        bo_qz = true;
                                                    if (bo_qz)
                                                        Str_Qz += TextDataA;
                                                    else
                                                        Str_Hz += TextDataA;
                                                }
                                                strRow = RetUniqueSequence("Data", "Ser", strRow.Length, Str_Qz, Str_Hz, true);
                                                if (CusType == 1)//自动受号用
                                                {
                                                    TextData = "select F11 FROM Data where  F5='" + SqlText(Str_F5) + "' AND F9='" + SqlText(Str_F9) + "' AND F3='" + SqlText(Str_F3) + "' AND F10='" + SqlText(strRow) + "'";
                                                    bool Flag = ExecuteSqlReturnBool(TextData, CurDBType);
                                                    if (!Flag)
                                                        if (Convert.ToInt32(strRow) == 1)
                                                            Flag = true;
                                                    if (Flag)
                                                    {
                                                        TextData = "select TOP 1 F10 FROM Data where  F5='" + SqlText(Str_F5) + "' AND F9='" + SqlText(Str_F9) + "' AND F3='" + SqlText(Str_F3) + "' order by ID DESC";
                                                        string Str_SerNo = Convert.ToString(ExecuteSqlReturnObject(TextData, CurDBType));
                                                        if (Str_SerNo == "")
                                                        {
                                                            Str_SerNo = "0";
                                                        }
                                                        // With No_UpdSerFlag set, the next number from the
                                                        // Data table is ignored and nothing is written back,
                                                        // so the serial from RetUniqueSequence is printed
                                                        // unchanged.
                                                        if (!No_UpdSerFlag)
                                                            strRow = (Convert.ToInt32(Str_SerNo) + 1).ToString().PadLeft(strRow.Length, '0');
                                                    }
                                                }
                                                if (!No_UpdSerFlag)
                                                {
                                                    SetTextData(TarName, strRow);
                                                    TextData = "update Target_List set TextData='" + SqlText(strRow) + "' where ID=" + SerID;
                                                    ExecuteSql(TextData, CurDBType);
                                                }
                                              
                                                Data_Ser = Str_Qz + strRow + Str_Hz;
                                                // SerID_Temp records this row as the column's serial
                                                // for AddTarInf.
                                                SerID_Temp = SerID;
                                            }
                                            else
                                            {
                                                // Unlike GetText, a serial with no SerList rows is
                                                // not incremented here; it is only recorded in
                                                // SerID_Temp when flag is set and UpdSerFlagLast is
                                                // off.
                                                if (flag)
                                                {
                                                    if (!UpdSerFlagLast)
                                                    {
                                                        SerID_Temp = SerID;
                                                    }
                                                }
                                            }
                                            int JinZhi = 0;
                                            TextData = "select jinzhi from Target_List  where ID=" + SerID;
                                            try
                                            {
                                                string str_jz = Convert.ToString(ExecuteSqlReturnObject(TextData, CurDBType));
                                                if (str_jz != "")
                                                    JinZhi = Convert.ToInt16(str_jz);
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                            Str_Ser = strRow;
                                            jinzhi_Temp = JinZhi;
                                            // The stored number is formatted with the row's base
                                            // and width, and from here on later pieces go into the
                                            // suffix.
                                            strRow = RetSerJinZhi(Convert.ToInt32(strRow), JinZhi, strRow.Length);
                                            StrD += strRow;
                                            Flag_QZ_Temp = true;
                                        }
                        }
                        StrData += StrD;
                        // Same separator rule as in GetText. When the label count is reached, the
                        // loop breaks before the reset and AddTarInf below, so that column is
                        // neither registered nor followed by clearing the control fields.
                        if (i < ColNum - 1)
                        {
                            if (CusType == 0 || CusType == 2)
                            {
                                if (LabNumIndex + i + 1 < PriLabNum)//当最后一列时，不需要添加分割符
                                {
                                    StrData += StrFG;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            else
                                StrData += StrFG;
                        }
                        // Clears the control fields so the next column starts fresh, then
                        // registers the column's prefix, suffix and serial ID. TarName is the same
                        // for every column and AddTarInf ignores names already present, so only
                        // the first registration of this target lasts.
                        QZ_Ctrl = "";
                        HZ_Ctrl = "";
                        SerID_Ctrl = 0;
                        SerID_Flag = false;
                        AddTarInf(TarName, Str_QZ, Str_HZ, SerID_Temp);
                    }
                }
            }
            return StrData;
        }
        static void AddTarInf(String TarName,string QZ,string HZ,int SerID)
        {
            // Registers a target name with its prefix, suffix and serial ID in the parallel lists
            // al_tarname, al_qz, al_hz and al_ser_id, appending to all four together so that one
            // index describes one target. A name already present is ignored, so the first values
            // recorded for a name stay in force.
            bool Flag_Bo = false;
            for (int i = 0; i < al_tarname.Count; i++)
            {
                if (al_tarname[i].ToString() == TarName)
                {
                    Flag_Bo = true;
                    break;
                }
            }
            if (!Flag_Bo)
            {
                al_tarname.Add(TarName);
                al_qz.Add(QZ);
                al_hz.Add(HZ);
                al_ser_id.Add(SerID);
            }

        }
        static void SetTextData(string TarName, string TextData)
        {
            // Pushes a new value for a target of the current module into every Target_List row
            // that embeds it through TarID_Son, then records the name of each parent target owning
            // such a row through AlTarText. The lookup always filters by ModID, unlike GetText,
            // which filters only when CusType is 1.
            int TarID = Convert.ToInt32(ExecuteSqlReturnObject("select ID from Target where ModID=" + ModID +" and TarName='" + SqlText(TarName)+"'", CurDBType));
            string Str = "update Target_List set TextData='" + SqlText(TextData) + "' where  TarID_Son=" + TarID;
            ExecuteSql(Str, CurDBType);
            // The join yields one row per embedding list row, so a parent that embeds the target
            // twice appears twice; AlTarText drops the duplicate name.
            Str = "select TarName,Target.ID from Target left join Target_List on Target.ID=Target_List.TarID where  TarID_Son=" + TarID;
            DataTable dt_All = GetData(Str, CurDBType);
            for (int i = 0; i < dt_All.Rows.Count; i++)
            {
                int ID = Convert.ToInt32(dt_All.Rows[i]["ID"]);
                string TarName_single = dt_All.Rows[i]["TarName"].ToString();
                Str = "select TextData from Target_List where TarID=" + ID+" order by ID";
                DataTable dt_single = GetData(Str, CurDBType);
                string Str_TotalTextData = "";
                for (int j = 0; j < dt_single.Rows.Count; j++)
                {
                    Str_TotalTextData += dt_single.Rows[j]["TextData"].ToString();
                }
                AlTarText(TarName_single);
            }
        }
        static void AlTarText(string TarName)
        {
            // Appends a target name to AL_TarName unless it is already there, so the list holds
            // each name once, in first-seen order.
            bool Flag = false;
            if (AL_TarName != null)
            {
                for (int i = 0; i < AL_TarName.Count; i++)
                {
                    if (Convert.ToString(AL_TarName[i]) == TarName)
                    {
                        Flag = true;
                        break;
                    }
                }
            }
            if (!Flag)
            {
                AL_TarName.Add(TarName);
            }
        }
        //以下函数，适应连续多个列值，StrFiledName应包含n个标定字段名，用分割符分开 “域辅助分割符”
        //表示每一个需要获取的文本是，字段名之间用“域分割符”分开
        //Excel表格中获取列的名称，Excel的列从1开始
        //如果列名中存在特殊字符，则请选用Access数据表存储，不支持列名中存在特殊字符的

        //在Excel表格中，可以用 列号索引格式，这种格式不受列名的影响，工作表的第一个列为A列，代表为0，
        //如果Excel文件的工作表中有列名，且列名中没有特殊字符，则也可以用列名索引模式
        public static string StrExcelData(string TarName,string StrFiledName,int ColIndex)
        {
            // Returns the text for one Excel-based field at the current print row PrintIndex; any
            // exception inside gives an empty string instead of propagating.
            try
            {
                string Str_Rtn = "";
                // StrFiledName holds groups split by StrFenGe; each group is split by
                // LabExcelDataFG (when set) into items. Items matching a column name are replaced by that
                // column of the current print row, and the rest are copied as literal text.
                string[] StrArry_Field = System.Text.RegularExpressions.Regex.Split(StrFiledName, StrFenGe, RegexOptions.IgnoreCase);
                for (int s = 0; s < StrArry_Field.Length; s++)
                {
                    if (StrArry_Field[s] != "")
                    {
                        string[] StrArry_Field_Text = LabExcelDataFG == "" ? new string[] { StrArry_Field[s] } : System.Text.RegularExpressions.Regex.Split(StrArry_Field[s], LabExcelDataFG, RegexOptions.IgnoreCase);//获取列文字与域名列表
                        for (int d = 0; d < StrArry_Field_Text.Length; d++)
                        {
                            bool Flag = false;
                            // Blank items skip the column search and are copied as they are,
                            // spaces included.
                            if (StrArry_Field_Text[d].Replace(" ", "") != "")
                            {
                                for (int i = 0; i < ExcelColumnsName.Length; i++)
                                {
                                    // Names must match exactly. The value comes from column i of
                                    // Pri_Text[PrintIndex], so each Pri_Text row must follow
                                    // ExcelColumnsName order.
                                    if (StrArry_Field_Text[d] == ExcelColumnsName[i])
                                    {
                                        Str_Rtn += Pri_Text[PrintIndex][i];
                                        // For targets whose name contains "barcode", the "重量(合金)"
                                        // group is converted when the text gathered so far parses
                                        // as a number: it is multiplied by 10, rounded to an
                                        // integer and left-padded to four digits, so "12.5"
                                        // becomes "0125". The check uses all text gathered so far,
                                        // so earlier literal text prevents the conversion.
                                        if (TarName.Contains("barcode"))
                                        {
                                            if (StrArry_Field[s] == "重量(合金)")
                                            {
                                                if (IsDouble(Str_Rtn))
                                                {
                                                    Str_Rtn = Convert.ToInt32(Convert.ToDouble(Str_Rtn) * 10).ToString().PadLeft(4, '0');
                                                }
                                            }
                                        }
                                        Flag = true;
                                        break;
                                    }
                                }
                            }
                            if (!Flag)
                            {
                                Str_Rtn += StrArry_Field_Text[d];
                            }
                        }
                    }
                }
                return Str_Rtn;
            }
            catch ( Exception ex)
            {
                return "";
            }
        }
        public static string StrACCESSData(string StrFiledName, int ColIndex)
        {
            // Reads one field of CurTableName through RetDT. DataCurRow counts from 1, and each
            // column index moves one row further: with DataCurRow 3 and ColIndex 2 the value comes
            // from the fifth row. The row must exist or the index throws.
            string strSel = "select " + StrFiledName + " from " + CurTableName;
            DataTable dt_Data = RetDT(strSel);
            return dt_Data.Rows[DataCurRow + ColIndex - 1][StrFiledName].ToString();
        }
        public static string StrSQLSERVERData(string StrFiledName, int ColIndex)
        {
            // Same row arithmetic as StrACCESSData, but the table is read through GetData.
            string strSel = "select " + StrFiledName + " from " + CurTableName;
            DataTable dt_Data = GetData(strSel);
            return dt_Data.Rows[DataCurRow + ColIndex - 1][StrFiledName].ToString();
        }
        //获取条码数据项
        public static void InitSaveData()
        {
            // Prepares the arrays of saved item names; StrSaveDataList is only sized here and left
            // empty. When the query returns no rows, the existing arrays are left as they were.
            DataTable dt = new DataTable();
            string s = "select TarName  from Target where SaveFlag=1  order by [order]";
            // In label printing (CusType 0), targets flagged SaveFlag=1 are taken in [order]
            // order. At most 50 names are filled in, and any further slots of the array stay null.
            if (CusType == 0)
            {
                dt = GetData(s,CurDBType);
                if (dt.Rows.Count > 0)
                {
                    StrSaveDataTarNameList = new string[dt.Rows.Count];
                    StrSaveDataList = new string[dt.Rows.Count];
                    int Count = 50;//保存数据列表仅能保存50列数据
                    if (dt.Rows.Count < Count)
                        Count = dt.Rows.Count;
                    for (int i = 0; i < Count; i++)
                    {
                        StrSaveDataTarNameList[i] = dt.Rows[i]["TarName"].ToString();
                    }
                }
            }
            else
            {
                // Otherwise the module named ModName supplies every target with a non-empty
                // TarTitle. The join with Target_List gives one entry per list row, so a target
                // with several rows appears several times.
                s = "select TarName,TextData,DataType,TarTitle,ShowFlag,Target_List.ID AS TarListID from (Target left join ModInf on ModInf.ID=Target.ModID) LEFT JOIN Target_List on Target_List.TarID=Target.ID where ModName='" + SqlText(ModName)+ "' and (TarTitle is not null AND TarTitle <>'') ORDER BY Target_List.ID";
                dt = GetData(s,CurDBType);
                if (dt.Rows.Count > 0)
                {
                    StrSaveDataTarNameList = new string[dt.Rows.Count];
                    StrSaveDataList = new string[dt.Rows.Count];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        StrSaveDataTarNameList[i] = dt.Rows[i]["TarName"].ToString();
                    }
                }
            }
        }
        //同一个目标存在于不同标签文件中
        static bool TheSameTarFlag(string str)
        {
            // Linear search of StrTarNameList; returns true when str equals an entry exactly.
            bool TarFlag = false;
            for (int p = 0; p < StrTarNameList.Length; p++)
            {
                if (str == StrTarNameList[p])
                {
                    TarFlag = true;
                    break;
                }
            }
            return TarFlag;
        }
        static bool TheSameFlag(string str)
        {
            // Same exact-match search over StrSaveDataTarNameList. InitSaveDataA calls it while
            // that array is still being filled, so it reports whether a name was already recorded
            // at an earlier row.
            bool TarFlag = false;
            for (int p = 0; p < StrSaveDataTarNameList.Length; p++)
            {
                if (str == StrSaveDataTarNameList[p])
                {
                    TarFlag = true;
                    break;
                }
            }
            return TarFlag;
        }
        //获取upload数据项
        public static void InitSaveDataA(string ModName)
        {
            DataTable dt = new DataTable();
            //原先按照需要显示数据项，现在进行了修改,显示全部数据项，在需要的对象增加TarTitle
            string s = "select TarName,TextData,DataType,TarTitle,ShowFlag,Target_List.ID AS TarListID from (Target left join ModInf on ModInf.ID=Target.ModID) LEFT JOIN Target_List on Target_List.TarID=Target.ID where ModName='" + SqlText(ModName) + "' and (TarTitle is not null AND TarTitle <>'') ORDER BY Target_List.ID";//只显示需要显示的数据项
            // Keeps list rows with no TarID_Son and a non-empty TarTitle for module ModName. They
            // are ordered by Target.Order, Target.ID and Target_List.ID, so each target's rows are
            // adjacent, which the merging below relies on.
            s = "select TarName,TextData,ShowFlag,DataType,TarTitle,Target_List.ID AS TarListID from (Target left join Target_List on Target.ID=Target_List.TarID) left join ModInf on ModInf.ID=Target.ModID where ModName='"+SqlText(ModName)+"' and Target_List.TarID_Son is null and (TarTitle is not null AND TarTitle <>'') order by Target.Order,Target.ID,Target_List.ID";
            dt = GetData(s, CurDBType);
            if (dt.Rows.Count > 0)
            {
                // The four parallel arrays are sized to the row count; only the first row of each
                // target fills its slot, leaving nulls and zeros that are removed afterwards.
                StrSaveDataTarNameList = new string[dt.Rows.Count];
                StrSaveDataList = new string[dt.Rows.Count];
                StrTarTitleList = new string[dt.Rows.Count];
                TargetIDList = new int[dt.Rows.Count];
                string Str_Data = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string Str_TarName = dt.Rows[i]["TarName"].ToString();
                    string Str_TarTitle = dt.Rows[i]["TarTitle"].ToString();
                    string Str_TextData = dt.Rows[i]["TextData"].ToString();
                    int TarListID = Convert.ToInt32(dt.Rows[i]["TarListID"]);
                    // Rows of an already recorded target append their TextData to the running
                    // value, and a new target closes the previous value. Example: rows A "x", A
                    // "y", B "z" give names [A, null, B], values [null, "xy", "z"] and IDs [first
                    // A row's ID, 0, B row's ID]. These compact to [A, B], ["xy", "z"] and two
                    // IDs.
                    bool Flag = TheSameFlag(Str_TarName);
                    if (!Flag)
                    {
                        StrSaveDataTarNameList[i] = Str_TarName;
                        StrTarTitleList[i] = Str_TarTitle;
                        TargetIDList[i] = TarListID;
                        if (i > 0)
                        {
                            // The finished value of the previous target, empty or not, is stored
                            // one slot before the current row; null slots are removed afterwards.
                            StrSaveDataList[i - 1] = Str_Data;
                            Str_Data = Str_TextData;
                        }
                        else
                            Str_Data = Str_TextData;
                    }
                    else
                    {
                        Str_Data += Str_TextData;
                    }
                    // The last row always flushes the running value into its own slot, whether it
                    // started a new target or continued one.
                    if (i == dt.Rows.Count - 1)
                        StrSaveDataList[i] = Str_Data;
                }
                //去除空对象
                System.Collections.Generic.List<string> my_List = new System.Collections.Generic.List<string>();
                // Null entries are removed so names, titles and values line up again, one entry
                // per target; an empty value is kept in its place.
                foreach (string item in StrSaveDataTarNameList)//考虑到其他定义的数组用一样效率的数组的拼接，这里将字符数组转换为list
                    if (!String.IsNullOrEmpty(item))    //非空检查
                        my_List.Add(item);
                StrSaveDataTarNameList = my_List.ToArray();//将List转换成字符数组

                my_List = new System.Collections.Generic.List<string>();
                foreach (string item in StrTarTitleList)//考虑到其他定义的数组用一样效率的数组的拼接，这里将字符数组转换为list
                    if (!String.IsNullOrEmpty(item))    //非空检查
                        my_List.Add(item);
                StrTarTitleList = my_List.ToArray();//将List转换成字符数组

                my_List = new System.Collections.Generic.List<string>();
                foreach (string item in StrSaveDataList)
                    if (item != null)    //非空检查
                        my_List.Add(item);
                StrSaveDataList = my_List.ToArray();

                // IDs of 0 mark rows that continued a target and are removed, leaving the list-row
                // ID of each target's first row.
                System.Collections.Generic.List<int> my_List_int = new System.Collections.Generic.List<int>();
                foreach (int item in TargetIDList)
                    if (item>0)    //非空检查
                        my_List_int.Add(item);
                TargetIDList = my_List_int.ToArray();
            }
        }
    }
}
