/*
 * Lets a user receive a waiting supplier purchase order. Waiting orders are fetched by a
 * background worker into the look-up, and picking one fills the read-only header fields and the
 * grid of detail rows. The receive button stores the order, adjusts product stock and shows a
 * print preview of the grid. The grid's data source is the same list of views that the receive
 * step reads back after the user edits received quantities. LoadForm runs on load and after each
 * receipt, and keeps the form disabled until the worker completes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ETS_BusinessModel;
using ETS_DataSource;
using ETS_Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DesktopCMS_Pro.Forms
{
    public partial class ReciveOrderForm : XtraTemplateForm
    {
        /// <summary>
        /// Replaced by the look-up's row on selection and by a new empty order on every LoadForm,
        /// so the receive step always writes to the current instance.
        /// </summary>
        public PurchaseOrder SelectedPurchaseOrder = new PurchaseOrder();
        /// <summary>
        /// Filled on the worker thread and read only in the completion handler, which runs on the
        /// UI thread.
        /// </summary>
        List<PurchaseOrder> WaitingOrders = new List<PurchaseOrder>();
        public ReciveOrderForm()
        {
            InitializeComponent();
        }
        #region methods
        private void  LoadForm()
        {
            AppUtil.showWaitScreen();
            // RunWorkerAsync throws if the worker is still busy; keeping the form disabled until
            // completion stops a second start and any receipt mid-load.
            this.Enabled = false;
            backgroundWorker1.RunWorkerAsync();
            SelectedPurchaseOrder = new PurchaseOrder();
            // Replaces the previous order's rows until another order is picked.
            gridControl1.DataSource = SelectedPurchaseOrder.GetProductsViews();
            gridControl1.RefreshDataSource();
        }
        
        private void CreatePOWithNotReceivedItems(List<PurchaseOrderDetailView> NotReceivedItems)
        {
            BarButtonItem prod = AppUtil.mainView.barButtonItem7; //Supply Orders

            // The follow-up order keeps the supplier, adds "/w" to the reference, is dated on the
            // received date and starts with zero money totals. Each line asks for the shortfall:
            // ordered 10 and received 7 with stock 20 gives quantity 3 and stock quantity 27.
            AppUtil.OpenForm(new PurchaseOrderForm()
            {
                purchaseOrder = new PurchaseOrder()
                {
                    freight = 0,
                    subtotal = 0,
                    tax = 0,
                    Total = 0,
                    SupplierID = SelectedPurchaseOrder.SupplierID,
                    OrderId = SelectedPurchaseOrder.OrderId + "/w",
                    OrderDate = (DateTime)deReceivedDate.EditValue,
                    status = PurchaseOrderStatus.Waiting,

                    purchaseOrder_Details = NotReceivedItems.ConvertAll(s => new PurchaseOrder_Detail()
                    {
                        Product = SelectedPurchaseOrder.purchaseOrder_Details.FirstOrDefault(p => p.Product.id == s.IdProduct && p.Product.IdProductAttribute == s.IdProductAttribute).Product,
                        Quantity = s.OrderQuantity - s.QuantityRecieved,
                        StockQuantity = s.StockQuantity + s.QuantityRecieved
                    } as IPurchaseOrder_Detail),
                }
            },
                prod.ImageOptions.Image,
                prod.Caption);
        }
        #endregion
        #region event handlers
        //load form event
        private void ReciveOrderForm_Load(object sender, EventArgs e)
        {
            LoadForm();
        }
        //combo order selected
        private void lueWaitingOrders_EditValueChanged(object sender, EventArgs e)
        {
            // A cleared look-up has no row; the order on show stays selected.
            if (this.lueWaitingOrders.GetSelectedDataRow() == null) return;
            SelectedPurchaseOrder = (PurchaseOrder)this.lueWaitingOrders.GetSelectedDataRow();
            var supplier = Suppliers.GetSupplier(SelectedPurchaseOrder.SupplierID);
            tbSupplierID.Text = supplier.id.ToString();
            tbSupplierName.Text = supplier.Name.ToString();
            tbOrderId.Text = SelectedPurchaseOrder.Id.ToString();
            tbOrderRef.Text = SelectedPurchaseOrder.OrderId.ToString();
            tbOrderDate.Text = SelectedPurchaseOrder.OrderDate.ToShortDateString();
            // The received date resets to now each time an order is picked.
            this.deReceivedDate.EditValue = DateTime.Now;
            
            var orderData = SelectedPurchaseOrder.GetProductsViews();
            gridControl1.DataSource = orderData;
            gridControl1.RefreshDataSource();

        }
        //make recive button
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            bool NotReceivedItem = false;
            if(string.IsNullOrEmpty(tbInvoiceNo.Text.Trim()))
            {
                AppUtil.ShowMessage("Error: Invoice# is empty");
                return;
            }
            SelectedPurchaseOrder.ReceivedDate = (DateTime)deReceivedDate.EditValue;
            SelectedPurchaseOrder.status = PurchaseOrderStatus.Received;
            SelectedPurchaseOrder.InvoiceNo = tbInvoiceNo.Text;
            // The cast relies on the grid holding the list from GetProductsViews, so quantities
            // edited in the grid are already in these objects.
            List<PurchaseOrderDetailView> gridData = (List<PurchaseOrderDetailView>)gridControl1.DataSource;
            SelectedPurchaseOrder.SetDetailsFromview(gridData);
            if (gridData.Any(itm => itm.QuantityRecieved < itm.OrderQuantity)) 
            {
                var ans = XtraMessageBox.Show(DesktopCMS_Pro.Resources.GlobalResource.ItemNotReceivedBoxDetail, DesktopCMS_Pro.Resources.GlobalResource.ItemNotReceivedBoxTitle, 
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Yes receives the order as it is; No also receives it but asks for a new order
                // for the shortfall; Cancel or closing the box returns before anything is stored.
                switch (ans)
                {
                    case DialogResult.Cancel:
                        return;
                    case DialogResult.Yes:                        
                        break;
                    case DialogResult.No:
                        NotReceivedItem = true;
                        break;
                    default:
                        return;
                }
            }
            // Stored only once the receipt goes ahead, so Cancel leaves the order waiting.
            PurchaseOrders.ReceivePurchaseOrder(SelectedPurchaseOrder);
            List<Product> PurchasedProducts = new List<Product>();
            gridData.ForEach(s =>
            {
                IProduct prod = SelectedPurchaseOrder.purchaseOrder_Details.FirstOrDefault(p => p.Product.id == s.IdProduct && p.Product.IdProductAttribute == s.IdProductAttribute).Product;
                // Subtracts the smaller of On_the_Way and OrderQuantity so the value never goes
                // below zero: 3 on the way with 5 ordered gives 0, while 10 with 4 ordered gives
                // 6.
                prod.On_the_Way -= prod.On_the_Way < s.OrderQuantity ? prod.On_the_Way : s.OrderQuantity;
                // Stock grows by the count received, not the count ordered.
                prod.Quantity += s.QuantityRecieved;
                prod.update = true;
                // The detail's product is converted from ProductDTO to Product so all rows can go
                // to UpdateProducts in one batch.
                Product dt = (prod as ProductDTO).ParentToChild<ProductDTO, Product>(prod as ProductDTO);
                PurchasedProducts.Add(dt);
            });
            Products.UpdateProducts(PurchasedProducts);
            // Shown before LoadForm replaces the grid's data, so the preview holds the rows just
            // received.
            gridControl1.ShowRibbonPrintPreview();
            // Set only by the No answer; the filter picks the same short rows the prompt was
            // raised for.
            if (NotReceivedItem)
                CreatePOWithNotReceivedItems(gridData.Where(itm => itm.QuantityRecieved < itm.OrderQuantity).ToList());
            // Fetches the waiting list again and resets the selection and grid.
            LoadForm();
        }
        //Print button
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            gridControl1.ShowRibbonPrintPreview();
        }                
        #endregion

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread, so it only stores the result and touches no controls.
            WaitingOrders = ETS_BusinessModel.PurchaseOrders.GetWaitingPurchaseOrders();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error the earlier WaitingOrders list is bound instead, and the form is still
            // re-enabled.
            if (e.Error != null) AppUtil.ShowMessage(e.Error.Message, MessageType.Error);
            // This binding source feeds lueWaitingOrders, which shows each order's OrderId and
            // uses its Id as the value.
            purchaseOrderBindingSource.DataSource = WaitingOrders;
            this.Enabled = true;
            AppUtil.CloseWaitScreen();
        }
    }
}
