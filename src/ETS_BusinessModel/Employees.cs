/*
 * Signs an employee in by looking up a row with this name whose stored password equals the SHA-256
 * hash of the given one, computed in MySQL.
 */
using System;
using System.Linq;
using ETS_DataSource;

namespace ETS_BusinessModel
{
    public static class Employees
    {
        public static Employee SignIn(string name, string password)
        {
            // Returns null when no row matches. A NULL tabs column gives an empty list, and "a,,b"
            // gives [a, b].
            return Sql.Query("SELECT id_employee, name, tabs FROM employee WHERE name = @name AND password = SHA2(@password, 256)", new { name, password },
                r => new Employee
                {
                    IdEmployee = r.GetInt32("id_employee"),
                    Name = r.GetString("name"),
                    Tabs = ((r["tabs"] as string) ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList()
                }).FirstOrDefault();
        }
    }
}
