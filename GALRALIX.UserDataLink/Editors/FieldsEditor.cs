/*
 * Maps text boxes to the settings of a connection-string builder that is held as a plain object.
 * Derived editors call Bind in their constructors to pair a field with a key. Bind shows the
 * field's row, loads the current value, and writes the text back when the field is validated. When
 * the builder is a DbConnectionStringBuilder, values go through its key lookup; otherwise they go
 * through the builder's property descriptors by name. Setting ConnectionString reaches the
 * builder's ConnectionString property by reflection and then reloads every bound field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;

namespace GALRALIX.UserDataLink.Editors
{
    /// <summary>
    /// UserControl editor whose fields each show one value of a connection string builder:
    /// the value of a key of a DbConnectionStringBuilder, or of a property of a UDLStringBuilder.
    /// Only the rows of the fields that the derived editor binds are shown.
    /// </summary>
    [ToolboxItem(false)]
    internal class FieldsEditor : UserControl, IUDLEditor
    {
        /// <summary>
        /// This is either a DbConnectionStringBuilder or an object with a public ConnectionString
        /// property, and GetValue and SetValue branch on which one it is.
        /// </summary>
        private object _builder;
        private string _FileFilter = "";
        /// <summary>
        /// Dictionary.Add throws on a duplicate, so each field can be bound only once. FindFile
        /// looks up txFile here, and its button sits in pnlFile, which is visible only once txFile
        /// is bound.
        /// </summary>
        private Dictionary<TextBox, string> _Fields = new Dictionary<TextBox, string>();

        protected FieldsEditor(object builder)
        {
            InitializeComponent();

            this._builder = builder;
            this.cmdFindFile.Click += delegate(object sender, EventArgs e) { this.FindFile(); };
        }

        /// <summary>
        /// Gets or sets the filter of the dialog that finds the database file.
        /// </summary>
        protected string FileFilter
        {
            get { return _FileFilter; }
            set { _FileFilter = value; }
        }

        /// <summary>
        /// Shows the row of the field with the value of the key (or property); the field writes its text into it when validated.
        /// </summary>
        protected void Bind(TextBox field, string key)
        {
            this._Fields.Add(field, key);
            // Every row panel starts hidden in InitializeComponent, so a row appears only when its
            // field is bound.
            field.Parent.Visible = true;
            field.Text = this.GetValue(key);
            field.Validated += delegate(object sender, EventArgs e) { this.SetValue(key, field.Text); };
        }

        public string ConnectionString
        {
            get
            {
                // Reflection lets one property serve both kinds of builder; it needs a public
                // instance ConnectionString property on the builder.
                return (string)_builder.GetType().GetProperty("ConnectionString").GetValue(_builder, null);
            }
            set
            {
                // A string the builder rejects is ignored and the builder keeps what it had. The
                // fields are reloaded either way.
                try
                {
                    _builder.GetType().GetProperty("ConnectionString").SetValue(_builder, value, null);
                }
                catch (Exception)
                {
                }

                this.RefreshData();
            }
        }

        /// <summary>
        /// Reloads every bound field from the builder, for example after a new connection string or
        /// after a rejected edit.
        /// </summary>
        public void RefreshData()
        {
            foreach (KeyValuePair<TextBox, string> field in this._Fields)
            {
                field.Key.Text = this.GetValue(field.Value);
            }
        }

        public object GetAdvancedPropertiesObject()
        {
            return _builder;
        }

        #region Helper Methods
        private string GetValue(string key)
        {
            DbConnectionStringBuilder builder = _builder as DbConnectionStringBuilder;
            object value = null;

            if (builder == null)
            {
                value = TypeDescriptor.GetProperties(_builder)[key].GetValue(_builder);
            }
            else
            {
                // A missing key leaves value null, and Convert.ToString turns null into an empty
                // string, so the field shows blank.
                builder.TryGetValue(key, out value);
            }
            return Convert.ToString(value);
        }

        private void SetValue(string key, string text)
        {
            DbConnectionStringBuilder builder = _builder as DbConnectionStringBuilder;

            try
            {
                if (builder == null)
                {
                    PropertyDescriptor property = TypeDescriptor.GetProperties(_builder)[key];
                    // The property's TypeConverter turns the text into the property's type. For
                    // example, the text "3306" becomes the int 3306 for an int Port property.
                    property.SetValue(_builder, property.Converter.ConvertFromInvariantString(text));
                }
                else if (text.Length == 0)
                {
                    // An empty field removes the key, so the key drops out of the connection
                    // string rather than appearing with an empty value.
                    builder.Remove(key);
                }
                else
                {
                    builder[key] = text;
                }
            }
            catch (Exception)
            {
                // a text that the property's type does not take: show the value kept
                this.RefreshData();
            }
        }

        // Event handler to find the database file (or to name a new one)
        private void FindFile()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = this.FileFilter;
                // This is turned off so that a file that does not exist yet can be named as a new
                // database.
                dlg.CheckFileExists = false;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txFile.Text = dlg.FileName;
                    // The value is written at once because setting Text from code does not raise
                    // Validated.
                    this.SetValue(this._Fields[txFile], dlg.FileName);
                }
            }
        }
        #endregion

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

        private Panel pnlServer;
        private Panel pnlPort;
        private Panel pnlFile;
        private Panel pnlDatabase;
        private Panel pnlUserID;
        private Panel pnlPassword;
        protected Label lbServer;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        protected TextBox txServer;
        protected TextBox txPort;
        protected TextBox txFile;
        protected TextBox txDatabase;
        protected TextBox txUserID;
        protected TextBox txPassword;
        private Button cmdFindFile;

        private void InitializeComponent()
        {
            this.pnlServer = new System.Windows.Forms.Panel();
            this.lbServer = new System.Windows.Forms.Label();
            this.txServer = new System.Windows.Forms.TextBox();
            this.pnlPort = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txPort = new System.Windows.Forms.TextBox();
            this.pnlFile = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txFile = new System.Windows.Forms.TextBox();
            this.cmdFindFile = new System.Windows.Forms.Button();
            this.pnlDatabase = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.txDatabase = new System.Windows.Forms.TextBox();
            this.pnlUserID = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.txUserID = new System.Windows.Forms.TextBox();
            this.pnlPassword = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.txPassword = new System.Windows.Forms.TextBox();
            this.pnlServer.SuspendLayout();
            this.pnlPort.SuspendLayout();
            this.pnlFile.SuspendLayout();
            this.pnlDatabase.SuspendLayout();
            this.pnlUserID.SuspendLayout();
            this.pnlPassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlServer
            // 
            this.pnlServer.Controls.Add(this.lbServer);
            this.pnlServer.Controls.Add(this.txServer);
            this.pnlServer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlServer.Name = "pnlServer";
            this.pnlServer.Size = new System.Drawing.Size(306, 27);
            this.pnlServer.TabIndex = 0;
            this.pnlServer.Visible = false;
            // 
            // lbServer
            // 
            this.lbServer.AutoSize = true;
            this.lbServer.Location = new System.Drawing.Point(7, 7);
            this.lbServer.Name = "lbServer";
            this.lbServer.Text = "服务器名称:";
            // 
            // txServer
            // 
            this.txServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txServer.Location = new System.Drawing.Point(100, 4);
            this.txServer.Name = "txServer";
            this.txServer.Size = new System.Drawing.Size(200, 20);
            this.txServer.TabIndex = 0;
            // 
            // pnlPort
            // 
            this.pnlPort.Controls.Add(this.label2);
            this.pnlPort.Controls.Add(this.txPort);
            this.pnlPort.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPort.Name = "pnlPort";
            this.pnlPort.Size = new System.Drawing.Size(306, 27);
            this.pnlPort.TabIndex = 1;
            this.pnlPort.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 7);
            this.label2.Name = "label2";
            this.label2.Text = "端口:";
            // 
            // txPort
            // 
            this.txPort.Location = new System.Drawing.Point(100, 4);
            this.txPort.Name = "txPort";
            this.txPort.Size = new System.Drawing.Size(60, 20);
            this.txPort.TabIndex = 0;
            // 
            // pnlFile
            // 
            this.pnlFile.Controls.Add(this.label3);
            this.pnlFile.Controls.Add(this.txFile);
            this.pnlFile.Controls.Add(this.cmdFindFile);
            this.pnlFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.Size = new System.Drawing.Size(306, 27);
            this.pnlFile.TabIndex = 2;
            this.pnlFile.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 7);
            this.label3.Name = "label3";
            this.label3.Text = "数据库文件:";
            // 
            // txFile
            // 
            this.txFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txFile.Location = new System.Drawing.Point(100, 4);
            this.txFile.Name = "txFile";
            this.txFile.Size = new System.Drawing.Size(169, 20);
            this.txFile.TabIndex = 0;
            // 
            // cmdFindFile
            // 
            this.cmdFindFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFindFile.Location = new System.Drawing.Point(275, 2);
            this.cmdFindFile.Name = "cmdFindFile";
            this.cmdFindFile.Size = new System.Drawing.Size(25, 23);
            this.cmdFindFile.TabIndex = 1;
            this.cmdFindFile.Text = "...";
            this.cmdFindFile.UseVisualStyleBackColor = true;
            // 
            // pnlDatabase
            // 
            this.pnlDatabase.Controls.Add(this.label4);
            this.pnlDatabase.Controls.Add(this.txDatabase);
            this.pnlDatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDatabase.Name = "pnlDatabase";
            this.pnlDatabase.Size = new System.Drawing.Size(306, 27);
            this.pnlDatabase.TabIndex = 3;
            this.pnlDatabase.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 7);
            this.label4.Name = "label4";
            this.label4.Text = "数据库:";
            // 
            // txDatabase
            // 
            this.txDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txDatabase.Location = new System.Drawing.Point(100, 4);
            this.txDatabase.Name = "txDatabase";
            this.txDatabase.Size = new System.Drawing.Size(200, 20);
            this.txDatabase.TabIndex = 0;
            // 
            // pnlUserID
            // 
            this.pnlUserID.Controls.Add(this.label5);
            this.pnlUserID.Controls.Add(this.txUserID);
            this.pnlUserID.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUserID.Name = "pnlUserID";
            this.pnlUserID.Size = new System.Drawing.Size(306, 27);
            this.pnlUserID.TabIndex = 4;
            this.pnlUserID.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 7);
            this.label5.Name = "label5";
            this.label5.Text = "用户:";
            // 
            // txUserID
            // 
            this.txUserID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txUserID.Location = new System.Drawing.Point(100, 4);
            this.txUserID.Name = "txUserID";
            this.txUserID.Size = new System.Drawing.Size(200, 20);
            this.txUserID.TabIndex = 0;
            // 
            // pnlPassword
            // 
            this.pnlPassword.Controls.Add(this.label6);
            this.pnlPassword.Controls.Add(this.txPassword);
            this.pnlPassword.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPassword.Name = "pnlPassword";
            this.pnlPassword.Size = new System.Drawing.Size(306, 27);
            this.pnlPassword.TabIndex = 5;
            this.pnlPassword.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 7);
            this.label6.Name = "label6";
            this.label6.Text = "密码:";
            // 
            // txPassword
            // 
            this.txPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txPassword.Location = new System.Drawing.Point(100, 4);
            this.txPassword.Name = "txPassword";
            this.txPassword.PasswordChar = '*';
            this.txPassword.Size = new System.Drawing.Size(200, 20);
            this.txPassword.TabIndex = 0;
            // 
            // FieldsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.pnlPassword);
            this.Controls.Add(this.pnlUserID);
            this.Controls.Add(this.pnlDatabase);
            this.Controls.Add(this.pnlFile);
            this.Controls.Add(this.pnlPort);
            this.Controls.Add(this.pnlServer);
            this.Name = "FieldsEditor";
            this.Size = new System.Drawing.Size(306, 165);
            this.pnlServer.ResumeLayout(false);
            this.pnlServer.PerformLayout();
            this.pnlPort.ResumeLayout(false);
            this.pnlPort.PerformLayout();
            this.pnlFile.ResumeLayout(false);
            this.pnlFile.PerformLayout();
            this.pnlDatabase.ResumeLayout(false);
            this.pnlDatabase.PerformLayout();
            this.pnlUserID.ResumeLayout(false);
            this.pnlUserID.PerformLayout();
            this.pnlPassword.ResumeLayout(false);
            this.pnlPassword.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
