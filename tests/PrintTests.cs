/*
 * Prints an order request from start to finish. An order with two saved lines and one new line is
 * opened in the request preview and printed on the default printer. The PDF that printer writes to
 * the PDF folder under the home folder is converted to text with pdftotext. The test then checks
 * whole printed lines, so a number cut short or two cells run together fail.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace jalveto.Tests
{
    public class PrintTests
    {
        [Fact]
        public void PrintPreviewsRequestAndPrintsItOnDefaultPrinter()
        {
            // a saved order with prices of thousands and a sum of six figures, and a line added now
            string[] sql = StartTests.Price.Concat(new[] {
                "insert into Product values (301, 1, 'Колодки тормозные передние', 1, 1890.4, 1.1, 0)",
                "insert into OrderTbl values (301, 'Колодки тормозные передние', 7, 1890.4, 13232.8, 1.1, 7.7)",
                "insert into OrderTbl values (102, 'Фильтр воздушный', 120, 1200, 144000, 1.2, 144)" }).ToArray();
            using (Harness h = new Harness(sql))
            {
                h.SelectPrice(2);
                h.Click("OrderAddBtn");
                h.Click("PrintBtn");
                RepOrder rep = Application.OpenForms.OfType<RepOrder>().Single();
                Assert.True(rep.Visible);
                string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
                // Files older than the click are skipped. The one second of slack allows for
                // coarse file timestamps.
                DateTime start = DateTime.Now.AddSeconds(-1);
                // Printing finishes inside this click, so the preview can be closed straight after
                // it.
                Harness.Field<ToolStripButton>(rep, "PrintBtn").PerformClick();
                rep.Close();
                string pdf = null;
                // An empty file is not accepted. The printer gets up to a minute to write the PDF.
                Harness.Pump(() => (pdf = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= start && new FileInfo(f).Length > 0) : null) != null, 60000);
                Harness.Pump(null);
                Process text = Process.Start(new ProcessStartInfo("pdftotext", "-raw \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                // the words in the order printed: a cut number or two cells run together fail
                string printed = Regex.Replace(text.StandardOutput.ReadToEnd(), @"\s+", " ");
                text.WaitForExit();
                Assert.Contains("№ Наименование Кол. Ед. Цена Сумма Вес", printed);
                // The weight 7.700 is 7 × 1.1.
                Assert.Contains("1 Колодки тормозные передние 7 шт. 1,890.40 13,232.80 7.700", printed);
                Assert.Contains("2 Ремень вентилятора 1 шт. 480.00 480.00 0.300", printed);
                Assert.Contains("3 Фильтр воздушный 120 шт. 1,200.00 144,000.00 144.000", printed);
                // The total is the sum of the three line sums: 13,232.80 + 480.00 + 144,000.00 =
                // 157,712.80.
                Assert.Contains("Итого: 157,712.80 руб.", printed);
            }
        }
    }
}
