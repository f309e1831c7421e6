/*
 * A user control that edits an Oracle connection string, with one OracleConnectionStringBuilder as
 * the shared state between the controls and the ConnectionString property. Text boxes copy their
 * text into the builder when validated, and check boxes copy their state when they change.
 * RefreshData does the reverse, copying builder values back into the controls. Setting
 * ConnectionString parses the value into the builder and then refreshes the controls. Reading it
 * returns the builder's own string, or an OLE DB style string once SetOleProviderID has stored a
 * provider name.
 */
namespace GALRALIX.UserDataLink.Editors
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Common;
    using System.Data.OracleClient;
    using System.Text;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    partial class OracleEditor : UserControl, IUDLEditor, IOleDbEditor
    {
        /// <summary>
        /// Chooses the output format of the ConnectionString getter: null or empty gives the
        /// builder's format; any other value becomes the Provider= entry.
        /// </summary>
        private string oleProvider;

        OracleConnectionStringBuilder _builder = new OracleConnectionStringBuilder();

        public OracleEditor()
        {
            InitializeComponent();

            this.txDataSource.Validated += delegate(object sender, EventArgs e)
            {
                _builder.DataSource = txDataSource.Text;
            };

            this.ckUseIntegratedSecurity.CheckedChanged += delegate(object sender, EventArgs e)
            {
                setSecurityMode();
            };

            this.txUserID.Validated += delegate(object sender, EventArgs e)
            {
                _builder.UserID = txUserID.Text;
            };

            this.txPassword.Validated += delegate(object sender, EventArgs e)
            {
                _builder.Password = txPassword.Text;
            };

            this.ckPersistSecurity.CheckedChanged += delegate(object sender, EventArgs e)
            {
                _builder.PersistSecurityInfo = ckPersistSecurity.Checked;
            };

            // This runs after the handlers are attached, and the check box starts unchecked, so
            // CheckedChanged fires and setSecurityMode turns integrated security on and disables
            // the credential fields.
            ckUseIntegratedSecurity.Checked = true;
        }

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
                    StringBuilder sb = new StringBuilder();
                    // A generic builder is filled from the Oracle string so its key/value pairs
                    // can be enumerated and rewritten.
                    DbConnectionStringBuilder b = new DbConnectionStringBuilder();
                    b.ConnectionString = _builder.ConnectionString;

                    sb.Append("Provider=" + oleProvider);

                    foreach (KeyValuePair<string, object> p in b)
                    {
                        // A skipped key leaves the text ending in "; ", and this check stops a
                        // second separator being added; e.g. "Provider=P; Data Source=db; User
                        // ID=u".
                        if (!sb.ToString().EndsWith("; "))
                        {
                            sb.Append("; ");
                        }

                        switch (p.Key.ToLower())
                        {
                            case "integrated security":
                                // Integrated security is written as SSPI only when it is on;
                                // otherwise the key is left out.
                                if (!_builder.IntegratedSecurity)
                                {
                                    continue;
                                }
                                sb.Append("Integrated Security=SSPI");
                                continue;

                            case "user id":
                                sb.Append("User ID=" + p.Value);
                                continue;

                            case "password":
                                sb.Append("Password=" + p.Value);
                                continue;
                        }

                        // Keys not matched above are copied through unchanged as key=value.
                        sb.Append(p.Key + "=" + p.Value);
                    }

                    return sb.ToString();
                }
            }
            set
            {
                // A string the builder rejects is ignored, and RefreshData still shows whatever
                // the builder holds.
                try
                {
                    _builder.ConnectionString = value;
                }
                catch (Exception)
                {
                }

                this.RefreshData();
            }
        }

        public void RefreshData()
        {
            txDataSource.Text = _builder.DataSource;
            txUserID.Text = _builder.UserID;
            txPassword.Text = _builder.Password;
            ckPersistSecurity.Checked = _builder.PersistSecurityInfo;
            // Assigning Checked can raise CheckedChanged, which runs setSecurityMode and clears
            // the credentials when it is true.
            ckUseIntegratedSecurity.Checked = _builder.IntegratedSecurity;
        }

        public object GetAdvancedPropertiesObject()
        {
            return _builder;
        }

        #region private stuff
        private void setSecurityMode()
        {
            bool isUsingIntegratedSecurity = ckUseIntegratedSecurity.Checked;

            if (isUsingIntegratedSecurity)
            {
                this._builder.IntegratedSecurity = true;

                // The user ID, password and persist flag are removed so that stale credentials do
                // not stay next to integrated security.
                this.ResetProperty("User ID");
                this.ResetProperty("Password");
                this.ResetProperty("Persist Security Info");
            }
            else
            {
                this._builder.IntegratedSecurity = false;
            }

            // The controls are reloaded from the builder so they show the cleared values.
            txUserID.Text = _builder.UserID;
            txPassword.Text = _builder.Password;
            ckPersistSecurity.Checked = _builder.PersistSecurityInfo;

            txUserID.Enabled = !isUsingIntegratedSecurity;
            txPassword.Enabled = !isUsingIntegratedSecurity;
            ckPersistSecurity.Enabled = !isUsingIntegratedSecurity;
        }

        private void SetValue(String key, Object value)
        {
            if (_builder.ContainsKey(key))
            {
                _builder[key] = value;
            }
        }

        private Object GetValue(string key)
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

        private void ResetProperty(string key)
        {
            if (_builder.ContainsKey(key))
            {
                _builder[key] = null;
            }
            _builder.Remove(key);
        }
        #endregion

        /// <summary>
        /// Must be called before ConnectionString is read for the OLE DB form to be produced.
        /// </summary>
        public void SetOleProviderID(string invariantName)
        {
            oleProvider = invariantName;
        }

    }
}
