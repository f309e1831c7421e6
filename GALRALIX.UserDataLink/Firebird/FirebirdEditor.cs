/*
 * Firebird editor that binds the server, file, user and password fields to the DataSource,
 * Database, User and Password settings of a FirebirdStringBuilder; its file dialog lists .fdb
 * files.
 */
using System.ComponentModel;
using GALRALIX.UserDataLink.Editors;

namespace GALRALIX.UserDataLink.Firebird
{
    /// <summary>
    /// UserControl editor for Firebird databases
    /// </summary>
    [ToolboxItem(false)]
    internal class FirebirdEditor : FieldsEditor
    {
        public FirebirdEditor() : base(new FirebirdStringBuilder())
        {
            this.FileFilter = "Firebird 数据库 *.fdb|*.fdb|所有文件|*.*";
            this.Bind(txServer, "DataSource");
            this.Bind(txFile, "Database");
            this.Bind(txUserID, "User");
            this.Bind(txPassword, "Password");
        }
    }
}
