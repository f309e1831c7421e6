/*
 * Edits a SQL Server connection string held in one SqlConnectionStringBuilder that every control
 * handler reads and writes. Text fields reach the builder on Validated and radio buttons on
 * CheckedChanged; RefreshData copies the builder back into the controls, and the ConnectionString
 * setter strips a leading Provider segment, loads the rest and calls RefreshData. After
 * SetOleProviderID the getter rewrites the builder's pairs into an OLE DB form prefixed with that
 * provider. The server list is filled once from the SqlClient enumerator, while the database list
 * is queried with sp_databases each time it drops down. The refreshingData flag keeps
 * setDatabaseMode from clearing values while RefreshData is showing them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;

namespace GALRALIX.UserDataLink.Editors
{
    /// <summary>
    /// UserControl editor for Microsoft SQl Server data sources
    /// </summary>
    [ToolboxItem(false)]
    internal class SqlClientEditor : UserControl, IUDLEditor, IOleDbEditor
    {
        /// <summary>
        /// Null or empty means the getter returns the plain SqlClient string; otherwise it holds
        /// the OLE DB provider name written after "Provider=".
        /// </summary>
        private string oleProvider;
        /// <summary>
        /// Single store for all edited values; GetAdvancedPropertiesObject hands out this same
        /// instance, so edits made there show up in ConnectionString.
        /// </summary>
        private SqlConnectionStringBuilder _builder = new SqlConnectionStringBuilder();
        private List<string> _servers = new List<string>();

        public SqlClientEditor()
        {
            // Must run before the handlers below are attached, since they capture the controls it
            // creates.
            InitializeComponent();

            // Event Handlers

            // Server Tab
            txServer.Validated += (e, args) => { _builder.DataSource = txServer.Text; };
            // The database combo is usable only in server-database mode and once a server name has
            // been typed.
            txServer.TextChanged += (e, args) => { txServerDatabase.Enabled = ckUseServerDatabase.Checked && (!String.IsNullOrEmpty(txServer.Text)); };
            txServer.DropDown += delegate(object e, EventArgs args) { this.LoadServersList(); };
            // These values reach the builder only when the field loses focus and validates, so
            // text still being typed is not yet in ConnectionString.
            txUserName.Validated += delegate(object e, EventArgs args) { _builder.UserID = txUserName.Text; };
            txPassword.Validated += delegate(object e, EventArgs args) { _builder.Password = txPassword.Text; };
            ckUseIntegratedSecurity.CheckedChanged += delegate(object e, EventArgs args) { setSecurityMode(); };
            ckPersistSecurity.CheckedChanged += delegate(object e, EventArgs args) { _builder.PersistSecurityInfo = ckPersistSecurity.Checked; };
            ckUseServerDatabase.CheckedChanged += delegate(object e, EventArgs args) { setDatabaseMode(); };
            txServerDatabase.Validated += delegate(object e, EventArgs args) { _builder.InitialCatalog = txServerDatabase.Text;};
            txServerDatabase.DropDown += delegate(object e, EventArgs args) { LoadDatabasesList(); };

            // Database Tab
            txFileDatabasePath.Validated += delegate(object e, EventArgs args) { _builder.AttachDBFilename = txFileDatabasePath.Text; };
            cmdFindFileDatabase.Click += delegate(object e, EventArgs args) { FindFileDatabase(); };

            // Default Security
            ckUseIntegratedSecurity.Checked = true;
        }

        #region properties
        /// <summary>
        /// With no OLE DB provider set, the builder's own string is returned unchanged.
        /// </summary>
        public string ConnectionString
        {
            get 
            {
                if (String.IsNullOrEmpty(oleProvider))
                {
                    return _builder.ConnectionString;
                }
                else
                {
                    // Instead of changing the provider= in the OleDB connection string
                    // and by the way changing the name of the connectionProvider translation
                    // we keep the original OleDB conn and make sure that the providerName
                    // is OleDB. This saves a lot of time and development of future
                    // providers such as lotus or excel.
                    StringBuilder builder = new StringBuilder();
                    DbConnectionStringBuilder internalConn 
                        = new DbConnectionStringBuilder();
                    // Reparsing into a plain DbConnectionStringBuilder gives an enumerable set of
                    // key/value pairs to rewrite one by one.
                    internalConn.ConnectionString = _builder.ConnectionString;
                    builder.Append("Provider=" + oleProvider);
                    foreach (KeyValuePair<string, object> item in internalConn)
                    {
                        // A "; " separator goes before each pair unless the text already ends with
                        // one; because a false Integrated Security appends nothing, the next pair
                        // reuses that separator, and if it was the last pair the result ends in ";
                        // ".
                        if (!builder.ToString().EndsWith("; "))
                        {
                            builder.Append("; ");
                        }

                        switch (item.Key.ToLower())
                        {
                            case "integrated security":
                                // The bool's ToString is "True" or "False", compared
                                // case-insensitively; when false the key is dropped rather than
                                // written as false.
                                if (String.Compare(_builder.IntegratedSecurity.ToString(), "true", true) == 0)
                                {
                                    builder.Append("Integrated Security=SSPI");
                                }

                                break;
                            case "user id":
                                // User ID and Password are renamed to uid and pwd;
                                // SqlConnectionStringBuilder accepts these synonyms, as it does
                                // SSPI, so the rewritten string can be loaded back through the
                                // setter.
                                builder.Append("uid=" + item.Value);
                                break;
                            case "password":
                                builder.Append("pwd=" + item.Value);
                                break;
                            default:
                                builder.Append(item.Key + "=" + item.Value);
                                break;
                        }
                    }

                    return builder.ToString();
                }
            }
            set 
            {
                string workingConn = value;
                // The lazy match runs from "Provider" to the first semicolon, ignoring case; for
                // "Provider=SQLOLEDB;Data Source=srv;" it removes "Provider=SQLOLEDB;" and leaves
                // "Data Source=srv;". Without a following semicolon nothing matches and the
                // Provider key is passed to the builder.
                Regex rx = new Regex("Provider(.*?);", RegexOptions.IgnoreCase);
                if (rx.IsMatch(value))
                {
                    string provider = rx.Match(value).Value;
                    workingConn = value.Replace(provider, "");
                }
                _builder.ConnectionString = workingConn;
                // The setter does not touch oleProvider, so the OLE DB form of the getter still
                // depends on SetOleProviderID.
                RefreshData(); 
            }
        }
        #endregion

        // Set while RefreshData shows the builder, so that setDatabaseMode keeps its values
        private bool refreshingData;

        /// <summary>
        /// Pushes the builder into the controls; the radio assignments below fire CheckedChanged
        /// handlers, which is why refreshingData is set around them.
        /// </summary>
        public void RefreshData()
        {
            refreshingData = true;

            // Update UI with data from DbConnectionStringBuilder
            txServer.Text = _builder.DataSource;

            // Refresh Security info
            if (_builder.IntegratedSecurity == true)
            {
                ckUseIntegratedSecurity.Checked = true;
            }
            else
            {
                // Checking this radio unchecks the integrated one in the same group, which runs
                // setSecurityMode with integrated false before the credential fields are filled
                // here.
                ckUseNameAndPassword.Checked = true;
                txUserName.Text = _builder.UserID;
                txPassword.Text = _builder.Password;
                ckPersistSecurity.Checked = _builder.PersistSecurityInfo;
            }

            // Refresh database info
            if (_builder.AttachDBFilename.Length > 0)
            {
                // Checking a database radio unchecks the other one, so setDatabaseMode runs, but
                // with refreshingData set it only refreshes the fields and their enabled state.
                ckUseFileDatabase.Checked = true;
                txFileDatabasePath.Text = _builder.AttachDBFilename;
            }
            else
            {
                ckUseServerDatabase.Checked = true;
                txServerDatabase.Text = _builder.InitialCatalog;
            }
            refreshingData = false;
        }

        #region IUDLEditor Members
        /// <summary>
        /// Returns the live builder; changes made through it are not shown in the controls until
        /// RefreshData runs.
        /// </summary>
        public object GetAdvancedPropertiesObject()
        {
            return _builder;
        }
        #endregion

        /// <summary>
        /// This is used to create an specific conn string while
        /// using the OleDbConnection object.
        /// </summary>
        /// <param name="invariantName"></param>
        public void SetOleProviderID(string invariantName)
        {
            // OleDB is the provider parameter being set to another OleDB
            // provider (such as lotus) maybe being set into this property.
            // Should cover this
            oleProvider = invariantName;

            // Server Database has to be used. File databse needs
            // some changes at code level to be allowed, at least
            // changing the keys that are different in the AttachDBFilename
            // key-values.
            ckUseServerDatabase.Checked = true;
            // Checking server mode runs setDatabaseMode only if it was not already checked; the
            // file option is then locked out because the OLE DB form handles only the server keys.
            ckUseFileDatabase.Enabled = false;

            // Share the key-value translation between SqlConnectionStringBuilder
            // and OleDbConnectionStringBuilder. (Standard DbConnectionStringBuilder
            // does not offer this translation).
            overrides.Add("User Id", "uid");
            // Dictionary.Add throws on an existing key, so a second call to this method raises
            // ArgumentException.
            overrides.Add("Password", "pwd");
        }

        /// <summary>
        /// Keys compare case-insensitively, so "User ID" and "user id" are the same entry.
        /// </summary>
        private Dictionary<String, String> overrides 
            = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
        
        /// <summary>
        /// Switching to integrated security removes the credential keys; the fields then show the
        /// builder's values, which after the reset are empty, clearing the user name and password
        /// shown.
        /// </summary>
        private void setSecurityMode()
        {
            bool integrated = ckUseIntegratedSecurity.Checked;
            if (integrated == true)
            {
                _builder.IntegratedSecurity = true;
                // Also reset the UserName and Password values
                ResetProperty("User ID"); 
                ResetProperty("Password");
                ResetProperty("Persist Security Info");
            }
            else
            {
                _builder.IntegratedSecurity = false; 
                // This causes SqlConnBuilder to add the keys User ID and Password
            }

            // Refresh the UI
            txUserName.Text = _builder.UserID;
            txPassword.Text = _builder.Password;
            ckPersistSecurity.Checked = _builder.PersistSecurityInfo;

            // Enable/Disable named user controls
            txUserName.Enabled = (integrated == false);
            txPassword.Enabled = (integrated == false);
            ckPersistSecurity.Enabled = (integrated == false);
        }

        /// <summary>
        /// Data source used when the file-database option is chosen.
        /// </summary>
        private string sqlExpressInstanceName = @".\SQLEXPRESS";
        /// <summary>
        /// Three cases: during RefreshData the builder is left alone; in server mode the
        /// user-instance keys are cleared; in file mode a user instance on the SQLEXPRESS data
        /// source is set up.
        /// </summary>
        private void setDatabaseMode()
        {
            bool serverdatabase = ckUseServerDatabase.Checked;
            if (refreshingData == true)
            {
                // The values come from the connection string being shown: keep them
            }
            else if (serverdatabase == true)
            {
                // Reset UserInstance related values
                ResetProperty("Data Source");
                // Data Source is cleared too, so switching back to server mode empties the server
                // name field.
                ResetProperty("AttachDbFilename");
                ResetProperty("User Instance");
            }
            else 
            {
                // In order to build a SQLExpress connection we need to use
                // the .\SQLEXPRESS named server as data source. Also the
                // UserInstance property is set to true. Anyway this might
                // provoke inconsistency due to previous values, this is why
                // we do clean them.
                _builder.UserInstance = true;
                // Initial Catalog is removed because the attached file names the database in this
                // mode.
                _builder.DataSource = sqlExpressInstanceName;
                ResetProperty("Initial Catalog"); // Initial catalog is DB in SQLExpress
            }

            // Refresh UI
            txServer.Text = _builder.DataSource;
            txServerDatabase.Text = _builder.InitialCatalog;
            txFileDatabasePath.Text = _builder.AttachDBFilename;

            // Relate enable/disable of controls with Server or File database selection
            txServer.Enabled = serverdatabase;
            // The trim means a server name of only spaces still leaves the database combo
            // disabled.
            txServerDatabase.Enabled = (serverdatabase && (txServer.Text.Trim().Length > 0));
            txFileDatabasePath.Enabled = !(serverdatabase);
            cmdFindFileDatabase.Enabled = txFileDatabasePath.Enabled;
        }

        // Flag to see if we have previously done the loading of servers enumeration
        private bool serversListLoaded;

        /// <summary>
        /// Enumeration can take a while, hence the wait cursor; the flag is set even when no table
        /// comes back, so the list is never retried.
        /// </summary>
        private void LoadServersList()
        {
            // Only load the Servers list one time
            if (serversListLoaded == false)
            {
                this.Cursor = Cursors.WaitCursor;
                DbDataSourceEnumerator enumerator = SqlClientFactory.Instance.CreateDataSourceEnumerator();
                DataTable table = enumerator.GetDataSources();

                if (table != null)
                {
                    string srv, inst;
                    foreach (DataRow row in table.Rows)
                    {
                        srv = row["ServerName"].ToString();
                        inst = row["InstanceName"].ToString();
                        if (String.IsNullOrEmpty(inst))
                        {
                            txServer.Items.Add(srv);
                        }
                        else
                        {
                            // Named instances are listed in the server\instance form that Data
                            // Source expects.
                            txServer.Items.Add(srv + @"\" + inst);
                        }
                    }
                }
                serversListLoaded = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds a separate builder from the current control text instead of _builder, so the
        /// typed server name and credentials are used even before they validate.
        /// </summary>
        private void LoadDatabasesList()
        {
            this.Cursor = Cursors.WaitCursor;
            DbProviderFactory factory = SqlClientFactory.Instance;
            DbConnection conn = factory.CreateConnection();

            // Create a new connection string builder with current and needed data
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = txServer.Text;
            if (ckUseIntegratedSecurity.Checked)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = txUserName.Text;
                builder.Password = txPassword.Text;
            }

            // Create a connection based on the new builder
            conn.ConnectionString = builder.ConnectionString;

            // The sp_database stored procedure will be executed against the server
            DbCommand cmd = factory.CreateCommand();
            cmd.CommandText = "sp_databases";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = conn;

            try
            {
                conn.Open();
                // CloseConnection closes the connection when the reader is disposed; the finally
                // block covers an open that succeeded followed by a failing ExecuteReader.
                using (DbDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    // The list is cleared only after the query succeeds, so on error the message
                    // box appears and the previous items stay.
                    txServerDatabase.Items.Clear();
                    while (dataReader.Read())
                        txServerDatabase.Items.Add(dataReader[0]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
            }
            this.Cursor = Cursors.Default;
        }

        // Event handler to find a .mdf file configured as an attached database
        private void FindFileDatabase()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "SQL Server Databases *.mdf|*.mdf|All Files|*.*";
                // The dialog is owned by the parent control rather than this editor.
                if (dlg.ShowDialog(this.Parent) == DialogResult.OK)
                {
                    // Setting the text programmatically does not fire Validated, so the builder is
                    // updated directly as well.
                    _builder.AttachDBFilename = dlg.FileName;
                    txFileDatabasePath.Text = dlg.FileName;
                }
            }
        }

        #region Helper Methods
        /// <summary>
        /// Writes only when ContainsKey reports the key; other keys are silently ignored.
        /// </summary>
        private void SetValue(string key, object value)
        {
            if (_builder.ContainsKey(key))
            {
                _builder[key] = value;
            }
        }

        /// <summary>
        /// Returns null both for keys the builder does not report and for keys whose value is null.
        /// </summary>
        private object GetValue(string key)
        {
            if (_builder.ContainsKey(key))
            {
                return _builder[key];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// This method is used to clean the UserID/Password values
        /// when they are no longer needed. Basically when the Connection
        /// Property IntegratedSecurity switches to "true" (mainly this
        /// is the default one "SSPI") this happens. The best thing here is
        /// to have the UserID/Password values= null and then remove them
        /// from the SqlBuilder.
        /// 
        /// Remove does not work properl when the key exists 
        /// (SqlConnectionStringBuilder.Remove(...).)
        /// I have seen also that there a few properties like
        /// User ID/Password that do not work correctly when
        /// the desired behavior is to remove them. Anyway, it could
        /// be because they were previously set... Who knows?
        ///
        /// This is why first all this properties are reset to
        /// a "null" value and then they are removed from key
        /// collection.
        /// </summary>
        /// <param name="key"></param>
        private void ResetProperty(string key)
        {
            // Reset the value
            if (_builder.ContainsKey(key))
            {
                _builder[key] = null;
            }

            // Remove property key from collection
            _builder.Remove(key);
        }

        /// <summary>
        /// Get the defualt DefaultValue attribute from a particualr property descriptor.
        /// </summary>
        /// <param name="pd">The property descriptor from which to get the default value.</param>
        /// <returns>The attribute's default value.</returns>
        private object DefaultValue(PropertyDescriptor pd)
        {
            // Returns the first DefaultValueAttribute's value; null means either no such attribute
            // or a default of null.
            foreach (Attribute attr in pd.Attributes)
                if (attr is DefaultValueAttribute)
                    return ((DefaultValueAttribute)attr).Value;
            return null;
        }
        #endregion

        /// <summary>
        /// Disposing the base control also disposes the child controls added in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private GroupBox groupBox3;
        private Label label3;
        private Label label4;
        private RadioButton ckUseServerDatabase;
        private RadioButton ckUseFileDatabase;
        private RadioButton ckUseIntegratedSecurity;
        private RadioButton ckUseNameAndPassword;
        private GroupBox groupBox1;
        private TextBox txFileDatabasePath;
        private ComboBox txServerDatabase;
        private CheckBox ckPersistSecurity;
        private TextBox txPassword;
        private TextBox txUserName;
        private ComboBox txServer;
        private Button cmdFindFileDatabase;
        private Label label2;
        private Label label1;

        /// <summary>
        /// Sets the designer defaults: name-and-password and server-database checked, and the file
        /// path, browse button and database combo disabled; the handlers are not attached yet, so
        /// these settings do not touch the builder.
        /// </summary>
        private void InitializeComponent()
        {
            this.txServer = new System.Windows.Forms.ComboBox();
            this.txUserName = new System.Windows.Forms.TextBox();
            this.txPassword = new System.Windows.Forms.TextBox();
            this.ckPersistSecurity = new System.Windows.Forms.CheckBox();
            this.txServerDatabase = new System.Windows.Forms.ComboBox();
            this.txFileDatabasePath = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ckUseNameAndPassword = new System.Windows.Forms.RadioButton();
            this.ckUseIntegratedSecurity = new System.Windows.Forms.RadioButton();
            this.cmdFindFileDatabase = new System.Windows.Forms.Button();
            this.ckUseFileDatabase = new System.Windows.Forms.RadioButton();
            this.ckUseServerDatabase = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // txServer
            // 
            this.txServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txServer.FormattingEnabled = true;
            this.txServer.Location = new System.Drawing.Point(33, 55);
            this.txServer.Name = "txServer";
            this.txServer.Size = new System.Drawing.Size(254, 21);
            this.txServer.TabIndex = 1;
            // 
            // txUserName
            // 
            this.txUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txUserName.Location = new System.Drawing.Point(100, 42);
            this.txUserName.Name = "txUserName";
            this.txUserName.Size = new System.Drawing.Size(187, 20);
            this.txUserName.TabIndex = 2;
            // 
            // txPassword
            // 
            this.txPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txPassword.Location = new System.Drawing.Point(100, 66);
            this.txPassword.Name = "txPassword";
            this.txPassword.PasswordChar = '*';
            this.txPassword.Size = new System.Drawing.Size(187, 20);
            this.txPassword.TabIndex = 3;
            // 
            // ckPersistSecurity
            // 
            this.ckPersistSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ckPersistSecurity.AutoSize = true;
            this.ckPersistSecurity.Location = new System.Drawing.Point(100, 92);
            this.ckPersistSecurity.Name = "ckPersistSecurity";
            this.ckPersistSecurity.Size = new System.Drawing.Size(117, 17);
            this.ckPersistSecurity.TabIndex = 4;
            this.ckPersistSecurity.Text = "允许保存密码";
            this.ckPersistSecurity.UseVisualStyleBackColor = true;
            // 
            // txServerDatabase
            // 
            this.txServerDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txServerDatabase.Enabled = false;
            this.txServerDatabase.FormattingEnabled = true;
            this.txServerDatabase.Location = new System.Drawing.Point(33, 95);
            this.txServerDatabase.Name = "txServerDatabase";
            this.txServerDatabase.Size = new System.Drawing.Size(254, 21);
            this.txServerDatabase.TabIndex = 2;
            // 
            // txFileDatabasePath
            // 
            this.txFileDatabasePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txFileDatabasePath.Enabled = false;
            this.txFileDatabasePath.Location = new System.Drawing.Point(33, 145);
            this.txFileDatabasePath.Name = "txFileDatabasePath";
            this.txFileDatabasePath.Size = new System.Drawing.Size(223, 20);
            this.txFileDatabasePath.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txUserName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.ckUseNameAndPassword);
            this.groupBox1.Controls.Add(this.ckUseIntegratedSecurity);
            this.groupBox1.Controls.Add(this.txPassword);
            this.groupBox1.Controls.Add(this.ckPersistSecurity);
            this.groupBox1.Location = new System.Drawing.Point(3, 184);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 115);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "2. 用户登录信息";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "用户:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(30, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "密码:";
            // 
            // ckUseNameAndPassword
            // 
            this.ckUseNameAndPassword.AutoSize = true;
            this.ckUseNameAndPassword.Checked = true;
            this.ckUseNameAndPassword.Location = new System.Drawing.Point(155, 19);
            this.ckUseNameAndPassword.Name = "ckUseNameAndPassword";
            this.ckUseNameAndPassword.Size = new System.Drawing.Size(122, 17);
            this.ckUseNameAndPassword.TabIndex = 1;
            this.ckUseNameAndPassword.TabStop = true;
            this.ckUseNameAndPassword.Text = "SQL Server身份验证";
            this.ckUseNameAndPassword.UseVisualStyleBackColor = true;
            // 
            // ckUseIntegratedSecurity
            // 
            this.ckUseIntegratedSecurity.AutoSize = true;
            this.ckUseIntegratedSecurity.Location = new System.Drawing.Point(12, 19);
            this.ckUseIntegratedSecurity.Name = "ckUseIntegratedSecurity";
            this.ckUseIntegratedSecurity.Size = new System.Drawing.Size(112, 17);
            this.ckUseIntegratedSecurity.TabIndex = 0;
            this.ckUseIntegratedSecurity.Text = "Windows身份验证";
            this.ckUseIntegratedSecurity.UseVisualStyleBackColor = true;
            // 
            // cmdFindFileDatabase
            // 
            this.cmdFindFileDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFindFileDatabase.Enabled = false;
            this.cmdFindFileDatabase.Location = new System.Drawing.Point(262, 145);
            this.cmdFindFileDatabase.Name = "cmdFindFileDatabase";
            this.cmdFindFileDatabase.Size = new System.Drawing.Size(25, 23);
            this.cmdFindFileDatabase.TabIndex = 5;
            this.cmdFindFileDatabase.Text = "...";
            this.cmdFindFileDatabase.UseVisualStyleBackColor = true;
            // 
            // ckUseFileDatabase
            // 
            this.ckUseFileDatabase.AutoSize = true;
            this.ckUseFileDatabase.Location = new System.Drawing.Point(12, 122);
            this.ckUseFileDatabase.Name = "ckUseFileDatabase";
            this.ckUseFileDatabase.Size = new System.Drawing.Size(88, 17);
            this.ckUseFileDatabase.TabIndex = 3;
            this.ckUseFileDatabase.Text = "数据库文件";
            this.ckUseFileDatabase.UseVisualStyleBackColor = true;
            // 
            // ckUseServerDatabase
            // 
            this.ckUseServerDatabase.AutoSize = true;
            this.ckUseServerDatabase.Checked = true;
            this.ckUseServerDatabase.Location = new System.Drawing.Point(12, 19);
            this.ckUseServerDatabase.Name = "ckUseServerDatabase";
            this.ckUseServerDatabase.Size = new System.Drawing.Size(103, 17);
            this.ckUseServerDatabase.TabIndex = 0;
            this.ckUseServerDatabase.TabStop = true;
            this.ckUseServerDatabase.Text = "数据库服务器";
            this.ckUseServerDatabase.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.ckUseFileDatabase);
            this.groupBox3.Controls.Add(this.cmdFindFileDatabase);
            this.groupBox3.Controls.Add(this.txServer);
            this.groupBox3.Controls.Add(this.txFileDatabasePath);
            this.groupBox3.Controls.Add(this.ckUseServerDatabase);
            this.groupBox3.Controls.Add(this.txServerDatabase);
            this.groupBox3.Location = new System.Drawing.Point(3, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(300, 175);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "1. SQL Server数据源";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "初始化目录:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "服务器名称:";
            // 
            // SqlClientEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "SqlClientEditor";
            this.Size = new System.Drawing.Size(306, 302);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
