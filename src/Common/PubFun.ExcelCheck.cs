/*
 * Splits a header cell's text by the StrFenGe pattern and reports an error unless some piece
 * exactly equals an ExcelColumnsName entry.
 */
using System;
using System.Text.RegularExpressions;

namespace Common
{
    public partial class PubFun
    {
        /// <summary>
        /// Excel中非模板的表头检查
        /// </summary>
        /// <param name="StrFiledName">表头列名</param>
        /// <returns>有问题时返回true,没问题返回false</returns>
        public static bool RetExcelOtherFlag(string StrFiledName)
        {
            bool ErrFlag = false;
            bool MatchFlag = false;
            string[] MyArrayS = System.Text.RegularExpressions.Regex.Split(StrFiledName, StrFenGe);
            //分割取得Excel中单元格所有内容的数组
            for (int i = 0; i < MyArrayS.Length; i++)
            {
                // Empty pieces, left by adjacent or edge separators, are skipped so they never
                // match.
                if (MyArrayS[i] != "")
                {
                    for (int j = 0; j < ExcelColumnsName.Length; j++)
                    {
                        if (MyArrayS[i] == ExcelColumnsName[j])
                        {
                            MatchFlag = true;
                            // Only the inner loop ends here, but one match already clears the
                            // error.
                            break;
                        }
                    }
                }
            }
            // Empty input, or input made only of separators, finds no match and returns true.
            if (MatchFlag == false)//没有任何单元格是模板列名
            {
                ErrFlag = true;
            }
            return ErrFlag;
        }
    }
}
