using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace DesktopCMS_Pro.Forms
{
    /// <summary>
    /// Base of the forms that AppUtil.OpenForm places in a tab: a header panel with the Save Layout
    /// button and a body panel that the derived designers fill.
    /// </summary>
    public class XtraTemplateForm : XtraForm
    {
        public PanelControl pHeader;
        public PanelControl pBody;
        public SimpleButton btSaveLayout;

        /// <summary>The employee tab that grants access to this form; empty for every employee.</summary>
        public string Tab { get; set; }

        public List<GridControl> FormGridControls { get; set; }

        public XtraTemplateForm()
        {
            pHeader = new PanelControl();
            pBody = new PanelControl();
            btSaveLayout = new SimpleButton();
            pHeader.SuspendLayout();
            SuspendLayout();
            pHeader.Controls.Add(btSaveLayout);
            pHeader.Dock = DockStyle.Top;
            pHeader.Height = 56;
            pHeader.Name = "pHeader";
            pBody.Dock = DockStyle.Fill;
            pBody.Name = "pBody";
            btSaveLayout.Dock = DockStyle.Right;
            btSaveLayout.Size = new System.Drawing.Size(110, 52);
            btSaveLayout.Name = "btSaveLayout";
            btSaveLayout.Text = "Save Layout";
            btSaveLayout.Click += btSaveLayout_Click;
            Load += XtraTemplateForm_Load;
            Controls.Add(pBody);
            Controls.Add(pHeader);
            Name = "XtraTemplateForm";
            pHeader.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>Called by AppUtil.OpenForm before the form's controls move into its tab.</summary>
        public virtual void authorizationsLoad()
        {
        }

        /// <summary>A form shown other than by AppUtil.OpenForm (a dialog) gathers its grids and applies their saved layout here.</summary>
        private void XtraTemplateForm_Load(object sender, EventArgs e)
        {
            if (FormGridControls != null) return;
            FormGridControls = AppUtil.GetFormGridControls(Controls);
            AppUtil.LoadGridLayout(this);
        }

        private void btSaveLayout_Click(object sender, EventArgs e)
        {
            AppUtil.SaveGridLayout(this);
            AppUtil.ShowMessage("Layout saved");
        }
    }
}
