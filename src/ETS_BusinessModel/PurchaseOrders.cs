/*
 * Loads, creates and receives supply orders in the purchase_order and purchase_order_detail
 * tables. SavePurchaseOrder inserts the header first so its new id can key the lines, and it
 * raises each product's on_the_way by the ordered quantity. GetWaitingPurchaseOrders rebuilds
 * orders with their lines and products, and ReceivePurchaseOrder writes back what was received.
 */
using System;
using System.Collections.Generic;
using ETS_DataSource;
using ETS_Interface;

namespace ETS_BusinessModel
{
    public static class PurchaseOrders
    {
        public static List<PurchaseOrder> GetWaitingPurchaseOrders()
        {
            // Status is compared as the enum name text, the same form SavePurchaseOrder writes,
            // and Enum.Parse turns it back; a value not in PurchaseOrderStatus throws.
            var orders = Sql.Query("SELECT * FROM purchase_order WHERE status = @status ORDER BY id", new { status = PurchaseOrderStatus.Waiting.ToString() },
                r => new PurchaseOrder
                {
                    Id = r.GetInt32("id"),
                    OrderId = r["order_id"] as string,
                    SupplierID = r.GetInt32("supplier_id"),
                    OrderDate = r.GetDateTime("order_date"),
                    ReceivedDate = r["received_date"] as DateTime?,
                    status = (PurchaseOrderStatus)Enum.Parse(typeof(PurchaseOrderStatus), r.GetString("status")),
                    InvoiceNo = r["invoice_no"] as string,
                    freight = r.GetDecimal("freight"),
                    subtotal = r.GetDecimal("subtotal"),
                    tax = r.GetDecimal("tax"),
                    Total = r.GetDecimal("total")
                });
            // One extra query runs per waiting order to load its lines in insertion order.
            foreach (var order in orders)
            {
                // Line columns are aliased where the product table has the same names.
                order.purchaseOrder_Details = Sql.Query("SELECT d.id AS line_id, d.quantity AS line_quantity, d.stock_quantity, d.quantity_received, d.cost_price AS line_cost, p.* " +
                    "FROM purchase_order_detail d JOIN product p ON p.id_product = d.id_product AND p.id_product_attribute = d.id_product_attribute " +
                    "WHERE d.id_purchase_order = @id ORDER BY d.id", new { id = order.Id },
                    r => (IPurchaseOrder_Detail)new PurchaseOrder_Detail
                    {
                        // The same reader row feeds Products.Read, so each line's Product shows
                        // the product as it is now, not as it was when ordered.
                        Id = r.GetInt32("line_id"),
                        Product = Products.Read(r),
                        Quantity = r.GetInt32("line_quantity"),
                        StockQuantity = r.GetInt32("stock_quantity"),
                        QuantityReceived = r.GetInt32("quantity_received"),
                        CostPrice = r.GetDecimal("line_cost")
                    });
            }
            return orders;
        }

        public static void ReceivePurchaseOrder(PurchaseOrder po)
        {
            // Updates only the header's received date, status and invoice number; the totals and
            // the lines' ordered quantities stay as saved.
            Sql.Execute("UPDATE purchase_order SET received_date = @received, status = @status, invoice_no = @invoice WHERE id = @id",
                new { received = po.ReceivedDate, status = po.status.ToString(), invoice = po.InvoiceNo, id = po.Id });
            // Each line is found by its own Id, which SavePurchaseOrder or
            // GetWaitingPurchaseOrders set, so lines must come from one of those.
            foreach (var d in po.purchaseOrder_Details)
                Sql.Execute("UPDATE purchase_order_detail SET quantity_received = @received, cost_price = @cost WHERE id = @id",
                    new { received = d.QuantityReceived, cost = d.CostPrice, id = d.Id });
        }

        public static void SavePurchaseOrder(PurchaseOrder po)
        {
            // Any status passed in is replaced, so a saved order always starts as Waiting.
            po.status = PurchaseOrderStatus.Waiting;
            // Execute returns the new auto-increment id. It must be on po.Id before the line
            // object below captures it.
            po.Id = Sql.Execute("INSERT INTO purchase_order (order_id, supplier_id, order_date, status, invoice_no, freight, subtotal, tax, total) " +
                "VALUES (@orderId, @supplier, @date, @status, @invoice, @freight, @subtotal, @tax, @total)",
                new { orderId = po.OrderId, supplier = po.SupplierID, date = po.OrderDate, status = po.status.ToString(), invoice = po.InvoiceNo, po.freight, po.subtotal, po.tax, total = po.Total });
            foreach (var d in po.purchaseOrder_Details)
            {
                // One parameter object serves both statements; the UPDATE uses only quantity, id
                // and attribute.
                var line = new { order = po.Id, id = d.Product.id, attribute = d.Product.IdProductAttribute, quantity = d.Quantity, stock = d.StockQuantity, cost = d.CostPrice };
                d.Id = Sql.Execute("INSERT INTO purchase_order_detail (id_purchase_order, id_product, id_product_attribute, quantity, stock_quantity, cost_price) " +
                    "VALUES (@order, @id, @attribute, @quantity, @stock, @cost)", line);
                // Adds the ordered quantity to on_the_way in the database (5 on the way plus a
                // line of 3 gives 8), and the next line mirrors this on the in-memory product.
                Sql.Execute("UPDATE product SET on_the_way = on_the_way + @quantity WHERE id_product = @id AND id_product_attribute = @attribute", line);
                d.Product.On_the_Way += d.Quantity;
            }
        }
    }
}
