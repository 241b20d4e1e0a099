using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DesktopCMS_Pro.Forms
{
    /// <summary>
    /// The wait screen that AppUtil.showWaitScreen centres on the main window (246 by 90).
    /// </summary>
    public class WaitForm1 : DevExpress.XtraWaitForm.WaitForm
    {
        public WaitForm1()
        {
            ClientSize = new Size(246, 90);
            Controls.Add(new LabelControl { Text = "Please wait...\nLoading", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Name = "WaitForm1";
        }
    }
}
