/*
 * SQLite editor that keeps a generic DbConnectionStringBuilder and shows only the file and
 * password rows, writing them to the Data Source and Password keys.
 */
using System.ComponentModel;
using System.Data.Common;
using GALRALIX.UserDataLink.Editors;

namespace GALRALIX.UserDataLink.SQLite
{
    /// <summary>
    /// UserControl editor for SQLite database files
    /// </summary>
    [ToolboxItem(false)]
    internal class SQLiteEditor : FieldsEditor
    {
        public SQLiteEditor() : base(new DbConnectionStringBuilder())
        {
            this.FileFilter = "SQLite 数据库 *.db;*.sqlite|*.db;*.sqlite|所有文件|*.*";
            this.Bind(txFile, "Data Source");
            this.Bind(txPassword, "Password");
        }
    }
}
