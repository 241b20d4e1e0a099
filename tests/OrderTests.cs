/*
 * Exercises receiving a supply order and creating one, each against the sample database reloaded
 * by MainWindow.Open, and reads the results straight from the tables with SQL. Helpers reach
 * private form fields by name to set edit values and press buttons. Modal dialogs, such as the
 * not-received question and the inventory list, are answered by OnForm handlers registered before
 * the click that opens them. The receive form loads its order list while messages are pumped, so
 * tests wait for that list before they pick an order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DesktopCMS_Pro.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using ETS_BusinessModel;
using Xunit;

namespace DesktopCMS_Pro.Tests
{
    public class OrderTests
    {
        /// <summary>
        /// Opens the receive form in a tab and pumps messages until the form is enabled again and
        /// its order source holds the loaded list, so that PickOrder finds the waiting orders.
        /// </summary>
        private static ReciveOrderForm OpenReceive()
        {
            var form = new ReciveOrderForm();
            AppUtil.OpenForm(form, null, "Receive Order");
            Ui.WaitFor(() => form.Enabled && ((BindingSource)Ui.Field(form, "purchaseOrderBindingSource")).DataSource is List<PurchaseOrder>);
            return form;
        }

        /// <summary>
        /// Choosing an order in the lookup loads its lines into the grid. The list returned is the
        /// grid's own source, so changing an element changes the lines the form saves.
        /// </summary>
        private static List<PurchaseOrderDetailView> PickOrder(ReciveOrderForm form, int id)
        {
            ((LookUpEdit)Ui.Field(form, "lueWaitingOrders")).EditValue = id;
            return (List<PurchaseOrderDetailView>)((GridControl)Ui.Field(form, "gridControl1")).DataSource;
        }

        /// <summary>
        /// Takes the last page with this caption, because later opens can add pages that share it,
        /// and expects the form as a child of the page's first control.
        /// </summary>
        private static T FormInTab<T>(MainView main, string caption) where T : Form
        {
            var page = main.xtraTabControl1.TabPages.Cast<XtraTabPage>().Last(p => p.Text == caption);
            return page.Controls[0].Controls.OfType<T>().Single();
        }

        /// <summary>
        /// Convert accepts whatever numeric type a query returns, since a SUM and a plain column
        /// can come back as different types.
        /// </summary>
        private static int Value(string sql)
        {
            return Convert.ToInt32(Db.Scalar(sql));
        }

        [Fact]
        public void ReceivingStoresTheOrderRaisesStockAndOnNoOpensAFollowUpForTheMissingQuantities()
        {
            Ui.Run(() =>
            {
                var main = MainWindow.Open();
                // Both products start with goods on the way, so the test can see how receiving
                // reduces those counts.
                Db.Exec("UPDATE product SET on_the_way = 3 WHERE id_product = 1; UPDATE product SET on_the_way = 8 WHERE id_product = 2 AND id_product_attribute = 1");
                var form = OpenReceive();
                var lines = PickOrder(form, 1);
                Assert.Equal("Nordic Textiles", ((TextEdit)Ui.Field(form, "tbSupplierName")).Text);
                Assert.Equal("PO-1001", ((TextEdit)Ui.Field(form, "tbOrderRef")).Text);
                Assert.Equal(new[] { 10, 5 }, lines.Select(l => l.OrderQuantity));
                // The first line is 3 short (7 of 10) and the second is complete, so only product
                // 1 should appear on the follow-up order.
                lines[0].QuantityRecieved = 7;
                lines[1].QuantityRecieved = 5;
                ((TextEdit)Ui.Field(form, "tbInvoiceNo")).Text = "INV-77";
                // The box is modal, so this is registered before the click and matched by its
                // title. Answering No stores the receipt and opens a follow-up order for what is
                // missing.
                Ui.OnForm<XtraForm>(box => Ui.ButtonWithText(box, "No").PerformClick(), box => box.Text == Resources.GlobalResource.ItemNotReceivedBoxTitle);
                ((SimpleButton)Ui.Field(form, "simpleButton1")).PerformClick();

                Assert.Equal("Received", Db.Scalar("SELECT status FROM purchase_order WHERE id = 1"));
                Assert.Equal("INV-77", Db.Scalar("SELECT invoice_no FROM purchase_order WHERE id = 1"));
                Assert.Equal(12, Value("SELECT SUM(quantity_received) FROM purchase_order_detail WHERE id_purchase_order = 1"));
                // Product 1's stock goes up by the 7 received, from 12 (the value the cancel test
                // leaves alone) to 19.
                Assert.Equal(19, Value("SELECT quantity FROM product WHERE id_product = 1"));
                // An on-the-way count of 3 minus 7 received is held at 0 instead of falling to -4.
                // For the second product, 8 minus 5 gives 3.
                Assert.Equal(0, Value("SELECT on_the_way FROM product WHERE id_product = 1"));
                Assert.Equal(8, Value("SELECT quantity FROM product WHERE id_product = 2 AND id_product_attribute = 1"));
                Assert.Equal(3, Value("SELECT on_the_way FROM product WHERE id_product = 2 AND id_product_attribute = 1"));
                // Saving also opens a print preview of the two received lines. It is closed here
                // so it does not carry over into later tests.
                var preview = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Print Preview");
                Assert.Equal(2, preview.Controls.OfType<DataGridView>().Single().RowCount);
                preview.Close();

                // The follow-up is a new supply order form in its own tab, for the same supplier,
                // with the reference given a suffix.
                var followUp = FormInTab<PurchaseOrderForm>(main, "Supply Orders").purchaseOrder;
                Assert.Equal("PO-1001/w", followUp.OrderId);
                Assert.Equal(1, followUp.SupplierID);
                var line = followUp.purchaseOrder_Details.Single();
                Assert.Equal(1, line.Product.id);
                // The missing amount is 10 - 7 = 3, and the line carries the stock level after
                // receipt, 19.
                Assert.Equal(3, line.Quantity);
                Assert.Equal(19, line.StockQuantity);

                Ui.WaitFor(() => form.Enabled);
                // Once saving finishes, the form reloads its waiting orders. Order 1 is now
                // Received, so none are left.
                Assert.Empty((List<PurchaseOrder>)((BindingSource)Ui.Field(form, "purchaseOrderBindingSource")).DataSource);
                main.Close();
            });
        }

        [Fact]
        public void ReceivingRefusesAnEmptyInvoiceNumberAndCancelLeavesStockAlone()
        {
            Ui.Run(() =>
            {
                var main = MainWindow.Open();
                var form = OpenReceive();
                var lines = PickOrder(form, 1);
                ((TextEdit)Ui.Field(form, "tbInvoiceNo")).Text = "  ";
                ((SimpleButton)Ui.Field(form, "simpleButton1")).PerformClick();
                // An invoice number of only spaces counts as empty, and the form refuses before
                // the order changes.
                Assert.Equal("Error: Invoice# is empty", main.lbMessageText.Text);
                Assert.Equal("Waiting", Db.Scalar("SELECT status FROM purchase_order WHERE id = 1"));

                ((TextEdit)Ui.Field(form, "tbInvoiceNo")).Text = "INV-1";
                lines[0].QuantityRecieved = 1;
                // Cancel on the question drops the whole save: stock stays at 12, the order stays
                // Waiting, and no follow-up tab opens.
                Ui.OnForm<XtraForm>(box => Ui.ButtonWithText(box, "Cancel").PerformClick(), box => box.Text == Resources.GlobalResource.ItemNotReceivedBoxTitle);
                ((SimpleButton)Ui.Field(form, "simpleButton1")).PerformClick();
                Assert.Equal(12, Value("SELECT quantity FROM product WHERE id_product = 1"));
                Assert.Equal("Waiting", Db.Scalar("SELECT status FROM purchase_order WHERE id = 1"));
                Assert.Equal(1, main.xtraTabControl1.TabPages.Count);

                ((LookUpEdit)Ui.Field(form, "lueWaitingOrders")).EditValue = null;
                // Clearing the lookup leaves the header fields showing the previous order.
                Assert.Equal("PO-1001", ((TextEdit)Ui.Field(form, "tbOrderRef")).Text);
                main.Close();
            });
        }

        [Fact]
        public void PrintButtonPreviewsTheVisibleColumnsAndLines()
        {
            Ui.Run(() =>
            {
                var main = MainWindow.Open();
                var form = OpenReceive();
                PickOrder(form, 1);
                ((SimpleButton)Ui.Field(form, "simpleButton2")).PerformClick();
                var preview = Application.OpenForms.Cast<Form>().Last(f => f.Text == "Print Preview").Controls.OfType<DataGridView>().Single();
                // The preview shows one row per order line, with the product name in the first
                // cell, and one column for each visible grid column.
                Assert.Equal(new[] { "T-shirt", "Hoodie" }, preview.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
                Assert.Equal(((GridView)((GridControl)Ui.Field(form, "gridControl1")).MainView).VisibleColumns.Count, preview.ColumnCount);
                preview.FindForm().Close();
                main.Close();
            });
        }

        [Fact]
        public void SupplyOrderAddsPickedStockItemsAndSavesAWaitingOrderThatRaisesOnTheWay()
        {
            Ui.Run(() =>
            {
                var main = MainWindow.Open();
                main.barButtonItem7.PerformClick();
                var form = FormInTab<PurchaseOrderForm>(main, "Supply Orders");
                // Plays the inventory list that Add Products shows modally: ticks rows 3 and 5,
                // then confirms with simpleButton4.
                Ui.OnForm<InventoryItemList>(list =>
                {
                    var view = (GridView)((GridControl)Ui.Field(list, "gridControl1")).MainView;
                    Ui.Click(view, 3);
                    Ui.Click(view, 5);
                    ((SimpleButton)Ui.Field(list, "simpleButton4")).PerformClick();
                });
                ((SimpleButton)Ui.Field(form, "btAddProducts")).PerformClick();
                var lines = (List<PurchaseOrderDetailView>)((GridControl)Ui.Field(form, "gridControl1")).DataSource;
                Assert.Equal(new[] { "Mug", "Cap" }, lines.Select(l => l.Name));
                // The second line keeps its default quantity, which the stored order reads back as
                // 1.
                lines[0].OrderQuantity = 6;
                ((LookUpEdit)Ui.Field(form, "lueSupplier")).EditValue = 2;
                ((TextEdit)Ui.Field(form, "tbOrderRef")).Text = "PO-2000";
                ((SimpleButton)Ui.Field(form, "btSave")).PerformClick();

                Assert.Equal("Supply order PO-2000 saved", main.lbMessageText.Text);
                // After the save, the on-the-way counts equal the quantities ordered, 6 and 1.
                Assert.Equal(6, Value("SELECT on_the_way FROM product WHERE id_product = 3"));
                Assert.Equal(1, Value("SELECT on_the_way FROM product WHERE id_product = 5"));
                // The order is read back through the business layer rather than SQL, which checks
                // the supplier and line quantities as stored.
                var saved = PurchaseOrders.GetWaitingPurchaseOrders().Single(o => o.OrderId == "PO-2000");
                Assert.Equal(2, saved.SupplierID);
                Assert.Equal(new[] { 6, 1 }, saved.purchaseOrder_Details.Select(d => d.Quantity));
                main.Close();
            });
        }

        [Fact]
        public void InventoryListAppendsTheTickedRowsAndCloses()
        {
            Ui.Run(() =>
            {
                Db.Reset();
                var earlier = new StockItem();
                // SelectedItems already holds one item, so the test can check that ticked rows are
                // added after it rather than replacing it.
                var list = new InventoryItemList { Items = Products.GetStockItems() };
                list.SelectedItems.Add(earlier);
                Ui.OnForm<InventoryItemList>(shown =>
                {
                    var view = (GridView)((GridControl)Ui.Field(shown, "gridControl1")).MainView;
                    Ui.Click(view, 0);
                    Ui.Click(view, 2);
                    // Row 0 is clicked twice, which unticks it, so only rows 2 and 1 end up
                    // selected.
                    Ui.Click(view, 0);
                    Ui.Click(view, 1);
                    ((SimpleButton)Ui.Field(shown, "simpleButton4")).PerformClick();
                });
                list.ShowDialog();
                // Confirming hides the list, which ends ShowDialog. The earlier item stays first
                // and the two ticked references follow it.
                Assert.False(list.Visible);
                Assert.Same(earlier, list.SelectedItems[0]);
                Assert.Equal(new[] { "HD-002-S", "HD-002-M" }, list.SelectedItems.Skip(1).Select(i => i.Refrence));
            });
        }
    }
}
