/*
 * Lets the user pick a data provider and edit its connection string: each selection in the
 * provider list swaps that provider's editor control into pnlEditor and keeps it in _editor. The
 * constructor preselects the caller's provider and loads its string into that editor. Test and OK
 * ask the selected provider to open the editor's string, and OK writes the provider name and
 * string back to the caller only when that test passes or validation is off. Advanced edits the
 * editor's advanced-properties object in a property grid, then makes the editor reread it.
 */
namespace GALRALIX.UserDataLink
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The form of the ConnectionStringDialog: the list of the available providers
    /// and the editor of the chosen one.
    /// </summary>
    internal class frmDialog : Form
    {
        private ConnectionStringDialog _dialog;
        /// <summary>
        /// The editor currently hosted in pnlEditor, replaced on every selection change; it stays
        /// null until a provider has been selected.
        /// </summary>
        private IUDLEditor _editor;

        public frmDialog(ConnectionStringDialog dialog)
        {
            InitializeComponent();

            this._dialog = dialog;

            cbProviders.Items.AddRange(ConnectionStringDialog.Providers.AvailableProviders);
            // Registered before any selection is made, so that selecting the starting provider
            // below already creates the editor.
            cbProviders.SelectedIndexChanged += delegate(object sender, EventArgs e) { this._editor = ShowEditor(pnlEditor, this.Provider.InvariantName); };
            cmdAdvanced.Click += delegate(object sender, EventArgs e) { this.ShowAdvancedProperties(); };
            cmdTest.Click += delegate(object sender, EventArgs e)
            {
                string msg;
                this.Provider.TestConnection(this._editor.ConnectionString, out msg);
                MessageBox.Show(this, msg, this.Text);
            };
            cmdOK.Click += delegate(object sender, EventArgs e) { this.Accept(); };

            // open on the dialog's provider and connection string
            foreach (DbProvider provider in cbProviders.Items)
            {
                if (provider.InvariantName == dialog.Provider)
                {
                    // Setting SelectedItem raises SelectedIndexChanged synchronously, which
                    // assigns _editor; the next line relies on that to load the string into the
                    // new editor.
                    cbProviders.SelectedItem = provider;
                    this._editor.ConnectionString = dialog.ConnectionString;
                }
            }
            // When no listed provider matches the dialog's name, the first one is chosen, and the
            // dialog's string is not loaded into its editor.
            if (cbProviders.SelectedIndex < 0 && cbProviders.Items.Count > 0)
            {
                cbProviders.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Hosts the editor of the provider (the generic editor where none is registered) in the container.
        /// </summary>
        internal static IUDLEditor ShowEditor(Control container, string providerID)
        {
            IUDLEditor editor = ConnectionStringDialog.Editors[providerID];
            // A null lookup, such as for a provider with no registered editor, falls back to the
            // editor stored under "generic"; clearing the container first keeps exactly one editor
            // in it, at Controls[0].
            if (editor == null)
            {
                editor = ConnectionStringDialog.Editors["generic"];
            }
            container.Controls.Clear();
            container.Controls.Add((Control)editor);
            return editor;
        }

        private DbProvider Provider
        {
            get { return (DbProvider)cbProviders.SelectedItem; }
        }

        private void Accept()
        {
            string msg;
            // With validation on, a failed test shows the provider's message and returns before
            // DialogResult is set, so the form stays open and the caller's dialog keeps its old
            // values.
            if (this._dialog.ValidateConnections && !this.Provider.TestConnection(this._editor.ConnectionString, out msg))
            {
                MessageBox.Show(this, msg, this.Text);
                return;
            }
            this._dialog.Provider = this.Provider.InvariantName;
            this._dialog.ConnectionString = this._editor.ConnectionString;
            // Setting DialogResult closes the form when it is shown modally; Cancel needs no
            // handler because cmdCancel carries DialogResult.Cancel.
            this.DialogResult = DialogResult.OK;
        }

        private void ShowAdvancedProperties()
        {
            ObjectWrapper wrapper = new ObjectWrapper(this._editor.GetAdvancedPropertiesObject());
            wrapper.HiddenProperties.Add("ConnectionString");

            using (Form form = new Form())
            {
                PropertyGrid grid = new PropertyGrid();
                grid.Dock = DockStyle.Fill;
                grid.SelectedObject = wrapper;
                form.Controls.Add(grid);
                form.Text = "高级属性";
                form.Size = new System.Drawing.Size(400, 500);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowInTaskbar = false;
                form.ShowDialog(this);
            }
            // The grid changes the object behind the editor's fields, so the editor rereads it
            // after the grid closes to update its controls and its string.
            this._editor.RefreshData();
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
        private System.ComponentModel.IContainer components = null;

        private Label label1;
        private ComboBox cbProviders;
        private Panel pnlEditor;
        private Button cmdAdvanced;
        private Button cmdTest;
        private Button cmdOK;
        private Button cmdCancel;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbProviders = new System.Windows.Forms.ComboBox();
            this.pnlEditor = new System.Windows.Forms.Panel();
            this.cmdAdvanced = new System.Windows.Forms.Button();
            this.cmdTest = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "数据提供程序:";
            // 
            // cbProviders
            // 
            this.cbProviders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbProviders.Location = new System.Drawing.Point(100, 12);
            this.cbProviders.Name = "cbProviders";
            this.cbProviders.Size = new System.Drawing.Size(232, 21);
            this.cbProviders.TabIndex = 1;
            // 
            // pnlEditor
            // 
            this.pnlEditor.AutoScroll = true;
            this.pnlEditor.Location = new System.Drawing.Point(12, 42);
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.Size = new System.Drawing.Size(320, 370);
            this.pnlEditor.TabIndex = 2;
            // 
            // cmdAdvanced
            // 
            this.cmdAdvanced.Location = new System.Drawing.Point(12, 420);
            this.cmdAdvanced.Name = "cmdAdvanced";
            this.cmdAdvanced.Size = new System.Drawing.Size(75, 23);
            this.cmdAdvanced.TabIndex = 3;
            this.cmdAdvanced.Text = "高级...";
            this.cmdAdvanced.UseVisualStyleBackColor = true;
            // 
            // cmdTest
            // 
            this.cmdTest.Location = new System.Drawing.Point(93, 420);
            this.cmdTest.Name = "cmdTest";
            this.cmdTest.Size = new System.Drawing.Size(75, 23);
            this.cmdTest.TabIndex = 4;
            this.cmdTest.Text = "测试连接";
            this.cmdTest.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(176, 420);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "确定";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(257, 420);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 6;
            this.cmdCancel.Text = "取消";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // frmDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(344, 455);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbProviders);
            this.Controls.Add(this.pnlEditor);
            this.Controls.Add(this.cmdAdvanced);
            this.Controls.Add(this.cmdTest);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据链接属性";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
