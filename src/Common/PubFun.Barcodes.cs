/*
 * Builds barcode images with ZXing.Net: QR, CODE128, PDF417, DataMatrix and EAN13. Except PDF417,
 * each generator goes through RetBarImage. RetBarImage first encodes at natural size to learn the
 * module count, then has RetBeiShu pick the whole-number scale nearest the requested width, then
 * writes the final bitmap at that scale. All paths end in AddQRWid, which pads the image with a
 * white border of QRWid pixels on every side, so the requested width and height are reduced by
 * QRWid*2 before scaling. SetFBLSize repeats the QR scale calculation to store the size ratio in
 * FBLSize, and GetQRCJ produces both the image and the ratio for a BarcodePB control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZXing;
using ZXing.Common;
using ZXing.QrCode.Internal;

namespace Common
{
    public partial class PubFun
    {
        #region 条码生成（ZXing.Net）
        // 各条码图片的共同做法：先取条码的自然矩阵（每模块1像素），再按给定宽度最接近的整数倍
        // （至少1倍）放大，使每个模块都是整像素，条码铺满图片；调用方把图片拉伸到控件或打印区域的大小。
        // 给定的宽高含两侧各QRWid的留白（见TextLabelSetting中Wid、Hig的说明），图片四周也留QRWid。

        /// <summary>
        /// 生成QR码图片
        /// </summary>
        /// <param name="w">宽度（含两侧QRWid留白）</param>
        /// <param name="h">高度（含两侧QRWid留白）</param>
        /// <param name="text">内容，按UTF-8编码，可含中文</param>
        /// <param name="errorLevel">纠错等级，从1计：1 L，2 M，3 Q，4 H（同BarcodePB.ErrorLevel）</param>
        public static Image CreateBarQR(int w, int h, string text, int errorLevel)
        {
            // Subtracting QRWid on both sides leaves only the module area to scale into; with a
            // border of 5, w=120 leaves 110 pixels.
            return RetBarImage(QRWriter(errorLevel), text, w - QRWid * 2, h - QRWid * 2, true);
        }

        /// <summary>
        /// 生成CODE128码图片（不含下方文字，文字由条码的Ctrl文本显示）
        /// </summary>
        public static Image CreateBarCode_128(int w, int h, string text)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.CODE_128;
            // PureBarcode suppresses ZXing's text under the bars, and square=false below keeps
            // ZXing's quiet zone and takes the image height from h.
            writer.Options = new EncodingOptions { PureBarcode = true };
            return RetBarImage(writer, text, w - QRWid * 2, h - QRWid * 2, false);
        }

        /// <summary>
        /// 生成PDF417码图片，自然大小（每模块1像素宽）横向放大scaleX倍、纵向放大scaleY倍；
        /// 调用方再拉伸到打印区域
        /// </summary>
        public static Image CreatePDF417(string text, int scaleX, int scaleY)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.PDF_417;
            // Width and Height 0 with Margin 0 make Encode return the bare module matrix, so
            // matrix.Width is the module count before any scaling.
            writer.Options = new ZXing.PDF417.PDF417EncodingOptions { Width = 0, Height = 0, Margin = 0, PureBarcode = true };
            BitMatrix matrix = writer.Encode(text);
            // The scale comes straight from scaleX and scaleY rather than from a target width; a
            // matrix 69 modules wide with scaleX 2 becomes 138 pixels wide.
            writer.Options.Width = matrix.Width * scaleX;
            writer.Options.Height = matrix.Height * scaleY;
            // Write(matrix) renders the matrix already encoded above instead of encoding the text
            // a second time.
            return AddQRWid(writer.Write(matrix));
        }

        /// <summary>
        /// 生成DataMatrix码图片（方形）
        /// </summary>
        public static Image CreateDataMatrix(int w, int h, string text)
        {
            return CreateDataMatrix(w, h, text, false);
        }

        /// <summary>
        /// 生成DataMatrix码图片（方形）
        /// </summary>
        /// <param name="gs1">为true时按GS1 DataMatrix生成：首位FNC1，内容中的GS(0x1D)作为FNC1分隔符</param>
        public static Image CreateDataMatrix(int w, int h, string text, bool gs1)
        {
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.DATA_MATRIX;
            ZXing.Datamatrix.DatamatrixEncodingOptions options = new ZXing.Datamatrix.DatamatrixEncodingOptions();
            // The loop stops at the first character above U+00FF, and one such character switches
            // the whole symbol to UTF-8; text that is all Latin-1 leaves CharacterSet unset.
            foreach (char c in text)
            {
                // 含ISO-8859-1以外的字符（如中文）时带ECI按UTF-8写入，否则不写ECI（GS1码不能带ECI）
                if (c > '\u00FF')
                {
                    options.CharacterSet = "UTF-8";
                    break;
                }
            }
            // A square symbol matches square=true in RetBarImage, which scales width and height by
            // the same factor.
            options.SymbolShape = ZXing.Datamatrix.Encoder.SymbolShapeHint.FORCE_SQUARE;
            options.PureBarcode = true;
            if (gs1)
            {
                // ZXing只在紧凑编码下写入GS1的FNC1
                options.GS1Format = true;
                options.CompactEncoding = true;
            }
            writer.Options = options;
            return RetBarImage(writer, text, w - QRWid * 2, h - QRWid * 2, true);
        }

        /// <summary>
        /// 生成EAN13码图片，按pb的宽高生成并设为pb.Image，条下用字体f写出13位数字
        /// </summary>
        /// <param name="pb">显示或打印条码的图片框</param>
        /// <param name="text12">12位数字，第13位校验码在此补上</param>
        /// <param name="f">条下数字的字体</param>
        public static void GetEAN13Image(PictureBox pb, string text12, Font f)
        {
            string text = text12;
            // Only a 12-character input gets a check digit appended; any other length goes to
            // ZXing as given.
            if (text.Length == 12)
            {
                // 校验码：从左起奇数位权1、偶数位权3，求和后补足到10的倍数
                int sum = 0;
                // Worked example for 400638133393: the weight-1 digits sum to 20 and the weight-3
                // digits sum to 23, giving 20+69=89, so the check digit is (10-9)%10 = 1.
                for (int i = 0; i < 12; i++)
                {
                    int n = text[i] - '0';
                    sum += (i % 2 == 0) ? n : n * 3;
                }
                // The outer % 10 turns 10 into 0 when the sum is already a multiple of 10; for
                // example, sum 90 gives (10-0)%10 = 0.
                text += ((10 - sum % 10) % 10).ToString();
            }
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.EAN_13;
            // PureBarcode false, together with the renderer's TextFont, prints the 13 digits under
            // the bars in font f.
            writer.Options = new EncodingOptions { PureBarcode = false };
            ZXing.Rendering.BitmapRenderer renderer = new ZXing.Rendering.BitmapRenderer();
            renderer.TextFont = f;
            writer.Renderer = renderer;
            // The size is taken from pb's current Width and Height, so pb should already have its
            // final size when this runs.
            pb.Image = RetBarImage(writer, text, pb.Width - QRWid * 2, pb.Height - QRWid * 2, false);
        }

        /// <summary>
        /// 按条码控件的内容、大小（Wid、Hig，未缩放）和纠错等级生成QR码图片；
        /// 同时按内容算出的缩放系数写入b.FBLSize（调用方据此定控件大小）
        /// </summary>
        public static Image GetQRCJ(MyControls.BarcodePB b)
        {
            Image image = CreateBarQR(b.Wid, b.Hig, b.BarcodeText, b.ErrorLevel);
            // The ratio uses the same content, module width and error level as the image, so it
            // matches the pixels of the picture just made.
            b.FBLSize = SetFBLSize(b.BarcodeText, b.Wid - QRWid * 2, b.ErrorLevel);
            return image;
        }

        /// <summary>
        /// QR码的缩放系数：宽度乘以该系数后，恰为该内容QR码模块数最接近的整数倍（至少1倍），
        /// 与CreateBarQR所成图片的像素数相同，打印时每个模块都是整打印单位。结果同时记入FBLSize。
        /// </summary>
        /// <param name="text">QR码内容</param>
        /// <param name="width">不含留白的宽度</param>
        /// <param name="errorLevel">纠错等级，从1计；pd_PrintPage按1生成QR码，缺省为1</param>
        public static float SetFBLSize(string text, int width, int errorLevel = 1)
        {
            // With Margin 0 and no size set, Encode yields one unit per module, so Width is the QR
            // symbol's module count, for example 25 for version 2.
            int n = QRWriter(errorLevel).Encode(text).Width;
            // Example: n=25 and width=110 give a scale of 4 and FBLSize = 100/110 ≈ 0.909; a width
            // of zero or less yields 1 instead of dividing by it.
            FBLSize = width > 0 ? (float)(n * RetBeiShu(width, n)) / width : 1f;
            return FBLSize;
        }

        /// <summary>
        /// 按字体名、大小和样式名建字体；样式名同模板中的字体样式：
        /// Regular, Bold, Italic, Strikeout, Underline, "Bold | Italic"，其余按Regular
        /// </summary>
        public static Font CreateFont(string name, float size, string style)
        {
            FontStyle fs = FontStyle.Regular;
            // Comparisons are exact and case-sensitive, so "bold" or "Bold|Italic" without spaces
            // fall through to Regular.
            if (style == "Bold") fs = FontStyle.Bold;
            else if (style == "Italic") fs = FontStyle.Italic;
            else if (style == "Strikeout") fs = FontStyle.Strikeout;
            else if (style == "Underline") fs = FontStyle.Underline;
            else if (style == "Bold | Italic") fs = FontStyle.Bold | FontStyle.Italic;
            return new Font(name, size, fs);
        }

        //QR码的生成器：自然大小、无静区、UTF-8（不写ECI，扫描器都能识别中文）
        static BarcodeWriter QRWriter(int errorLevel)
        {
            // Any errorLevel other than 2, 3 or 4, including 0 and 1, gives level L.
            ErrorCorrectionLevel level = ErrorCorrectionLevel.L;
            if (errorLevel == 2) level = ErrorCorrectionLevel.M;
            else if (errorLevel == 3) level = ErrorCorrectionLevel.Q;
            else if (errorLevel == 4) level = ErrorCorrectionLevel.H;
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = BarcodeFormat.QR_CODE;
            writer.Options = new ZXing.QrCode.QrCodeEncodingOptions
            {
                ErrorCorrection = level,
                CharacterSet = "UTF-8",
                DisableECI = true,
                Margin = 0
            };
            return writer;
        }

        //按自然矩阵的整数倍生成条码图片：二维码（square）纵横同倍数、无静区，一维码高度取给定高度，
        //保留ZXing的标准静区（CODE128两侧各10模块，EAN13各9模块）。
        static Image RetBarImage(BarcodeWriter writer, string text, int w, int h, bool square)
        {
            // Linear codes keep the writer's existing Margin, so ZXing's quiet zone is part of
            // matrix.Width and is scaled together with the bars.
            if (square) writer.Options.Margin = 0;
            writer.Options.Width = 0;
            // Only the width of this trial matrix is used, so a linear code is encoded one pixel
            // high; the real height is set after scaling.
            writer.Options.Height = square ? 0 : 1;
            BitMatrix matrix = writer.Encode(text);
            // Example: a CODE128 matrix 90 modules wide with w=200 gives k=2 and a 180-pixel
            // image; w=30 still gives k=1, so the image can come out wider than w.
            int k = RetBeiShu(w, matrix.Width);
            writer.Options.Width = matrix.Width * k;
            writer.Options.Height = square ? matrix.Height * k : Math.Max(1, h);
            return AddQRWid(writer.Write(text));
        }

        //宽度w最接近模块数n的几倍（至少1倍）
        static int RetBeiShu(int w, int n)
        {
            // AwayFromZero rounds halves up: w=125 and n=50 give 2.5 and then 3, where default
            // banker's rounding would give 2. Max keeps the factor at 1 or more when w is under
            // half of n or not positive.
            return Math.Max(1, (int)Math.Round((double)w / n, MidpointRounding.AwayFromZero));
        }

        //四周加QRWid宽的白边；总是重画成32位图(Mono在屏幕上画不出原尺寸的24位图)
        static Image AddQRWid(Bitmap bmp)
        {
            // The canvas is QRWid larger on every side, so a 100x100 code with QRWid 5 becomes
            // 110x110; the two-argument Bitmap constructor gives 32-bit ARGB whatever ZXing
            // returned.
            Bitmap all = new Bitmap(bmp.Width + QRWid * 2, bmp.Height + QRWid * 2);
            using (Graphics g = Graphics.FromImage(all))
            {
                // A new bitmap starts transparent, so it is cleared to white first or the border
                // would be see-through.
                g.Clear(Color.White);
                g.DrawImageUnscaled(bmp, QRWid, QRWid);
            }
            // The source bitmap is disposed here, so only the padded copy may be used afterwards.
            bmp.Dispose();
            return all;
        }
        #endregion
    }
}
