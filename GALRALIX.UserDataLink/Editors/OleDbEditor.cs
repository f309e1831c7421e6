/*
 * Two-level editor. A drop-down of OLE DB providers chooses which inner editor
 * frmDialog.ShowEditor hosts in pnlEditor, and the inner editor holds the rest of the connection
 * string. Reading ConnectionString prepends Provider= unless the inner string already starts with
 * it. Setting it first selects the matching provider in the list, which swaps the inner editor,
 * and then passes the whole string to that editor. RefreshData and GetAdvancedPropertiesObject are
 * passed straight on to the inner editor.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GALRALIX.UserDataLink.Editors
{
    /// <summary>
    /// UserControl editor for OLE DB: the OLE DB provider is chosen from a list
    /// and the editor of that provider is hosted below it.
    /// </summary>
    [ToolboxItem(false)]
    internal class OleDbEditor : UserControl, IUDLEditor
    {
        private IUDLEditor _editor;

        public OleDbEditor()
        {
            InitializeComponent();

            // Each entry pairs the name written after Provider= with the text shown in the list.
            cbProvider.Items.AddRange(new object[] {
                new OleDbProvider("SQLOLEDB", "Microsoft OLE DB Provider for SQL Server"),
                new OleDbProvider("SQLNCLI", "SQL Server Native Client"),
                new OleDbProvider("MSDAORA", "Microsoft OLE DB Provider for Oracle"),
                new OleDbProvider("MSDASQL", "Microsoft OLE DB Provider for ODBC Drivers"),
                new OleDbProvider("Microsoft.Jet.OLEDB.4.0", "Microsoft Jet 4.0 OLE DB Provider"),
                new OleDbProvider("Microsoft.Jet.OLEDB.3.51", "Microsoft Jet 3.51 OLE DB Provider"),
                new OleDbProvider("Microsoft.ACE.OLEDB.12.0", "Microsoft Office 12.0 Access Database Engine OLE DB Provider"),
                new OleDbProvider("MySqlProv", "MySQL OLE DB Provider"),
                new OleDbProvider("PostgreSQL OLE DB Provider", "PostgreSQL OLE DB Provider")});
            // The handler is attached before the index is set. Selecting index 0 therefore already
            // hosts the first inner editor, so _editor is set by the end of the constructor.
            cbProvider.SelectedIndexChanged += delegate(object sender, EventArgs e) { this.ShowEditor(); };
            cbProvider.SelectedIndex = 0;
        }

        private string ProviderID
        {
            get { return ((OleDbProvider)cbProvider.SelectedItem).InvariantName; }
        }

        public string ConnectionString
        {
            get
            {
                string connectionString = _editor.ConnectionString;
                if (connectionString.StartsWith("Provider=", StringComparison.OrdinalIgnoreCase))
                {
                    return connectionString;
                }
                // For example, provider SQLOLEDB and an inner string of "Data Source=x" give
                // "Provider=SQLOLEDB;Data Source=x".
                return "Provider=" + this.ProviderID + ";" + connectionString;
            }
            set
            {
                // Only a Provider key at the very start is recognised. Group 1 runs up to the
                // first semicolon, so "Provider = SQLNCLI ;..." yields "SQLNCLI ", which Trim then
                // cleans.
                Match provider = Regex.Match(value, @"^\s*Provider\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
                if (provider.Success)
                {
                    foreach (OleDbProvider item in cbProvider.Items)
                    {
                        // The comparison ignores case. A provider that is not in the list leaves
                        // the current selection and its editor unchanged.
                        if (String.Compare(item.InvariantName, provider.Groups[1].Value.Trim(), true) == 0)
                        {
                            // Changing the selection swaps _editor, which must happen before the
                            // string is handed on below.
                            cbProvider.SelectedItem = item;
                        }
                    }
                }
                _editor.ConnectionString = value;
            }
        }

        public void RefreshData()
        {
            _editor.RefreshData();
        }

        public object GetAdvancedPropertiesObject()
        {
            return _editor.GetAdvancedPropertiesObject();
        }

        // Hosts the editor of the chosen OLE DB provider and tells it the provider's id
        private void ShowEditor()
        {
            _editor = frmDialog.ShowEditor(pnlEditor, this.ProviderID);

            IOleDbEditor oleDbEditor = _editor as IOleDbEditor;
            if (oleDbEditor != null)
            {
                // This lets an editor, such as the Access one, write the Provider key into its own
                // builder.
                oleDbEditor.SetOleProviderID(this.ProviderID);
            }
        }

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

        private Label label1;
        private ComboBox cbProvider;
        private Panel pnlEditor;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbProvider = new System.Windows.Forms.ComboBox();
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "OLE DB 提供程序:";
            // 
            // cbProvider
            // 
            this.cbProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProvider.Location = new System.Drawing.Point(10, 26);
            this.cbProvider.Name = "cbProvider";
            this.cbProvider.Size = new System.Drawing.Size(290, 21);
            this.cbProvider.TabIndex = 1;
            // 
            // pnlEditor
            // 
            this.pnlEditor.Location = new System.Drawing.Point(0, 54);
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.AutoSize = true;
            this.pnlEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlEditor.TabIndex = 2;
            // 
            // OleDbEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbProvider);
            this.Controls.Add(this.pnlEditor);
            this.Name = "OleDbEditor";
            this.Size = new System.Drawing.Size(306, 360);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
