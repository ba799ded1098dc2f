using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ZXing;

namespace Template_Self_Print.Tests.Harness
{
    /// <summary>
    /// Builds a saved template as the designer writes it (shared/template-format.md): ModInf row 0
    /// holds the lines, each text or barcode element has its Target row (title, save flag, [Order]
    /// in the order added) and, where asked, Target_List parts. Also reads printed labels back:
    /// the pages of a preview, the pages of the PDF the CUPS queue writes, barcodes and ink on them.
    /// </summary>
    public sealed class Template
    {
        readonly TestDatabase db;
        readonly List<string> lines = new List<string>();
        int order;

        public Template(TestDatabase db, int widMM, int heiMM)
        {
            this.db = db;
            lines.Add("size," + widMM + "," + heiMM);
        }

        /// <summary>A text line (31 fields) and its Target row; returns the Target ID.</summary>
        public int Text(string name, string text, int x, int y, string title = "", bool save = false, bool unique = false)
        {
            lines.Add(string.Join(",", "text", "0", name, "Screen", "Black", text, x, y, "DejaVu Sans", 14, 200, 30, "0", "0",
                "Regular", "1", "0", "0", title, "0", "0", "0", "0", "0", "False", "0", "3", "0", unique ? "True" : "False", "1", "1"));
            return Target(name, title, save);
        }

        /// <summary>A barcode line (20 fields, w and h without margins) and its Target row; returns the Target ID.</summary>
        public int Barcode(string name, string type, string text, int x, int y, int w, int h, string title = "", bool save = false, bool unique = false)
        {
            lines.Add(string.Join(",", "barcode", name, "Screen", "0", type, "False", text, x, y, w, h, "1", "DejaVu Sans", "9",
                "Regular", "Black", "1", title, unique ? "True" : "False", "False"));
            return Target(name, title, save);
        }

        /// <summary>A Target_List part of the element: 0 text, 1 another element (son), 3 Excel column, 5 date, 6 serial.</summary>
        public void Part(int tarId, int dataType, string textData, string filedName = null, int dtTypeSerLen = 0, int? son = null)
        {
            Run("insert into Target_List(TarID,DataType,TextData,FiledName,CurRow,DTType_SerLen,TarID_Son) values(@p0,@p1,@p2,@p3,1,@p4,@p5)",
                tarId, dataType, textData, filedName, dtTypeSerLen, son);
        }

        /// <summary>Sets field i of the last line (as Split(',') counts it), adding "0" fields up to i.</summary>
        public void Set(int i, object value)
        {
            List<string> f = lines[lines.Count - 1].Split(',').ToList();
            while (f.Count <= i) f.Add("0");
            f[i] = Convert.ToString(value);
            lines[lines.Count - 1] = string.Join(",", f);
        }

        /// <summary>A line as written (rec, line, image: no Target row).</summary>
        public void Line(string line)
        {
            lines.Add(line);
        }

        /// <summary>Saves the lines as ModInf row 0 under that name.</summary>
        public void Save(string modName)
        {
            Run("insert into ModInf(ID,ModName,LabInf) values(0,@p0,@p1)", modName, string.Join("\r\n" + Common.PubFun.StrFenGe, lines));
        }

        int Target(string name, string title, bool save)
        {
            return Convert.ToInt32(Run("insert into Target(ModID,TarName,TarTitle,SaveFlag,[Order]) values(0,@p0,@p1,@p2,@p3); select last_insert_id()",
                name, title, save ? 1 : 0, ++order));
        }

        object Run(string sql, params object[] values)
        {
            using (var con = new MySqlConnection(db.ConnectionString))
            {
                con.Open();
                var cmd = new MySqlCommand(sql, con);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Runs a print that shows the preview; once the preview has drawn its pages (when it first
        /// paints) returns them, bitmaps of 1 pixel per print unit, and closes it.
        /// </summary>
        public static Bitmap[] Preview(Dialogs dialogs, Action print)
        {
            Form dlg = null;
            Bitmap[] pages = null;
            DateTime end = DateTime.Now.AddSeconds(20);
            dialogs.Then(f => dlg = f);
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // pd_PrintPage pumps messages: not while the preview is drawing its pages
                    if (dlg == null || new StackTrace().GetFrames().Any(fr => fr.GetMethod().Name == "GeneratePreview")) return;
                    var infos = (PreviewPageInfo[])Ui.Get(dlg.Controls.OfType<PrintPreviewControl>().Single(), "page_infos");
                    if (infos == null && DateTime.Now < end) return;
                    timer.Stop();
                    pages = infos?.Select(p => new Bitmap(p.Image)).ToArray();
                    dlg.Close();
                };
                timer.Start();
                print();
            }
            return pages ?? throw new TimeoutException("the preview drew no pages");
        }

        /// <summary>
        /// Runs a print to the CUPS queue PDF and returns the pages of the PDF it writes in ~/PDF, at
        /// 100 dpi (1 pixel per print unit); the PDF is known by a QR content containing marker, and deleted.
        /// </summary>
        public static Bitmap[] PdfPages(string marker, Action print)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            var before = new HashSet<string>(Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf") : new string[0]);
            print();
            for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end; Thread.Sleep(500))
            {
                if (!Directory.Exists(dir)) continue;
                foreach (string pdf in Directory.GetFiles(dir, "*.pdf").Where(f => !before.Contains(f)))
                {
                    Bitmap[] pages;
                    try { pages = Raster(pdf); }
                    catch (Exception) { continue; } // still being written
                    // ZXing misses some small QR codes on a whole 100-dpi page; the page doubled reads them
                    if (!pages.Any(p => (Decode(p, BarcodeFormat.QR_CODE, new Rectangle(Point.Empty, p.Size))
                        ?? Decode(new Bitmap(p, p.Width * 2, p.Height * 2), BarcodeFormat.QR_CODE, new Rectangle(0, 0, p.Width * 2, p.Height * 2)) ?? "").Contains(marker)))
                        continue; // another job's
                    File.Delete(pdf);
                    return pages;
                }
            }
            throw new TimeoutException("no PDF with " + marker + " in " + dir + "; new there: " +
                string.Join(", ", Directory.GetFiles(dir, "*.pdf").Where(f => !before.Contains(f))));
        }

        static Bitmap[] Raster(string pdf)
        {
            string prefix = Path.Combine(Path.GetTempPath(), "tsp_" + Guid.NewGuid().ToString("N"));
            try
            {
                var p = Process.Start(new ProcessStartInfo("pdftoppm", "-r 100 -png \"" + pdf + "\" \"" + prefix + "\"") { UseShellExecute = false, RedirectStandardError = true });
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                string[] files = Directory.GetFiles(Path.GetDirectoryName(prefix), Path.GetFileName(prefix) + "*.png").OrderBy(f => f.Length).ThenBy(f => f).ToArray();
                if (p.ExitCode != 0 || files.Length == 0) throw new IOException("pdftoppm " + p.ExitCode);
                return files.Select(f => { using (var img = Image.FromFile(f)) return new Bitmap(img); }).ToArray();
            }
            finally
            {
                foreach (string f in Directory.GetFiles(Path.GetDirectoryName(prefix), Path.GetFileName(prefix) + "*")) File.Delete(f);
            }
        }

        /// <summary>The content of the barcode of that format within r of the page, or null.</summary>
        public static string Decode(Bitmap page, BarcodeFormat format, Rectangle r)
        {
            r.Intersect(new Rectangle(Point.Empty, page.Size));
            using (Bitmap part = page.Clone(r, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                var reader = new BarcodeReader { AutoRotate = false };
                reader.Options.TryHarder = true;
                reader.Options.PossibleFormats = new[] { format };
                return reader.Decode(part)?.Text;
            }
        }

        /// <summary>Dark pixels within r of the page.</summary>
        public static int Ink(Bitmap page, Rectangle r)
        {
            int n = 0;
            for (int y = Math.Max(0, r.Top); y < Math.Min(page.Height, r.Bottom); y++)
                for (int x = Math.Max(0, r.Left); x < Math.Min(page.Width, r.Right); x++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f) n++;
            return n;
        }
    }
}
