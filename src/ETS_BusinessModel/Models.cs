/*
 * Plain data classes that are filled from the database and bound to forms: suppliers, the
 * signed-in employee, dashboard layouts and stock list rows. They hold no logic;
 * Products.GetStockItems builds the StockItem rows and Employees.SignIn builds Employee.
 */
using System.Collections.Generic;

namespace ETS_BusinessModel
{
    public class Supplier
    {
        public int id { get; set; }
        public string Name { get; set; }
    }

    public class Employee
    {
        public int IdEmployee { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Starts as an empty list, so code reading Tabs never meets null, even for an Employee not
        /// made by SignIn.
        /// </summary>
        public List<string> Tabs { get; set; } = new List<string>();
    }

    public class DashboardLayout
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public int Position { get; set; }
        /// <summary>
        /// Initialised empty so dashboards can be added straight away.
        /// </summary>
        public List<DashboardProps> Dashboards { get; set; } = new List<DashboardProps>();
    }

    public class DashboardProps
    {
        public string Name { get; set; }
        public int Position { get; set; }
        public int WidthPercent { get; set; }
        public string SourceFileName { get; set; }
        public int Reload { get; set; }
    }

    public class StockItem
    {
        /// <summary>
        /// In rows from Products.GetStockItems this is a 1-based row number in query order, not a
        /// database key; ProductId and ProductAttributeId identify the product.
        /// </summary>
        public int id { get; set; }
        public int ProductId { get; set; }
        public int ProductAttributeId { get; set; }
        public string EanCode { get; set; }
        public string Description { get; set; }
        public int InitialQuantity { get; set; }
        public int FinalQuantity { get; set; }
        public int QuantityToAdd { get; set; }
        public int PhysicalQuantity { get; set; }
        public bool ProductActive { get; set; }
        public int ReservedQuantity { get; set; }
        public decimal Cost_Price { get; set; }
        public decimal Price { get; set; }
        public int WaitingItem { get; set; }
        public int On_the_Way { get; set; }
        public string Comment { get; set; }
        public string SupplierLink { get; set; }
        public string Stock_location { get; set; }
        public string Stock_location_Alternative { get; set; }
        public int MinimumQuantityRed { get; set; }
        public int MinimumQuantityYellow { get; set; }
        public string Refrence { get; set; }
        public string SerializedObject { get; set; }
    }
}
