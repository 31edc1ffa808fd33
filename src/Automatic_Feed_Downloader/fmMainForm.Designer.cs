namespace Automatic_Feed_Downloader
{
    partial class fmMainForm
    {
        private System.Windows.Forms.ListView lvFeedList;
        private System.Windows.Forms.Button btAddFeed;
        private System.Windows.Forms.Button btRemoveFeed;
        private System.Windows.Forms.Button btFeedSettings;
        private System.Windows.Forms.ColumnHeader chName;
        private System.Windows.Forms.ColumnHeader chUndownloadedItems;
        private System.Windows.Forms.ColumnHeader chTotalItems;
        private System.Windows.Forms.ColumnHeader chUrl;
        private System.Windows.Forms.GroupBox gbStatus;
        private System.Windows.Forms.ProgressBar pbDownloadProgress;
        private System.Windows.Forms.NotifyIcon niTrayIcon;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmMainForm));
            this.lvFeedList = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chUndownloadedItems = new System.Windows.Forms.ColumnHeader();
            this.chTotalItems = new System.Windows.Forms.ColumnHeader();
            this.chUrl = new System.Windows.Forms.ColumnHeader();
            this.btAddFeed = new System.Windows.Forms.Button();
            this.btRemoveFeed = new System.Windows.Forms.Button();
            this.btFeedSettings = new System.Windows.Forms.Button();
            this.gbStatus = new System.Windows.Forms.GroupBox();
            this.pbDownloadProgress = new System.Windows.Forms.ProgressBar();
            this.niTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.gbStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvFeedList
            // 
            this.lvFeedList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvFeedList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chUndownloadedItems,
            this.chTotalItems,
            this.chUrl});
            this.lvFeedList.FullRowSelect = true;
            this.lvFeedList.HideSelection = false;
            this.lvFeedList.Location = new System.Drawing.Point(12, 12);
            this.lvFeedList.MultiSelect = false;
            this.lvFeedList.Name = "lvFeedList";
            this.lvFeedList.Size = new System.Drawing.Size(562, 137);
            this.lvFeedList.TabIndex = 0;
            this.lvFeedList.UseCompatibleStateImageBehavior = false;
            this.lvFeedList.View = System.Windows.Forms.View.Details;
            this.lvFeedList.SelectedIndexChanged += new System.EventHandler(this.lvFeedList_SelectedIndexChanged);
            // 
            // chName
            // 
            this.chName.Text = "Name";
            this.chName.Width = 204;
            // 
            // chUndownloadedItems
            // 
            this.chUndownloadedItems.Text = "Undownloaded Items";
            this.chUndownloadedItems.Width = 30;
            // 
            // chTotalItems
            // 
            this.chTotalItems.Text = "Total Items";
            this.chTotalItems.Width = 30;
            // 
            // chUrl
            // 
            this.chUrl.Text = "Url";
            this.chUrl.Width = 282;
            // 
            // btAddFeed
            // 
            this.btAddFeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAddFeed.Location = new System.Drawing.Point(12, 155);
            this.btAddFeed.Name = "btAddFeed";
            this.btAddFeed.Size = new System.Drawing.Size(94, 23);
            this.btAddFeed.TabIndex = 0;
            this.btAddFeed.Text = "Add Feed...";
            this.btAddFeed.UseVisualStyleBackColor = true;
            this.btAddFeed.Click += new System.EventHandler(this.btAddFeed_Click);
            // 
            // btRemoveFeed
            // 
            this.btRemoveFeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRemoveFeed.Enabled = false;
            this.btRemoveFeed.Location = new System.Drawing.Point(112, 155);
            this.btRemoveFeed.Name = "btRemoveFeed";
            this.btRemoveFeed.Size = new System.Drawing.Size(94, 23);
            this.btRemoveFeed.TabIndex = 2;
            this.btRemoveFeed.Text = "Remove Feed";
            this.btRemoveFeed.UseVisualStyleBackColor = true;
            this.btRemoveFeed.Click += new System.EventHandler(this.btRemoveFeed_Click);
            // 
            // btFeedSettings
            // 
            this.btFeedSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btFeedSettings.Enabled = false;
            this.btFeedSettings.Location = new System.Drawing.Point(428, 155);
            this.btFeedSettings.Name = "btFeedSettings";
            this.btFeedSettings.Size = new System.Drawing.Size(146, 23);
            this.btFeedSettings.TabIndex = 3;
            this.btFeedSettings.Text = "Selected Feed Settings";
            this.btFeedSettings.UseVisualStyleBackColor = true;
            this.btFeedSettings.Click += new System.EventHandler(this.btFeedSettings_Click);
            // 
            // gbStatus
            // 
            this.gbStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStatus.Controls.Add(this.pbDownloadProgress);
            this.gbStatus.Location = new System.Drawing.Point(12, 184);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.Size = new System.Drawing.Size(562, 56);
            this.gbStatus.TabIndex = 4;
            this.gbStatus.TabStop = false;
            this.gbStatus.Text = "Status";
            // 
            // pbDownloadProgress
            // 
            this.pbDownloadProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pbDownloadProgress.Location = new System.Drawing.Point(6, 19);
            this.pbDownloadProgress.Name = "pbDownloadProgress";
            this.pbDownloadProgress.Size = new System.Drawing.Size(550, 26);
            this.pbDownloadProgress.TabIndex = 0;
            // 
            // niTrayIcon
            // 
            this.niTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("niTrayIcon.Icon")));
            this.niTrayIcon.Text = "Automatic Feed Downloader";
            this.niTrayIcon.Visible = true;
            this.niTrayIcon.Click += new System.EventHandler(this.niTrayIcon_Click);
            // 
            // fmMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 252);
            this.Controls.Add(this.gbStatus);
            this.Controls.Add(this.btFeedSettings);
            this.Controls.Add(this.btRemoveFeed);
            this.Controls.Add(this.btAddFeed);
            this.Controls.Add(this.lvFeedList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fmMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Automatic Feed Downloader";
            this.SizeChanged += new System.EventHandler(this.fmMainForm_SizeChanged);
            this.Activated += new System.EventHandler(this.fmMainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmMainForm_FormClosing);
            this.gbStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
