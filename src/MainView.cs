/*
 * Runs the main window: on load a modal LoginForm must return OK, otherwise the window closes.
 * After sign-in, DrawDashboards reads the saved page layouts from Dashboard.json in the user's
 * local application data folder and builds one tab per page, with DashboardViewer controls side by
 * side and optional timed reloads. Each toolbar button passes a new form instance, with its image
 * and caption, to AppUtil.OpenForm. The constructor publishes the instance as AppUtil.mainView
 * before any control exists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DesktopCMS_Pro.Forms;
using DevExpress.DashboardWin;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using ETS_BusinessModel;
using ETS_BusinessModel.Classes;
using Newtonsoft.Json;

namespace DesktopCMS_Pro
{
    /// <summary>
    /// The main window: signs an employee in, then opens the forms in tabs and draws the planned dashboards.
    /// </summary>
    public class MainView : XtraForm
    {
        public XtraTabControl xtraTabControl1;
        public PanelControl pMessage;
        public LabelControl lbMessageIcon;
        public LabelControl lbMessageText;
        public BarButtonItem barButtonItem7;
        public BarButtonItem barButtonItem8;
        public BarButtonItem barButtonItem9;
        private ToolStrip toolStrip1;
        private readonly List<XtraTabPage> dashboardPages = new List<XtraTabPage>();

        public MainView()
        {
            AppUtil.mainView = this;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            xtraTabControl1 = new XtraTabControl { Dock = DockStyle.Fill, Name = "xtraTabControl1" };
            pMessage = new PanelControl { Dock = DockStyle.Bottom, Height = 40, Name = "pMessage", Visible = false };
            lbMessageIcon = new LabelControl { Dock = DockStyle.Left, Width = 40, Name = "lbMessageIcon" };
            lbMessageText = new LabelControl { Dock = DockStyle.Fill, Name = "lbMessageText", TextAlign = ContentAlignment.MiddleLeft };
            barButtonItem7 = new BarButtonItem { Caption = "Supply Orders", Name = "barButtonItem7" };
            barButtonItem8 = new BarButtonItem { Caption = "Receive Order", Name = "barButtonItem8" };
            barButtonItem9 = new BarButtonItem { Caption = "Dashboard Planner", Name = "barButtonItem9" };
            toolStrip1 = new ToolStrip { Dock = DockStyle.Top, Name = "toolStrip1" };
            barButtonItem7.ItemClick += barButtonItem7_ItemClick;
            barButtonItem8.ItemClick += barButtonItem8_ItemClick;
            barButtonItem9.ItemClick += barButtonItem9_ItemClick;
            toolStrip1.Items.AddRange(new ToolStripItem[] { barButtonItem7, barButtonItem8, barButtonItem9 });
            pMessage.Controls.Add(lbMessageText);
            pMessage.Controls.Add(lbMessageIcon);
            Controls.Add(xtraTabControl1);
            Controls.Add(pMessage);
            Controls.Add(toolStrip1);
            ClientSize = new Size(1200, 750);
            Name = "MainView";
            Text = "DesktopCMS Pro";
            Load += MainView_Load;
        }

        private void MainView_Load(object sender, EventArgs e)
        {
            using (var login = new LoginForm())
            {
                // Any result other than OK, including closing the dialog, closes the main window
                // and skips DrawDashboards.
                if (login.ShowDialog(this) != DialogResult.OK)
                {
                    Close();
                    return;
                }
            }
            DrawDashboards();
        }

        /// <summary>
        /// Shows each page of Dashboard.json, in Position order, as a tab holding its dashboards side by side,
        /// replacing the pages drawn before.
        /// </summary>
        public void DrawDashboards()
        {
            // Disposing an old page disposes its viewers, and each viewer's Disposed handler then
            // disposes its reload timer, so no timer keeps ticking after a redraw.
            dashboardPages.ForEach(p =>
            {
                xtraTabControl1.TabPages.Remove(p);
                p.Dispose();
            });
            dashboardPages.Clear();
            string FileDashBoard = Application.LocalUserAppDataPath + @"\Dashboard.json";
            if (!File.Exists(FileDashBoard)) return;

            // OrderBy is a stable sort, so pages with equal Position keep their order from the
            // file; dashboards within a page are ordered the same way.
            foreach (var layout in JsonConvert.DeserializeObject<List<DashboardLayout>>(File.ReadAllText(FileDashBoard)).OrderBy(x => x.Position))
            {
                var page = new XtraTabPage { Text = layout.Caption };
                var table = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 1 };
                foreach (var props in layout.Dashboards.OrderBy(x => x.Position))
                {
                    // A null DashboardLocation or SourceFileName becomes an empty string; with an
                    // empty location, Path.Combine returns the file name on its own.
                    var viewer = new DashboardViewer { Dock = DockStyle.Fill, DashboardSource = Path.Combine(GlobalClass.DashboardLocation ?? "", props.SourceFileName ?? "") };
                    table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, props.WidthPercent));
                    table.Controls.Add(viewer, table.ColumnStyles.Count - 1, 0);
                    if (props.Reload > 0)
                    {
                        // Reload counts seconds, so a Reload of 30 gives a 30000 ms interval; the
                        // Windows Forms timer ticks on the UI thread.
                        var timer = new Timer { Interval = props.Reload * 1000 };
                        timer.Tick += (s, ev) => viewer.ReloadData();
                        viewer.Disposed += (s, ev) => timer.Dispose();
                        timer.Start();
                    }
                }
                // What the widths leave free stays empty, so each dashboard keeps its own share of the page.
                int rest = 100 - layout.Dashboards.Sum(x => x.WidthPercent);
                // For widths 30 and 50, rest is 20, so a third, empty column of 20 percent is
                // added; if the widths total 100 or more, no filler column is added.
                if (rest > 0) table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, rest));
                table.ColumnCount = table.ColumnStyles.Count;
                page.Controls.Add(table);
                xtraTabControl1.TabPages.Add(page);
                dashboardPages.Add(page);
            }
        }

        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            AppUtil.OpenForm(new PurchaseOrderForm { purchaseOrder = new PurchaseOrder() }, barButtonItem7.ImageOptions.Image, barButtonItem7.Caption);
        }

        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {
            AppUtil.OpenForm(new ReciveOrderForm(), barButtonItem8.ImageOptions.Image, barButtonItem8.Caption);
        }

        private void barButtonItem9_ItemClick(object sender, ItemClickEventArgs e)
        {
            AppUtil.OpenForm(new DashboardPlannerForm(), barButtonItem9.ImageOptions.Image, barButtonItem9.Caption);
        }
    }
}
