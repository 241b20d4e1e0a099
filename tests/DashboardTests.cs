/*
 * Two xUnit tests drive the dashboard planner and main window through the Ui helper. The first
 * starts from an empty plan, adds and deletes pages and dashboards with the planner's buttons and
 * grid cells, picks a dashboard file through an Open dialog and checks the JSON it saves. The
 * second writes a plan straight to the JSON file and checks how the main window draws it. Both
 * read and write the same Dashboard.json.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DesktopCMS_Pro.Forms;
using DevExpress.DashboardWin;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ETS_BusinessModel;
using ETS_BusinessModel.Classes;
using Newtonsoft.Json;
using Xunit;

namespace DesktopCMS_Pro.Tests
{
    public class DashboardTests
    {
        /// <summary>
        /// The planner saves here, and the second test writes its plan here before the main window
        /// draws it.
        /// </summary>
        private static readonly string FileDashBoard = Application.LocalUserAppDataPath + @"\Dashboard.json";

        private static void Press(Form form, string button)
        {
            ((SimpleButton)Ui.Field(form, button)).PerformClick();
        }

        [Fact]
        public void PlannerAddsPagesAndDashboardsSharingTheWidthDeletesThemAndSaves()
        {
            Ui.Run(() =>
            {
                var main = MainWindow.Open();
                var form = new DashboardPlannerForm();
                AppUtil.OpenForm(form, null, "Planner");
                // Just after the planner opens, the file holds an empty JSON list, so page and
                // dashboard counts below start from zero.
                Assert.Equal("[]", File.ReadAllText(FileDashBoard));
                // The planner's private list is read directly, so the asserts check the plan
                // itself rather than what the grids show.
                var dashBoard = (List<DashboardLayout>)Ui.Field(form, "DashBoard");
                var grid = (GridControl)Ui.Field(form, "gridControl1");
                var pages = (GridView)grid.MainView;
                var dashboards = (GridView)Ui.Field(form, "gridView2");

                Press(form, "btAddNewPage");
                Press(form, "btAddNewPage");
                // Two pages now exist, and a new page starts with one dashboard at full width.
                Assert.Equal(new[] { 100 }, dashBoard[0].Dashboards.Select(d => d.WidthPercent));
                // Selecting the first page row is what enables the add-dashboard button.
                Ui.Click(pages, 0);
                Assert.True(((SimpleButton)Ui.Field(form, "btAddNewDashboard")).Enabled);
                Press(form, "btAddNewDashboard");
                Press(form, "btAddNewDashboard");
                // Three dashboards share 100 by integer division, 100 / 3 = 33 each, so the 1 left
                // over goes to none of them.
                Assert.Equal(new[] { 33, 33, 33 }, dashBoard[0].Dashboards.Select(d => d.WidthPercent));
                Assert.Equal(new[] { 1, 2, 3 }, dashBoard[0].Dashboards.Select(d => d.Position));
                Assert.Equal(new[] { 1, 2 }, dashBoard.Select(d => d.Position));

                // Deleting the middle row leaves two dashboards, re-split as 100 / 2 = 50.
                Ui.Click(dashboards, 1, dashboards.Columns.Single(c => c.Name == "DeleteColumnDetail"));
                Assert.Equal(new[] { 50, 50 }, dashBoard[0].Dashboards.Select(d => d.WidthPercent));
                // Deleting the last dashboards also removes their page, leaving one page.
                Ui.Click(dashboards, 0, dashboards.Columns.Single(c => c.Name == "DeleteColumnDetail"));
                Ui.Click(dashboards, 0, dashboards.Columns.Single(c => c.Name == "DeleteColumnDetail"));
                Assert.Single(dashBoard);

                File.WriteAllText(Path.Combine(GlobalClass.DashboardLocation, "sales.xml"), "<Dashboard><Title Text=\"Sales\" /></Dashboard>");
                Ui.Click(pages, 0);
                // Handles the form titled Open, which the SourceFileName cell click below brings
                // up: it types the full path into the file-name box and presses Open.
                Ui.OnForm<Form>(dialog =>
                {
                    // The exact-type check passes over ComboBox subclasses.
                    Ui.All(dialog).OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = Path.Combine(GlobalClass.DashboardLocation, "sales.xml");
                    // The & mnemonic marker is stripped so the caption compares as Open.
                    Ui.All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                }, dialog => dialog.Text == "Open");
                Ui.Click(dashboards, 0, dashboards.Columns.Single(c => c.FieldName == "SourceFileName"));
                Press(form, "btSave");
                var saved = JsonConvert.DeserializeObject<List<DashboardLayout>>(File.ReadAllText(FileDashBoard));
                // Only the file name is kept, though the dialog was given the full path under
                // DashboardLocation.
                Assert.Equal("sales.xml", saved.Single().Dashboards.Single().SourceFileName);
                main.Close();
            });
        }

        [Fact]
        public void DrawShowsEachPageWithItsDashboardsSideBySideAndRedrawReplacesThem()
        {
            Ui.Run(() =>
            {
                var main = MainWindow.Open();
                File.WriteAllText(Path.Combine(GlobalClass.DashboardLocation, "a.xml"), "<Dashboard><Title Text=\"Stock\" /><Items><Grid ComponentName=\"gridDashboardItem1\" Name=\"Low stock\" /></Items></Dashboard>");
                File.WriteAllText(Path.Combine(GlobalClass.DashboardLocation, "b.xml"), "<Dashboard><Title Text=\"Orders\" /></Dashboard>");
                // Pages and dashboards are listed out of Position order, and the first page's
                // widths sum to 90.
                var plan = new List<DashboardLayout>
                {
                    new DashboardLayout { Caption = "Second", Position = 2, Dashboards = { new DashboardProps { Position = 1, WidthPercent = 100, SourceFileName = "b.xml" } } },
                    new DashboardLayout { Caption = "First", Position = 1, Dashboards =
                    {
                        new DashboardProps { Position = 2, WidthPercent = 40, SourceFileName = "b.xml" },
                        new DashboardProps { Position = 1, WidthPercent = 50, SourceFileName = "a.xml" }
                    } }
                };
                File.WriteAllText(FileDashBoard, JsonConvert.SerializeObject(plan));
                main.DrawDashboards();
                // Drawing twice checks that a redraw replaces the tabs rather than adding to them.
                main.DrawDashboards();
                Assert.Equal(new[] { "First", "Second" }, main.xtraTabControl1.TabPages.Cast<TabPage>().Select(p => p.Text));
                var table = main.xtraTabControl1.TabPages[0].Controls.OfType<TableLayoutPanel>().Single();
                // Columns follow dashboard Position (a.xml 50, then b.xml 40), and a last column
                // takes the 10 left of 100.
                Assert.Equal(new[] { 50f, 40f, 10f }, table.ColumnStyles.Cast<ColumnStyle>().Select(c => c.Width));
                var viewers = new[] { 0, 1 }.Select(i => (DashboardViewer)table.GetControlFromPosition(i, 0)).ToList();
                Assert.Equal(new[] { "Stock", "Orders" }, viewers.Select(v => v.Controls.OfType<Label>().Single().Text));
                // An item with a Name shows as its element name plus that Name; ComponentName is
                // shown only when Name is empty.
                Assert.Equal("Grid Low stock", viewers[0].Controls.OfType<ListBox>().Single().Items[0]);
                main.Close();
            });
        }
    }
}
