/*
 * Tests updating the price list and sending an order against a local Python HTTP server. The
 * server runs on a free port and is set as the default web proxy, so the program's requests reach
 * it. Most tests write server files into their own temporary folder, click a toolbar button and
 * wait for timer1 to stop, which marks the end of the background work. They then check the status
 * text, grids, files and settings. One test uses the shared state object directly, without a
 * window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using dbutil;
using Xunit;

namespace jalveto.Tests
{
    /// <summary>
    /// Update and send through the shop's stand-in (stubs/shop), reached as the HTTP proxy.
    /// </summary>
    public class ShopTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own server folder and
        /// server process.
        /// </summary>
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "shop-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly Process shop;

        public ShopTests()
        {
            // Binding to port 0 lets the system choose a free port, which is released straight
            // away for the server to take.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string script = Harness.BaseDir;
            // Walks up from the test binaries' folder until it finds the server script.
            while (!File.Exists(Path.Combine(script, "stubs", "shop", "shop.py")))
                script = Path.GetDirectoryName(script.TrimEnd('/'));
            shop = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}\"", Path.Combine(script, "stubs", "shop", "shop.py"), port, folder)) { UseShellExecute = false });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            // Waits until the server accepts TCP connections.
            Harness.Pump(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
        }

        public void Dispose()
        {
            // The HasExited check is needed because one test kills the server itself before xUnit
            // calls Dispose.
            if (!shop.HasExited)
                shop.Kill();
            shop.WaitForExit();
        }

        private static void WaitForTimer(Harness h)
        {
            // timer1 stays enabled while the work runs, and its stop counts as completion. Up to
            // 30 seconds are allowed.
            Harness.Pump(() => !h.Get<Timer>("timer1").Enabled, 30000);
        }

        private static string StateText(Harness h)
        {
            return h.Get<ToolStripStatusLabel>("StatePnl").Text;
        }

        [Fact]
        public void UpdateReplacesPriceFetchesPhotoAndStoresDate()
        {
            Directory.CreateDirectory(Path.Combine(folder, "exchange", "out", "images", "small"));
            // Three products in two categories. The first cost uses a decimal comma, the second
            // product is out of stock and the third has an empty cost.
            File.WriteAllText(Path.Combine(folder, "exchange", "out", "price2.xml"), "<price><date>13.12.2026</date>"
                + "<category><id>7</id><name>Гидравлика</name></category><category><id>8</id><name>Ходовая</name></category>"
                + "<product><id>701</id><cat>7</cat><name>Насос НШ-32</name><code/><instock>1</instock><cost>5400,50</cost><w>6.5</w><photo>1</photo></product>"
                + "<product><id>702</id><cat>7</cat><name>Шланг</name><code/><instock>0</instock><cost>300</cost><w>0.5</w><photo>0</photo></product>"
                + "<product><id>801</id><cat>8</cat><name>Каток</name><code/><instock>1</instock><cost></cost><w>40</w><photo>0</photo></product></price>", Encoding.UTF8);
            MemoryStream jpg = new MemoryStream();
            using (System.Drawing.Bitmap photo = new System.Drawing.Bitmap(30, 20))
                photo.Save(jpg, System.Drawing.Imaging.ImageFormat.Jpeg);
            File.WriteAllBytes(Path.Combine(folder, "exchange", "out", "images", "small", "00000701.jpg"), jpg.ToArray());
            using (Harness h = new Harness(StartTests.Price))
            {
                h.Click("UpdateBtn");
                Assert.False(h.Get<ToolStripButton>("UpdateBtn").Enabled);
                Assert.True(h.Get<ToolStripProgressBar>("pb").ProgressBar.Visible);
                WaitForTimer(h);
                Assert.True(h.Get<ToolStripButton>("UpdateBtn").Enabled);
                Assert.Equal("Изображения загружены", StateText(h));
                Assert.Equal(1000, h.Get<ToolStripProgressBar>("pb").Value);
                Assert.Equal(3, h.Get<ToolStripComboBox>("cb1").Items.Count);
                // Two of the three products appear in the grid. The first shows the comma cost
                // read as 5400.5 and photo state 2.
                Assert.Equal(2, h.Dg1.Rows.Count);
                Assert.Equal("Насос НШ-32", h.Dg1.Rows[0].Cells["Name1"].Value);
                Assert.Equal(5400.5, h.Dg1.Rows[0].Cells["Cost"].Value);
                Assert.Equal(2L, h.Dg1.Rows[0].Cells["PhotoCol"].Value);
                // The server photo is copied byte for byte into the local images folder and shown
                // for the current row.
                Assert.Equal(jpg.ToArray(), File.ReadAllBytes(Path.Combine(h.Dir, "images", "00000701.jpg")));
                Assert.Equal(30, h.Get<System.Windows.Forms.PictureBox>("picBox1").Image.Width);
                Assert.Equal("Прайс-лист от 13.12.2026", h.Get<Label>("PriceLbl").Text);
                Assert.Equal("13.12.2026", new ParameterKeeper(Path.Combine(h.Dir, "jalveto.cfg")).GetParameter("pricedt"));
            }
        }

        [Fact]
        public void BadPriceOrFailedInsertKeepsOldPriceListAndSaysSo()
        {
            string price = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "exchange", "out")).FullName, "price2.xml");
            string product = "<product><id>{0}</id><cat>1</cat><name>Новый</name><code/><instock>1</instock><cost>{1}</cost><w>1</w><photo>0</photo></product>";
            using (Harness h = new Harness(StartTests.Price))
            {
                h.Get<AppKit>("appkit").ParameterKeeper.SetParameter("pl", "0");
                foreach (string[] bad in new[] { new[] { "9 9", "Ошибка обновления прайс-листа" }, new[] { "99", "Обновление прервано" } })
                {
                    // In the first round the cost "9 9" cannot be read, which gives the price
                    // update error. In the second round the cost 99 is valid, but the product
                    // repeats id 901, so the failed insert interrupts the update.
                    File.WriteAllText(price, "<price><date>14.12.2026</date><category><id>1</id><name>Фильтры</name></category>"
                        + string.Format(product, 901, 10) + string.Format(product, bad[0] == "99" ? 901 : 902, bad[0]) + "</price>", Encoding.UTF8);
                    h.Click("UpdateBtn");
                    WaitForTimer(h);
                    Assert.Equal(bad[1], StateText(h));
                    Assert.True(h.Get<ToolStripButton>("UpdateBtn").Enabled);
                    // After both rounds the label has no date and the old list stays: four
                    // products, and three category items counting the all-categories entry.
                    Assert.Equal("Прайс-лист", h.Get<Label>("PriceLbl").Text);
                    Assert.Equal(4, h.Get<Order>("order").FillPrice().Rows.Count);
                    Assert.Equal(3, h.Get<AppKit>("appkit").OleDBConnector.GetArrayValuesByQuery("Category", "CategoryId", "Name").Count);
                    h.Get<AppKit>("appkit").ParameterKeeper.SetParameter("pl", "1");
                }
            }
        }

        [Fact]
        public void StateIsReadWhileTheWorkerChangesIt()
        {
            PState ps = new PState(new State());
            bool done = false;
            // The worker keeps incrementing the processed-line count until the flag, read and
            // written with Volatile, tells it to stop.
            System.Threading.Thread worker = new System.Threading.Thread(() => { while (!System.Threading.Volatile.Read(ref done)) ps.IncrementLineProcessed(); });
            worker.Start();
            try
            {
                // Across a million reads on this thread, the count must never be negative, the
                // state must stay Idle and the stop signal must stay unset.
                for (int i = 0; i < 1000000; i++)
                    Assert.True(ps.LineProcessed >= 0 && ps.ProcessState.Equals(eState.Idle) && !ps.StopSignal);
            }
            finally
            {
                // The worker is stopped and joined even when an assertion fails.
                System.Threading.Volatile.Write(ref done, true);
                worker.Join();
            }
        }

        [Fact]
        public void UpdateWithoutPriceFileOrServerSaysSoAndEnablesMenu()
        {
            using (Harness h = new Harness(StartTests.Price))
            {
                h.Click("UpdateBtn");
                WaitForTimer(h);
                // No price file was written for this test, so the server answers but has no price
                // list.
                Assert.Equal("Прайс-лист не найден на сервере", StateText(h));
                Assert.True(h.Get<ToolStripButton>("UpdateBtn").Enabled);
                // Killing the server makes the next update fail to connect, and the old four rows
                // stay.
                Dispose();
                h.Click("UpdateBtn");
                WaitForTimer(h);
                Assert.Equal("Нет связи с сервером", StateText(h));
                Assert.True(h.Get<ToolStripButton>("UpdateBtn").Enabled);
                Assert.Equal(4, h.Dg1.Rows.Count);
            }
        }

        [Fact]
        public void SendNeedsAllRequisitesThenStoresOrderOnServer()
        {
            using (Harness h = new Harness(StartTests.Price))
            {
                h.SelectPrice(3);
                h.Click("OrderAddBtn");
                h.Click("OrderAddBtn");
                // the warning is a modal message box: a timer on this thread closes it
                int warnings = 0;
                // A modal box runs its own message loop inside PerformClick. This Windows Forms
                // timer ticks on the same thread, so it can count and close the box.
                Timer closer = new Timer { Interval = 100 };
                closer.Tick += delegate {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal) { warnings++; f.Close(); break; }
                };
                closer.Start();
                h.Click("SendBtn");
                closer.Stop();
                // Exactly one warning appeared and nothing was sent: timer1 is off and the server
                // has no orders folder.
                Assert.Equal(1, warnings);
                Assert.False(h.Get<Timer>("timer1").Enabled);
                Assert.False(Directory.Exists(Path.Combine(folder, "orders")));

                ParameterKeeper pk = h.Get<AppKit>("appkit").ParameterKeeper;
                foreach (string name in new[] { "org", "inn", "tel", "e-mail", "address" })
                    pk.SetParameter(name, name == "org" ? "ООО \"Поле & Ко\" 100%+" : "1");
                h.Click("SendBtn");
                WaitForTimer(h);
                Assert.Equal("Заказ отправлен", StateText(h));
                string order = File.ReadAllText(Path.Combine(folder, "orders", "order-1.xml"), Encoding.UTF8);
                Assert.Contains("<name><![CDATA[ООО \"Поле & Ко\" 100%+]]></name>", order);
                // Product 101 is sent padded to eight digits, with quantity 2 and a cost written
                // with a decimal point and two places.
                Assert.Contains("<prodid>00000101</prodid>", order);
                Assert.Contains("<name><![CDATA[Фильтр масляный]]></name>", order);
                Assert.Contains("<num>2</num>", order);
                Assert.Contains("<cost>350.50</cost>", order);
            }
        }
    }
}
