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
            using (Harness h = new Harness(StartTests.Price))
            {
                foreach (int row in new[] { 1, 3 })
                {
                    h.SelectPrice(row);
                    h.Click("OrderAddBtn");
                }
                h.Click("OrderAddBtn");
                h.Click("PrintBtn");
                RepOrder rep = Application.OpenForms.OfType<RepOrder>().Single();
                Assert.True(rep.Visible);
                string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF");
                DateTime start = DateTime.Now.AddSeconds(-1);
                Harness.Field<ToolStripButton>(rep, "PrintBtn").PerformClick();
                rep.Close();
                string pdf = null;
                Harness.Pump(() => (pdf = Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= start && new FileInfo(f).Length > 0) : null) != null, 60000);
                Harness.Pump(null);
                Process text = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                // the words of each line, as pdftotext spaces them apart
                string printed = Regex.Replace(text.StandardOutput.ReadToEnd(), @"\s+", "");
                text.WaitForExit();
                Assert.Contains("№НаименованиеКол.Ед.ЦенаСуммаВес", printed);
                Assert.Contains("1Ременьвентилятора1шт.480.00480.000.300", printed);
                Assert.Contains("2Фильтрмасляный2шт.350.50701.000.800", printed);
                Assert.Contains("Итого:1,181.00руб.", printed);
            }
        }
    }
}
