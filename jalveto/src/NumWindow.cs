/*
 * Asks for a positive whole number in a small tool window opened at the mouse pointer. Enter with
 * a valid number hands it to onInput, and onClose runs whenever the window closes, whether by
 * Enter, Escape or any other way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace jalveto {
	/// <summary>
	/// Окно ввода количества для текущей строки прайс-листа.
	/// Enter с целым числом больше 0 передаёт его в onInput, Escape закрывает окно.
	/// </summary>
	public class NumWindow : Form {
		private TextBox NumBox;
		private Action<int> onInput;

		public NumWindow(string text, Action<int> onInput, Action onClose) {
			this.onInput = onInput;
			NumBox = new TextBox();
			NumBox.Dock = DockStyle.Fill;
			NumBox.Text = text;
			NumBox.KeyDown += new KeyEventHandler(NumBox_KeyDown);
			Controls.Add(NumBox);
			Text = "Количество";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Location = Cursor.Position;
			ClientSize = new Size(120, NumBox.Height);
			// Puts the caret after the prefilled text instead of leaving it all selected.
			Shown += delegate { NumBox.Select(NumBox.Text.Length, 0); };
			FormClosed += delegate { onClose(); };
		}

		private void NumBox_KeyDown(object sender, KeyEventArgs e) {
			int num;
			// Text such as "0", "-3", "abc" or a number beyond the int range leaves the window
			// open with nothing done.
			if (e.KeyCode == Keys.Enter && int.TryParse(NumBox.Text, out num) && num > 0) {
				e.SuppressKeyPress = true;
				Close();
				onInput(num);
			}
			else if (e.KeyCode == Keys.Escape) {
				Close();
			}
		}
	}
}
