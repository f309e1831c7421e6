/*
 * MySQL editor showing server, port, user, password and database rows, bound to the DataSource,
 * Port, UserID, Password and InitialCatalog settings of a MySQLStringBuilder.
 */
using System.ComponentModel;
using GALRALIX.UserDataLink.Editors;

namespace GALRALIX.UserDataLink.MySQL
{
    /// <summary>
    /// UserControl editor for MySQL servers
    /// </summary>
    [ToolboxItem(false)]
    internal class MySQLEditor : FieldsEditor
    {
        public MySQLEditor() : base(new MySQLStringBuilder())
        {
            this.Bind(txServer, "DataSource");
            this.Bind(txPort, "Port");
            this.Bind(txUserID, "UserID");
            this.Bind(txPassword, "Password");
            this.Bind(txDatabase, "InitialCatalog");
        }
    }
}
