/*
 * Drives the sign-in form, the main window's tabs, message bar, wait screen and grid layout store
 * on the UI thread that Ui.Run provides, checking what a user would see. Most tests start from
 * MainWindow.Open, which reloads the sample data and signs the admin in. AppUtil.OpenForm puts a
 * form in a tab of the main window and applies stored layouts from the static
 * GlobalClass.TableLayouts, so the layout test empties that table before and after it runs.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DesktopCMS_Pro.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ETS_BusinessModel;
using ETS_BusinessModel.Classes;
using ETS_Interface;
using Xunit;

namespace DesktopCMS_Pro.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Returns the main view of a form's private gridControl1, which is the grid the layout
        /// test hides, moves and resizes columns in.
        /// </summary>
        private static GridView ReceiveGrid(Form form)
        {
            return (GridView)((GridControl)Ui.Field(form, "gridControl1")).MainView;
        }

        [Fact]
        public void SignInRefusesAWrongPasswordAndAsksAgain()
        {
            // SignIn reads the employee table, so the sample data must be loaded when it is called
            // outside MainWindow.Open.
            Db.Reset();
            Assert.Null(Employees.SignIn("admin", "wrong"));
            Ui.Run(() =>
            {
                // Clearing the shared employee stops a sign-in from an earlier test from
                // satisfying the assertions below.
                SharedVariables.employee = null;
                var login = new LoginForm();
                login.Show();
                Ui.Find<Control>(login, "tbName").Text = "admin";
                Ui.Find<Control>(login, "tbPassword").Text = "wrong";
                Ui.Find<Button>(login, "btLogin").PerformClick();
                // A refused sign-in keeps the form open, shows the error and leaves the employee
                // unset, so the same form can be tried again.
                Assert.Equal("Wrong name or password", Ui.Find<Control>(login, "lbError").Text);
                Assert.Null(SharedVariables.employee);
                Ui.Find<Control>(login, "tbPassword").Text = "admin";
                Ui.Find<Button>(login, "btLogin").PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
                // The second attempt closes the form with OK and fills Tabs from the employee
                // record, keeping the order of the names.
                Assert.Equal(new[] { "AdminSupplyOrders", "AdminStock" }, SharedVariables.employee.Tabs);
                login.Dispose();
            });
        }

        [Fact]
        public void MainWindowSignsInAndOpensEachFormInItsOwnTab()
        {
            Ui.Run(() =>
            {
                var main = MainWindow.Open();
                Assert.Equal("admin", SharedVariables.employee.Name);
                main.barButtonItem7.PerformClick();
                main.barButtonItem8.PerformClick();
                main.barButtonItem9.PerformClick();
                // Each button adds a new page instead of reusing one, and the pages keep the order
                // of the clicks.
                Assert.Equal(new[] { "Supply Orders", "Receive Order", "Dashboard Planner" }, main.xtraTabControl1.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Same(main.xtraTabControl1.TabPages[2], main.xtraTabControl1.SelectedTabPage);
                main.Close();
            });
        }

        [Fact]
        public void AccessCheckMatchesTheTabIgnoringCaseAndSpacesAndAnEmptyListBlocksAll()
        {
            Ui.Run(() =>
            {
                // The only access name differs from AdminSupplyOrders just in case and surrounding
                // spaces. The receive form still gets its page, so the match must trim and ignore
                // case.
                var main = MainWindow.Open(" adminsupplyorders ");
                AppUtil.OpenForm(new ReciveOrderForm(), null, "Receive");
                Assert.Single(main.xtraTabControl1.TabPages);
                // The stock list needs AdminStock, which this list does not grant, so no page is
                // added and the message bar names the missing access.
                AppUtil.OpenForm(new InventoryItemList(), null, "Stock");
                Assert.Single(main.xtraTabControl1.TabPages);
                Assert.True(main.pMessage.Visible);
                Assert.Equal("You don't have access for AdminStock.\nPlease contact your supervisor.", main.lbMessageText.Text);
                AppUtil.OpenForm(new DashboardPlannerForm(), null, "Planner");
                Assert.Equal(2, main.xtraTabControl1.TabPages.Count);
                // Emptying the list in memory is enough, because the check reads
                // SharedVariables.employee each time a form opens. With no entries the planner is
                // kept out as well, so the count stays at 2.
                SharedVariables.employee.Tabs.Clear();
                AppUtil.OpenForm(new DashboardPlannerForm(), null, "Planner");
                Assert.Equal(2, main.xtraTabControl1.TabPages.Count);
                main.Close();
            });
        }

        [Fact]
        public void MessageBarColoursEachTypeAndTheWaitScreenOpensAndCloses()
        {
            Ui.Run(() =>
            {
                var main = MainWindow.Open();
                // ShowMessage picks the bar colour from the type: red for errors, dark goldenrod
                // for warnings, and dark green when no type is passed.
                AppUtil.ShowMessage("bad", MessageType.Error);
                Assert.Equal(Color.Red, main.pMessage.BackColor);
                AppUtil.ShowMessage("careful", MessageType.Warning);
                Assert.Equal(Color.DarkGoldenrod, main.pMessage.BackColor);
                AppUtil.ShowMessage("fine");
                Assert.Equal(Color.DarkGreen, main.pMessage.BackColor);
                Assert.Equal("fine", main.lbMessageText.Text);
                Assert.True(main.pMessage.Visible);
                AppUtil.CloseMessage();
                Assert.False(main.pMessage.Visible);
                AppUtil.showWaitScreen();
                // The wait screen is a form of its own, so it is found through the open-forms list
                // rather than through main.
                var wait = Application.OpenForms.OfType<WaitForm1>().Single();
                // Its location is worked out from the main window's centre, shifted by fixed
                // amounts.
                Assert.Equal(new Point(main.Left + main.Width / 2 - 123, main.Top + main.Height / 2 - 45), wait.Location);
                AppUtil.CloseWaitScreen();
                // Only visible instances are counted, so a wait screen that is hidden but still
                // listed also passes.
                Assert.Empty(Application.OpenForms.OfType<WaitForm1>().Where(f => f.Visible));
                main.Close();
            });
        }

        [Fact]
        public void GridLayoutIsSavedAndAppliedAgainAndANewColumnStaysHidden()
        {
            Ui.Run(() =>
            {
                // An empty table keeps layouts saved by other tests from being applied to these
                // forms.
                GlobalClass.TableLayouts = new Hashtable();
                var main = MainWindow.Open();
                var first = new ReciveOrderForm();
                AppUtil.OpenForm(first, null, "Receive");
                var view = ReceiveGrid(first);
                view.Columns["Price"].Visible = false;
                view.Columns["CostPrice"].VisibleIndex = 0;
                view.Columns["Name"].Width = 222;
                // Saving reports on the main window's message bar, so main must be open.
                first.btSaveLayout.PerformClick();
                Assert.Equal("Layout saved", main.lbMessageText.Text);

                // The second form is built but not yet opened, so its columns can be changed
                // before the saved layout is applied.
                var second = new ReciveOrderForm();
                var columns = ReceiveGrid(second).Columns;
                // Although Ean13 is set visible here, the stored layout still leaves it hidden
                // after opening.
                columns["Ean13"].Visible = true;
                AppUtil.OpenForm(second, null, "Receive");
                Assert.False(columns["Price"].Visible);
                Assert.False(columns["Ean13"].Visible);
                Assert.Equal(0, columns["CostPrice"].VisibleIndex);
                Assert.Equal(222, columns["Name"].Width);
                // Comparing the visible field names in order checks the whole column order, not
                // only the moved column.
                Assert.Equal(ReceiveGrid(first).VisibleColumns.Select(c => c.FieldName), ReceiveGrid(second).VisibleColumns.Select(c => c.FieldName));

                // A form shown as a dialog, not through OpenForm, keeps its layout the same way.
                Ui.OnForm<InventoryItemList>(list =>
                {
                    ((GridView)Ui.Field(list, "gridView1")).Columns["Description"].Width = 250;
                    list.btSaveLayout.PerformClick();
                    list.Close();
                });
                // ShowDialog blocks, so the handler was registered first. It runs inside the modal
                // loop, saves the wider column and closes the dialog so this call returns.
                new InventoryItemList().ShowDialog();
                // This instance is only shown, never passed to OpenForm, yet it still gets the
                // stored width.
                var again = new InventoryItemList();
                again.Show();
                again.Close();
                Assert.Equal(250, ((GridView)Ui.Field(again, "gridView1")).Columns["Description"].Width);

                // A stored layout naming a column the grid no longer has still opens, and saving
                // adds the views it has no entry for.
                GlobalClass.TableLayouts["DashboardPlannerForm"] = new List<DTableLayout> { new DTableLayout { Name = "gridControl1", GridViews = new List<DGridLayout> { new DGridLayout { Name = "gridView1", Columns = new List<DTableColumnLayout>
                {
                    new DTableColumnLayout { Name = "colCaption", FieldName = "Caption", Position = 0, Width = 90 },
                    new DTableColumnLayout { Name = "colGone", FieldName = "Gone", Position = 1, Width = 50 }
                } } } } };
                // The stored entry names a field the planner's grid does not have. Opening skips
                // it and shows only Caption.
                var planner = new DashboardPlannerForm();
                AppUtil.OpenForm(planner, null, "Planner");
                Assert.Equal(new[] { "Caption" }, ((GridView)Ui.Field(planner, "gridView1")).VisibleColumns.Select(c => c.FieldName));
                planner.btSaveLayout.PerformClick();
                // Saving rebuilds the entry from the live grid, which has both views, so gridView2
                // appears although the stored entry held only gridView1. The names are sorted so
                // that view order is not tested.
                Assert.Equal(new[] { "gridView1", "gridView2" }, ((List<DTableLayout>)GlobalClass.TableLayouts["DashboardPlannerForm"]).Single().GridViews.Select(v => v.Name).OrderBy(n => n));

                var empty = new XtraTemplateForm { Name = "EmptyForm" };
                AppUtil.OpenForm(empty, null, "Empty");
                // A bare template form has no grid, so its save-layout button is hidden.
                Assert.False(empty.btSaveLayout.Visible);
                main.Close();
                GlobalClass.TableLayouts = new Hashtable();
            });
        }
    }
}
