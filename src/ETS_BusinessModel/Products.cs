/*
 * Reads and writes rows of the product table, where a row is keyed by id_product plus
 * id_product_attribute. Read maps one reader row to a Product and is shared by GetProduct,
 * GetStockItems and the purchase-order queries, so it reads columns by name. GetStockItems widens
 * each product into a StockItem, adding active, reserved_quantity and comment from the same row.
 */
using System.Collections.Generic;
using System.Linq;
using ETS_DataSource;
using MySqlConnector;

namespace ETS_BusinessModel
{
    public static class Products
    {
        public static void UpdateProducts(List<Product> products)
        {
            // Only products flagged with update are written. Each UPDATE opens its own connection,
            // so rows already written stay written if a later one throws.
            foreach (var p in products.Where(x => x.update))
                Sql.Execute("UPDATE product SET quantity = @quantity, on_the_way = @onTheWay WHERE id_product = @id AND id_product_attribute = @attribute",
                    new { quantity = p.Quantity, onTheWay = p.On_the_Way, p.id, attribute = p.IdProductAttribute });
        }

        public static List<StockItem> GetStockItems()
        {
            // The mapping lambda captures this counter and runs once per row in ORDER BY order, so
            // the first row gets id 1 and the third gets id 3.
            var n = 0;
            return Sql.Query("SELECT * FROM product ORDER BY id_product, id_product_attribute", null, r =>
            {
                var p = Read(r);
                // Description joins the name and combination and then trims, so a product named
                // Shirt with a null combination becomes "Shirt" rather than "Shirt ".
                return new StockItem
                {
                    id = ++n,
                    ProductId = p.id,
                    ProductAttributeId = p.IdProductAttribute,
                    EanCode = p.Ean13,
                    Description = (p.Name + " " + p.CombinationName).Trim(),
                    PhysicalQuantity = p.Quantity,
                    Cost_Price = p.Cost_Price,
                    Price = p.Price,
                    On_the_Way = p.On_the_Way,
                    Refrence = p.Refrence,
                    Stock_location = p.Stock_location,
                    Stock_location_Alternative = p.Stock_location_Alternative,
                    MinimumQuantityRed = p.Minimum_Quantity_Red,
                    MinimumQuantityYellow = p.Minimum_Quantity_Yellow,
                    ProductActive = r.GetBoolean("active"),
                    ReservedQuantity = r.GetInt32("reserved_quantity"),
                    Comment = r["comment"] as string,
                    SupplierLink = p.SupplierLink
                };
            });
        }

        public static Product GetProduct(int idProduct, int idProductAttribute)
        {
            // Returns null when no row has this id and attribute pair.
            return Sql.Query("SELECT * FROM product WHERE id_product = @id AND id_product_attribute = @attribute",
                new { id = idProduct, attribute = idProductAttribute }, Read).FirstOrDefault();
        }

        internal static Product Read(MySqlDataReader r)
        {
            // String columns use as string, so a database NULL becomes null; the integer and
            // decimal columns are read with typed getters and need a value.
            return new Product
            {
                id = r.GetInt32("id_product"),
                IdProductAttribute = r.GetInt32("id_product_attribute"),
                Refrence = r["reference"] as string,
                CategoryName = r["category_name"] as string,
                Name = r["name"] as string,
                CombinationName = r["combination_name"] as string,
                Ean13 = r["ean13"] as string,
                SupplierLink = r["supplier_link"] as string,
                Stock_location = r["stock_location"] as string,
                Stock_location_Alternative = r["stock_location_alternative"] as string,
                Minimum_Quantity_Red = r.GetInt32("minimum_quantity_red"),
                Minimum_Quantity_Yellow = r.GetInt32("minimum_quantity_yellow"),
                Price = r.GetDecimal("price"),
                Cost_Price = r.GetDecimal("cost_price"),
                Quantity = r.GetInt32("quantity"),
                On_the_Way = r.GetInt32("on_the_way")
            };
        }
    }
}
