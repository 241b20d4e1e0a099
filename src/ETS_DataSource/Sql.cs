/*
 * Runs SQL for the business classes, opening and disposing a new connection through
 * InitClass.GetConnection on every call.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace ETS_DataSource
{
    // Parameters come from the properties of an anonymous object: new { id } becomes @id.
    internal static class Sql
    {
        /// <summary>
        /// Calls map once per row while the reader sits on that row, and returns results in reader
        /// order; no rows gives an empty list.
        /// </summary>
        public static List<T> Query<T>(string text, object args, Func<MySqlDataReader, T> map)
        {
            var list = new List<T>();
            using (var con = InitClass.GetConnection())
            using (var cmd = Command(con, text, args))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                    list.Add(map(r));
            return list;
        }

        public static int Execute(string text, object args)
        {
            using (var con = InitClass.GetConnection())
            using (var cmd = Command(con, text, args))
            {
                cmd.ExecuteNonQuery();
                // After an INSERT, LastInsertedId is the new auto-increment id, which is how
                // callers learn the id of a row they added.
                return (int)cmd.LastInsertedId;
            }
        }

        private static MySqlCommand Command(MySqlConnection con, string text, object args)
        {
            var cmd = new MySqlCommand(text, con);
            // Every public property becomes a parameter, including ones the statement does not
            // use; with null args the text runs with no parameters.
            if (args != null)
                foreach (var prop in args.GetType().GetProperties())
                    cmd.Parameters.AddWithValue("@" + prop.Name, prop.GetValue(args));
            return cmd;
        }
    }
}
