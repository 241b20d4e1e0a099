/*
 * Defines the product record shared across layers. ProductDTO implements IProduct with one
 * property per product column, and Product adds nothing, so Products.Read can return it wherever
 * an IProduct is expected.
 */
using ETS_Interface;

namespace ETS_BusinessModel
{
    public class ProductDTO : IProduct
    {
        public int id { get; set; }
        public int IdProductAttribute { get; set; }
        public int Quantity { get; set; }
        public int On_the_Way { get; set; }
        public bool update { get; set; }
        public string Refrence { get; set; }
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
        public decimal Cost_Price { get; set; }

        /// <summary>
        /// Copies each readable property of parent into a new TChild, into the property of the same
        /// name when that target is writable; names missing in TChild are skipped. The instance
        /// itself is never read. For ParentToChild&lt;ProductDTO, Product&gt;, every property is
        /// copied because Product inherits them all.
        /// </summary>
        public TChild ParentToChild<TParent, TChild>(TParent parent) where TChild : new()
        {
            var child = new TChild();
            foreach (var prop in typeof(TParent).GetProperties())
            {
                var target = typeof(TChild).GetProperty(prop.Name);
                if (prop.CanRead && target != null && target.CanWrite)
                    target.SetValue(child, prop.GetValue(parent));
            }
            return child;
        }
    }

    public class Product : ProductDTO
    {
    }
}
