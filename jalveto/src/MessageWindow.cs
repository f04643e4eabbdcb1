/*
 * Shows a fixed-size dialog with a centred message above an OK button; clicking OK, or pressing
 * Enter through AcceptButton, closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace jalveto {
	/// <summary>
	/// Маленькое окно с сообщением и кнопкой OK.
	/// </summary>
	public class MessageWindow : Form {
		public MessageWindow(string msg) {
			Label MsgLabel = new Label();
			MsgLabel.Dock = DockStyle.Fill;
			MsgLabel.TextAlign = ContentAlignment.MiddleCenter;
			MsgLabel.Text = msg;
			Button OkBtn = new Button();
			OkBtn.Dock = DockStyle.Bottom;
			OkBtn.Text = "OK";
			OkBtn.Click += delegate { Close(); };
			Controls.Add(MsgLabel);
			// The button, added last, is docked first, so the Fill label takes only the space left
			// above it.
			Controls.Add(OkBtn);
			AcceptButton = OkBtn;
			Text = "Сообщение";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(260, 90);
		}
	}
}
