namespace OMServerGUI.Config
{
    partial class ConfigurationSMSGateway
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationSMSGateway));
            this.lblCustomProviderURI = new System.Windows.Forms.Label();
            this.txtCustomProviderURI = new System.Windows.Forms.TextBox();
            this.tabPageCustomProvider = new System.Windows.Forms.TabPage();
            this.txtSmsKaufenType = new System.Windows.Forms.TextBox();
            this.txtSmsKaufenSender = new System.Windows.Forms.TextBox();
            this.txtSmsKaufenPassword = new System.Windows.Forms.TextBox();
            this.txtSmsKaufenID = new System.Windows.Forms.TextBox();
            this.txtSmsKaufenURI = new System.Windows.Forms.TextBox();
            this.lblSmsKaufenType = new System.Windows.Forms.Label();
            this.lblSmsKaufenSender = new System.Windows.Forms.Label();
            this.lblSmsKaufenPassword = new System.Windows.Forms.Label();
            this.lblSmsKaufenID = new System.Windows.Forms.Label();
            this.lblSmsKaufenURI = new System.Windows.Forms.Label();
            this.tabPageSmsKaufen = new System.Windows.Forms.TabPage();
            this.lblSmsTradeSender = new System.Windows.Forms.Label();
            this.lblSmsTradeRoute = new System.Windows.Forms.Label();
            this.lblSmsTradeKey = new System.Windows.Forms.Label();
            this.lblSmsTradeURI = new System.Windows.Forms.Label();
            this.txtSmsTradeSender = new System.Windows.Forms.TextBox();
            this.txtSmsTradeRoute = new System.Windows.Forms.TextBox();
            this.txtSmsTradeKey = new System.Windows.Forms.TextBox();
            this.txtSmsTradeURI = new System.Windows.Forms.TextBox();
            this.tabPageSmsTrade = new System.Windows.Forms.TabPage();
            this.tabControlProviderConfiguration = new System.Windows.Forms.TabControl();
            this.groupBoxProviderConfiguration = new System.Windows.Forms.GroupBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxActiveConfiguration = new System.Windows.Forms.GroupBox();
            this.cbActiveConfiguration = new System.Windows.Forms.ComboBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chkActive = new System.Windows.Forms.CheckBox();
            this.groupBoxSMSSettings = new System.Windows.Forms.GroupBox();
            this.tabPageCustomProvider.SuspendLayout();
            this.tabPageSmsKaufen.SuspendLayout();
            this.tabPageSmsTrade.SuspendLayout();
            this.tabControlProviderConfiguration.SuspendLayout();
            this.groupBoxProviderConfiguration.SuspendLayout();
            this.groupBoxActiveConfiguration.SuspendLayout();
            this.groupBoxSMSSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCustomProviderURI
            // 
            this.lblCustomProviderURI.AutoSize = true;
            this.lblCustomProviderURI.Location = new System.Drawing.Point(7, 7);
            this.lblCustomProviderURI.Name = "lblCustomProviderURI";
            this.lblCustomProviderURI.Size = new System.Drawing.Size(29, 13);
            this.lblCustomProviderURI.TabIndex = 0;
            this.lblCustomProviderURI.Text = "URI:";
            // 
            // txtCustomProviderURI
            // 
            this.txtCustomProviderURI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustomProviderURI.Location = new System.Drawing.Point(68, 6);
            this.txtCustomProviderURI.Multiline = true;
            this.txtCustomProviderURI.Name = "txtCustomProviderURI";
            this.txtCustomProviderURI.Size = new System.Drawing.Size(401, 115);
            this.txtCustomProviderURI.TabIndex = 1;
            this.txtCustomProviderURI.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCustomProviderURI_KeyDown);
            // 
            // tabPageCustomProvider
            // 
            this.tabPageCustomProvider.Controls.Add(this.lblCustomProviderURI);
            this.tabPageCustomProvider.Controls.Add(this.txtCustomProviderURI);
            this.tabPageCustomProvider.Location = new System.Drawing.Point(4, 22);
            this.tabPageCustomProvider.Name = "tabPageCustomProvider";
            this.tabPageCustomProvider.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCustomProvider.Size = new System.Drawing.Size(463, 136);
            this.tabPageCustomProvider.TabIndex = 0;
            this.tabPageCustomProvider.Text = "Custom Provider";
            this.tabPageCustomProvider.UseVisualStyleBackColor = true;
            // 
            // txtSmsKaufenType
            // 
            this.txtSmsKaufenType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmsKaufenType.Location = new System.Drawing.Point(68, 110);
            this.txtSmsKaufenType.Name = "txtSmsKaufenType";
            this.txtSmsKaufenType.Size = new System.Drawing.Size(389, 20);
            this.txtSmsKaufenType.TabIndex = 9;
            // 
            // txtSmsKaufenSender
            // 
            this.txtSmsKaufenSender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmsKaufenSender.Location = new System.Drawing.Point(68, 84);
            this.txtSmsKaufenSender.Name = "txtSmsKaufenSender";
            this.txtSmsKaufenSender.Size = new System.Drawing.Size(389, 20);
            this.txtSmsKaufenSender.TabIndex = 7;
            // 
            // txtSmsKaufenPassword
            // 
            this.txtSmsKaufenPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmsKaufenPassword.Location = new System.Drawing.Point(68, 58);
            this.txtSmsKaufenPassword.Name = "txtSmsKaufenPassword";
            this.txtSmsKaufenPassword.Size = new System.Drawing.Size(389, 20);
            this.txtSmsKaufenPassword.TabIndex = 5;
            // 
            // txtSmsKaufenID
            // 
            this.txtSmsKaufenID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmsKaufenID.Location = new System.Drawing.Point(68, 32);
            this.txtSmsKaufenID.Name = "txtSmsKaufenID";
            this.txtSmsKaufenID.Size = new System.Drawing.Size(389, 20);
            this.txtSmsKaufenID.TabIndex = 3;
            // 
            // txtSmsKaufenURI
            // 
            this.txtSmsKaufenURI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmsKaufenURI.Location = new System.Drawing.Point(68, 6);
            this.txtSmsKaufenURI.Name = "txtSmsKaufenURI";
            this.txtSmsKaufenURI.Size = new System.Drawing.Size(389, 20);
            this.txtSmsKaufenURI.TabIndex = 1;
            // 
            // lblSmsKaufenType
            // 
            this.lblSmsKaufenType.AutoSize = true;
            this.lblSmsKaufenType.Location = new System.Drawing.Point(6, 113);
            this.lblSmsKaufenType.Name = "lblSmsKaufenType";
            this.lblSmsKaufenType.Size = new System.Drawing.Size(34, 13);
            this.lblSmsKaufenType.TabIndex = 8;
            this.lblSmsKaufenType.Text = "Type:";
            // 
            // lblSmsKaufenSender
            // 
            this.lblSmsKaufenSender.AutoSize = true;
            this.lblSmsKaufenSender.Location = new System.Drawing.Point(6, 87);
            this.lblSmsKaufenSender.Name = "lblSmsKaufenSender";
            this.lblSmsKaufenSender.Size = new System.Drawing.Size(44, 13);
            this.lblSmsKaufenSender.TabIndex = 6;
            this.lblSmsKaufenSender.Text = "Sender:";
            // 
            // lblSmsKaufenPassword
            // 
            this.lblSmsKaufenPassword.AutoSize = true;
            this.lblSmsKaufenPassword.Location = new System.Drawing.Point(6, 61);
            this.lblSmsKaufenPassword.Name = "lblSmsKaufenPassword";
            this.lblSmsKaufenPassword.Size = new System.Drawing.Size(56, 13);
            this.lblSmsKaufenPassword.TabIndex = 4;
            this.lblSmsKaufenPassword.Text = "Password:";
            // 
            // lblSmsKaufenID
            // 
            this.lblSmsKaufenID.AutoSize = true;
            this.lblSmsKaufenID.Location = new System.Drawing.Point(6, 35);
            this.lblSmsKaufenID.Name = "lblSmsKaufenID";
            this.lblSmsKaufenID.Size = new System.Drawing.Size(21, 13);
            this.lblSmsKaufenID.TabIndex = 2;
            this.lblSmsKaufenID.Text = "ID:";
            // 
            // lblSmsKaufenURI
            // 
            this.lblSmsKaufenURI.AutoSize = true;
            this.lblSmsKaufenURI.Location = new System.Drawing.Point(6, 9);
            this.lblSmsKaufenURI.Name = "lblSmsKaufenURI";
            this.lblSmsKaufenURI.Size = new System.Drawing.Size(29, 13);
            this.lblSmsKaufenURI.TabIndex = 0;
            this.lblSmsKaufenURI.Text = "URI:";
            // 
            // tabPageSmsKaufen
            // 
            this.tabPageSmsKaufen.Controls.Add(this.txtSmsKaufenType);
            this.tabPageSmsKaufen.Controls.Add(this.txtSmsKaufenSender);
            this.tabPageSmsKaufen.Controls.Add(this.txtSmsKaufenPassword);
            this.tabPageSmsKaufen.Controls.Add(this.txtSmsKaufenID);
            this.tabPageSmsKaufen.Controls.Add(this.txtSmsKaufenURI);
            this.tabPageSmsKaufen.Controls.Add(this.lblSmsKaufenType);
            this.tabPageSmsKaufen.Controls.Add(this.lblSmsKaufenSender);
            this.tabPageSmsKaufen.Controls.Add(this.lblSmsKaufenPassword);
            this.tabPageSmsKaufen.Controls.Add(this.lblSmsKaufenID);
            this.tabPageSmsKaufen.Controls.Add(this.lblSmsKaufenURI);
            this.tabPageSmsKaufen.Location = new System.Drawing.Point(4, 22);
            this.tabPageSmsKaufen.Name = "tabPageSmsKaufen";
            this.tabPageSmsKaufen.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSmsKaufen.Size = new System.Drawing.Size(463, 136);
            this.tabPageSmsKaufen.TabIndex = 1;
            this.tabPageSmsKaufen.Text = "sms kaufen";
            this.tabPageSmsKaufen.UseVisualStyleBackColor = true;
            this.tabPageSmsKaufen.Visible = false;
            // 
            // lblSmsTradeSender
            // 
            this.lblSmsTradeSender.AutoSize = true;
            this.lblSmsTradeSender.Location = new System.Drawing.Point(3, 87);
            this.lblSmsTradeSender.Name = "lblSmsTradeSender";
            this.lblSmsTradeSender.Size = new System.Drawing.Size(44, 13);
            this.lblSmsTradeSender.TabIndex = 6;
            this.lblSmsTradeSender.Text = "Sender:";
            // 
            // lblSmsTradeRoute
            // 
            this.lblSmsTradeRoute.AutoSize = true;
            this.lblSmsTradeRoute.Location = new System.Drawing.Point(3, 61);
            this.lblSmsTradeRoute.Name = "lblSmsTradeRoute";
            this.lblSmsTradeRoute.Size = new System.Drawing.Size(39, 13);
            this.lblSmsTradeRoute.TabIndex = 4;
            this.lblSmsTradeRoute.Text = "Route:";
            // 
            // lblSmsTradeKey
            // 
            this.lblSmsTradeKey.AutoSize = true;
            this.lblSmsTradeKey.Location = new System.Drawing.Point(3, 35);
            this.lblSmsTradeKey.Name = "lblSmsTradeKey";
            this.lblSmsTradeKey.Size = new System.Drawing.Size(28, 13);
            this.lblSmsTradeKey.TabIndex = 2;
            this.lblSmsTradeKey.Text = "Key:";
            // 
            // lblSmsTradeURI
            // 
            this.lblSmsTradeURI.AutoSize = true;
            this.lblSmsTradeURI.Location = new System.Drawing.Point(6, 9);
            this.lblSmsTradeURI.Name = "lblSmsTradeURI";
            this.lblSmsTradeURI.Size = new System.Drawing.Size(29, 13);
            this.lblSmsTradeURI.TabIndex = 0;
            this.lblSmsTradeURI.Text = "URI:";
            // 
            // txtSmsTradeSender
            // 
            this.txtSmsTradeSender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmsTradeSender.Location = new System.Drawing.Point(68, 84);
            this.txtSmsTradeSender.MaxLength = 16;
            this.txtSmsTradeSender.Name = "txtSmsTradeSender";
            this.txtSmsTradeSender.Size = new System.Drawing.Size(372, 20);
            this.txtSmsTradeSender.TabIndex = 7;
            this.toolTip.SetToolTip(this.txtSmsTradeSender, "Sender may contain 11 alphanumeric or 16 numeric characters");
            // 
            // txtSmsTradeRoute
            // 
            this.txtSmsTradeRoute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmsTradeRoute.Location = new System.Drawing.Point(68, 58);
            this.txtSmsTradeRoute.Name = "txtSmsTradeRoute";
            this.txtSmsTradeRoute.Size = new System.Drawing.Size(372, 20);
            this.txtSmsTradeRoute.TabIndex = 5;
            // 
            // txtSmsTradeKey
            // 
            this.txtSmsTradeKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmsTradeKey.Location = new System.Drawing.Point(68, 32);
            this.txtSmsTradeKey.Name = "txtSmsTradeKey";
            this.txtSmsTradeKey.Size = new System.Drawing.Size(372, 20);
            this.txtSmsTradeKey.TabIndex = 3;
            // 
            // txtSmsTradeURI
            // 
            this.txtSmsTradeURI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSmsTradeURI.Location = new System.Drawing.Point(68, 6);
            this.txtSmsTradeURI.Name = "txtSmsTradeURI";
            this.txtSmsTradeURI.Size = new System.Drawing.Size(372, 20);
            this.txtSmsTradeURI.TabIndex = 1;
            // 
            // tabPageSmsTrade
            // 
            this.tabPageSmsTrade.Controls.Add(this.lblSmsTradeSender);
            this.tabPageSmsTrade.Controls.Add(this.lblSmsTradeRoute);
            this.tabPageSmsTrade.Controls.Add(this.lblSmsTradeKey);
            this.tabPageSmsTrade.Controls.Add(this.lblSmsTradeURI);
            this.tabPageSmsTrade.Controls.Add(this.txtSmsTradeSender);
            this.tabPageSmsTrade.Controls.Add(this.txtSmsTradeRoute);
            this.tabPageSmsTrade.Controls.Add(this.txtSmsTradeKey);
            this.tabPageSmsTrade.Controls.Add(this.txtSmsTradeURI);
            this.tabPageSmsTrade.Location = new System.Drawing.Point(4, 22);
            this.tabPageSmsTrade.Name = "tabPageSmsTrade";
            this.tabPageSmsTrade.Size = new System.Drawing.Size(463, 136);
            this.tabPageSmsTrade.TabIndex = 2;
            this.tabPageSmsTrade.Text = "sms trade";
            this.tabPageSmsTrade.UseVisualStyleBackColor = true;
            this.tabPageSmsTrade.Visible = false;
            // 
            // tabControlProviderConfiguration
            // 
            this.tabControlProviderConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlProviderConfiguration.Controls.Add(this.tabPageCustomProvider);
            this.tabControlProviderConfiguration.Controls.Add(this.tabPageSmsKaufen);
            this.tabControlProviderConfiguration.Controls.Add(this.tabPageSmsTrade);
            this.tabControlProviderConfiguration.Location = new System.Drawing.Point(6, 19);
            this.tabControlProviderConfiguration.Name = "tabControlProviderConfiguration";
            this.tabControlProviderConfiguration.SelectedIndex = 0;
            this.tabControlProviderConfiguration.Size = new System.Drawing.Size(471, 162);
            this.tabControlProviderConfiguration.TabIndex = 0;
            this.tabControlProviderConfiguration.TabStop = false;
            // 
            // groupBoxProviderConfiguration
            // 
            this.groupBoxProviderConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxProviderConfiguration.Controls.Add(this.tabControlProviderConfiguration);
            this.groupBoxProviderConfiguration.Location = new System.Drawing.Point(6, 104);
            this.groupBoxProviderConfiguration.Name = "groupBoxProviderConfiguration";
            this.groupBoxProviderConfiguration.Size = new System.Drawing.Size(483, 190);
            this.groupBoxProviderConfiguration.TabIndex = 1;
            this.groupBoxProviderConfiguration.TabStop = false;
            this.groupBoxProviderConfiguration.Text = "Provider Configuration";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(351, 325);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(432, 325);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxActiveConfiguration
            // 
            this.groupBoxActiveConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxActiveConfiguration.Controls.Add(this.cbActiveConfiguration);
            this.groupBoxActiveConfiguration.Location = new System.Drawing.Point(6, 42);
            this.groupBoxActiveConfiguration.Name = "groupBoxActiveConfiguration";
            this.groupBoxActiveConfiguration.Size = new System.Drawing.Size(483, 56);
            this.groupBoxActiveConfiguration.TabIndex = 0;
            this.groupBoxActiveConfiguration.TabStop = false;
            this.groupBoxActiveConfiguration.Text = "Select Active Configuration";
            // 
            // cbActiveConfiguration
            // 
            this.cbActiveConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbActiveConfiguration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbActiveConfiguration.FormattingEnabled = true;
            this.cbActiveConfiguration.Items.AddRange(new object[] {
            "Custom Provider",
            "sms kaufen",
            "sms trade"});
            this.cbActiveConfiguration.Location = new System.Drawing.Point(7, 19);
            this.cbActiveConfiguration.Name = "cbActiveConfiguration";
            this.cbActiveConfiguration.Size = new System.Drawing.Size(470, 21);
            this.cbActiveConfiguration.TabIndex = 0;
            this.cbActiveConfiguration.SelectedIndexChanged += new System.EventHandler(this.cbActiveConfiguration_SelectedIndexChanged);
            // 
            // chkActive
            // 
            this.chkActive.AutoSize = true;
            this.chkActive.Location = new System.Drawing.Point(6, 19);
            this.chkActive.Name = "chkActive";
            this.chkActive.Size = new System.Drawing.Size(77, 17);
            this.chkActive.TabIndex = 4;
            this.chkActive.Text = "Send SMS";
            this.chkActive.UseVisualStyleBackColor = true;
            this.chkActive.CheckedChanged += new System.EventHandler(this.chkActive_CheckedChanged);
            // 
            // groupBoxSMSSettings
            // 
            this.groupBoxSMSSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSMSSettings.Controls.Add(this.groupBoxActiveConfiguration);
            this.groupBoxSMSSettings.Controls.Add(this.chkActive);
            this.groupBoxSMSSettings.Controls.Add(this.groupBoxProviderConfiguration);
            this.groupBoxSMSSettings.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSMSSettings.Name = "groupBoxSMSSettings";
            this.groupBoxSMSSettings.Size = new System.Drawing.Size(495, 304);
            this.groupBoxSMSSettings.TabIndex = 5;
            this.groupBoxSMSSettings.TabStop = false;
            this.groupBoxSMSSettings.Text = "SMS Settings";
            // 
            // ConfigurationSMSGateway
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(519, 360);
            this.Controls.Add(this.groupBoxSMSSettings);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMServerGUI.Properties.Settings.Default, "ConfigurationSMSGatewayWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "ConfigurationSMSGateway";
            this.Text = "Configuration SMS Gateway";
            this.WindowRestoreState = global::OMServerGUI.Properties.Settings.Default.ConfigurationSMSGatewayWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigurationSMSGateway_FormClosed);
            this.Load += new System.EventHandler(this.ConfigurationSMSGateway_Load);
            this.tabPageCustomProvider.ResumeLayout(false);
            this.tabPageCustomProvider.PerformLayout();
            this.tabPageSmsKaufen.ResumeLayout(false);
            this.tabPageSmsKaufen.PerformLayout();
            this.tabPageSmsTrade.ResumeLayout(false);
            this.tabPageSmsTrade.PerformLayout();
            this.tabControlProviderConfiguration.ResumeLayout(false);
            this.groupBoxProviderConfiguration.ResumeLayout(false);
            this.groupBoxActiveConfiguration.ResumeLayout(false);
            this.groupBoxSMSSettings.ResumeLayout(false);
            this.groupBoxSMSSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCustomProviderURI;
        private System.Windows.Forms.TextBox txtCustomProviderURI;
        private System.Windows.Forms.TabPage tabPageCustomProvider;
        private System.Windows.Forms.TextBox txtSmsKaufenType;
        private System.Windows.Forms.TextBox txtSmsKaufenSender;
        private System.Windows.Forms.TextBox txtSmsKaufenPassword;
        private System.Windows.Forms.TextBox txtSmsKaufenID;
        private System.Windows.Forms.TextBox txtSmsKaufenURI;
        private System.Windows.Forms.Label lblSmsKaufenType;
        private System.Windows.Forms.Label lblSmsKaufenSender;
        private System.Windows.Forms.Label lblSmsKaufenPassword;
        private System.Windows.Forms.Label lblSmsKaufenID;
        private System.Windows.Forms.Label lblSmsKaufenURI;
        private System.Windows.Forms.TabPage tabPageSmsKaufen;
        private System.Windows.Forms.Label lblSmsTradeSender;
        private System.Windows.Forms.Label lblSmsTradeRoute;
        private System.Windows.Forms.Label lblSmsTradeKey;
        private System.Windows.Forms.Label lblSmsTradeURI;
        private System.Windows.Forms.TextBox txtSmsTradeSender;
        private System.Windows.Forms.TextBox txtSmsTradeRoute;
        private System.Windows.Forms.TextBox txtSmsTradeKey;
        private System.Windows.Forms.TextBox txtSmsTradeURI;
        private System.Windows.Forms.TabPage tabPageSmsTrade;
        private System.Windows.Forms.TabControl tabControlProviderConfiguration;
        private System.Windows.Forms.GroupBox groupBoxProviderConfiguration;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxActiveConfiguration;
        private System.Windows.Forms.ComboBox cbActiveConfiguration;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox chkActive;
        private System.Windows.Forms.GroupBox groupBoxSMSSettings;
    }
}
