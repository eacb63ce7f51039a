using App.Localization;

namespace App.Buffers
{
    partial class AboutDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.PictureBox m_logoPictureBox;
        private System.Windows.Forms.Label m_labelProductName;
        private System.Windows.Forms.Label m_labelVersion;
        private System.Windows.Forms.Label m_labelCopyright;
        private System.Windows.Forms.Label m_labelCompanyName;
        private System.Windows.Forms.TextBox m_textBoxDescription;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Panel m_panelButtons;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_logoPictureBox = new System.Windows.Forms.PictureBox();
            this.m_labelProductName = new System.Windows.Forms.Label();
            this.m_labelVersion = new System.Windows.Forms.Label();
            this.m_labelCopyright = new System.Windows.Forms.Label();
            this.m_labelCompanyName = new System.Windows.Forms.Label();
            this.m_textBoxDescription = new System.Windows.Forms.TextBox();
            this.m_panelButtons = new System.Windows.Forms.Panel();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoPictureBox)).BeginInit();
            this.m_panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 2;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_logoPictureBox, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelProductName, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelVersion, 1, 1);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelCopyright, 1, 2);
            this.m_tableLayoutPanel.Controls.Add(this.m_labelCompanyName, 1, 3);
            this.m_tableLayoutPanel.Controls.Add(this.m_textBoxDescription, 1, 4);
            this.m_tableLayoutPanel.Controls.Add(this.m_panelButtons, 1, 5);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(12, 11);
            this.m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.m_tableLayoutPanel.Name = StringResources.GetString12();
            this.m_tableLayoutPanel.RowCount = 6;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(605, 326);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_logoPictureBox
            // 
            this.m_logoPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_logoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString13())));
            this.m_logoPictureBox.Location = new System.Drawing.Point(4, 4);
            this.m_logoPictureBox.Margin = new System.Windows.Forms.Padding(4);
            this.m_logoPictureBox.Name = StringResources.GetString14();
            this.m_tableLayoutPanel.SetRowSpan(this.m_logoPictureBox, 6);
            this.m_logoPictureBox.Size = new System.Drawing.Size(313, 318);
            this.m_logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_logoPictureBox.TabIndex = 12;
            this.m_logoPictureBox.TabStop = false;
            // 
            // m_labelProductName
            // 
            this.m_labelProductName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelProductName.Font = new System.Drawing.Font(StringResources.GetString15(), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_labelProductName.Location = new System.Drawing.Point(329, 0);
            this.m_labelProductName.Margin = new System.Windows.Forms.Padding(8, 0, 4, 0);
            this.m_labelProductName.MaximumSize = new System.Drawing.Size(0, 28);
            this.m_labelProductName.Name = StringResources.GetString16();
            this.m_labelProductName.Size = new System.Drawing.Size(272, 28);
            this.m_labelProductName.TabIndex = 19;
            this.m_labelProductName.Text = StringResources.GetString17();
            this.m_labelProductName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_labelVersion
            // 
            this.m_labelVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelVersion.Location = new System.Drawing.Point(329, 32);
            this.m_labelVersion.Margin = new System.Windows.Forms.Padding(8, 0, 4, 0);
            this.m_labelVersion.MaximumSize = new System.Drawing.Size(0, 21);
            this.m_labelVersion.Name = StringResources.GetString18();
            this.m_labelVersion.Size = new System.Drawing.Size(272, 21);
            this.m_labelVersion.TabIndex = 0;
            this.m_labelVersion.Text = StringResources.GetString19();
            this.m_labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_labelCopyright
            // 
            this.m_labelCopyright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelCopyright.Location = new System.Drawing.Point(329, 64);
            this.m_labelCopyright.Margin = new System.Windows.Forms.Padding(8, 0, 4, 0);
            this.m_labelCopyright.MaximumSize = new System.Drawing.Size(0, 21);
            this.m_labelCopyright.Name = StringResources.GetString20();
            this.m_labelCopyright.Size = new System.Drawing.Size(272, 21);
            this.m_labelCopyright.TabIndex = 21;
            this.m_labelCopyright.Text = StringResources.GetString21();
            this.m_labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_labelCompanyName
            // 
            this.m_labelCompanyName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelCompanyName.Location = new System.Drawing.Point(329, 96);
            this.m_labelCompanyName.Margin = new System.Windows.Forms.Padding(8, 0, 4, 0);
            this.m_labelCompanyName.MaximumSize = new System.Drawing.Size(0, 21);
            this.m_labelCompanyName.Name = StringResources.GetString22();
            this.m_labelCompanyName.Size = new System.Drawing.Size(272, 21);
            this.m_labelCompanyName.TabIndex = 22;
            this.m_labelCompanyName.Text = StringResources.GetString23();
            this.m_labelCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_textBoxDescription
            // 
            this.m_textBoxDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textBoxDescription.Location = new System.Drawing.Point(329, 132);
            this.m_textBoxDescription.Margin = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.m_textBoxDescription.Multiline = true;
            this.m_textBoxDescription.Name = StringResources.GetString24();
            this.m_textBoxDescription.ReadOnly = true;
            this.m_textBoxDescription.Size = new System.Drawing.Size(272, 155);
            this.m_textBoxDescription.TabIndex = 23;
            this.m_textBoxDescription.TabStop = false;
            this.m_textBoxDescription.Text = StringResources.GetString25();
            // 
            // m_panelButtons
            // 
            this.m_panelButtons.Controls.Add(this.m_okButton);
            this.m_panelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelButtons.Location = new System.Drawing.Point(324, 293);
            this.m_panelButtons.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_panelButtons.Name = StringResources.GetString26();
            this.m_panelButtons.Size = new System.Drawing.Size(278, 31);
            this.m_panelButtons.TabIndex = 24;
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_okButton.Location = new System.Drawing.Point(174, 4);
            this.m_okButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_okButton.Name = StringResources.GetString27();
            this.m_okButton.Size = new System.Drawing.Size(100, 27);
            this.m_okButton.TabIndex = 24;
            this.m_okButton.Text = StringResources.GetString28();
            this.m_okButton.Click += new System.EventHandler(this.m_okButton_Click);
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 348);
            this.Controls.Add(this.m_tableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResources.GetString29();
            this.Padding = new System.Windows.Forms.Padding(12, 11, 12, 11);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringResources.GetString30();
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_logoPictureBox)).EndInit();
            this.m_panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
