namespace TumblrPlugin.Settings
{
    using System;

    using System.Xml;

    using global::TumblrPlugin.Resources;
    public class SettingsForm : System.Windows.Forms.Form
    {
        private readonly XmlDocument _persistXml;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel publishPanel;
        private System.Windows.Forms.Panel publishInfoPanel;
        private System.Windows.Forms.Label publishLabel;
        private System.Windows.Forms.CheckBox chkRememberCredentials;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblEmail;        
        private System.Windows.Forms.Button publishNextButton;
        private System.Windows.Forms.Button publishCancelButton;
        private System.Windows.Forms.Panel publishHeaderPanel;
        private System.Windows.Forms.Panel chooseAccountHeaderPanel;
        private System.Windows.Forms.Label chooseAccountHeaderLabel;

        public SettingsForm(XmlDocument persistXml)
        {
            this.InitializeComponent();

            using (System.Drawing.Bitmap tumblrIcon = Resources.Resource_common.tumblrIcon)
            {
                Icon = System.Drawing.Icon.FromHandle(tumblrIcon.GetHicon());
            }
            
            _persistXml = persistXml;
            if (_persistXml != null && _persistXml.DocumentElement != null)
            {
                AccountSettings settings = AccountSettings.Deserialize(persistXml);

                this.txtPassword.Text = settings.Password;
                this.txtEmail.Text = settings.Email;
                this.chkRememberCredentials.Checked = settings.RememberCredentials;
            }
        }

        private void publishCancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// The login typed in the dialog when Publish was pressed, whether or not it is remembered.
        /// </summary>
        public AccountSettings Account { get; private set; }

        private void publishNextButton_Click(object sender, EventArgs e)
        {
            Account = new AccountSettings(this.txtEmail.Text, this.txtPassword.Text, chkRememberCredentials.Checked);
            AccountSettings accountSettings = new AccountSettings();
            if(chkRememberCredentials.Checked)
            {
               accountSettings= Account;
            }

            _persistXml.LoadXml(AccountSettings.Serialize(accountSettings));

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.publishPanel = new System.Windows.Forms.Panel();
            this.publishInfoPanel = new System.Windows.Forms.Panel();
            this.publishNextButton = new System.Windows.Forms.Button();
            this.publishCancelButton = new System.Windows.Forms.Button();
            this.publishHeaderPanel = new System.Windows.Forms.Panel();
            this.chooseAccountHeaderPanel = new System.Windows.Forms.Panel();
            this.chooseAccountHeaderLabel = new System.Windows.Forms.Label();
            this.lblEmail = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chkRememberCredentials = new System.Windows.Forms.CheckBox();
            this.publishLabel = new System.Windows.Forms.Label();
            this.publishPanel.SuspendLayout();
            this.publishInfoPanel.SuspendLayout();
            this.publishHeaderPanel.SuspendLayout();
            this.chooseAccountHeaderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // publishPanel
            // 
            this.publishPanel.Controls.Add(this.publishInfoPanel);
            this.publishPanel.Controls.Add(this.publishNextButton);
            this.publishPanel.Controls.Add(this.publishCancelButton);
            this.publishPanel.Controls.Add(this.publishHeaderPanel);
            this.publishPanel.Location = new System.Drawing.Point(0, 0);
            this.publishPanel.Name = "publishPanel";
            this.publishPanel.Size = new System.Drawing.Size(445, 441);
            this.publishPanel.TabIndex = 7;
            // 
            // publishInfoPanel
            // 
            this.publishInfoPanel.BackColor = System.Drawing.Color.White;
            this.publishInfoPanel.Controls.Add(this.publishLabel);
            this.publishInfoPanel.Controls.Add(this.chkRememberCredentials);
            this.publishInfoPanel.Controls.Add(this.txtPassword);
            this.publishInfoPanel.Controls.Add(this.txtEmail);
            this.publishInfoPanel.Controls.Add(this.lblPassword);
            this.publishInfoPanel.Controls.Add(this.lblEmail);

            this.publishInfoPanel.Location = new System.Drawing.Point(0, 52);
            this.publishInfoPanel.Name = "publishInfoPanel";
            this.publishInfoPanel.Size = new System.Drawing.Size(445, 344);
            this.publishInfoPanel.TabIndex = 3;
            // 
            // publishNextButton
            // 
            this.publishNextButton.Location = new System.Drawing.Point(249, 406);
            this.publishNextButton.Name = "publishNextButton";
            this.publishNextButton.Size = new System.Drawing.Size(90, 25);
            this.publishNextButton.TabIndex = 2;
            this.publishNextButton.Text = "Publish";
            this.publishNextButton.UseVisualStyleBackColor = true;
            this.publishNextButton.Click += new System.EventHandler(this.publishNextButton_Click);
            // 
            // publishCancelButton
            // 
            this.publishCancelButton.Location = new System.Drawing.Point(345, 406);
            this.publishCancelButton.Name = "publishCancelButton";
            this.publishCancelButton.Size = new System.Drawing.Size(90, 25);
            this.publishCancelButton.TabIndex = 3;
            this.publishCancelButton.Text = "Cancel";
            this.publishCancelButton.UseVisualStyleBackColor = true;
            this.publishCancelButton.Click += new System.EventHandler(this.publishCancelButton_Click);
            // 
            // publishHeaderPanel
            // 
            this.publishHeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(89)))), ((int)(((byte)(152)))));
            this.publishHeaderPanel.Controls.Add(this.chooseAccountHeaderPanel);
            this.publishHeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.publishHeaderPanel.Name = "publishHeaderPanel";
            this.publishHeaderPanel.Size = new System.Drawing.Size(445, 52);
            this.publishHeaderPanel.TabIndex = 0;
            // 
            // chooseAccountHeaderPanel
            // 
            this.chooseAccountHeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(89)))), ((int)(((byte)(152)))));
            this.chooseAccountHeaderPanel.Controls.Add(this.chooseAccountHeaderLabel);
            this.chooseAccountHeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.chooseAccountHeaderPanel.Name = "chooseAccountHeaderPanel";
            this.chooseAccountHeaderPanel.Size = new System.Drawing.Size(445, 52);
            this.chooseAccountHeaderPanel.TabIndex = 0;
            // 
            // chooseAccountHeaderLabel
            // 
            this.chooseAccountHeaderLabel.AutoSize = true;
            this.chooseAccountHeaderLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chooseAccountHeaderLabel.ForeColor = System.Drawing.Color.White;
            this.chooseAccountHeaderLabel.Location = new System.Drawing.Point(10, 15);
            this.chooseAccountHeaderLabel.Name = "chooseAccountHeaderLabel";
            this.chooseAccountHeaderLabel.Size = new System.Drawing.Size(186, 19);
            this.chooseAccountHeaderLabel.TabIndex = 0;
            this.chooseAccountHeaderLabel.Text = "Login to Tumblr Account";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(14, 50);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(32, 13);
            this.lblEmail.TabIndex = 0;
            this.lblEmail.Text = "Email";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(14, 84);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 1;
            this.lblPassword.Text = "Password";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(82, 46);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(257, 20);
            this.txtEmail.TabIndex = 3;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(82, 80);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(257, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // chkRememberCredentials
            // 
            this.chkRememberCredentials.AutoSize = true;
            this.chkRememberCredentials.Location = new System.Drawing.Point(17, 118);
            this.chkRememberCredentials.Name = "chkRememberCredentials";
            this.chkRememberCredentials.Size = new System.Drawing.Size(157, 17);
            this.chkRememberCredentials.TabIndex = 5;
            this.chkRememberCredentials.Text = "Remember Email & Password";
            this.chkRememberCredentials.UseVisualStyleBackColor = true;
            // 
            // publishLabel
            // 
            this.publishLabel.Location = new System.Drawing.Point(10, 11);
            this.publishLabel.Name = "publishLabel";
            this.publishLabel.Size = new System.Drawing.Size(425, 29);
            this.publishLabel.TabIndex = 6;
            this.publishLabel.Text = "Please provide Tumblr Login credentials";
           
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 441);
            this.Controls.Add(this.publishPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.Text = "Tumblr Upload";
            this.publishPanel.ResumeLayout(false);
            this.publishInfoPanel.ResumeLayout(false);
            this.publishInfoPanel.PerformLayout();
            this.publishHeaderPanel.ResumeLayout(false);
            this.chooseAccountHeaderPanel.ResumeLayout(false);
            this.chooseAccountHeaderPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


    }
}
