/*
 * Contracts shared between the business model and the forms. IProduct carries one product row's
 * fields, IPurchaseOrder_Detail carries one line of a supply order, and MessageType gives the kind
 * of message shown to the user.
 */
namespace ETS_Interface
{
    public enum MessageType { Error, Warning, Done }

    public interface IProduct
    {
        int id { get; set; }
        int IdProductAttribute { get; set; }
        int Quantity { get; set; }
        int On_the_Way { get; set; }
        /// <summary>
        /// Marks a product to be written by Products.UpdateProducts; other products are skipped.
        /// </summary>
        bool update { get; set; }
        string Refrence { get; set; }
        string CategoryName { get; set; }
        string Name { get; set; }
        string CombinationName { get; set; }
        string Ean13 { get; set; }
        string SupplierLink { get; set; }
        string Stock_location { get; set; }
        string Stock_location_Alternative { get; set; }
        int Minimum_Quantity_Red { get; set; }
        int Minimum_Quantity_Yellow { get; set; }
        decimal Price { get; set; }
        decimal Cost_Price { get; set; }
    }

    public interface IPurchaseOrder_Detail
    {
        int Id { get; set; }
        IProduct Product { get; set; }
        int Quantity { get; set; }
        int StockQuantity { get; set; }
        int QuantityReceived { get; set; }
        decimal CostPrice { get; set; }
    }
}
