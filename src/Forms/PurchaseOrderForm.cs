/*
 * Edits the one supply order held in purchaseOrder. On load the header controls are filled from
 * the order, and the grid from views built by GetProductsViews. Grid edits change only those
 * views, so ApplyQuantities must copy the quantities back into the order's lines before the lines
 * are rebuilt or saved. Saving writes the header fields into the order and passes it to
 * PurchaseOrders.SavePurchaseOrder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ETS_BusinessModel;
using ETS_Interface;

namespace DesktopCMS_Pro.Forms
{
    /// <summary>
    /// Shows the supply order it is given (a new one, or the follow-up of a short receipt), lets lines be
    /// added from the stock items and saves it as a waiting order.
    /// </summary>
    public class PurchaseOrderForm : XtraTemplateForm
    {
        public PurchaseOrder purchaseOrder = new PurchaseOrder();
        /// <summary>
        /// Holds the views currently bound to the grid; ShowLines replaces them whenever the
        /// order's lines change.
        /// </summary>
        private List<PurchaseOrderDetailView> lines = new List<PurchaseOrderDetailView>();

        private SimpleButton btAddProducts;
        private SimpleButton btSave;
        private PanelControl OrderHeaderPanel;
        private LookUpEdit lueSupplier;
        private TextEdit tbOrderRef;
        private DateEdit deOrderDate;
        private GridControl gridControl1;
        private GridView gridView1;

        public PurchaseOrderForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            btAddProducts = new SimpleButton { Name = "btAddProducts", Text = "Add Products", Dock = DockStyle.Left, Width = 110 };
            btSave = new SimpleButton { Name = "btSave", Text = "Save", Dock = DockStyle.Left, Width = 110 };
            OrderHeaderPanel = new PanelControl { Name = "OrderHeaderPanel", Dock = DockStyle.Top, Height = 45 };
            lueSupplier = new LookUpEdit { Name = "lueSupplier", Location = new Point(70, 12), Width = 200 };
            tbOrderRef = new TextEdit { Name = "tbOrderRef", Location = new Point(360, 12), Width = 150 };
            deOrderDate = new DateEdit { Name = "deOrderDate", Location = new Point(600, 12), Width = 150 };
            gridControl1 = new GridControl { Name = "gridControl1", Dock = DockStyle.Fill };
            gridView1 = new GridView { Name = "gridView1" };
            lueSupplier.Properties.DisplayMember = "Name";
            lueSupplier.Properties.ValueMember = "id";
            lueSupplier.Properties.Columns.AddRange(new[] {
                new LookUpColumnInfo("Name", "Supplier", 200, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default) });
            gridView1.Columns.AddRange(new[] {
                Column("IdProduct", "Product", false), Column("IdProductAttribute", "Attribute", false), Column("ProductRefrence", "Reference", false),
                Column("Name", "Name", false), Column("CombinationName", "Combination", false), Column("OrderQuantity", "Quantity", true),
                Column("StockQuantity", "Stock", false) });
            gridView1.GridControl = gridControl1;
            gridControl1.MainView = gridView1;
            gridControl1.ViewCollection.AddRange(new[] { gridView1 });
            btAddProducts.Click += btAddProducts_Click;
            btSave.Click += btSave_Click;
            pHeader.Controls.Add(btSave);
            pHeader.Controls.Add(btAddProducts);
            OrderHeaderPanel.Controls.AddRange(new Control[] {
                new LabelControl { Text = "Supplier", Location = new Point(10, 15), AutoSize = true }, lueSupplier,
                new LabelControl { Text = "Order Ref", Location = new Point(290, 15), AutoSize = true }, tbOrderRef,
                new LabelControl { Text = "Order Date", Location = new Point(525, 15), AutoSize = true }, deOrderDate });
            pBody.Controls.Add(gridControl1);
            pBody.Controls.Add(OrderHeaderPanel);
            ClientSize = new Size(1000, 600);
            Name = "PurchaseOrderForm";
            Text = "Supply Order";
            Tab = "AdminSupplyOrders";
            Load += PurchaseOrderForm_Load;
        }

        /// <summary>
        /// Creates a visible column bound to fieldName. editable decides whether the grid lets the
        /// user change it, and only OrderQuantity passes true.
        /// </summary>
        private static GridColumn Column(string fieldName, string caption, bool editable)
        {
            var col = new GridColumn { FieldName = fieldName, Name = "col" + fieldName, Caption = caption, Visible = true };
            col.OptionsColumn.AllowEdit = editable;
            return col;
        }

        private void PurchaseOrderForm_Load(object sender, EventArgs e)
        {
            lueSupplier.Properties.DataSource = Suppliers.GetSuppliers();
            // A SupplierID of 0 means no supplier yet and leaves the lookup empty. A new order's
            // OrderDate is default, so today is shown instead.
            if (purchaseOrder.SupplierID > 0) lueSupplier.EditValue = purchaseOrder.SupplierID;
            tbOrderRef.Text = purchaseOrder.OrderId;
            deOrderDate.EditValue = purchaseOrder.OrderDate == default(DateTime) ? DateTime.Today : purchaseOrder.OrderDate;
            ShowLines();
        }

        private void ShowLines()
        {
            lines = purchaseOrder.GetProductsViews();
            gridControl1.DataSource = lines;
            gridControl1.RefreshDataSource();
        }

        // The grid edits the views; their quantities are written back to the order's lines.
        private void ApplyQuantities()
        {
            // Each view finds its line by product id and attribute. First throws if a view has no
            // such line, but the views are built from the lines, so each view has one.
            lines.ForEach(v => purchaseOrder.purchaseOrder_Details
                .First(d => d.Product.id == v.IdProduct && d.Product.IdProductAttribute == v.IdProductAttribute).Quantity = v.OrderQuantity);
        }

        private void btAddProducts_Click(object sender, EventArgs e)
        {
            // Quantities typed so far go into the lines first, because ShowLines below rebuilds
            // the views from the lines and would discard them.
            ApplyQuantities();
            using (var list = new InventoryItemList())
            {
                list.Items = Products.GetStockItems();
                list.ShowDialog(this);
                list.SelectedItems.ForEach(item =>
                {
                    var product = Products.GetProduct(item.ProductId, item.ProductAttributeId);
                    // Each picked item is reloaded from the database and added with quantity 1,
                    // with its stock captured as it is now.
                    purchaseOrder.purchaseOrder_Details.Add(new PurchaseOrder_Detail { Product = product, Quantity = 1, StockQuantity = product.Quantity });
                });
            }
            ShowLines();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Saving needs a supplier and at least one line; otherwise the user is warned and
            // nothing changes.
            if (lueSupplier.EditValue is null || purchaseOrder.purchaseOrder_Details.Count == 0)
            {
                AppUtil.ShowMessage("Pick a supplier and add products first", MessageType.Warning);
                return;
            }
            ApplyQuantities();
            purchaseOrder.SupplierID = (int)lueSupplier.EditValue;
            purchaseOrder.OrderId = tbOrderRef.Text;
            purchaseOrder.OrderDate = (DateTime)deOrderDate.EditValue;
            purchaseOrder.status = PurchaseOrderStatus.Waiting;
            PurchaseOrders.SavePurchaseOrder(purchaseOrder);
            // SavePurchaseOrder inserts a new row each time, so the button is disabled after one
            // save.
            btSave.Enabled = false;
            AppUtil.ShowMessage("Supply order " + purchaseOrder.OrderId + " saved");
        }
    }
}
