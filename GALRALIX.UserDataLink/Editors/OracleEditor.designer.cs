namespace GALRALIX.UserDataLink.Editors
{
    partial class OracleEditor
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txDataSource = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ckUseNamePassword = new System.Windows.Forms.RadioButton();
			this.ckUseIntegratedSecurity = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txUserID = new System.Windows.Forms.TextBox();
			this.txPassword = new System.Windows.Forms.TextBox();
			this.ckPersistSecurity = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.txDataSource);
			this.groupBox3.Location = new System.Drawing.Point(3, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(300, 65);
			this.groupBox3.TabIndex = 1;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "1. Oracle 数据源";
			// 
			// txDataSource
			// 
			this.txDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txDataSource.Location = new System.Drawing.Point(10, 33);
			this.txDataSource.Name = "txDataSource";
			this.txDataSource.Size = new System.Drawing.Size(267, 20);
			this.txDataSource.TabIndex = 3;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ckUseNamePassword);
			this.groupBox1.Controls.Add(this.ckUseIntegratedSecurity);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.txUserID);
			this.groupBox1.Controls.Add(this.txPassword);
			this.groupBox1.Controls.Add(this.ckPersistSecurity);
			this.groupBox1.Location = new System.Drawing.Point(3, 73);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(300, 125);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "2. 用户登录信息";
			// 
			// ckUseNamePassword
			// 
			this.ckUseNamePassword.AutoSize = true;
			this.ckUseNamePassword.Checked = true;
			this.ckUseNamePassword.Location = new System.Drawing.Point(155, 23);
			this.ckUseNamePassword.Name = "ckUseNamePassword";
			this.ckUseNamePassword.Size = new System.Drawing.Size(122, 17);
			this.ckUseNamePassword.TabIndex = 6;
			this.ckUseNamePassword.TabStop = true;
			this.ckUseNamePassword.Text = "指定用户与密码验证";
			this.ckUseNamePassword.UseVisualStyleBackColor = true;
			// 
			// ckUseIntegratedSecurity
			// 
			this.ckUseIntegratedSecurity.AutoSize = true;
			this.ckUseIntegratedSecurity.Location = new System.Drawing.Point(10, 23);
			this.ckUseIntegratedSecurity.Name = "ckUseIntegratedSecurity";
			this.ckUseIntegratedSecurity.Size = new System.Drawing.Size(112, 17);
			this.ckUseIntegratedSecurity.TabIndex = 5;
			this.ckUseIntegratedSecurity.Text = "Windows身份验证";
			this.ckUseIntegratedSecurity.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(22, 79);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "密码:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(22, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(46, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "用户:";
			// 
			// txUserID
			// 
			this.txUserID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txUserID.Location = new System.Drawing.Point(92, 51);
			this.txUserID.Name = "txUserID";
			this.txUserID.Size = new System.Drawing.Size(185, 20);
			this.txUserID.TabIndex = 1;
			// 
			// txPassword
			// 
			this.txPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txPassword.Location = new System.Drawing.Point(92, 76);
			this.txPassword.Name = "txPassword";
			this.txPassword.PasswordChar = '*';
			this.txPassword.Size = new System.Drawing.Size(185, 20);
			this.txPassword.TabIndex = 3;
			// 
			// ckPersistSecurity
			// 
			this.ckPersistSecurity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.ckPersistSecurity.AutoSize = true;
			this.ckPersistSecurity.Location = new System.Drawing.Point(92, 101);
			this.ckPersistSecurity.Name = "ckPersistSecurity";
			this.ckPersistSecurity.Size = new System.Drawing.Size(116, 17);
			this.ckPersistSecurity.TabIndex = 4;
			this.ckPersistSecurity.Text = "允许保存密码";
			this.ckPersistSecurity.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "服务器名称:";
			// 
			// OracleEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.Name = "OracleEditor";
			this.Size = new System.Drawing.Size(306, 201);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

			private System.Windows.Forms.TextBox txPassword;
			private System.Windows.Forms.TextBox txUserID;
			private System.Windows.Forms.Label label3;
			private System.Windows.Forms.Label label4;
			private System.Windows.Forms.GroupBox groupBox1;
			private System.Windows.Forms.GroupBox groupBox3;
			private System.Windows.Forms.TextBox txDataSource;
		private System.Windows.Forms.CheckBox ckPersistSecurity;
		private System.Windows.Forms.RadioButton ckUseNamePassword;
		private System.Windows.Forms.RadioButton ckUseIntegratedSecurity;
		private System.Windows.Forms.Label label1;
	}
}
