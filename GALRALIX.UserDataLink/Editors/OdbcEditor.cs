/*
 * ODBC editor that binds the server, user and password fields to the Dsn, Uid and Pwd keys of an
 * OdbcConnectionStringBuilder, relabelling the server row for the data source name.
 */
using System.ComponentModel;
using System.Data.Odbc;

namespace GALRALIX.UserDataLink.Editors
{
    /// <summary>
    /// UserControl editor for ODBC data sources
    /// </summary>
    [ToolboxItem(false)]
    internal class OdbcEditor : FieldsEditor
    {
        public OdbcEditor() : base(new OdbcConnectionStringBuilder())
        {
            this.lbServer.Text = "数据源(DSN):";
            this.Bind(txServer, "Dsn");
            this.Bind(txUserID, "Uid");
            this.Bind(txPassword, "Pwd");
        }
    }
}
