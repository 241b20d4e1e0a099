/*
 * Shows the caller's Items in a read-only grid with checkbox row selection; the header button
 * copies the checked rows into SelectedItems and closes the form, so callers read SelectedItems
 * afterwards.
 */
using ETS_BusinessModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace DesktopCMS_Pro
{
    public partial class InventoryItemList : Forms.XtraTemplateForm
    {
        /// <summary>
        /// Fill this before the form loads, because Load binds the grid to it.
        /// </summary>
        public List<StockItem> Items = new List<StockItem>();

        public List<StockItem> SelectedItems = new List<StockItem>();

        public InventoryItemList()
        {
            InitializeComponent();
            
        }

        private void InventoryItemList_Load(object sender, EventArgs e)
        {
            BindingSource bin = new BindingSource();
            bin.DataSource = Items;
            gridControl1.DataSource = bin;
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            this.gridView1.GetSelectedRows().ToList().ForEach(r =>
            {
                // GetRow maps each selected row handle back to its StockItem.
                SelectedItems.Add((StockItem)gridView1.GetRow(r));
            });

            this.Close();
        }
    }
}
