/*
 * Drives the order window through Harness the way a user would, then checks the order grid, the
 * status bar totals, the quantity window, restarts, photos and resizing. Each window starts on a
 * new database, filled from StartTests.Price except in the photo test. Price rows are picked by
 * index and toolbar buttons by field name. Results are read back from private fields by
 * reflection. Disposing Harness closes the main window, and the restart test depends on that.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace jalveto.Tests
{
    public class OrderTests
    {
        private static string SumText(Harness h)
        {
            return h.Get<ToolStripStatusLabel>("SumPnl").Text;
        }

        [Fact]
        public void AddButtonAddsOneUnitAndTotalsFollow()
        {
            using (Harness h = new Harness(StartTests.Price))
            {
                // Pressing add twice on one price row raises that line's quantity instead of
                // adding a second line. The asserted 960.00 and 0.600 mean the row costs 480.00
                // and weighs 0.300 per unit, so both are doubled.
                h.SelectPrice(1);
                h.Click("OrderAddBtn");
                h.Click("OrderAddBtn");
                Assert.Equal(1, h.Dg2.Rows.Count);
                Assert.Equal(2, System.Convert.ToInt32(h.Dg2.Rows[0].Cells["Num"].Value));
                Assert.Contains("960.00", SumText(h));
                Assert.Contains("0.600", h.Get<ToolStripStatusLabel>("WeightPnl").Text);
            }
        }

        [Fact]
        public void QuantityWindowPutsTypedQuantityAndEscapeAddsNothing()
        {
            using (Harness h = new Harness(StartTests.Price))
            {
                h.SelectPrice(1);
                // Typing a digit on the price grid opens the quantity window with that digit
                // already in it. The grid stays disabled until the window closes.
                Harness.Raise(h.Dg1, "OnKeyPress", new KeyPressEventArgs('5'));
                NumWindow numWindow = h.Get<NumWindow>("numWindow");
                Assert.True(numWindow.Visible);
                Assert.False(h.Dg1.Enabled);
                TextBox box = (TextBox)numWindow.Controls[0];
                Assert.Equal("5", box.Text);
                // Enter accepts 5: the window is disposed, the grid is enabled again, the new line
                // holds 5 and the price cursor moves from row 1 to row 2.
                Harness.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.True(numWindow.IsDisposed);
                Assert.True(h.Dg1.Enabled);
                Assert.Equal(5, System.Convert.ToInt32(h.Dg2.Rows[0].Cells["Num"].Value));
                Assert.Equal(2, h.Dg1.CurrentCellAddress.Y);

                // A double click reopens the window. Enter refuses a zero and leaves the window
                // open. Escape then closes it and adds nothing, so the order keeps its one line.
                Harness.Raise(h.Dg1, "OnDoubleClick", System.EventArgs.Empty);
                numWindow = h.Get<NumWindow>("numWindow");
                box = (TextBox)numWindow.Controls[0];
                box.Text = "0";
                Harness.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.False(numWindow.IsDisposed);
                Harness.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Assert.True(numWindow.IsDisposed);
                Assert.True(h.Dg1.Enabled);
                Assert.Equal(1, h.Dg2.Rows.Count);
            }
        }

        [Fact]
        public void QuantityInOrderGridRecomputesAndBadValueIsRefused()
        {
            using (Harness h = new Harness(StartTests.Price))
            {
                h.SelectPrice(1);
                h.Click("OrderAddBtn");
                DataGridView dg2 = h.Dg2;
                // Setting Num to 3 recomputes the line sum (3 × 480.00 = 1440.00) and the status
                // total, which groups thousands with a space.
                dg2.CurrentCell = dg2["Num", 0];
                dg2.BeginEdit(true);
                dg2.EditingControl.Text = "3";
                Assert.True(dg2.EndEdit());
                Harness.Pump(null);
                Assert.Contains("1 440.00", SumText(h));
                Assert.Equal(1440.0, System.Convert.ToDouble(dg2.Rows[0].Cells["SumInLine"].Value));
                // Mono parses the cell before CellValidating, so "abc" is refused there without a message.
                foreach (string bad in new[] { "-1", "abc" })
                {
                    dg2.BeginEdit(true);
                    dg2.EditingControl.Text = bad;
                    // EndEdit returns false when the value is refused. CancelEdit puts the cell
                    // back, so each round starts from 3.
                    Assert.False(dg2.EndEdit());
                    dg2.CancelEdit();
                    Assert.Equal(3, System.Convert.ToInt32(dg2.Rows[0].Cells["Num"].Value));
                }
                Assert.True(h.Get<MessageWindow>("msgWindow").Visible);
            }
        }

        [Fact]
        public void RemoveDropsLineAndNewOrderEmptiesIt()
        {
            using (Harness h = new Harness(StartTests.Price))
            {
                for (int row = 0; row < 3; row++)
                {
                    h.SelectPrice(row);
                    h.Click("OrderAddBtn");
                }
                // Removes the first order line. The name check requires that line to be the one
                // named Прокладка головки блока.
                h.Dg2.CurrentCell = h.Dg2["Name2", 0];
                h.Click("OrderRemoveBtn");
                Assert.Equal(2, h.Dg2.Rows.Count);
                Assert.DoesNotContain("Прокладка головки блока", new[] { h.Dg2.Rows[0].Cells["Name2"].Value, h.Dg2.Rows[1].Cells["Name2"].Value });
                h.Click("NewOrderBtn");
                Assert.Equal(0, h.Dg2.Rows.Count);
                Assert.Contains("0.00", SumText(h));
            }
        }

        [Fact]
        public void SavedAndUnsavedOnClosingOrderIsThereAfterRestart()
        {
            string dir;
            using (Harness h = new Harness(StartTests.Price))
            {
                // The folder is kept so that the second Harness reopens the same database and
                // settings.
                dir = h.Dir;
                h.SelectPrice(0);
                h.Click("OrderAddBtn");
                // Row 0 is saved. Row 3 is then added twice, and leaving the using block closes
                // the window with those lines unsaved.
                h.Click("OrderSaveBtn");
                h.SelectPrice(3);
                h.Click("OrderAddBtn");
                h.Click("OrderAddBtn");
            }
            // With a folder given and no SQL, Harness copies and creates nothing. The two lines,
            // the second with quantity 2, come only from what the program stored when it closed.
            using (Harness h = new Harness(dir))
            {
                Assert.Equal(2, h.Dg2.Rows.Count);
                Assert.Equal("Фильтр масляный", h.Dg2.Rows[1].Cells["Name2"].Value);
                Assert.Equal(2, System.Convert.ToInt32(h.Dg2.Rows[1].Cells["Num"].Value));
            }
        }

        [Fact]
        public void PhotoOfCurrentRowIsShownWhenItsFileIsThere()
        {
            // These three products replace the usual price list. Only product 101 gets a photo,
            // named by its id padded to eight digits.
            using (Harness h = new Harness(new[] { StartTests.Price[0], "insert into Product values (101, 1, 'Фильтр масляный', 1, 350.5, 0.4, 2)",
                "insert into Product values (102, 1, 'Фильтр воздушный', 0, 1200, 1.2, 2)", "insert into Product values (201, 2, 'Ремень', 1, 480, 0.3, 0)" }))
            {
                // The photo file is written after the window has opened, so the test shows it is
                // looked up when a row is selected.
                Directory.CreateDirectory("images");
                using (Bitmap photo = new Bitmap(20, 10))
                    photo.Save(Path.Combine("images", "00000101.jpg"), System.Drawing.Imaging.ImageFormat.Jpeg);
                PictureBox picBox1 = h.Get<PictureBox>("picBox1");
                Image placeholder = picBox1.Image;
                h.SelectPrice(2);
                Assert.Equal(20, picBox1.Image.Width);
                Assert.False(h.Get<bool>("bNoImageDisplayed"));
                h.SelectPrice(1);
                // Selecting a row without a photo restores the same placeholder image object and
                // sets the flag again.
                Assert.Same(placeholder, picBox1.Image);
                Assert.True(h.Get<bool>("bNoImageDisplayed"));
            }
        }

        [Fact]
        public void LargerWindowWidensGridsAndStatusBar()
        {
            using (Harness h = new Harness(StartTests.Price))
            {
                // Setting Size has no effect on a maximized child, so the window is made normal
                // first. Growing it by 100 each way must widen both grids, the Name1 column and
                // the sum label by exactly 100.
                h.Window.WindowState = FormWindowState.Normal;
                h.Window.Size = new Size(1000, 700);
                Harness.Pump(null);
                int dg1 = h.Dg1.Width, dg2 = h.Dg2.Width, sum = h.Get<ToolStripStatusLabel>("SumPnl").Width;
                int name1 = h.Dg1.Columns["Name1"].Width;
                h.Window.Size = new Size(1100, 800);
                Harness.Pump(null);
                Assert.Equal(dg1 + 100, h.Dg1.Width);
                Assert.Equal(dg2 + 100, h.Dg2.Width);
                Assert.Equal(name1 + 100, h.Dg1.Columns["Name1"].Width);
                Assert.Equal(sum + 100, h.Get<ToolStripStatusLabel>("SumPnl").Width);
            }
        }
    }
}
