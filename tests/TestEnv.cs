/*
 * Shared test harness. Ui owns one STA thread running a message loop, and Run moves each test body
 * onto it; the other Ui helpers expect to be called there. Db points the data layer at the test
 * database and reloads the sample data. MainWindow builds on Db to sign the admin in and show the
 * main window, and Licence starts a local licence service. All of this state is static, which is
 * why parallel test runs are turned off.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DesktopCMS_Pro.Forms;
using ETS_BusinessModel.Classes;
using ETS_DataSource;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DesktopCMS_Pro.Tests
{
    /// <summary>
    /// Runs test code on one UI thread with a message loop, as the program's forms need under Mono.
    /// </summary>
    public static class Ui
    {
        private static readonly Control invoker = Start();

        /// <summary>
        /// The thread creates the control's handle before signalling, so Invoke has a window to
        /// post to. It then runs a message loop with no main form for the life of the process, and
        /// as a background thread it does not keep the process alive.
        /// </summary>
        private static Control Start()
        {
            Control control = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return control;
        }

        public static void Run(Action action)
        {
            Exception error = null;
            // Invoke blocks until the action has run on the UI thread. An exception is caught
            // there and rethrown here with its original stack.
            invoker.Invoke((Action)(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Meant for the UI thread: DoEvents lets pending messages, timers and posted work run
        /// between checks. Throws after 15 seconds by default.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int ms = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > ms) throw new TimeoutException("condition not met");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs handler on the first visible form of type T once it opens (e.g. a modal dialog).</summary>
        public static void OnForm<T>(Action<T> handler, Func<T, bool> match = null) where T : Form
        {
            // A Windows Forms timer ticks on the thread whose message loop runs, including a modal
            // dialog's own loop. The handler must therefore be registered before the call that
            // shows the dialog, since that call does not return until the dialog closes.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null) return;
                // Disposing before the handler runs means a handler that pumps messages is never
                // called a second time.
                timer.Dispose();
                handler(form);
            };
            timer.Start();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; First throws if no control has that name.
            return (T)parent.Controls.Find(name, true).First();
        }

        public static Button ButtonWithText(Control parent, string text)
        {
            return All(parent).OfType<Button>().First(b => b.Text == text);
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            // Depth-first, with each control listed before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>Clicks a row of a grid view as the user does: in a column's cell (its button side), or in the view's first, leading column.</summary>
        public static void Click(DevExpress.XtraGrid.Views.Grid.GridView view, int row, DevExpress.XtraGrid.Columns.GridColumn column = null)
        {
            var grid = (DataGridView)Field(view, "Dgv");
            // The wanted column is found through its Tag, which holds the grid column it shows.
            int index = column == null ? 0 : grid.Columns.Cast<DataGridViewColumn>().First(c => c.Tag == column).Index;
            var cell = grid.GetCellDisplayRectangle(index, row, false);
            // OnMouseClick is protected, so it is called through reflection, at a point 5 pixels
            // in from the cell's right edge and top.
            Call(typeof(DataGridView), "OnMouseClick", grid, new MouseEventArgs(MouseButtons.Left, 1, cell.Right - 5, cell.Top + 5, 0));
            Application.DoEvents();
        }

        public static object Field(object target, string name)
        {
            // Public inherited fields are found, but private fields of base types are not. A
            // missing field gives a null FieldInfo, and reading it throws NullReferenceException.
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(Type type, string method, object target = null, params object[] args)
        {
            try
            {
                return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwraps the reflection wrapper so callers see the method's own exception and
                // stack.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }

    /// <summary>
    /// The test database (cms_test, made by tests/run.sh) filled with the shipped sample data.
    /// </summary>
    public static class Db
    {
        public static readonly string Root = FindRoot();

        public static void Reset()
        {
            DBInit.Server = "localhost";
            DBInit.Database = "cms_test";
            DBInit.Uid = "cms";
            DBInit.Password = "cms";
            InitClass.InitializeDatasource();
            // Tables are emptied starting with detail rows, then the sample script fills them
            // again, so every reset gives the same starting rows.
            Exec("DELETE FROM purchase_order_detail; DELETE FROM purchase_order; DELETE FROM product; DELETE FROM supplier; DELETE FROM employee;");
            Exec(File.ReadAllText(Path.Combine(Root, "src", "ETS_DataSource", "SampleData.sql")));
        }

        public static void Exec(string sql)
        {
            // Each call opens and disposes its own connection, and the text may hold several
            // statements.
            using (var con = InitClass.GetConnection())
                new MySqlCommand(sql, con).ExecuteNonQuery();
        }

        public static object Scalar(string sql)
        {
            using (var con = InitClass.GetConnection())
                return new MySqlCommand(sql, con).ExecuteScalar();
        }

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "start.sh"))) dir = dir.Parent;
            return dir.FullName;
        }
    }

    /// <summary>
    /// Opens the main window as Program does behind the licence check, signing the sample admin in.
    /// </summary>
    public static class MainWindow
    {
        public static MainView Open(string tabs = "AdminSupplyOrders,AdminStock")
        {
            Db.Reset();
            // The tabs string becomes every employee's access list, since the update has no
            // filter.
            Db.Exec("UPDATE employee SET tabs = '" + tabs + "'");
            GlobalClass.DashboardLocation = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cms-dashboards")).FullName;
            // The stored dashboard file is deleted so the main window starts without dashboards
            // from earlier runs.
            File.Delete(Application.LocalUserAppDataPath + @"\Dashboard.json");
            SharedVariables.employee = null;
            // Registered before Show because showing the main window brings up the login form,
            // which the handler fills with the sample admin.
            Ui.OnForm<LoginForm>(f =>
            {
                Ui.Find<Control>(f, "tbName").Text = "admin";
                Ui.Find<Control>(f, "tbPassword").Text = "admin";
                Ui.Find<Button>(f, "btLogin").PerformClick();
            });
            var main = new MainView();
            main.Show();
            // The login runs on this thread, so messages are pumped until it has set the employee.
            Ui.WaitFor(() => SharedVariables.employee != null);
            return main;
        }
    }

    /// <summary>
    /// Starts the licence service stand-in of stubs/ on a free loopback port and points the setting at it.
    /// </summary>
    public static class Licence
    {
        private static Process service;

        public static void Start()
        {
            // The service starts only once per process, and later calls keep its port.
            if (service != null) return;
            // Binding to port 0 lets the system choose a free port, which is released again for
            // the service to use.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            service = Process.Start(new ProcessStartInfo("python3", Path.Combine(Db.Root, "stubs", "LicenceService", "licence_service.py") + " " + port) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            AppDomain.CurrentDomain.DomainUnload += (s, e) => service.Kill();
            // Points the licence address and company key at the service.
            Properties.Settings.Default["LicenceApiLink"] = "http://127.0.0.1:" + port + "/api/Licence/";
            GlobalClass.Company = new CompanyInfo { LicenseKey = "TEST-KEY" };
            var watch = Stopwatch.StartNew();
            // Tries to connect for up to 10 seconds and returns as soon as the service accepts. If
            // it never does, the method still returns once the time is up.
            while (watch.ElapsedMilliseconds < 10000)
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }
    }
}
