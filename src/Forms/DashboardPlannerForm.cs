/*
 * A WinForms editor for a list of dashboard pages, each holding its own list of dashboards, kept
 * as JSON in Dashboard.json under the user's local application data folder. On load, the file is
 * read, or first created holding an empty list. The result is bound to a master-detail grid: pages
 * in the top view and each page's Dashboards in the detail view. Toolbar buttons add pages or
 * dashboards, a shared in-cell button deletes the focused row, and another in-cell button picks an
 * XML source file. Edits stay in memory until Save rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ETS_BusinessModel;
using ETS_BusinessModel.Classes;
using Newtonsoft.Json;

namespace DesktopCMS_Pro.Forms
{
    public class DashboardPlannerForm : XtraTemplateForm
    {
        /// <summary>
        /// The page that Add New Dashboard and dashboard deletion act on. It is null when no page
        /// is focused or expanded, and btAddNewDashboard is disabled whenever it is null.
        /// </summary>
        private DashboardLayout selectedRow;

        private IContainer components;
        private SimpleButton btSave;
        private SimpleButton btAddNewPage;
        private System.Windows.Forms.BindingSource dashboardLayoutBindingSource;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private GridView gridView1;
        private GridColumn colName;
        private GridColumn colCaption;
        private GridColumn colPosition;
        private SimpleButton btAddNewDashboard;
        private SimpleButton simpleButton1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private GridColumn DeleteColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private GridView gridView2;
        private GridColumn colPosition1;
        private GridColumn colName1;
        private GridColumn colWidthPercent;
        private GridColumn colSourceFileName;
        private GridColumn colReload;
        private GridColumn DeleteColumnDetail;

        public DashboardPlannerForm()
        {
            InitializeComponent();

            // repositoryItemButtonEdit2 is the editor for both DeleteColumn and
            // DeleteColumnDetail, so this one glyph button and its single handler serve both grid
            // levels.
            repositoryItemButtonEdit2.Buttons[0].Kind = ButtonPredefines.Glyph;
            repositoryItemButtonEdit2.Buttons[0].Image = Properties.Resources.cancel_16x16;

            repositoryItemButtonEdit1.ButtonClick += RepositoryItemButtonEdit1_ButtonClick;
            repositoryItemButtonEdit2.ButtonClick += RepositoryItemButtonEdit2_ButtonClick;
        }

        /// <summary>
        /// LoadDashboard replaces this instance, so the grid must be bound after loading, as the
        /// Load handler does.
        /// </summary>
        List<DashboardLayout> DashBoard = new List<DashboardLayout>();

        private void LoadDashboard()
        {
            string FileDashBoard = System.Windows.Forms.Application.LocalUserAppDataPath + @"\Dashboard.json";

            // Writing an empty list on first run guarantees the read below finds valid JSON.
            if (!System.IO.File.Exists(FileDashBoard))
            {
                System.IO.File.WriteAllText(FileDashBoard, JsonConvert.SerializeObject(new List<DashboardLayout>()));
            }

            string jsonSaved = System.IO.File.ReadAllText(FileDashBoard);
            DashBoard = JsonConvert.DeserializeObject<List<DashboardLayout>>(jsonSaved);
        }

        private void SaveDashboard()
        {
            string FileDashBoard = System.Windows.Forms.Application.LocalUserAppDataPath + @"\Dashboard.json";
            System.IO.File.WriteAllText(FileDashBoard, JsonConvert.SerializeObject(DashBoard));
        }

        private void DashboardPlannerForm_Load(object sender, EventArgs e)
        {
            LoadDashboard();
            // A fresh BindingSource replaces the designer's dashboardLayoutBindingSource, which
            // only supplied the DashboardLayout type for column setup.
            var source = new System.Windows.Forms.BindingSource();
            source.DataSource = DashBoard;
            gridControl1.DataSource = source;
        }

        private void DeleteDashboardProps(DashboardProps dp)
        {
            // Removes from selectedRow rather than the detail view's parent, so this relies on
            // selectedRow being the expanded page.
            selectedRow.Dashboards.Remove(dp);

            if (selectedRow.Dashboards.Count == 0)
            {
                // Removing a page's last dashboard removes the page itself.
                DeleteDashboardLayout(selectedRow);
            }
            else
            {
                // Integer division resets every remaining width and discards manual values: 3
                // dashboards get 33 each, totalling 99.
                int WidthPercent = 100 / selectedRow.Dashboards.Count;
                selectedRow.Dashboards.AsParallel().ForAll(x => x.WidthPercent = WidthPercent);
            }
            gridControl1.RefreshDataSource();
        }

        private void DeleteDashboardLayout(DashboardLayout d)
        {
            DashBoard.Remove(d);
            // The page is gone, so the selection is cleared and adding dashboards is disabled.
            selectedRow = null;
            btAddNewDashboard.Enabled = false;
            gridControl1.RefreshDataSource();
        }

        private void RepositoryItemButtonEdit2_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // FocusedView is either the master view or a detail view. The focused row's type
            // decides whether a page or a dashboard is deleted.
            GridView view = gridControl1.FocusedView as GridView;
            object row = view.GetRow(view.FocusedRowHandle);
            DashboardLayout d = row as DashboardLayout;
            DashboardProps dp = row as DashboardProps;
            if (d != null)
            {
                DeleteDashboardLayout(d);
            }else if(dp != null)
            {
                DeleteDashboardProps(dp);
            }
            view.RefreshData();
        }

        private void RepositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // sender is the in-cell editor, so setting its Text writes the chosen name into the
            // row's SourceFileName.
            ButtonEdit buttonEdit = sender as ButtonEdit;
            using System.Windows.Forms.OpenFileDialog of = new System.Windows.Forms.OpenFileDialog();
            string DashPath = GlobalClass.DashboardLocation;
            if (System.IO.Directory.Exists(DashPath))
            {
                of.InitialDirectory = DashPath;
            }
            else
            {
                // When the dashboard folder does not exist, no dialog is shown.
                return;
            }
            of.Filter = "XML files|*.xml";

            if (of.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string FilePathName = of.FileName;

                string FileName = System.IO.Path.GetFileName(FilePathName);
                string DirName = System.IO.Path.GetDirectoryName(FilePathName);

                // Only files directly inside DashboardLocation are accepted, and only the bare
                // file name is stored. Picks from other folders are ignored without notice.
                if (DirName == DashPath)
                {
                    buttonEdit.Text = FileName;
                }
            }
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            SaveDashboard();
            // The log entry is reached only if the write did not throw.
            GlobalExtensions.CreateLog(ErrorLogging.DLog.Logger, ErrorLogging.DLogEventLevel.Notification, "Dashboard saved successfully", null, null, null);
        }

        private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            GridView view = sender as GridView;
            // Negative handles are not data rows, so they clear the selection.
            if (view.FocusedRowHandle >= 0)
            {
                selectedRow = (DashboardLayout)view.GetRow(view.FocusedRowHandle);
                btAddNewDashboard.Enabled = true;
            }
            else
            {
                selectedRow = null;
                btAddNewDashboard.Enabled = false;
            }
        }

        private void btAddNewDashboard_Click(object sender, EventArgs e)
        {
            // First throws if selectedRow is not in the list. The button is enabled only while
            // selectedRow is set.
            DashboardLayout dl = DashBoard.First(x => x == selectedRow);
            // The new position is one past the highest: positions 1 and 2 give 3. Max throws on an
            // empty Dashboards list.
            DashboardProps dp = new DashboardProps()
            {
                Name = "",
                Position = dl.Dashboards.Max(x => x.Position) + 1
            };
            dl.Dashboards.Add(dp);

            // After adding, widths are split evenly: 2 dashboards get 50 each.
            int WidthPercent = 100 / dl.Dashboards.Count;
            dl.Dashboards.AsParallel().ForAll(x => x.WidthPercent = WidthPercent);
            gridControl1.RefreshDataSource();
        }

        private void btAddNewPage_Click(object sender, EventArgs e)
        {
            // DefaultIfEmpty(0) makes the first page's Position 1. Later pages get one past the
            // highest.
            DashboardLayout dl = new DashboardLayout()
            {
                Dashboards = new List<DashboardProps>(),
                Position = DashBoard.Select(x => x.Position).DefaultIfEmpty(0).Max() + 1,
                Caption = "",
                Name = ""
            };

            // Each new page starts with one full-width dashboard, so its Dashboards list is never
            // empty.
            DashboardProps dp = new DashboardProps()
            {
                Name = "",
                Position = 1,
                WidthPercent = 100
            };
            dl.Dashboards.Add(dp);
            DashBoard.Add(dl);
            gridControl1.RefreshDataSource();
        }

        private void gridView1_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            GridView view = sender as GridView;
            // Expanding a master row makes it the target page. AllowOnlyOneMasterRowExpanded keeps
            // only one page expanded at a time.
            selectedRow = (DashboardLayout)view.GetRow(e.RowHandle);
            btAddNewDashboard.Enabled = true;
        }

        private void gridView1_MasterRowCollapsed(object sender, CustomMasterRowEventArgs e)
        {
            // Collapsing clears the target page even if the row stays focused.
            selectedRow = null;
            btAddNewDashboard.Enabled = false;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Redraws the main view's dashboards; edits here are not saved first.
            AppUtil.mainView.DrawDashboards();
        }

        private void gridView2_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            GridView view = sender as GridView;
            view.GetFocusedDataRow();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: four buttons docked left in the header and the grid filling the body.
        /// gridLevelNode1 ties the "Dashboards" relation to gridView2 as the detail level.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DashboardPlannerForm));
            this.gridView2 = new GridView();
            this.colPosition1 = new GridColumn();
            this.colName1 = new GridColumn();
            this.colWidthPercent = new GridColumn();
            this.colSourceFileName = new GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colReload = new GridColumn();
            this.DeleteColumnDetail = new GridColumn();
            this.repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.dashboardLayoutBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new GridView();
            this.colPosition = new GridColumn();
            this.colName = new GridColumn();
            this.colCaption = new GridColumn();
            this.DeleteColumn = new GridColumn();
            this.btSave = new SimpleButton();
            this.btAddNewPage = new SimpleButton();
            this.btAddNewDashboard = new SimpleButton();
            this.simpleButton1 = new SimpleButton();
            ((ISupportInitialize)(this.pHeader)).BeginInit();
            this.pHeader.SuspendLayout();
            ((ISupportInitialize)(this.pBody)).BeginInit();
            this.pBody.SuspendLayout();
            ((ISupportInitialize)(this.gridView2)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit2)).BeginInit();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.dashboardLayoutBindingSource)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pHeader
            // 
            this.pHeader.Controls.Add(this.simpleButton1);
            this.pHeader.Controls.Add(this.btAddNewDashboard);
            this.pHeader.Controls.Add(this.btAddNewPage);
            this.pHeader.Controls.Add(this.btSave);
            this.pHeader.Size = new System.Drawing.Size(800, 56);
            // 
            // pBody
            // 
            this.pBody.Controls.Add(this.gridControl1);
            this.pBody.Location = new System.Drawing.Point(0, 56);
            this.pBody.Size = new System.Drawing.Size(800, 394);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new GridColumn[] {
            this.colPosition1,
            this.colName1,
            this.colWidthPercent,
            this.colSourceFileName,
            this.colReload,
            this.DeleteColumnDetail});
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView2.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gridView2.VertScrollVisibility = ScrollVisibility.Never;
            this.gridView2.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView2_SelectionChanged);
            // 
            // colPosition1
            // 
            this.colPosition1.FieldName = "Position";
            this.colPosition1.Name = "colPosition1";
            this.colPosition1.Visible = true;
            this.colPosition1.VisibleIndex = 0;
            this.colPosition1.Width = 152;
            // 
            // colName1
            // 
            this.colName1.FieldName = "Name";
            this.colName1.Name = "colName1";
            this.colName1.Visible = true;
            this.colName1.VisibleIndex = 1;
            this.colName1.Width = 152;
            // 
            // colWidthPercent
            // 
            this.colWidthPercent.FieldName = "WidthPercent";
            this.colWidthPercent.Name = "colWidthPercent";
            this.colWidthPercent.Visible = true;
            this.colWidthPercent.VisibleIndex = 2;
            this.colWidthPercent.Width = 152;
            // 
            // colSourceFileName
            // 
            this.colSourceFileName.ColumnEdit = this.repositoryItemButtonEdit1;
            this.colSourceFileName.FieldName = "SourceFileName";
            this.colSourceFileName.Name = "colSourceFileName";
            this.colSourceFileName.Visible = true;
            this.colSourceFileName.VisibleIndex = 3;
            this.colSourceFileName.Width = 152;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // colReload
            // 
            this.colReload.FieldName = "Reload";
            this.colReload.Name = "colReload";
            this.colReload.Visible = true;
            this.colReload.VisibleIndex = 4;
            this.colReload.Width = 152;
            // 
            // DeleteColumnDetail
            // 
            this.DeleteColumnDetail.ColumnEdit = this.repositoryItemButtonEdit2;
            this.DeleteColumnDetail.Name = "DeleteColumnDetail";
            this.DeleteColumnDetail.Visible = true;
            this.DeleteColumnDetail.VisibleIndex = 5;
            // 
            // repositoryItemButtonEdit2
            // 
            this.repositoryItemButtonEdit2.AutoHeight = false;
            this.repositoryItemButtonEdit2.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            this.repositoryItemButtonEdit2.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.dashboardLayoutBindingSource;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.gridView2;
            gridLevelNode1.RelationName = "Dashboards";
            this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl1.Location = new System.Drawing.Point(2, 2);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemButtonEdit2});
            this.gridControl1.Size = new System.Drawing.Size(796, 390);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView1,
            this.gridView2});
            // 
            // dashboardLayoutBindingSource
            // 
            this.dashboardLayoutBindingSource.DataSource = typeof(DashboardLayout);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.colPosition,
            this.colName,
            this.colCaption,
            this.DeleteColumn});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView1.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.gridView1.VertScrollVisibility = ScrollVisibility.Never;
            this.gridView1.MasterRowExpanded += new CustomMasterRowEventHandler(this.gridView1_MasterRowExpanded);
            this.gridView1.MasterRowCollapsed += new CustomMasterRowEventHandler(this.gridView1_MasterRowCollapsed);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            // 
            // colPosition
            // 
            this.colPosition.FieldName = "Position";
            this.colPosition.Name = "colPosition";
            this.colPosition.Visible = true;
            this.colPosition.VisibleIndex = 0;
            // 
            // colName
            // 
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            // 
            // colCaption
            // 
            this.colCaption.FieldName = "Caption";
            this.colCaption.Name = "colCaption";
            this.colCaption.Visible = true;
            this.colCaption.VisibleIndex = 2;
            // 
            // DeleteColumn
            // 
            this.DeleteColumn.AppearanceCell.Options.UseImage = true;
            this.DeleteColumn.ColumnEdit = this.repositoryItemButtonEdit2;
            this.DeleteColumn.Name = "DeleteColumn";
            this.DeleteColumn.Visible = true;
            this.DeleteColumn.VisibleIndex = 3;
            // 
            // btSave
            // 
            this.btSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btSave.ImageOptions.ImageToTextAlignment = ImageAlignToText.TopCenter;
            this.btSave.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btSave.ImageOptions.SvgImage")));
            this.btSave.Location = new System.Drawing.Point(2, 2);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(110, 52);
            this.btSave.TabIndex = 0;
            this.btSave.Text = "Save";
            this.btSave.Click += new EventHandler(this.btSave_Click);
            // 
            // btAddNewPage
            // 
            this.btAddNewPage.Dock = System.Windows.Forms.DockStyle.Left;
            this.btAddNewPage.ImageOptions.ImageToTextAlignment = ImageAlignToText.TopCenter;
            this.btAddNewPage.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btAddNewPage.ImageOptions.SvgImage")));
            this.btAddNewPage.Location = new System.Drawing.Point(112, 2);
            this.btAddNewPage.Name = "btAddNewPage";
            this.btAddNewPage.Size = new System.Drawing.Size(110, 52);
            this.btAddNewPage.TabIndex = 1;
            this.btAddNewPage.Text = "Add New Page";
            this.btAddNewPage.Click += new EventHandler(this.btAddNewPage_Click);
            // 
            // btAddNewDashboard
            // 
            this.btAddNewDashboard.Dock = System.Windows.Forms.DockStyle.Left;
            this.btAddNewDashboard.Enabled = false;
            this.btAddNewDashboard.ImageOptions.ImageToTextAlignment = ImageAlignToText.TopCenter;
            this.btAddNewDashboard.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btAddNewDashboard.ImageOptions.SvgImage")));
            this.btAddNewDashboard.Location = new System.Drawing.Point(222, 2);
            this.btAddNewDashboard.Name = "btAddNewDashboard";
            this.btAddNewDashboard.Size = new System.Drawing.Size(110, 52);
            this.btAddNewDashboard.TabIndex = 2;
            this.btAddNewDashboard.Text = "Add New Dashboard";
            this.btAddNewDashboard.Click += new EventHandler(this.btAddNewDashboard_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButton1.ImageOptions.ImageToTextAlignment = ImageAlignToText.TopCenter;
            this.simpleButton1.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("simpleButton1.ImageOptions.SvgImage")));
            this.simpleButton1.Location = new System.Drawing.Point(332, 2);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(110, 52);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "Redraw Dashboard";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // DashboardPlannerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "DashboardPlannerForm";
            this.Text = "DashboardPlannerForm";
            this.Load += new EventHandler(this.DashboardPlannerForm_Load);
            ((ISupportInitialize)(this.pHeader)).EndInit();
            this.pHeader.ResumeLayout(false);
            ((ISupportInitialize)(this.pBody)).EndInit();
            this.pBody.ResumeLayout(false);
            ((ISupportInitialize)(this.gridView2)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.dashboardLayoutBindingSource)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
