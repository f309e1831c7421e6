using System.ComponentModel;
using System.Data.Common;

namespace GALRALIX.UserDataLink.Editors
{
    /// <summary>
    /// UserControl editor for SQL Server Compact database files
    /// </summary>
    [ToolboxItem(false)]
    internal class SqlCompactEditor : FieldsEditor
    {
        public SqlCompactEditor() : base(new DbConnectionStringBuilder())
        {
            this.FileFilter = "SQL Server Compact 数据库 *.sdf|*.sdf|所有文件|*.*";
            // With a plain DbConnectionStringBuilder the bound names are raw connection-string
            // keywords, so the space in "Data Source" matters.
            this.Bind(txFile, "Data Source");
            this.Bind(txPassword, "Password");
        }
    }
}
