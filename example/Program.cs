namespace GALRALIX.UserDataLink.Example
{
    using System;
    using System.Data.Common;
    using System.Windows.Forms;

    /// <summary>
    /// Example caller of the library: registers the ADO.NET providers that Mono's machine.config lacks,
    /// shows the dialog, and prints the provider and connection string chosen.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ConnectionStringDialog.RegisterProvider(typeof(Npgsql.NpgsqlFactory), "Npgsql", "PostgreSQL (Npgsql)");
            ConnectionStringDialog.RegisterProvider(typeof(MySqlConnector.MySqlConnectorFactory), "MySql.Data.MySqlClient", "MySQL (MySqlConnector)");
            ConnectionStringDialog.RegisterProvider(typeof(FirebirdSql.Data.FirebirdClient.FirebirdClientFactory), "FirebirdSql.Data.FirebirdClient", "Firebird");
            ConnectionStringDialog.RegisterProvider(DbProviderFactories.GetFactory("Mono.Data.Sqlite").GetType(), "System.Data.SQLite", "SQLite");

            ConnectionStringDialog dialog = new ConnectionStringDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Console.WriteLine("Provider: " + dialog.Provider);
                Console.WriteLine("ConnectionString: " + dialog.ConnectionString);
            }
        }
    }
}
