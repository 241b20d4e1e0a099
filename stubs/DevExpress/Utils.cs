// Stands in for the DevExpress controls: shared enums, appearance and image options, skins and data annotations.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public enum WordWrap { Default, Wrap, NoWrap }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum HorzAlignment { Default, Near, Center, Far }

    public class ItemCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    public class ImageOptions
    {
        private Image image;
        private XtraEditors.ImageAlignToText align;
        internal Action Changed;

        public Image Image
        {
            get { return image; }
            set { image = value; Changed?.Invoke(); }
        }

        public Svg.SvgImage SvgImage { get; set; }

        public XtraEditors.ImageAlignToText ImageToTextAlignment
        {
            get { return align; }
            set { align = value; Changed?.Invoke(); }
        }

        internal TextImageRelation Relation
        {
            get
            {
                var name = align.ToString();
                if (name.StartsWith("Left")) return TextImageRelation.ImageBeforeText;
                if (name.StartsWith("Right")) return TextImageRelation.TextBeforeImage;
                if (name.StartsWith("Top")) return TextImageRelation.ImageAboveText;
                if (name.StartsWith("Bottom")) return TextImageRelation.TextAboveImage;
                return TextImageRelation.Overlay;
            }
        }
    }

    internal static class Util
    {
        internal static PropertyDescriptor Prop(object row, string field)
        {
            return row == null || string.IsNullOrEmpty(field) ? null : TypeDescriptor.GetProperties(row).Find(field, false);
        }

        internal static object Value(object row, string field)
        {
            return Prop(row, field)?.GetValue(row);
        }
    }
}

namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.Mvvm.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Class)]
    public class POCOViewModelAttribute : Attribute
    {
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>
        /// Empty in this stub, while DevExpress registers its bonus skins so they can be chosen by
        /// name.
        /// </summary>
        public static void Register()
        {
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// Empty in this stub, while DevExpress turns on skinned borders and title bars for
        /// XtraForm windows.
        /// </summary>
        public static void EnableFormSkins()
        {
        }
    }
}
