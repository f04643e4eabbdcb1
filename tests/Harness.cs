using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dbutil;
using jalveto;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalveto.Tests
{
    /// <summary>
    /// The program as Program.CreateMainWindow joins it, started in a folder of its own.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Dir;
        public Form Main;
        public OrderWindow Window;

        /// <summary>
        /// sql is run on a new database before the program starts.
        /// </summary>
        public Harness(params string[] sql) : this(null, sql) { }

        public Harness(string dir, params string[] sql)
        {
            Dir = dir ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jalveto-" + Guid.NewGuid().ToString("N"))).FullName;
            Directory.SetCurrentDirectory(Dir);
            if (dir == null)
                File.Copy(Path.Combine(BaseDir, "jalveto.cfg"), "jalveto.cfg");
            if (sql.Length > 0)
            {
                OleDBConnector conn = new OleDBConnector("Data Source=jalveto.mdb");
                foreach (string s in sql)
                    Assert.True(conn.ExecuteSQL(s), s);
            }
            Main = (Form)typeof(OrderWindow).Assembly.GetType("jalveto.Program").GetMethod("CreateMainWindow").Invoke(null, null);
            Main.Show();
            Pump(() => Main.MdiChildren.Length > 0);
            Window = (OrderWindow)Main.MdiChildren[0];
            Pump(() => Window.Visible);
        }

        public T Get<T>(string field)
        {
            return Field<T>(Window, field);
        }

        /// <summary>
        /// A private field of a window or control.
        /// </summary>
        public static T Field<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public DataGridView Dg1 { get { return Get<DataGridView>("dg1"); } }
        public DataGridView Dg2 { get { return Get<DataGridView>("dg2"); } }

        /// <summary>
        /// Raises a control's event as the user's input does, e.g. Raise(dg1, "OnKeyPress", args).
        /// </summary>
        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            Pump(null);
        }

        public void Click(string button)
        {
            Get<ToolStripButton>(button).PerformClick();
            Pump(null);
        }

        /// <summary>
        /// Runs the message loop until the condition holds (or briefly, without one).
        /// </summary>
        public static void Pump(Func<bool> until, int ms = 15000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (until == null ? sw.ElapsedMilliseconds < 200 : !until())
            {
                Assert.True(sw.ElapsedMilliseconds < ms, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Makes a row of the price list current, as a click on it does.
        /// </summary>
        public void SelectPrice(int row)
        {
            Dg1.CurrentCell = Dg1["Name1", row];
            Pump(null);
        }

        public void Dispose()
        {
            Main.Close();
            Pump(null);
            Main.Dispose();
            Directory.SetCurrentDirectory(BaseDir);
        }
    }
}
