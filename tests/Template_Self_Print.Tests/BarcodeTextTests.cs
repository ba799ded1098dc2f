/*
 * Checks PubFun's barcode images and text helpers. Each barcode is rendered, pasted onto a white
 * margin and decoded with ZXing, so every check compares the decoded text (and, for QR, the
 * error-correction level) with what was encoded. The date, base, spacing, week and code-list
 * helpers are checked against literal strings. The first test changes the static PubFun.QRWid and
 * PubFun.FBLSize and restores both in a finally block, because other tests share that static
 * state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Xunit;
using ZXing;

namespace Template_Self_Print.Tests
{
    /// <summary>The barcode images of PubFun.Barcodes and the checks and text rules of PubFun.ChecksAndText.</summary>
    public class BarcodeTextTests
    {
        /// <summary>Reads the barcode back from the image (set on a white ground, as on a label).</summary>
        static Result Read(Image image, BarcodeFormat format)
        {
            // The 20-pixel white border on every side gives the decoder a light surround to find
            // the symbol against, whatever colour the image's own edge has.
            using (var ground = new Bitmap(image.Width + 40, image.Height + 40))
            {
                using (Graphics g = Graphics.FromImage(ground))
                {
                    g.Clear(Color.White);
                    g.DrawImageUnscaled(image, 20, 20);
                }
                var reader = new BarcodeReader();
                // Limiting the reader to the expected format stops a decode from succeeding as
                // some other symbology. TryHarder makes the reader scan the image more thoroughly.
                reader.Options.PossibleFormats = new[] { format };
                reader.Options.TryHarder = true;
                Result r = reader.Decode(ground);
                // A null result fails here, with the format named in the message, instead of
                // causing a NullReferenceException in the caller.
                Assert.True(r != null, format + " not read back");
                return r;
            }
        }

        [Fact]
        public void EachBarcodeTypeReadsBackAsItsContent()
        {
            // Both statics are saved so that the finally block can put them back for later tests.
            int kept = PubFun.QRWid;
            float fbl = PubFun.FBLSize;
            PubFun.QRWid = 5;
            try
            {
                // The last argument chooses error correction: 4 reads back as level H and 1 as
                // level L, as the next two assertions show.
                Image qr = PubFun.CreateBarQR(110, 110, "批号:A-0042 品名", 4);
                Result r = Read(qr, BarcodeFormat.QR_CODE);
                Assert.Equal("批号:A-0042 品名", r.Text);
                Assert.Equal("H", r.ResultMetadata[ResultMetadataType.ERROR_CORRECTION_LEVEL].ToString());
                Assert.Equal("L", Read(PubFun.CreateBarQR(110, 110, "AB", 1), BarcodeFormat.QR_CODE)
                    .ResultMetadata[ResultMetadataType.ERROR_CORRECTION_LEVEL].ToString());
                // square, within the QRWid margins, as wide as SetFBLSize tells the printer
                Assert.Equal(qr.Width, qr.Height);
                // With QRWid 5 the image has a 5-pixel margin on each side, so the symbol is 10
                // pixels narrower than the image. SetFBLSize for width 100 must give the symbol
                // width divided by 100; for example, a 110-pixel image gives 100, which is a ratio
                // of 1.0.
                Assert.Equal(qr.Width - 10, (int)Math.Round(100 * PubFun.SetFBLSize("批号:A-0042 品名", 100, 4)));
                // Pixel (2,2) lies inside the margin, so it must be white.
                Assert.Equal(Color.White.ToArgb(), ((Bitmap)qr).GetPixel(2, 2).ToArgb());
                // Pixel (5,5) is the first module of the symbol, the dark outer corner of its
                // finder pattern.
                Assert.Equal(Color.Black.ToArgb(), ((Bitmap)qr).GetPixel(5, 5).ToArgb());

                Assert.Equal("LOT-2026/05", Read(PubFun.CreateBarCode_128(300, 80, "LOT-2026/05"), BarcodeFormat.CODE_128).Text);
                Assert.Equal("PDF417 LOT:0042", Read(PubFun.CreatePDF417("PDF417 LOT:0042", 2, 6), BarcodeFormat.PDF_417).Text);
                Assert.Equal("DM-0042", Read(PubFun.CreateDataMatrix(80, 80, "DM-0042"), BarcodeFormat.DATA_MATRIX).Text);
                // Non-ASCII content must also survive Data Matrix encoding.
                Assert.Equal("批号0042", Read(PubFun.CreateDataMatrix(80, 80, "批号0042"), BarcodeFormat.DATA_MATRIX).Text);
            }
            finally
            {
                // The finally block runs even when an assertion throws, so a failed check never
                // leaves QRWid at 5.
                PubFun.QRWid = kept;
                PubFun.FBLSize = fbl;
            }
        }

        [Fact]
        public void Ean13GetsItsCheckDigitAndGs1DataMatrixStartsWithFnc1()
        {
            using (var pb = new PictureBox { Width = 230, Height = 90 })
            using (var font = new Font(FontFamily.GenericSansSerif, 8))
            {
                // Twelve digits go in, and the decoded text must show the check digit appended.
                // For 400638133393 the odd-position digits sum to 20 and the even-position digits
                // give 23×3=69; the total 89 needs 1 to reach 90.
                PubFun.GetEAN13Image(pb, "400638133393", font);
                Assert.Equal("4006381333931", Read(pb.Image, BarcodeFormat.EAN_13).Text);
                PubFun.GetEAN13Image(pb, "000000000055", font); // digit sum a multiple of 10
                // The weighted sum is 5 + 3×5 = 20, so (10 − 0) mod 10 gives check digit 0, not
                // 10.
                Assert.Equal("0000000000550", Read(pb.Image, BarcodeFormat.EAN_13).Text);
            }

            // the reader gives a leading FNC1 as GS (0x1D); the GS inside stays the field separator
            string gs1 = "0106901234567892" + "10LOT42\u001D" + "17261231";
            // With the flag true, exactly one leading separator is added and the embedded one
            // stays in place.
            Assert.Equal("\u001D" + gs1, Read(PubFun.CreateDataMatrix(80, 80, gs1, true), BarcodeFormat.DATA_MATRIX).Text);
            // With the flag false, the string is encoded as plain data with no FNC1 prefix.
            Assert.Equal(gs1, Read(PubFun.CreateDataMatrix(80, 80, gs1, false), BarcodeFormat.DATA_MATRIX).Text);
        }

        [Fact]
        public void IsDatTimTakesDatesAndFormatsThatReadBack()
        {
            // Both concrete values and format patterns are accepted, and the time-only pattern
            // shows that a date part is not required.
            foreach (string s in new[] { "2026-01-31", "2026/1/31 08:30", "yyyy-MM-dd", "yyyyMMdd HH:mm", "yy年M月d日", "HH:mm:ss" })
                Assert.True(PubFun.IsDatTim(s), s);
            // Empty input, an impossible calendar day, keywords and week-number patterns are all
            // rejected.
            foreach (string s in new[] { "", "2026-02-30", "UUID", "001-366", "自定义", "yyyywk", "yywk", "批号" })
                Assert.False(PubFun.IsDatTim(s), s);
        }

        [Fact]
        public void RetSerJinZhiWritesTheBaseAndPadsToTheWidth()
        {
            // Base 0 behaves as base 10, and the width is a minimum that is padded with leading
            // zeros.
            Assert.Equal("0042", PubFun.RetSerJinZhi(42, 0, 4));
            Assert.Equal("0042", PubFun.RetSerJinZhi(42, 10, 4));
            // 42 = 2×16 + 10, and digit 10 is written A, giving 2A, which pads to 002A.
            Assert.Equal("002A", PubFun.RetSerJinZhi(42, 16, 4));
            // A result longer than the width is not cut: 42 in base 2 is six digits against a
            // width of 3.
            Assert.Equal("101010", PubFun.RetSerJinZhi(42, 2, 3));
            // Base 36 uses letters after 9, so 35 becomes Z, padded to 0Z.
            Assert.Equal("0Z", PubFun.RetSerJinZhi(35, 36, 2));
            // Zero still yields a digit and is padded to the width.
            Assert.Equal("000", PubFun.RetSerJinZhi(0, 8, 3));
            Assert.Equal("12345", PubFun.RetSerJinZhi(12345, 10, 3));
        }

        [Fact]
        public void BlankSpaceGoesBetweenCharactersAndWeeksStartOnMonday()
        {
            // The count is the number of spaces put between adjacent characters, with none after
            // the last character.
            Assert.Equal("A B 1 2", PubFun.RetTextBlankSpace("AB12", 1));
            Assert.Equal("批  号", PubFun.RetTextBlankSpace("批号", 2));
            // A zero count and a single character both return the text unchanged.
            Assert.Equal("AB", PubFun.RetTextBlankSpace("AB", 0));
            Assert.Equal("A", PubFun.RetTextBlankSpace("A", 3));

            // Week 01 holds the year's first day even midweek, and the following Monday starts
            // week 02.
            Assert.Equal("01", PubFun.WeekOfYear(new DateTime(2026, 1, 1)));  // Thursday
            Assert.Equal("01", PubFun.WeekOfYear(new DateTime(2026, 1, 4)));  // Sunday
            Assert.Equal("02", PubFun.WeekOfYear(new DateTime(2026, 1, 5)));  // Monday
            // Days at the end of a year keep counting up instead of rolling into the next year's
            // week 01, giving 53 here.
            Assert.Equal("53", PubFun.WeekOfYear(new DateTime(2024, 12, 31)));
        }

        [Fact]
        public void CustomDatePartsLookUpTodayInTheirCodeLists()
        {
            DateTime now = DateTime.Now;
            // The list has one code per month, so the expected code is the character at index
            // Month − 1; the result therefore follows today's date.
            Assert.Equal("123456789ABC"[now.Month - 1].ToString(), PubFun.RetMon("1,2,3,4,5,6,7,8,9,A,B,C"));
            // "value=code" sets the value, later codes count on from it; a full-width comma also splits
            Assert.Equal("Y", PubFun.RetYear((now.Year - 1) + "=X，Y,Z"));
            // Counting on from that year covers only two years, so the current year has no code
            // and the result is empty.
            Assert.Equal("", PubFun.RetYear("2000=A,B"));
            // Thirty-one codes cover every day number, so today's code is D followed by the day.
            Assert.Equal("D" + now.Day, PubFun.RetDay(string.Join(",", Enumerable.Range(1, 31).Select(d => "D" + d))));
            // A single mapping for today's day number returns its code.
            Assert.Equal("T", PubFun.RetDay(now.Day + "=T"));
            // An empty list gives an empty string.
            Assert.Equal("", PubFun.RetDay(""));
        }
    }
}
