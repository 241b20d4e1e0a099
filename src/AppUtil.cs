/*
 * Hosts feature forms as tabs inside the shared main window, shows a coloured status bar that
 * hides itself after ten seconds, and saves and restores grid column layouts. OpenForm first
 * checks the employee's tab access, then collects the form's grid controls with
 * GetFormGridControls, moves the form's controls into a panel on a new tab page, and applies the
 * stored layout through LoadGridLayout. SaveGridLayout writes the current visible columns back
 * into GlobalClass.TableLayouts under the form's name, which is the same key LoadGridLayout reads.
 * Every UI method reaches into mainView, so it must be assigned before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DesktopCMS_Pro.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using ErrorLogging;
using ETS_BusinessModel;
using ETS_BusinessModel.Classes;
using ETS_DataSource;
using ETS_Interface;

namespace DesktopCMS_Pro
{
    public static class AppUtil
    {
        /// <summary>
        /// Shared main window that holds the tab control and the message panel; all methods here
        /// dereference it without a null check.
        /// </summary>
        public static MainView mainView;
        public static LocalApplicationSetting AppSetting { get; set; }

        public static void OpenForm(XtraTemplateForm _form, Image image, string Text)
        {
            // Access passes when the form has no Tab, or when one employee tab matches it after
            // trimming and lower-casing. Because Any is false on an empty list, an employee with
            // no tabs is refused even a form whose Tab is empty.
            if (!SharedVariables.employee.Tabs.Any(x =>
                (string.IsNullOrEmpty(_form.Tab) || _form.Tab?.Trim().ToLower() == x.Trim().ToLower())))
            {
                ShowMessage("You don't have access for " + _form.Tab + ".\nPlease contact your supervisor.",
                    MessageType.Warning);
                return;
            }

            // Grid controls are collected while they still sit on the form; the references stay
            // usable after the controls are moved into panel_1 below.
            _form.FormGridControls = GetFormGridControls(_form.Controls);

            // A Form must have TopLevel off before it can be added as a child control.
            _form.TopLevel = false;
            XtraTabPage newPageTab = new XtraTabPage();
            PanelControl scrollableControl1 = new PanelControl();
            Panel panel_1 = new Panel();

            newPageTab.ShowCloseButton = DefaultBoolean.False;
            newPageTab.Text = Text;
            newPageTab.Image = image;
            mainView.xtraTabControl1.TabPages.Add(newPageTab);

            panel_1.Dock = DockStyle.Fill;
            scrollableControl1.Dock = DockStyle.Fill;
            scrollableControl1.ScrollBarSmallChange = 10;

            newPageTab.Controls.Add(scrollableControl1);

            scrollableControl1.Controls.Add(_form);
            scrollableControl1.Controls.Add(panel_1);

            // Authorizations load while the controls are still children of the form, before the
            // move below.
            _form.authorizationsLoad();

            // Index 0 is taken each time because adding a control to panel_1 removes it from the
            // form's collection, so Count drops to zero and the loop ends.
            while (_form.Controls.Count > 0)
                panel_1.Controls.Add(_form.Controls[0]);

            // The stored layout is applied after the move and before the grids are forced to
            // initialize.
            LoadGridLayout(_form);

            _form.FormGridControls.ForEach(gc => gc.ForceInitialize());


            // The emptied form is shrunk and sent behind panel_1, so the panel's moved controls
            // are what shows; its Tag keeps the tab page it lives on.
            _form.SetBounds(100, 100, 10, 10);
            _form.Show();
            _form.SendToBack();
            _form.Tag = newPageTab;

            mainView.xtraTabControl1.SelectedTabPage = newPageTab;
            try
            {
                // Any exception from closing the wait form is swallowed, so opening the tab still
                // completes.
                SplashScreenManager.CloseForm(false);
            }
            catch
            {
            }
        }

        public static void showWaitScreen()
        {
            try
            {
                var main_location = mainView.Location;

                // Places the wait form near the window centre, shifted left 123 and up 45; a
                // window at (0,0) sized 800x600 gives (277, 255).
                var point = new Point(main_location.X + mainView.Width / 2 - 123,
                    main_location.Y + mainView.Height / 2 - 45);

                SplashScreenManager.ShowForm(
                    mainView,
                    typeof(WaitForm1),
                    true,
                    true,
                    SplashFormStartPosition.Manual,
                    point);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Unlike OpenForm, an exception from closing here is not caught.
        /// </summary>
        public static void CloseWaitScreen()
        {
            SplashScreenManager.CloseForm(false);
        }

        /// <summary>
        /// Colours the panel, sets its icon and logs the text at the level matching the type. Every
        /// call starts its own ten-second timer, and whichever timer fires first hides the panel. A
        /// type outside the three cases keeps the previous colour and icon and writes no log.
        /// </summary>
        public static void ShowMessage(string textMessage, MessageType type = MessageType.Done)
        {
            var timer = new System.Windows.Forms.Timer();
            timer.Tick += Timer_Tick;
            timer.Interval = (int)TimeSpan.FromSeconds(10).TotalMilliseconds;
            timer.Start();
            switch (type)
            {
                case MessageType.Error:
                    mainView.pMessage.BackColor = Color.Red;
                    mainView.lbMessageIcon.ImageOptions.Image =
                        DesktopCMS_Pro.Properties.Resources.error_32x32;
                    GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Error, textMessage, null, null, null);
                    break;

                case MessageType.Warning:
                    mainView.pMessage.BackColor = Color.DarkGoldenrod;
                    mainView.lbMessageIcon.ImageOptions.Image =
                        DesktopCMS_Pro.Properties.Resources.warning_32x32;
                    GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Warning, textMessage, null, null, null);
                    break;

                case MessageType.Done:
                    mainView.pMessage.BackColor = Color.DarkGreen;
                    mainView.lbMessageIcon.ImageOptions.Image =
                        DesktopCMS_Pro.Properties.Resources.apply_32x32;
                    GlobalExtensions.CreateLog(DLog.Logger, DLogEventLevel.Info, textMessage, null, null, null);
                    break;
            }

            mainView.pMessage.ForeColor = Color.White;

            mainView.lbMessageText.Text = textMessage;

            mainView.pMessage.Visible = true;
        }

        public static void CloseMessage()
        {
            mainView.pMessage.Visible = false;
        }

        /// <summary>
        /// Does nothing but hide the save button when the form has no grids, and stops when no
        /// layout list is stored under the form's name.
        /// </summary>
        internal static void LoadGridLayout(XtraTemplateForm _form)
        {
            // A stored value that is not a List<DTableLayout> becomes null here, and then no
            // layout is applied.
            var layouts = GlobalClass.TableLayouts[_form.Name] as List<DTableLayout>;

            var formGridControls = _form.FormGridControls;

            if (formGridControls == null || formGridControls.Count == 0)
            {
                _form.btSaveLayout.Visible = false;
                return;
            }

            if (layouts == null) return;

            formGridControls
                .ForEach(gc =>
                {
                    gc.ViewCollection
                        .ToList()
                        .ForEach(view =>
                        {
                            var gv = view as GridView;
                            // The saved entry is matched to the grid control by name, then to each
                            // view by the view's name.
                            var layout = layouts.FirstOrDefault(x => x.Name == gc.Name);
                            if (layout == null) return;

                            //Load layout based on fieldName or the Column Name
                            //The reason i am using fieldName is because there is alot of columns that don't have name. 
                            //The name for those columns ".", so it gonna be overrated by any other coulumn that don't have column Name

                            //Hide All
                            var gridLayout = layout.GridViews.FirstOrDefault(x => x.Name == gv.Name);
                            if (gridLayout == null) return;
                            var colNames = gridLayout.Columns.Select(c => c.FieldName);
                            var colNameFromLayout = gridLayout.Columns.Select(c => c.Name);

                            // First pass hides every column, then re-shows only those saved, by
                            // FieldName or by Name, giving each its stored width.
                            foreach (GridColumn col in gv.Columns)
                            {
                                col.Visible = false;
                                col.VisibleIndex = -1;
                                if (colNames.Contains(col.FieldName)
                                    ||
                                    colNameFromLayout.Contains(col.Name)
                                )
                                {
                                    // FieldName is tried first; a column matched only by its Name
                                    // takes the width from the entry with that Name.
                                    var layoutCol = gridLayout.Columns.FirstOrDefault(x => x.FieldName == col.FieldName);
                                    //add this line to work around "Column not found"
                                    if (layoutCol == null) layoutCol = gridLayout.Columns.First(x => x.Name == col.Name);
                                    col.Visible = true;
                                    col.Width = layoutCol.Width;
                                }
                            }

                            // Second pass restores the order: each saved column's Position becomes
                            // the VisibleIndex, so saved positions 0, 1, 2 put those columns
                            // first, second and third.
                            gridLayout.Columns.ForEach(col =>
                            {
                                var column = gv.Columns[col.FieldName];
                                // Falls back to Name when the FieldName lookup returns null; a saved
                                // column that the grid no longer has by either is skipped.
                                if (column == null) column = gv.Columns.FirstOrDefault(x => x.Name == col.Name);
                                if (column != null) column.VisibleIndex = col.Position;
                            });
                        });
                });
        }

        /// <summary>
        /// Starts from the form's stored list, or an empty one marked new, and leaves grids no
        /// longer on the form untouched in it.
        /// </summary>
        public static void SaveGridLayout(XtraTemplateForm _form)
        {
            var layouts = GlobalClass.TableLayouts[_form.Name] as List<DTableLayout>;

            var isNew = false;
            if (layouts == null)
            {
                isNew = true;
                layouts = new List<DTableLayout>();
            }

            var formGridControls = _form.FormGridControls;

            // With no grids the method returns before storing anything, even a new empty list.
            if (formGridControls == null || formGridControls.Count == 0) return;

            // Grids and their views run in parallel, so every read and write of the shared list
            // happens inside a lock on it.
            Parallel.ForEach(formGridControls, gc =>
            {
                // A grid control with no stored entry gets one before its views are handled,
                // because the inner loop finds that entry with First.
                lock (layouts)
                    if (!layouts.Any(x => x.Name == gc.Name))
                        layouts.Add(new DTableLayout {Name = gc.Name, GridViews = new List<DGridLayout>()});

                // Only visible columns are stored; a view that already has an entry gets its
                // column list replaced as a whole, so columns hidden since the last save drop out.
                Parallel.ForEach(gc.ViewCollection, view =>
                {
                    lock (layouts)
                    {
                        var gv = view as GridView;

                        var layout = layouts.First(x => x.Name == gc.Name);

                        //isNew, or a view with no stored entry yet
                        if (!layout.GridViews.Any(x => x.Name == gv.Name))
                            layout.GridViews.Add(new DGridLayout
                            {
                                Name = gv.Name,
                                //Loop on visible cols because usually the GridContol doesn't have all columns visible. Only visiable columns is important in the Grid layout.

                                Columns = gv.VisibleColumns.Select(x => new DTableColumnLayout
                                {
                                    Name = x.Name,
                                    FieldName = x.FieldName,
                                    Position = x.VisibleIndex,
                                    Width = x.VisibleWidth
                                }).ToList()
                            });
                        else
                            layout.GridViews.First(x => x.Name == gv.Name).Columns = gv.VisibleColumns.Select(x =>
                                new DTableColumnLayout
                                {
                                    Name = x.Name,
                                    FieldName = x.FieldName,
                                    Position = x.VisibleIndex,
                                    Width = x.VisibleWidth
                                }).ToList();
                    }
                });
            });

            // A new list is added under the form's name; an existing one is written back through
            // the indexer.
            if (isNew)
                GlobalClass.TableLayouts.Add(_form.Name, layouts);
            else
                GlobalClass.TableLayouts[_form.Name] = layouts;
        }

        /// <summary>
        /// Walks the control tree recursively and returns all grid controls found. Controls inside
        /// a GridControl are not searched. Nested results come first, in an order set by the
        /// parallel loop, followed by the grids directly in this collection.
        /// </summary>
        internal static List<GridControl> GetFormGridControls(Control.ControlCollection controls)
        {
            var gridControls = new List<GridControl>();

            // The collection is copied to an array so the parallel queries read a fixed snapshot.
            var _controls = new Control[controls.Count];
            controls.CopyTo(_controls, 0);

            var inner = _controls.Where(x => x is GridControl).Cast<GridControl>().ToList();

            Parallel.ForEach(_controls.Where(x => !(x is GridControl) && x.Controls?.Count > 0),
                c =>
                {
                    var found = GetFormGridControls(c.Controls);
                    // The result list is shared by parallel branches, so appends are locked.
                    lock (gridControls) gridControls.AddRange(found);
                });

            gridControls.AddRange(inner);

            return gridControls;
        }

        /// <summary>
        /// Stops the timer so it fires only once, then hides the message panel.
        /// </summary>
        private static void Timer_Tick(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Timer) sender).Stop();
            CloseMessage();
        }
    }

    /// <summary>
    /// Connection, company and service settings for the application. As a struct,
    /// AppUtil.AppSetting returns a copy, so a member is changed by assigning a whole modified
    /// value back to the property.
    /// </summary>
    public struct LocalApplicationSetting
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string Uid { get; set; }
        public string Password { get; set; }
        public string CompanyName { get; set; }
        public CompanyInfo Company { get; set; }
        public string URL { get; set; }

        public string CompanyLogoURL { get; set; }
        public string BarcodePrefix { get; set; }
        public string FileExtention { get; set; }
        public string MailChimpApi { get; set; }
        public string PrestashopApiKey { get; set; }
        public ShipMondoInfo ShipMondo { get; set; }
        public ShipMondo.ShipmondoPrinter ShipMondoPrinter { get; set; }
    }
}
