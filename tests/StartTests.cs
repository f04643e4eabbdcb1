/*
 * Tests the price-list form built by Harness from seed SQL: the product grid and its order, the
 * category filter, the order totals and the search control's moves up and down the product names.
 * Each test builds a fresh Harness in a using block, so it gets its own data and form.
 */
using System.Windows.Forms;
using searchctl;
using Xunit;

namespace jalveto.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Seed data of two categories and four products. Product 102 has 0 in its fourth column,
        /// and the first test expects "-" in InStock for its row.
        /// </summary>
        public static readonly string[] Price = {
            "insert into Category values (1, 'Фильтры')", "insert into Category values (2, 'Двигатель')",
            "insert into Product values (101, 1, 'Фильтр масляный', 1, 350.5, 0.4, 0)",
            "insert into Product values (102, 1, 'Фильтр воздушный', 0, 1200, 1.2, 0)",
            "insert into Product values (201, 2, 'Ремень вентилятора', 1, 480, 0.3, 0)",
            "insert into Product values (202, 2, 'Прокладка головки блока', 1, 950.75, 0.25, 0)",
        };

        [Fact]
        public void StartShowsPriceCategoriesOrderAndDate()
        {
            // The array is one slot longer than Price so the order insert can go last, after the
            // products.
            string[] sql = new string[Price.Length + 1];
            Price.CopyTo(sql, 0);
            // The order is 3 × 480 = 1440, with weight 3 × 0.3 = 0.9; the status panels below are
            // expected to show these values.
            sql[Price.Length] = "insert into OrderTbl values (201, 'Ремень вентилятора', 3, 480, 1440, 0.3, 0.9)";
            using (Harness h = new Harness(sql))
            {
                Assert.Equal(4, h.Dg1.Rows.Count);
                // The names sorted alphabetically are Прокладка, Ремень, Фильтр воздушный, Фильтр
                // масляный, so 102 lands at row 2.
                Assert.Equal("Прокладка головки блока", h.Dg1.Rows[0].Cells["Name1"].Value);
                Assert.Equal("-", h.Dg1.Rows[2].Cells["InStock"].FormattedValue);
                ToolStripComboBox cb1 = h.Get<ToolStripComboBox>("cb1");
                Assert.Equal(new[] { "Все категории", "Двигатель", "Фильтры" }, new[] { cb1.ComboBox.GetItemText(cb1.Items[0]), cb1.ComboBox.GetItemText(cb1.Items[1]), cb1.ComboBox.GetItemText(cb1.Items[2]) });
                Assert.Equal(1, h.Dg2.Rows.Count);
                Assert.Contains("1 440.00", h.Get<ToolStripStatusLabel>("SumPnl").Text);
                Assert.Contains("0.900", h.Get<ToolStripStatusLabel>("WeightPnl").Text);
                Assert.Equal("Прайс-лист", h.Get<Label>("PriceLbl").Text);
            }
        }
        [Fact]
        public void CategoryShowsOnlyItsProductsAndFirstEntryShowsAll()
        {
            using (Harness h = new Harness(Price))
            {
                ToolStripComboBox cb1 = h.Get<ToolStripComboBox>("cb1");
                // Index 2 is "Фильтры", category id 1, because index 0 is the all-categories entry
                // and the names follow alphabetically.
                cb1.SelectedIndex = 2;
                Harness.Pump(null);
                Assert.Equal(2, h.Dg1.Rows.Count);
                foreach (DataGridViewRow row in h.Dg1.Rows)
                    Assert.Equal(1L, row.Cells["CategoryId"].Value);
                cb1.SelectedIndex = 0;
                Harness.Pump(null);
                Assert.Equal(4, h.Dg1.Rows.Count);
            }
        }

        [Fact]
        public void SearchMovesDownAndUpToNamesHoldingTheText()
        {
            using (Harness h = new Harness(Price))
            {
                searchctlControl search = h.Get<searchctlControl>("searchctlControl1");
                TextBox box = Harness.Field<TextBox>(search, "SearchTextBox");
                Button down = Harness.Field<Button>(search, "SearchDownbtn");
                Button up = Harness.Field<Button>(search, "SearchUpbtn");
                // The uppercase text still matches the two filter rows, 2 and 3, so matching
                // ignores case.
                box.Text = "ФИЛЬТР";
                down.PerformClick();
                Assert.Equal(2, h.Dg1.CurrentCellAddress.Y);
                Harness.Raise(box, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(3, h.Dg1.CurrentCellAddress.Y);
                box.Text = "емен";
                up.PerformClick();
                Assert.Equal(1, h.Dg1.CurrentCellAddress.Y);
                // With empty text, a click in either direction leaves the current row at 1.
                box.Text = "";
                down.PerformClick();
                up.PerformClick();
                Assert.Equal(1, h.Dg1.CurrentCellAddress.Y);
            }
        }
    }
}
