using System;
using System.Windows.Forms;
using dbutil;

namespace jalveto {
	static class Program {
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(CreateMainWindow());
		}

		/// <summary>
		/// Главное окно MDI с окном заказа внутри; база, настройки и журнал - в текущей папке.
		/// </summary>
		public static Form CreateMainWindow() {
			AppKit appkit = new AppKit();
			appkit.ParameterKeeper = new ParameterKeeper("jalveto.cfg");
			appkit.OleDBConnector = new OleDBConnector("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jalveto.mdb");
			appkit.State = new PState(new State());
			Form MainWindow = new Form();
			MainWindow.IsMdiContainer = true;
			MainWindow.Text = "Клиент заказов";
			MainWindow.WindowState = FormWindowState.Maximized;
			OrderWindow orderWindow = new OrderWindow(appkit);
			orderWindow.MdiParent = MainWindow;
			// закрыть главное окно, когда окно заказа уже закрылось
			orderWindow.OnFormClosed += delegate { MainWindow.BeginInvoke(new MethodInvoker(MainWindow.Close)); };
			MainWindow.Load += delegate { orderWindow.Show(); };
			return MainWindow;
		}
	}
}
