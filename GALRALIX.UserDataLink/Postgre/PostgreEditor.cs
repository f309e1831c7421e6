/*
 * PostgreSQL editor showing server, port, user, password and database rows, bound to the Server,
 * Port, UserID, Password and Database settings of a PostgreStringBuilder; no file row is shown.
 */
using System.ComponentModel;
using GALRALIX.UserDataLink.Editors;

namespace GALRALIX.UserDataLink.Postgre
{
    /// <summary>
    /// UserControl editor for PostgreSQL servers
    /// </summary>
    [ToolboxItem(false)]
    internal class PostgreEditor : FieldsEditor
    {
        public PostgreEditor() : base(new PostgreStringBuilder())
        {
            this.Bind(txServer, "Server");
            this.Bind(txPort, "Port");
            this.Bind(txUserID, "UserID");
            this.Bind(txPassword, "Password");
            this.Bind(txDatabase, "Database");
        }
    }
}
