// Stands in for the DevExpress controls: the data grid, its views and columns, built on DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public BaseView LevelTemplate { get; set; }
        public string RelationName { get; set; }
        public ItemCollection<GridLevelNode> Nodes { get; } = new ItemCollection<GridLevelNode>();
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView, focusedView;
        private bool initializing;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Setup(); }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null) value.GridControl = this;
                Setup();
            }
        }

        public BaseView FocusedView
        {
            get { return focusedView ?? mainView; }
            internal set { focusedView = value; }
        }

        public ItemCollection<BaseView> ViewCollection { get; } = new ItemCollection<BaseView>();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public ItemCollection<RepositoryItem> RepositoryItems { get; } = new ItemCollection<RepositoryItem>();

        internal GridView Detail
        {
            get
            {
                // Only the first node of LevelTree is used, for both the detail view and its
                // relation name; further levels and nested nodes never show, unlike DevExpress,
                // which shows every level.
                var view = LevelTree.Nodes.FirstOrDefault()?.LevelTemplate as GridView;
                return view == mainView ? null : view;
            }
        }

        internal string Relation => LevelTree.Nodes.FirstOrDefault()?.RelationName;

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            Setup();
        }

        public void ForceInitialize()
        {
            Setup();
        }

        private void Setup()
        {
            var main = mainView as GridView;
            if (initializing || main == null) return;
            main.Attach(this, DockStyle.Fill);
            Detail?.Attach(this, DockStyle.Bottom);
            main.Bind(dataSource);
        }

        public void RefreshDataSource()
        {
            (mainView as GridView)?.RefreshData();
        }

        // A read-only snapshot of the visible columns and rows; nothing is printed.
        public void ShowRibbonPrintPreview()
        {
            // DevExpress opens a ribbon print preview that can print and export; this window only
            // lists the visible columns' values as text.
            var view = mainView as GridView;
            if (view == null) return;
            var cols = view.VisibleColumns;
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            foreach (var c in cols)
                grid.Columns[grid.Columns.Add(c.Header, c.Header)].Width = c.Width;
            if (cols.Count > 0)
                foreach (var row in view.Bs)
                    grid.Rows.Add(cols.Select(c => (object)Convert.ToString(Util.Value(row, c.FieldName))).ToArray());
            var form = new XtraForm { Text = "Print Preview", Size = new Size(800, 500) };
            form.Controls.Add(grid);
            form.Show();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Always, Never }

    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public DefaultBoolean AllowAddRows { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
    }

    public class GridOptionsDetail
    {
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
        public bool SmartDetailHeight { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridOptionsView
    {
        public bool EnableAppearanceOddRow { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    }

    public class GridColumnCollection : ItemCollection<GridColumn>
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

        protected override void InsertItem(int index, GridColumn item)
        {
            item.View = view;
            base.InsertItem(index, item);
        }
    }

    // One DataGridView per view; row handles are indexes into the bound list (sorting is off).
    public class GridView : BaseView
    {
        internal readonly DataGridView Dgv;
        internal readonly Panel Host = new Panel();
        internal readonly BindingSource Bs = new BindingSource();
        private readonly Button adder = new Button { Text = "Click here to add a new row", Dock = DockStyle.Bottom, Visible = false };
        private readonly List<object> ticked = new List<object>();
        private object expanded;
        private bool built, syncing, resized;
        private int lead, dragged = -1;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            Dgv = new DataGridView
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = SystemColors.Window
            };
            Host.Controls.Add(Dgv);
            Host.Controls.Add(adder);
            adder.Click += (s, e) => AddRow();
            Dgv.CellFormatting += CellFormatting;
            Dgv.CellMouseClick += CellMouseClick;
            Dgv.MouseDown += (s, e) =>
            {
                MakeFocused();
                var hit = Dgv.HitTest(e.X, e.Y);
                dragged = hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex >= lead && Dgv.Cursor != Cursors.VSplit ? hit.ColumnIndex : -1;
                resized = false;
            };
            Dgv.MouseUp += (s, e) => DropColumn(Dgv.HitTest(e.X, e.Y));
            Dgv.Enter += (s, e) => MakeFocused();
            Dgv.ColumnHeaderMouseClick += HeaderMouseClick;
            Dgv.SelectionChanged += (s, e) => RaiseSelectionChanged();
            Dgv.DataError += (s, e) => { };
            Dgv.ColumnWidthChanged += (s, e) =>
            {
                if (syncing || !(e.Column.Tag is GridColumn c)) return;
                c.width = e.Column.Width;
                resized = true;
            };
        }

        public GridColumnCollection Columns { get; }
        public List<GridColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public Rectangle CustomizationFormBounds { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }

        public event SelectionChangedEventHandler SelectionChanged;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event CustomMasterRowEventHandler MasterRowCollapsed;

        public int FocusedRowHandle
        {
            get
            {
                var cell = Dgv.CurrentCell;
                return cell != null ? cell.RowIndex : Bs.Count > 0 ? Bs.Position : int.MinValue;
            }
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < Bs.Count ? Bs[rowHandle] : null;
        }

        public DataRow GetFocusedDataRow()
        {
            return (GetRow(FocusedRowHandle) as DataRowView)?.Row;
        }

        public int[] GetSelectedRows()
        {
            if (CheckBoxes)
                return ticked.Select(o => Bs.IndexOf(o)).Where(i => i >= 0).OrderBy(i => i).ToArray();
            return Dgv.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        }

        // Re-reads the list, keeps the focused cell, and re-reads an expanded row's detail list.
        public void RefreshData()
        {
            var cell = Dgv.CurrentCellAddress;
            Bs.ResetBindings(false);
            if (expanded != null)
            {
                if (Bs.IndexOf(expanded) < 0)
                {
                    Collapse(false);
                }
                else
                {
                    GridControl.Detail.Bs.DataSource = Util.Value(expanded, GridControl.Relation);
                    GridControl.Detail.RefreshData();
                }
            }
            if (cell.Y >= 0 && cell.Y < Dgv.RowCount && cell.X >= 0 && Dgv.Columns[cell.X].Visible && Dgv.CurrentCellAddress != cell)
                Dgv.CurrentCell = Dgv[cell.X, cell.Y];
            Dgv.Invalidate();
        }

        private bool CheckBoxes => OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CheckBoxRowSelect;

        private bool IsMaster => GridControl != null && GridControl.MainView == this && GridControl.Detail != null;

        internal void Attach(GridControl grid, DockStyle dock)
        {
            if (Host.Parent == grid) return;
            Host.Dock = dock;
            Host.Visible = dock == DockStyle.Fill;
            grid.Controls.Add(Host);
            Rebuild();
        }

        internal void Bind(object source)
        {
            if (built && Bs.DataSource == source) return;
            Collapse(false);
            ticked.Clear();
            syncing = true;
            Bs.DataSource = source;
            syncing = false;
            Rebuild();
        }

        // Columns are added in display order: DisplayIndex is unreliable under Mono.
        internal void Rebuild()
        {
            int row = Dgv.CurrentCellAddress.Y;
            syncing = true;
            Dgv.DataSource = null;
            Dgv.Columns.Clear();
            if (IsMaster)
                Dgv.Columns.Add(new DataGridViewTextBoxColumn { Width = 24, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable });
            if (CheckBoxes)
                Dgv.Columns.Add(new DataGridViewColumn(new TickCell()) { Width = 24, ReadOnly = true, Tag = this });
            lead = Dgv.Columns.Count;
            var props = Bs.GetItemProperties(null);
            foreach (var c in Order)
            {
                var type = string.IsNullOrEmpty(c.FieldName) ? null : props.Find(c.FieldName, false)?.PropertyType;
                var dc = c.ColumnEdit is RepositoryItemButtonEdit ? new DataGridViewColumn(new ButtonCell())
                    : type == typeof(bool) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                dc.DataPropertyName = c.FieldName;
                dc.Name = c.Name;
                dc.Tag = c;
                // Header clicks never sort here; DevExpress columns sort on a header click unless
                // sorting is turned off.
                dc.SortMode = DataGridViewColumnSortMode.NotSortable;
                Dgv.Columns.Add(dc);
            }
            Dgv.DataSource = Bs;
            built = true;
            syncing = false;
            ApplyLayout();
            if (row >= 0 && row < Dgv.RowCount && Dgv.CurrentCellAddress.Y != row)
                Dgv.CurrentCell = Dgv.Rows[row].Cells.Cast<DataGridViewCell>().FirstOrDefault(x => x.Visible);
        }

        private List<GridColumn> Order => Columns.OrderBy(c => c.Visible ? c.VisibleIndex : int.MaxValue).ToList();

        // Shows the columns as the GridColumns describe them: VisibleIndex order, width, caption, editability.
        internal void ApplyLayout()
        {
            if (!built || syncing) return;
            if (!Order.SequenceEqual(Dgv.Columns.Cast<DataGridViewColumn>().Skip(lead).Select(x => x.Tag)))
            {
                Rebuild();
                return;
            }
            syncing = true;
            adder.Visible = OptionsBehavior.AllowAddRows == DefaultBoolean.True && Bs.AllowNew;
            Dgv.MultiSelect = OptionsSelection.MultiSelect && !CheckBoxes;
            var focused = Appearance.FocusedRow;
            if (focused.Options.UseBackColor) Dgv.DefaultCellStyle.SelectionBackColor = focused.BackColor;
            if (focused.Options.UseForeColor) Dgv.DefaultCellStyle.SelectionForeColor = focused.ForeColor;
            // A fixed WhiteSmoke is used, while DevExpress takes the odd-row color from
            // Appearance.OddRow and the skin.
            if (OptionsView.EnableAppearanceOddRow) Dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
            foreach (var dc in Dgv.Columns.Cast<DataGridViewColumn>().Skip(lead))
            {
                var c = (GridColumn)dc.Tag;
                dc.Visible = c.Visible;
                dc.Width = c.Width;
                dc.HeaderText = c.Header;
                dc.ReadOnly = !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly
                    || (c.ColumnEdit as RepositoryItemButtonEdit)?.TextEditStyle == TextEditStyles.HideTextEditor;
            }
            syncing = false;
        }

        // The grid's own new-row line is not used (it fails under Mono); a button adds an item of the list's type.
        private void AddRow()
        {
            Dgv.EndEdit();
            Bs.AddNew();
            Bs.EndEdit();
            MakeFocused();
            var col = Dgv.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !c.ReadOnly).OrderBy(c => c.DisplayIndex).FirstOrDefault();
            if (col == null || Dgv.RowCount == 0) return;
            Dgv.Focus();
            Dgv.CurrentCell = Dgv[col.Index, Dgv.RowCount - 1];
            Dgv.BeginEdit(true);
        }

        internal bool Ticked(int rowIndex)
        {
            return ticked.Contains(GetRow(rowIndex));
        }

        private void MakeFocused()
        {
            if (GridControl != null) GridControl.FocusedView = this;
        }

        private void RaiseSelectionChanged()
        {
            if (!syncing) SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        private void CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex >= lead || Dgv.Columns[e.ColumnIndex].Tag != null) return;
            var row = GetRow(e.RowIndex);
            e.Value = row == null ? "" : row == expanded ? "-" : "+";
            e.FormattingApplied = true;
        }

        private void CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left) return;
            var dc = Dgv.Columns[e.ColumnIndex];
            if (e.ColumnIndex < lead)
            {
                if (dc.Tag != null)
                {
                    var row = GetRow(e.RowIndex);
                    if (!ticked.Remove(row)) ticked.Add(row);
                    Dgv.InvalidateCell(e.ColumnIndex, e.RowIndex);
                    RaiseSelectionChanged();
                }
                else
                {
                    Toggle(e.RowIndex);
                }
                return;
            }
            var c = (GridColumn)dc.Tag;
            if (c.ColumnEdit is RepositoryItemButtonEdit item
                && (item.TextEditStyle == TextEditStyles.HideTextEditor || e.X >= dc.Width - ButtonCell.Width))
                Dgv.BeginInvoke((Action)(() => PressButton(item, c, e.RowIndex, e.ColumnIndex)));
        }

        // The handler gets a ButtonEdit holding the cell text; a changed text is written back to the row.
        private void PressButton(RepositoryItemButtonEdit item, GridColumn c, int rowIndex, int colIndex)
        {
            Dgv.EndEdit();
            Dgv.CurrentCell = Dgv[colIndex, rowIndex];
            MakeFocused();
            var row = GetRow(rowIndex);
            var prop = Util.Prop(row, c.FieldName);
            var text = Convert.ToString(prop?.GetValue(row));
            using (var edit = new ButtonEdit { Text = text })
            {
                item.RaiseButtonClick(edit);
                if (prop == null || edit.Text == text) return;
                prop.SetValue(row, prop.Converter.ConvertFromString(edit.Text));
            }
            Dgv.Invalidate();
        }

        private void Toggle(int rowIndex)
        {
            var row = GetRow(rowIndex);
            var old = expanded;
            // Any open row collapses first, so only one master row is ever expanded, whatever
            // AllowOnlyOneMasterRowExpanded says; DevExpress lets several stay open while that
            // option is false.
            Collapse(true);
            if (row == old) return;
            var list = Util.Value(row, GridControl.Relation);
            if (!OptionsDetail.AllowExpandEmptyDetails && (list as ICollection)?.Count == 0) return;
            expanded = row;
            var detail = GridControl.Detail;
            detail.Bind(list);
            // The detail opens in a panel docked under the whole grid, at two fifths of the grid's
            // height (a 500-pixel grid gives 200), not beneath its master row as in DevExpress.
            detail.Host.Height = GridControl.Height * 2 / 5;
            detail.Host.Visible = true;
            Dgv.InvalidateColumn(0);
            MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowIndex));
        }

        private void Collapse(bool raise)
        {
            if (expanded == null) return;
            int rowIndex = Bs.IndexOf(expanded);
            expanded = null;
            var detail = GridControl.Detail;
            detail.Host.Visible = false;
            detail.Bs.DataSource = null;
            if (GridControl.FocusedView == detail) GridControl.FocusedView = this;
            Dgv.InvalidateColumn(0);
            if (raise) MasterRowCollapsed?.Invoke(this, new CustomMasterRowEventArgs(rowIndex));
        }

        // Dropping a dragged header on another moves the column there (the grid's own column dragging is missing under Mono).
        private void DropColumn(DataGridView.HitTestInfo hit)
        {
            int from = dragged;
            dragged = -1;
            if (from < 0 || resized || hit.Type != DataGridViewHitTestType.ColumnHeader || hit.ColumnIndex < lead || hit.ColumnIndex == from) return;
            var order = VisibleColumns;
            var moved = (GridColumn)Dgv.Columns[from].Tag;
            int to = order.IndexOf((GridColumn)Dgv.Columns[hit.ColumnIndex].Tag);
            order.Remove(moved);
            order.Insert(to, moved);
            for (int i = 0; i < order.Count; i++)
                order[i].index = i;
            ApplyLayout();
        }

        // Right-click on a header: a check list of all columns to show or hide.
        private void HeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // DevExpress shows its own column menu here (sorting, grouping, column chooser)
            // instead of this check list of columns.
            if (e.Button != MouseButtons.Right) return;
            var menu = new ContextMenuStrip();
            foreach (var c in Columns)
            {
                var col = c;
                var entry = new ToolStripMenuItem(c.Header == "" ? c.Name : c.Header) { Checked = c.Visible };
                entry.Click += (s, a) => col.Visible = !col.Visible;
                menu.Items.Add(entry);
            }
            menu.Show(Cursor.Position);
        }
    }

    // The row tick box of CheckBoxRowSelect, drawn from the view's ticked rows.
    internal class TickCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics g, Rectangle clip, Rectangle bounds, int rowIndex, DataGridViewElementStates state,
            object value, object formatted, string error, DataGridViewCellStyle style, DataGridViewAdvancedBorderStyle border,
            DataGridViewPaintParts parts)
        {
            base.Paint(g, clip, bounds, rowIndex, state, value, null, error, style, border, parts);
            ControlPaint.DrawCheckBox(g, bounds.X + (bounds.Width - 13) / 2, bounds.Y + (bounds.Height - 13) / 2, 13, 13,
                ((GridView)OwningColumn.Tag).Ticked(rowIndex) ? ButtonState.Checked : ButtonState.Normal);
        }
    }

    internal class ButtonCell : DataGridViewTextBoxCell
    {
        internal const int Width = 22;

        protected override void Paint(Graphics g, Rectangle clip, Rectangle bounds, int rowIndex, DataGridViewElementStates state,
            object value, object formatted, string error, DataGridViewCellStyle style, DataGridViewAdvancedBorderStyle border,
            DataGridViewPaintParts parts)
        {
            var item = (RepositoryItemButtonEdit)((GridColumn)OwningColumn.Tag).ColumnEdit;
            bool hide = item.TextEditStyle == TextEditStyles.HideTextEditor;
            base.Paint(g, clip, bounds, rowIndex, state, value, hide ? null : formatted, error, style, border, parts);
            var r = hide ? Rectangle.Inflate(bounds, -2, -2) : new Rectangle(bounds.Right - Width, bounds.Y + 1, Width - 2, bounds.Height - 3);
            // Only the first of Buttons is drawn, while DevExpress draws every visible button of
            // the editor.
            var button = item.Buttons.FirstOrDefault();
            ControlPaint.DrawButton(g, r, ButtonState.Normal);
            if (button?.Image != null)
                g.DrawImage(button.Image, r.X + (r.Width - 16) / 2, r.Y + (r.Height - 16) / 2, 16, 16);
            else
                TextRenderer.DrawText(g, button?.Kind == ButtonPredefines.Delete ? "X" : "...", style.Font, r, Color.Black);
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool ReadOnly { get; set; }
        public bool AllowEdit { get; set; } = true;
    }

    // Visible and VisibleIndex are two views of one value: an index of -1 means hidden; nothing else shifts.
    public class GridColumn : Component
    {
        private string fieldName = "", caption = "";
        private RepositoryItem columnEdit;
        internal int index = -1, width = 75;
        internal GridView View;

        public string Name { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? ""; Changed(); }
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; Changed(); }
        }

        public bool Visible
        {
            get { return index >= 0; }
            set
            {
                if (value != Visible)
                    VisibleIndex = value ? (View == null ? 0 : View.Columns.Max(c => c.index) + 1) : -1;
            }
        }

        public int VisibleIndex
        {
            get { return index; }
            set { index = value < 0 ? -1 : value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        public int VisibleWidth => Visible ? width : 0;

        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set { columnEdit = value; Changed(); }
        }

        /// <summary>
        /// An empty caption shows the field name as written, while DevExpress splits a field name
        /// such as UnitPrice into the header Unit Price.
        /// </summary>
        internal string Header => caption == "" ? fieldName : caption;

        private void Changed()
        {
            View?.ApplyLayout();
        }
    }
}
