/*
 * Builds the MySQL connection string from the DBInit fields, then runs the embedded Schema.sql
 * script. DBInit must be filled before InitializeDatasource runs, and InitializeDatasource must
 * run before any query, because every connection that GetConnection opens uses ConnectionString.
 */
using System.IO;
using MySqlConnector;

namespace ETS_DataSource
{
    public static class DBInit
    {
        public static string Server, Database, Uid, Password;
    }

    public static class InitClass
    {
        public static string ConnectionString;

        public static void InitializeDatasource()
        {
            ConnectionString = new MySqlConnectionStringBuilder
            {
                Server = DBInit.Server,
                Database = DBInit.Database,
                UserID = DBInit.Uid,
                Password = DBInit.Password
            }.ConnectionString;
            string schema;
            using (var reader = new StreamReader(typeof(InitClass).Assembly.GetManifestResourceStream("ETS_DataSource.Schema.sql")))
                schema = reader.ReadToEnd();
            Sql.Execute(schema, null);
        }

        public static MySqlConnection GetConnection()
        {
            var con = new MySqlConnection(ConnectionString);
            con.Open();
            // The connection is returned open; the caller owns it and must dispose it, as Sql does
            // with using.
            return con;
        }
    }
}
