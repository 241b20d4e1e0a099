// Stands in for the DevExpress controls: the editors, their buttons and repository items, built on Windows Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageAlignToText
    {
        None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom,
        TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight, Default
    }

    [Flags]
    public enum ShowNullValuePromptOptions { NullValue = 0, EditorFocused = 1, EditorReadOnly = 2, EmptyValue = 4, Default = 8 }

    /// <summary>
    /// A plain Form in this stub, without the LookAndFeel and skin support that a DevExpress
    /// XtraForm has.
    /// </summary>
    public class XtraForm : Form
    {
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            AutoScroll = true;
        }

        public int ScrollBarSmallChange
        {
            get { return VerticalScroll.SmallChange; }
            set { VerticalScroll.SmallChange = value; HorizontalScroll.SmallChange = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class SimpleButton : Button
    {
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles ButtonStyle { get; set; }

        public SimpleButton()
        {
            ImageOptions.Changed = () =>
            {
                Image = ImageOptions.Image;
                TextImageRelation = ImageOptions.Relation;
            };
        }
    }

    public class LabelControl : Label
    {
        public ImageOptions ImageOptions { get; } = new ImageOptions();

        // Sized to its text like the designer expects (a designer height of 13 clips all text under Mono),
        // except when docked, where the dock decides the size.
        public LabelControl()
        {
            AutoSize = true;
            ImageOptions.Changed = () => Image = ImageOptions.Image;
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
            if (Dock != DockStyle.None) AutoSize = false;
        }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();

        public TextEdit()
        {
            Properties.Box = this;
        }
    }

    /// <summary>
    /// Shows no editor buttons in this stub; its Properties is a RepositoryItemTextEdit, without
    /// the Buttons collection that a DevExpress ButtonEdit draws beside its text.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
    }

    public class DateEdit : DateTimePicker
    {
        private object value;
        private bool setting;

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        public DateEdit()
        {
            Format = DateTimePickerFormat.Custom;
            CustomFormat = " ";
        }

        // Null until set in code or picked; a picker cannot be empty, so a blank format hides its date.
        public object EditValue
        {
            get { return value; }
            set
            {
                this.value = value;
                setting = true;
                if (value is DateTime d)
                {
                    Value = d;
                    Format = DateTimePickerFormat.Short;
                }
                else
                {
                    Format = DateTimePickerFormat.Custom;
                }
                setting = false;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (!setting)
                Picked();
        }

        // Picking the date the picker already holds raises no ValueChanged, so opening it counts as a pick
        // (Mono raises no CloseUp, only MouseDown).
        protected override void OnCloseUp(EventArgs e)
        {
            base.OnCloseUp(e);
            if (value == null)
                Picked();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (value == null)
                Picked();
        }

        private void Picked()
        {
            value = Value.Date;
            Format = DateTimePickerFormat.Short;
        }
    }

    public class LookUpEdit : ComboBox
    {
        private object value;
        private bool quiet;

        public RepositoryItemLookUpEdit Properties { get; }
        public event EventHandler EditValueChanged;

        public LookUpEdit()
        {
            Properties = new RepositoryItemLookUpEdit { Owner = this };
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public object EditValue
        {
            get { return value; }
            set
            {
                quiet = true;
                SelectedIndex = Items.Cast<object>().ToList().FindIndex(o => Equals(ValueOf(o), value));
                quiet = false;
                Change(value);
            }
        }

        public object GetSelectedDataRow()
        {
            return SelectedItem;
        }

        // Reloading the list leaves nothing picked and raises no EditValueChanged.
        internal void Fill()
        {
            quiet = true;
            BeginUpdate();
            Items.Clear();
            if (Properties.DataSource is IEnumerable list)
                foreach (var o in list)
                    Items.Add(o);
            EndUpdate();
            SelectedIndex = -1;
            value = null;
            quiet = false;
            DropDownWidth = Math.Max(Width, Properties.Columns.Where(c => c.Visible).Sum(c => c.Width) + 20);
        }

        private object ValueOf(object row)
        {
            return string.IsNullOrEmpty(Properties.ValueMember) ? row : Util.Value(row, Properties.ValueMember);
        }

        private void Change(object v)
        {
            if (Equals(v, value)) return;
            value = v;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!quiet)
                Change(SelectedItem == null ? null : ValueOf(SelectedItem));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0 || e.Index >= Items.Count) return;
            var row = Items[e.Index];
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
            var cols = Properties.Columns.Where(c => c.Visible).ToList();
            if ((e.State & DrawItemState.ComboBoxEdit) != 0 || cols.Count == 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(row), e.Font, e.Bounds, e.ForeColor, flags);
                return;
            }
            int x = e.Bounds.X;
            foreach (var c in cols)
            {
                TextRenderer.DrawText(e.Graphics, c.Text(row), e.Font, new Rectangle(x, e.Bounds.Y, c.Width, e.Bounds.Height), e.ForeColor, flags);
                x += c.Width;
            }
        }
    }

    public static class XtraMessageBox
    {
        private static readonly DialogResult[][] Choices =
        {
            new[] { DialogResult.OK },
            new[] { DialogResult.OK, DialogResult.Cancel },
            new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Retry, DialogResult.Cancel }
        };

        /// <summary>
        /// The icon argument is ignored and no icon is drawn, unlike DevExpress XtraMessageBox,
        /// which shows the given icon; button captions are the DialogResult names.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (var form = new XtraForm())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = form.MaximizeBox = false;
                form.ClientSize = new Size(380, 150);
                var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
                foreach (var r in Choices[(int)buttons].Reverse())
                {
                    var b = new SimpleButton { Text = r.ToString(), DialogResult = r, Size = new Size(80, 28) };
                    bar.Controls.Add(b);
                    if (r == DialogResult.Cancel) form.CancelButton = b;
                }
                form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(12) });
                form.Controls.Add(bar);
                return form.ShowDialog();
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, DropDown, Delete, OK, Plus, Minus,
        Redo, Undo, SpinUp, SpinDown, SpinLeft, SpinRight, Separator, Search, Clear
    }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch, AutoSuggest }

    public enum BorderStyles { NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003, Default }

    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
        public Image Image { get; set; }
    }

    public class EditorButtonCollection : ItemCollection<EditorButton>
    {
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString,
            bool visible, HorzAlignment alignment, Data.ColumnSortOrder sortOrder, DefaultBoolean allowSort)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
            SortOrder = sortOrder;
            AllowSort = allowSort;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; }
        public HorzAlignment Alignment { get; set; }
        public Data.ColumnSortOrder SortOrder { get; set; }
        public DefaultBoolean AllowSort { get; set; }

        internal string Text(object row)
        {
            var v = Util.Value(row, FieldName);
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && v is IFormattable f)
                return f.ToString(FormatString, CultureInfo.CurrentCulture);
            return Convert.ToString(v);
        }
    }

    public class LookUpColumnInfoCollection : ItemCollection<LookUpColumnInfo>
    {
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private bool readOnly;
        internal TextBoxBase Box;

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                if (Box != null) Box.ReadOnly = value;
            }
        }

        /// <summary>
        /// Stored only: this stub never draws the prompt, while a DevExpress editor shows this text
        /// when empty, as ShowNullValuePrompt allows.
        /// </summary>
        public string NullValuePrompt { get; set; }
        public ShowNullValuePromptOptions ShowNullValuePrompt { get; set; }
        public bool AutoHeight { get; set; } = true;
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(object sender)
        {
            // Passes the first of Buttons, or null when there are none, whatever was clicked;
            // DevExpress passes the button that was actually pressed.
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(Buttons.FirstOrDefault()));
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        internal LookUpEdit Owner;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource is IBindingList old) old.ListChanged -= ListChanged;
                dataSource = value;
                if (value is IBindingList list) list.ListChanged += ListChanged;
                // A new data source, or any change to its list, refills the items and clears the
                // edit value here, whereas a DevExpress LookUpEdit keeps its EditValue and looks
                // it up again in the new rows.
                Owner.Fill();
            }
        }

        public string DisplayMember
        {
            get { return Owner.DisplayMember; }
            set { Owner.DisplayMember = value; }
        }

        public string ValueMember { get; set; }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        /// <summary>
        /// Stored only; typing neither filters nor auto-completes the list as the DevExpress search
        /// modes do.
        /// </summary>
        public SearchMode SearchMode { get; set; }

        private void ListChanged(object sender, ListChangedEventArgs e)
        {
            Owner.Fill();
        }
    }
}
