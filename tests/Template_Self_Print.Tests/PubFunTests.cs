/*
 * These tests cover PubFun helpers that need no database: a text file written and read back, date
 * differences, file-size text, an image-size check, scale bytes parsed from hex, and a check for
 * template column names in a source. xUnit builds a new instance for each test, so each test gets
 * its own temporary directory, created in the constructor and deleted with its contents in
 * Dispose.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using Common;
using Xunit;

namespace Template_Self_Print.Tests
{
    public class PubFunTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "tsp_" + Guid.NewGuid().ToString("N"));

        public PubFunTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TextFileIsWrittenOverOrAppendedAndItsFirstFieldRead()
        {
            string path = Path.Combine(dir, "reg.txt");
            // A missing file reads as an empty string.
            Assert.Equal("", PubFun.GetTxtInf(path));
            // true overwrites the file and false appends a line, so "old" is gone. GetTxtInf
            // returns the first line's text before its first comma.
            PubFun.SaveToTxtDLL(path, "old", true);
            PubFun.SaveToTxtDLL(path, "KEY-01,2026-12-31", true);
            PubFun.SaveToTxtDLL(path, "second", false);
            Assert.Equal(new[] { "KEY-01,2026-12-31", "second" }, File.ReadAllLines(path));
            Assert.Equal("KEY-01", PubFun.GetTxtInf(path));
        }

        [Fact]
        public void DateDiffToTimeCountsInTheAskedUnit()
        {
            DateTime start = new DateTime(2026, 1, 1), end = new DateTime(2026, 1, 2, 12, 0, 0);
            // The later time comes first. A day and a half apart gives 1.5 days, 36 hours and 2160
            // minutes, and swapping the order gives -129600 seconds.
            Assert.Equal(1.5, PubFun.DateDiffToTime(end, start, PubFun.T_Type.T_Day));
            Assert.Equal(36, PubFun.DateDiffToTime(end, start, PubFun.T_Type.T_Hour));
            Assert.Equal(2160, PubFun.DateDiffToTime(end, start, PubFun.T_Type.T_Minute));
            Assert.Equal(-129600, PubFun.DateDiffToTime(start, end, PubFun.T_Type.T_Second));
        }

        [Fact]
        public void FormatFileSizeTakesTheLargestUnit()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The invariant culture fixes the decimal point in "1.5 KB". The caller's culture is
            // restored in finally.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("1023 B", PubFun.FormatFileSize(1023));
                Assert.Equal("1.5 KB", PubFun.FormatFileSize(1536));
                Assert.Equal("5 MB", PubFun.FormatFileSize(5L * 1024 * 1024));
                // GB is the largest unit, so larger sizes stay in GB, as with 2048 GB.
                Assert.Equal("2048 GB", PubFun.FormatFileSize(2048L * 1024 * 1024 * 1024));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GetImageResolutionRefusesMissingFilesBadLimitsAndLargeImages()
        {
            string path = Path.Combine(dir, "logo.png");
            using (var bmp = new Bitmap(40, 30)) bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            Assert.Equal("", PubFun.GetImageResolution(path, 40, 30));
            // Exceeding either the width or the height is refused, and the message gives both the
            // actual and the allowed size.
            Assert.Equal("图像尺寸超过限制! 当前尺寸: 40x30, 最大允许尺寸: 20x50", PubFun.GetImageResolution(path, 20, 50));
            Assert.Equal("图像尺寸超过限制! 当前尺寸: 40x30, 最大允许尺寸: 50x20", PubFun.GetImageResolution(path, 50, 20));
            Assert.Equal("最大宽度必须大于0", PubFun.GetImageResolution(path, 0, 50));
            Assert.Equal("最大高度必须大于0", PubFun.GetImageResolution(path, 50, 0));
            string missing = Path.Combine(dir, "none.png");
            Assert.Equal("文件(" + missing + ")不存在", PubFun.GetImageResolution(missing, 50, 50));
        }

        [Fact]
        public void ScaleBytesFromHexAreReadBackwards()
        {
            // Space-separated hex pairs are parsed into bytes in the same order.
            byte[] bytes = PubFun.RetByt("30 2E 35 32 31 30 3D");
            Assert.Equal(new byte[] { 0x30, 0x2E, 0x35, 0x32, 0x31, 0x30, 0x3D }, bytes);
            Assert.Equal("0125.0", PubFun.ConvertScaleData(bytes));
            Assert.Equal("0.0", PubFun.ConvertScaleData(new byte[] { 0x30, 0x31 }));
        }

        [Fact]
        public void RetExcelOtherFlagTellsWhetherNoCellIsATemplateColumn()
        {
            string[] kept = PubFun.ExcelColumnsName;
            PubFun.ExcelColumnsName = new[] { "品名", "批号" };
            try
            {
                // The flag is false when any "```" piece names a template column, and true when
                // none does.
                Assert.False(PubFun.RetExcelOtherFlag("备注```批号"));
                Assert.True(PubFun.RetExcelOtherFlag("备注```数量"));
            }
            finally
            {
                // ExcelColumnsName is static and shared with other tests, so it is restored.
                PubFun.ExcelColumnsName = kept;
            }
        }
    }
}
