using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRALIX.UserDataLink
{
    /// <summary>
    /// Maps a provider invariant name to the editor type that edits its connection strings, and
    /// builds a new editor on each lookup.
    /// </summary>
    internal class UDLEditorsCollection
    {
        private Dictionary<string, Type> _editors;
        private Dictionary<string, Type> _oleDbeditors;

        public UDLEditorsCollection()
        {
            _editors = new Dictionary<string, Type>();
            _oleDbeditors = new Dictionary<string, Type>();

            // Several names map to one editor type, so every alias of a provider gets the same
            // editor.
            LoadEditors();
        }

        #region About the Conn Code and OleDB
        // Strategy to avoid changing the ConnectionString property (SqlConnectionStringBuilder)
        // is to keep a copy of the same connection string (so every changed values are in this new conn string)
        // but instead of dealing with this as a SqlConnStr we can deal with it as a plain DbConnStr
        // In order to accomplish this we take off this specific properties that cause problems
        // at the moment of using an OleDbConnection (mainly Data Source and Integrated Security)
        //
        // Once this modification in behavior is done, we can add an extra paremeter to this builder
        // at building time. This is, when calling the ConnectionString property we do check if 
        // we are using this editor for SQL Server through an OleDB connection. In this case
        // we can prepend an Provider= {OleDB provider} to the conn string we have. Otherwise
        // we coul return the ConnectionString property as is (conn string has no more changes as protected
        // settings take place at the UI level)
        // It would be neccesary to trim and review spaces; it would be grave to have a conn string as this
        // even when it is a working one for the SQL Standard provider:
        // " Provider=SQLOLEDB;;Integrated Security=SSPI;Data Source=myServer;User ID=myUser;Initial Catalog=myDatabase;"
        #endregion
        private void LoadEditors()
        {
            // ShowEditor falls back on the "generic" key for providers without an editor, so
            // removing it leaves the form with no editor.
            Add("generic", typeof(GALRALIX.UserDataLink.Editors.GenericEditor));
            Add("System.Data.SqlClient", typeof(GALRALIX.UserDataLink.Editors.SqlClientEditor));
            Add("SQLOLEDB", typeof(GALRALIX.UserDataLink.Editors.SqlClientEditor));
            Add("SQLNCLI", typeof(GALRALIX.UserDataLink.Editors.SqlClientEditor));
            Add("System.Data.OracleClient", typeof(GALRALIX.UserDataLink.Editors.OracleEditor));
            Add("System.Data.Odbc", typeof(GALRALIX.UserDataLink.Editors.OdbcEditor));
            Add("System.Data.OleDb", typeof(GALRALIX.UserDataLink.Editors.OleDbEditor));
            Add("Microsoft.Jet.OLEDB.4.0", typeof(GALRALIX.UserDataLink.Editors.OleDbAccessEditor));
            Add("Microsoft.Jet.OLEDB.3.51", typeof(GALRALIX.UserDataLink.Editors.OleDbAccessEditor));
            Add("Microsoft.ACE.OLEDB.12.0", typeof(GALRALIX.UserDataLink.Editors.OleDbAccessEditor));
            Add("System.Data.SqlServerCe", typeof(GALRALIX.UserDataLink.Editors.SqlCompactEditor));
            Add("Microsoft.SqlServerCe.Client", typeof(GALRALIX.UserDataLink.Editors.SqlCompactEditor));
            Add("System.Data.SqlServerCe.3.0", typeof(GALRALIX.UserDataLink.Editors.SqlCompactEditor));
            Add("System.Data.SqlServerCe.3.1", typeof(GALRALIX.UserDataLink.Editors.SqlCompactEditor));
            Add("System.Data.SqlServerCe.3.5", typeof(GALRALIX.UserDataLink.Editors.SqlCompactEditor));

            // additional editors:
            Add("System.Data.SQLite", typeof(GALRALIX.UserDataLink.SQLite.SQLiteEditor));
            Add("MySql.Data.MySqlClient", typeof(GALRALIX.UserDataLink.MySQL.MySQLEditor));
            Add("MySqlProv", typeof(GALRALIX.UserDataLink.MySQL.MySQLEditor));
            Add("System.Data.Postgres", typeof(GALRALIX.UserDataLink.Postgre.PostgreEditor));
            Add("Npgsql", typeof(GALRALIX.UserDataLink.Postgre.PostgreEditor));
            Add("PostgreSQL", typeof(GALRALIX.UserDataLink.Postgre.PostgreEditor));
            Add("PostgreSQL.1", typeof(GALRALIX.UserDataLink.Postgre.PostgreEditor));
            Add("PostgreSQL OLE DB Provider", typeof(GALRALIX.UserDataLink.Postgre.PostgreEditor));
            Add("FirebirdSql.Data.FirebirdClient", typeof(GALRALIX.UserDataLink.Firebird.FirebirdEditor));

            // obsolete editors included, that are no longer configured
            // in the runtime config files:
            Add("MSDAORA", typeof(GALRALIX.UserDataLink.Editors.OracleEditor));
            Add("MSDASQL", typeof(GALRALIX.UserDataLink.Editors.OdbcEditor));
        }
 
        internal IUDLEditor this[string providerID]
        {
            get 
            {
                // A null, empty or unregistered name gives null rather than an exception. Keys are
                // compared case-sensitively, so "system.data.sqlclient" is not found.
                if (String.IsNullOrEmpty(providerID) || (!_editors.ContainsKey(providerID)) )
                {
                    return null;
                }
                else
                {
                    Type type = _editors[providerID];
                    // Each call returns a separate control instance, because a hosted control can
                    // sit in only one container.
                    return Activator.CreateInstance(type) as IUDLEditor;
                }
            }  
        }
         
        internal void Add(string providerID, Type editorType)
        {
            // The type must derive from Control, because the form adds the editor to a panel. It
            // must also implement IUDLEditor, because the form reads it through that interface.
            // The type is checked before anything is stored.
            if (!(editorType.IsSubclassOf(typeof(Control))) || 
                (editorType.GetInterface("IUDLEditor") == null))
            {
                throw new ArgumentException("Editor must implement IUDLEditor");
            }
            // The first registration of a name wins, and a later Add with the same name is
            // silently ignored.
            if (!_editors.ContainsKey(providerID))
            {
                _editors.Add(providerID, editorType);
            }            
        }

        /// <summary>
        /// After Clear every lookup returns null, "generic" included, until editors are added
        /// again.
        /// </summary>
        public void Clear()
        {
            _editors.Clear();
        }
    }
}
