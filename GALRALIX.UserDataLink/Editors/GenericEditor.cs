/*
 * Fallback editor that shows the whole connection string in one multiline box and keeps it in a
 * generic DbConnectionStringBuilder. When the box is validated, its text goes through the
 * ConnectionString setter. The setter parses the text and writes the builder's own rendering back
 * into the box, so the box shows what the builder accepted.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;

namespace GALRALIX.UserDataLink.Editors
{
    /// <summary>
    /// UserControl editor for any provider without an editor of its own: the whole connection string
    /// </summary>
    [ToolboxItem(false)]
    internal class GenericEditor : UserControl, IUDLEditor
    {
        private DbConnectionStringBuilder _builder = new DbConnectionStringBuilder();

        public GenericEditor()
        {
            InitializeComponent();

            txConnectionString.Validated += delegate(object sender, EventArgs e) { this.ConnectionString = txConnectionString.Text; };
        }

        public string ConnectionString
        {
            get { return _builder.ConnectionString; }
            set
            {
                try
                {
                    // Text that the builder cannot parse is dropped and the previous string is
                    // kept. RefreshData then puts that string back in the box.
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
            txConnectionString.Text = _builder.ConnectionString;
        }

        public object GetAdvancedPropertiesObject()
        {
            // The builder itself is the object of advanced properties, so edits made there change
            // the same keys that the box shows.
            return _builder;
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
        private TextBox txConnectionString;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txConnectionString = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "连接字符串:";
            // 
            // txConnectionString
            // 
            this.txConnectionString.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txConnectionString.Location = new System.Drawing.Point(10, 26);
            this.txConnectionString.Multiline = true;
            this.txConnectionString.Name = "txConnectionString";
            this.txConnectionString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txConnectionString.Size = new System.Drawing.Size(290, 150);
            this.txConnectionString.TabIndex = 1;
            // 
            // GenericEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txConnectionString);
            this.Name = "GenericEditor";
            this.Size = new System.Drawing.Size(306, 180);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
