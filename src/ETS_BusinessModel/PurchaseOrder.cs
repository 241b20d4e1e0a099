/*
 * Models a supply order in memory: a header with totals and a status, plus detail lines that each
 * point at an IProduct. Forms edit the lines through flat PurchaseOrderDetailView rows.
 * GetProductsViews builds one view per line, and SetDetailsFromview copies the received quantity
 * and cost back, matching lines by product id and attribute. Status is stored in the database as
 * the enum name, for example "Waiting".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ETS_Interface;

namespace ETS_BusinessModel
{
    public enum PurchaseOrderStatus { Waiting, Received }

    public class PurchaseOrder_Detail : IPurchaseOrder_Detail
    {
        public int Id { get; set; }
        public IProduct Product { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Holds the product quantity captured when the line was added to an order; the view's
        /// StockQuantity shows the product's current Quantity instead.
        /// </summary>
        public int StockQuantity { get; set; }
        public int QuantityReceived { get; set; }
        public decimal CostPrice { get; set; }
    }

    public class PurchaseOrderDetailView
    {
        public int IdProduct { get; set; }
        public int IdProductAttribute { get; set; }
        public string ProductRefrence { get; set; }
        public string CategoryName { get; set; }
        public string Name { get; set; }
        public string CombinationName { get; set; }
        public string Ean13 { get; set; }
        public string SupplierLink { get; set; }
        public string Stock_location { get; set; }
        public string Stock_location_Alternative { get; set; }
        public int Minimum_Quantity_Red { get; set; }
        public int Minimum_Quantity_Yellow { get; set; }
        public decimal Price { get; set; }
        public int OrderQuantity { get; set; }
        public int QuantityRecieved { get; set; }
        public int StockQuantity { get; set; }
        public decimal CostPrice { get; set; }
    }

    public class PurchaseOrder
    {
        public int Id { get; set; }
        public string OrderId { get; set; }
        public int SupplierID { get; set; }
        public DateTime OrderDate { get; set; }
        public DateTime? ReceivedDate { get; set; }
        public PurchaseOrderStatus status { get; set; }
        public string InvoiceNo { get; set; }
        public decimal freight { get; set; }
        public decimal subtotal { get; set; }
        public decimal tax { get; set; }
        public decimal Total { get; set; }
        public List<IPurchaseOrder_Detail> purchaseOrder_Details { get; set; } = new List<IPurchaseOrder_Detail>();

        public List<PurchaseOrderDetailView> GetProductsViews()
        {
            var views = new List<PurchaseOrderDetailView>();
            // Views follow the order of purchaseOrder_Details and each reads through Product, so
            // every line must have one.
            foreach (var d in purchaseOrder_Details)
            {
                var p = d.Product;
                // A line cost of 0 falls back to the product's Cost_Price. A line at 0 for a
                // product costing 12.50 shows 12.50, while a line at 11.00 shows 11.00.
                views.Add(new PurchaseOrderDetailView
                {
                    IdProduct = p.id,
                    IdProductAttribute = p.IdProductAttribute,
                    ProductRefrence = p.Refrence,
                    CategoryName = p.CategoryName,
                    Name = p.Name,
                    CombinationName = p.CombinationName,
                    Ean13 = p.Ean13,
                    SupplierLink = p.SupplierLink,
                    Stock_location = p.Stock_location,
                    Stock_location_Alternative = p.Stock_location_Alternative,
                    Minimum_Quantity_Red = p.Minimum_Quantity_Red,
                    Minimum_Quantity_Yellow = p.Minimum_Quantity_Yellow,
                    Price = p.Price,
                    OrderQuantity = d.Quantity,
                    QuantityRecieved = d.QuantityReceived,
                    StockQuantity = p.Quantity,
                    CostPrice = d.CostPrice != 0 ? d.CostPrice : p.Cost_Price
                });
            }
            return views;
        }

        public void SetDetailsFromview(List<PurchaseOrderDetailView> views)
        {
            foreach (var view in views)
            {
                // Takes the first line with the same product id and attribute, and skips a view
                // with no such line. Only QuantityReceived and CostPrice are copied, so edits to
                // other view fields are dropped.
                var detail = purchaseOrder_Details.FirstOrDefault(d => d.Product.id == view.IdProduct && d.Product.IdProductAttribute == view.IdProductAttribute);
                if (detail == null)
                    continue;
                detail.QuantityReceived = view.QuantityRecieved;
                // If the view showed the product's fallback cost, that cost is now stored on the
                // line.
                detail.CostPrice = view.CostPrice;
            }
        }
    }
}
