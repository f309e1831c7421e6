using System.ComponentModel;
using System.Data.Common;

namespace GALRALIX.UserDataLink.Editors
{
    /// <summary>
    /// UserControl editor for Microsoft Access databases through the Jet and ACE OLE DB providers
    /// </summary>
    [ToolboxItem(false)]
    internal class OleDbAccessEditor : FieldsEditor, IOleDbEditor
    {
        /// <summary>
        /// A plain builder keeps the Provider, Data Source, User ID and Password keys exactly as
        /// written.
        /// </summary>
        public OleDbAccessEditor() : base(new DbConnectionStringBuilder())
        {
            this.FileFilter = "Access 数据库 *.mdb;*.accdb|*.mdb;*.accdb|所有文件|*.*";
            this.Bind(txFile, "Data Source");
            this.Bind(txUserID, "User ID");
            this.Bind(txPassword, "Password");
        }

        /// <summary>
        /// Provider goes into the builder returned by GetAdvancedPropertiesObject, next to the
        /// bound keys.
        /// </summary>
        public void SetOleProviderID(string invariantName)
        {
            ((DbConnectionStringBuilder)this.GetAdvancedPropertiesObject())["Provider"] = invariantName;
        }
    }
}
