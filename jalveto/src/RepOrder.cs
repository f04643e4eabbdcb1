using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace jalveto {
	/// <summary>
	/// Строка заявки.
	/// </summary>
	public class ClsItem {
		public ClsItem(int num, string name, int quantity, string unit, double price, double sum, double weight) {
			Num = num;
			Name = name;
			Quantity = quantity;
			Unit = unit;
			Price = price;
			Sum = sum;
			Weight = weight;
		}

		public int Num { get; }
		public string Name { get; }
		public int Quantity { get; }
		public string Unit { get; }
		public double Price { get; }
		public double Sum { get; }
		public double Weight { get; }
	}

	/// <summary>
	/// Строки заявки в порядке печати.
	/// </summary>
	public class RepOrderCollection : List<ClsItem> {
		public void AddItem(ClsItem item) {
			Add(item);
		}
	}

	/// <summary>
	/// Окно просмотра заявки; кнопка Печать печатает её на принтере по умолчанию.
	/// </summary>
	public class RepOrder : Form {
		private static readonly string[] Header = { "№", "Наименование", "Кол.", "Ед.", "Цена", "Сумма", "Вес" };
		// отступ справа от столбца, в пунктах
		private const float Gap = 3;
		private AppKit appkit;
		private PrintDocument document;
		private ToolStripButton PrintBtn;
		private int nextRow;

		public RepOrder(AppKit appkit) {
			this.appkit = appkit;
			document = new PrintDocument();
			document.DocumentName = "Заявка";
			document.BeginPrint += delegate { nextRow = 0; };
			document.PrintPage += new PrintPageEventHandler(Document_PrintPage);
			PrintPreviewControl preview = new PrintPreviewControl();
			preview.Dock = DockStyle.Fill;
			preview.Document = document;
			ToolStrip toolBar = new ToolStrip();
			PrintBtn = new ToolStripButton("Печать");
			PrintBtn.Click += new EventHandler(PrintBtn_Click);
			toolBar.Items.Add(PrintBtn);
			Controls.Add(preview);
			Controls.Add(toolBar);
			Text = "Заявка";
			Size = new Size(700, 850);
		}

		private void PrintBtn_Click(object sender, EventArgs e) {
			// the preview leaves its own controller on the document
			document.PrintController = new StandardPrintController();
			document.Print();
		}

		/// <summary>
		/// Одна страница: заголовок на первой, строки, пока помещаются, итог на последней.
		/// </summary>
		private void Document_PrintPage(object sender, PrintPageEventArgs e) {
			// Points throughout: under Mono the printer puts text in points whatever the page unit.
			e.Graphics.PageUnit = GraphicsUnit.Point;
			Font font = new Font(FontFamily.GenericSansSerif, 9);
			float lineHeight = font.GetHeight(e.Graphics) + 4;
			float left = e.MarginBounds.Left * 0.72f;
			float y = e.MarginBounds.Top * 0.72f;
			float bottom = e.MarginBounds.Bottom * 0.72f;
			float[] widths = ColumnWidths(e.Graphics, font, e.MarginBounds.Width * 0.72f);
			if (nextRow == 0) {
				e.Graphics.DrawString("Заявка " + appkit.ParameterKeeper.GetParameter("org"), new Font(font, FontStyle.Bold), Brushes.Black, left, y);
				y += 2 * lineHeight;
				DrawLine(e.Graphics, font, widths, left, y, Header);
				y += lineHeight;
			}
			while (nextRow < appkit.NumRowsInRep && y + lineHeight < bottom) {
				DrawLine(e.Graphics, font, widths, left, y, Cells(appkit.RepCollection[nextRow]));
				y += lineHeight;
				nextRow++;
			}
			e.HasMorePages = nextRow < appkit.NumRowsInRep || y + 2 * lineHeight > bottom;
			if (!e.HasMorePages) {
				e.Graphics.DrawString(string.Format("Итого: {0:N2} руб.", appkit.TotalOrder), font, Brushes.Black, left, y + lineHeight);
			}
		}

		private static string[] Cells(ClsItem item) {
			return new string[] { item.Num.ToString(), item.Name, item.Quantity.ToString(), item.Unit,
				item.Price.ToString("N2"), item.Sum.ToString("N2"), item.Weight.ToString("N3") };
		}

		/// <summary>
		/// Ширины столбцов в пунктах: каждому - по самой широкой ячейке и отступ, наименованию - остаток;
		/// отступ последнего столбца лежит за правым полем.
		/// </summary>
		private float[] ColumnWidths(Graphics g, Font font, float pageWidth) {
			float[] widths = new float[Header.Length];
			for (int row = -1; row < appkit.NumRowsInRep; row++) {
				string[] cells = row < 0 ? Header : Cells(appkit.RepCollection[row]);
				for (int i = 0; i < cells.Length; i++) {
					widths[i] = Math.Max(widths[i], g.MeasureString(cells[i], font).Width + Gap);
				}
			}
			widths[1] = 0;
			widths[1] = pageWidth + Gap - widths.Sum();
			return widths;
		}

		/// <summary>
		/// Ячейки строки; наименование укорачивается до ширины столбца. Текст выводится в точке: печать
		/// под Mono не выводит текст в прямоугольник.
		/// </summary>
		private static void DrawLine(Graphics g, Font font, float[] widths, float x, float y, string[] cells) {
			for (int i = 0; i < cells.Length; i++) {
				float width = widths[i] - Gap;
				string text = cells[i];
				while (i == 1 && text.Length > 1 && g.MeasureString(text, font).Width > width) {
					text = text.Substring(0, text.Length - 1);
				}
				// текстовые столбцы - влево, числа - вправо
				float shift = (i == 1 || i == 3) ? 0 : width - g.MeasureString(text, font).Width;
				g.DrawString(text, font, Brushes.Black, x + shift, y);
				x += widths[i];
			}
		}
	}
}
