/*
 * Reads suppliers by id or as a list sorted by name, both mapped by the shared Read. GetSupplier
 * returns null when the id is unknown.
 */
using System.Collections.Generic;
using System.Linq;
using ETS_DataSource;

namespace ETS_BusinessModel
{
    public static class Suppliers
    {
        public static Supplier GetSupplier(int id)
        {
            return Sql.Query("SELECT id, name FROM supplier WHERE id = @id", new { id }, Read).FirstOrDefault();
        }

        public static List<Supplier> GetSuppliers()
        {
            return Sql.Query("SELECT id, name FROM supplier ORDER BY name", null, Read);
        }

        /// <summary>
        /// The name column needs a value, since GetString reads it directly.
        /// </summary>
        private static Supplier Read(MySqlConnector.MySqlDataReader r)
        {
            return new Supplier { id = r.GetInt32("id"), Name = r.GetString("name") };
        }
    }
}
