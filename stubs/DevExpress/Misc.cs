// Stands in for the DevExpress controls: tabs, bar items, splash and wait forms, and the dashboard viewer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl
    {
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }
    }

    public class XtraTabPage : TabPage
    {
        private Image image;

        public DefaultBoolean ShowCloseButton { get; set; }

        // Shown through the tab control's ImageList, once the page sits in a tab control.
        public Image Image
        {
            get { return image; }
            set { image = value; ShowImage(); }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            ShowImage();
        }

        private void ShowImage()
        {
            if (image == null || !(Parent is XtraTabControl tabs)) return;
            if (tabs.ImageList == null)
                tabs.ImageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            tabs.ImageList.Images.Add(image);
            ImageIndex = tabs.ImageList.Images.Count - 1;
        }
    }
}

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarButtonItem item)
        {
            Item = item;
        }

        public BarButtonItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarButtonItem : ToolStripButton
    {
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public event ItemClickEventHandler ItemClick;

        public BarButtonItem()
        {
            TextImageRelation = TextImageRelation.ImageAboveText;
            ImageOptions.Changed = () => Image = ImageOptions.Image;
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public enum SplashFormStartPosition { Default, CenterScreen, Manual }

    public class SplashScreenManager : Component
    {
        private static Form shown;

        /// <summary>
        /// Every argument is ignored in this stub, and ClosingDelay has no effect.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut,
            SplashFormStartPosition position, Point location, bool skinned)
        {
        }

        public int ClosingDelay { get; set; }

        /// <summary>
        /// Unlike DevExpress, which shows the splash form on its own thread and can fade it in and
        /// out, this stub ignores the parent and fade arguments, closes any form it showed before
        /// and shows the new one on the calling thread.
        /// </summary>
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut,
            SplashFormStartPosition position, Point location)
        {
            CloseForm(false);
            var form = (Form)Activator.CreateInstance(formType);
            form.TopMost = true;
            form.ShowInTaskbar = false;
            form.StartPosition = position == SplashFormStartPosition.Manual ? FormStartPosition.Manual : FormStartPosition.CenterScreen;
            form.Location = location;
            shown = form;
            form.Show();
        }

        /// <summary>
        /// throwException is ignored here, while DevExpress throws when it is true and no splash
        /// form is shown.
        /// </summary>
        public static void CloseForm(bool throwException)
        {
            shown?.Close();
            shown = null;
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
        }
    }
}

namespace DevExpress.DashboardWin
{
    // Shows what the dashboard file holds (its title and items); the dashboard itself is not rendered.
    public class DashboardViewer : UserControl
    {
        private readonly Label title = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly ListBox items = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private string source;

        public DashboardViewer()
        {
            title.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(items);
            Controls.Add(title);
        }

        public string DashboardSource
        {
            get { return source; }
            set { source = value; ReloadData(); }
        }

        public void ReloadData()
        {
            items.Items.Clear();
            try
            {
                var doc = new XmlDocument();
                doc.Load(source);
                title.Text = (doc.DocumentElement.SelectSingleNode("Title") as XmlElement)?.GetAttribute("Text") ?? "";
                foreach (XmlElement item in doc.DocumentElement.SelectNodes("Items/*"))
                {
                    var name = item.GetAttribute("Name");
                    items.Items.Add(item.Name + " " + (name == "" ? item.GetAttribute("ComponentName") : name));
                }
            }
            catch (Exception ex)
            {
                title.Text = ex.Message;
            }
        }
    }
}
