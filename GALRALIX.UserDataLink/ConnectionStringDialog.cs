namespace GALRALIX.UserDataLink
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
    /// a configurable dialog box that allow a developer to select a datasource and create a connection string from any available .net database providers
    /// </summary>
    [ToolboxItem(false)]
    public class ConnectionStringDialog : CommonDialog
    {
        /// <summary>
        /// The filters, filter mode, providers and editors are static, so every dialog in the
        /// process shares them.
        /// </summary>
        static List<string> filters = null;

        private bool _ValidateConnections = true;
        private string _Provider = "";
        private string _ConnectionString = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionStringDialog"/> class.
        /// </summary>
        public ConnectionStringDialog()
        {
            // The constructor and Reset leave the properties in the same starting state.
            this.Reset();
        }

        /// <summary>
        /// Gets or sets a value indicating whether [validate connections].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [validate connections]; otherwise, <c>false</c>.
        /// </value>
        public bool ValidateConnections
        {
            get { return _ValidateConnections; }
            set { _ValidateConnections = value; }
        }

        /// <summary>
        /// Gets or sets the provider.
        /// </summary>
        /// <value>The provider.</value>
        public string Provider
        {
            get { return _Provider; }
            set { _Provider = value; }
        }
        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }

        /// <summary>
        /// Returns a DbProviderFactory object that can be used to create objects from the selected .NET Framework data provider
        /// </summary>
        /// <returns>The DbProviderFactory</returns>
        public DbProviderFactory GetFactory()
        {
            DbProvider provider;

            // This returns null when Provider is empty, when the Providers lookup gives null, or
            // when that provider has no factory.
            if (!String.IsNullOrEmpty(this.Provider))
            {
                provider = Providers[Provider];

                if (provider != null)
                {
                    return provider.GetFactory();
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a IDbConnection object that can be used to open a connection to the selected .NET Framework data provider
        /// </summary>
        /// <returns>The IDbConnection</returns>
        public IDbConnection GetConnection()
        {
            DbProvider provider;

            // The connection comes back with its string set but not opened. The caller owns it and
            // must dispose it.
            if (!String.IsNullOrEmpty(this.Provider))
            {
                provider = Providers[Provider];

                if (provider != null)
                {
                    IDbConnection connection = provider.GetConnection();

                    if (connection != null)
                    {
                        connection.ConnectionString = this.ConnectionString;
                        return connection;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the dialog box.
        /// </summary>
        /// <param name="hwndOwner">A handle to the window that owns the dialog box.</param>
        /// <returns>
        /// true if the dialog box was successfully closed; otherwise, false.
        /// </returns>
        protected override bool RunDialog(IntPtr hwndOwner)
        {
            // Only OK counts as success. Any other result makes CommonDialog.ShowDialog report
            // Cancel.
            using (frmDialog dlg = new frmDialog(this))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reset all the dialog properties
        /// </summary>
        public override void Reset()
        {
            // ValidateConnections goes back to true, the same default as the field initializer.
            this.Provider = "";
            this.ConnectionString = "";
            this.ValidateConnections = true;
        }

        /// <summary>
        /// Gets the database providers.
        /// </summary>
        /// <value>The available providers to the dialog</value>
        public static List<string> Filters
        {
            get
            {
                // The list is created on first use. Callers add names directly to the returned
                // list.
                if (filters == null)
                {
                    filters = new List<string>();
                }

                return filters;
            }
        }
        static FilterMode _FilterMode;
        /// <summary>
        /// Gets or sets the filter mode.
        /// </summary>
        /// <value>The filter mode.</value>
        public static FilterMode FilterMode
        {
            get { return ConnectionStringDialog._FilterMode; }
            set { ConnectionStringDialog._FilterMode = value; }
        }
        static DbProvidersCollection _providers = null;
        /// <summary>
        /// Gets the providers collection.
        /// </summary>
        /// <value>The providers collection.</value>
        internal static DbProvidersCollection Providers
        {
            get
            {
                // The collection is created on first use. RegisterProvider adds to it.
                if (_providers == null)
                {
                    _providers = new DbProvidersCollection();
                }

                return _providers;
            }
        }
        static UDLEditorsCollection _editors = null;
        /// <summary>
        /// Gets the editors collection.
        /// </summary>
        /// <value>The editors collection.</value>
        internal static UDLEditorsCollection Editors
        {
            get
            {
                if (_editors == null)
                {
                    _editors = new UDLEditorsCollection();
                }
                return _editors;
            }
        }
        /// <summary>
        /// Allows you to register a new database editor, so that it become part of the udl dialog
        /// </summary>
        /// <param name="editorType">Type of the editor.</param>
        /// <param name="providerInvariantName">Provider invariant name associated with this editor.</param>

        public static void RegisterEditor(System.Type editorType, string providerInvariantName)
        {
            // The editor type is keyed by the provider's invariant name.
            Editors.Add(providerInvariantName, editorType);
        }

        /// <summary>
        /// Allow you to register a new data provider, so that it can be used in the dialog
        /// </summary>
        /// <param name="providerType">Type of the provider.</param>
        /// <param name="invariantName">The invariant name.</param>
        /// <param name="description">The description.</param>

        public static void RegisterProvider(Type providerType, string invariantName, string description)
        {
            // The DbProvider constructor throws ArgumentException unless providerType derives from
            // DbProviderFactory or implements IDbConnection, so nothing is added in that case.
            DbProvider provider = new DbProvider(invariantName, description, providerType);
            Providers.Add(provider);
        }
    }

}
