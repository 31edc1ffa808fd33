namespace Automatic_Feed_Downloader
{
    partial class SettingsForm
    {
        private System.Windows.Forms.Label lbFeedUrl;
        internal System.Windows.Forms.TextBox tbFeedUrl;
        private System.Windows.Forms.Label lbDownloadFolder;
        internal System.Windows.Forms.TextBox tbDownloadFolder;
        internal System.Windows.Forms.CheckBox cbFeedSubfolder;
        internal System.Windows.Forms.CheckBox cbSaveAsOriginalFilename;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbFeedUrl = new System.Windows.Forms.Label();
            this.tbFeedUrl = new System.Windows.Forms.TextBox();
            this.lbDownloadFolder = new System.Windows.Forms.Label();
            this.tbDownloadFolder = new System.Windows.Forms.TextBox();
            this.cbFeedSubfolder = new System.Windows.Forms.CheckBox();
            this.cbSaveAsOriginalFilename = new System.Windows.Forms.CheckBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbFeedUrl
            // 
            this.lbFeedUrl.AutoSize = true;
            this.lbFeedUrl.Location = new System.Drawing.Point(12, 15);
            this.lbFeedUrl.Name = "lbFeedUrl";
            this.lbFeedUrl.Size = new System.Drawing.Size(56, 13);
            this.lbFeedUrl.TabIndex = 0;
            this.lbFeedUrl.Text = "Feed URL:";
            // 
            // tbFeedUrl
            // 
            this.tbFeedUrl.Location = new System.Drawing.Point(110, 12);
            this.tbFeedUrl.Name = "tbFeedUrl";
            this.tbFeedUrl.Size = new System.Drawing.Size(350, 20);
            this.tbFeedUrl.TabIndex = 1;
            // 
            // lbDownloadFolder
            // 
            this.lbDownloadFolder.AutoSize = true;
            this.lbDownloadFolder.Location = new System.Drawing.Point(12, 41);
            this.lbDownloadFolder.Name = "lbDownloadFolder";
            this.lbDownloadFolder.Size = new System.Drawing.Size(89, 13);
            this.lbDownloadFolder.TabIndex = 2;
            this.lbDownloadFolder.Text = "Download folder:";
            // 
            // tbDownloadFolder
            // 
            this.tbDownloadFolder.Location = new System.Drawing.Point(110, 38);
            this.tbDownloadFolder.Name = "tbDownloadFolder";
            this.tbDownloadFolder.Size = new System.Drawing.Size(350, 20);
            this.tbDownloadFolder.TabIndex = 3;
            // 
            // cbFeedSubfolder
            // 
            this.cbFeedSubfolder.AutoSize = true;
            this.cbFeedSubfolder.Location = new System.Drawing.Point(110, 64);
            this.cbFeedSubfolder.Name = "cbFeedSubfolder";
            this.cbFeedSubfolder.Size = new System.Drawing.Size(246, 17);
            this.cbFeedSubfolder.TabIndex = 4;
            this.cbFeedSubfolder.Text = "Save files in a subfolder named after the feed";
            this.cbFeedSubfolder.UseVisualStyleBackColor = true;
            // 
            // cbSaveAsOriginalFilename
            // 
            this.cbSaveAsOriginalFilename.AutoSize = true;
            this.cbSaveAsOriginalFilename.Location = new System.Drawing.Point(110, 87);
            this.cbSaveAsOriginalFilename.Name = "cbSaveAsOriginalFilename";
            this.cbSaveAsOriginalFilename.Size = new System.Drawing.Size(222, 17);
            this.cbSaveAsOriginalFilename.TabIndex = 5;
            this.cbSaveAsOriginalFilename.Text = "Save files under their original file name";
            this.cbSaveAsOriginalFilename.UseVisualStyleBackColor = true;
            // 
            // btOK
            // 
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Location = new System.Drawing.Point(304, 113);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 6;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(385, 113);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(472, 148);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.cbSaveAsOriginalFilename);
            this.Controls.Add(this.cbFeedSubfolder);
            this.Controls.Add(this.tbDownloadFolder);
            this.Controls.Add(this.lbDownloadFolder);
            this.Controls.Add(this.tbFeedUrl);
            this.Controls.Add(this.lbFeedUrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Feed Settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
