using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Utilities;
using System.Xml.Serialization;
using AutomaticFeedDownloader.Properties;

namespace Automatic_Feed_Downloader
{
    public partial class fmMainForm : Form
    {
        /// <summary>
        /// Null until LoadFeedInfo runs on the startup worker; the timer, UpdateFeeds and the
        /// button handlers all assume it has been assigned.
        /// </summary>
        private List<FeedInfo> feedList;
        /// <summary>
        /// Only index 0 is ever active, so downloads run one at a time in queue order. The list is
        /// touched only on the UI thread.
        /// </summary>
        private List<QueueItem> downloadQueue = new List<QueueItem>();
        private System.Windows.Forms.Timer downloadQueueMonitor = new System.Windows.Forms.Timer();

        private bool first_activation = true;

        /// <summary>
        /// Pairs an item with the feed that owns it, because the save path and feed counts come
        /// from the feed.
        /// </summary>
        private class QueueItem
        {
            public AtomItem Item;
            public FeedInfo Feed;

            /// <summary>
            /// Moves Queued, then Downloading, then Finished or Error; the timer tick drives every
            /// change except the completion handler's move to Finished.
            /// </summary>
            public DownloadStatus Status;

            public QueueItem(AtomItem anItem, FeedInfo parentFeed)
            {
                this.Status = DownloadStatus.Queued;
                this.Item = anItem;
                this.Feed = parentFeed;
            }
        }

        private enum DownloadStatus
        {
            Queued,
            Downloading,
            Finished,
            Error,
        }

        public fmMainForm()
        {
            InitializeComponent();

            // Check if we launched this program minimised to the tray.
            string[] arguments = Environment.GetCommandLineArgs();
            if (arguments.Contains("/min")) this.WindowState = FormWindowState.Minimized;

            // One-second ticks advance the queue at most one step per tick, so a finished item is
            // removed on the tick after completion and the next starts a tick later.
            downloadQueueMonitor.Interval = 1000;
            downloadQueueMonitor.Enabled = true;
            downloadQueueMonitor.Tick += new EventHandler(downloadQueueMonitor_Tick);

            System.ComponentModel.BackgroundWorker updateFeedWorker = new System.ComponentModel.BackgroundWorker();
            // Startup order matters: feeds must be loaded before they are fetched, and fetched
            // before unread items can be queued.
            updateFeedWorker.DoWork += (o, args) =>
            {
                LoadFeedInfo();
                UpdateFeeds(true);
            };
            updateFeedWorker.RunWorkerCompleted += (o, args) =>
            {
                // Runs on the UI thread, like every other change to downloadQueue.
                RefreshDownloadQueue();
                this.Text = "Automatic Feed Downloader";
            };
            updateFeedWorker.RunWorkerAsync();
            // Set after RunWorkerAsync but on the UI thread; the completed handler restores the
            // title once all three startup steps are done.
            this.Text = "Updating Feeds...";
        }

        /// <summary>
        /// Runs on the UI thread, so the WebClient callbacks registered here also come back on the
        /// UI thread and may touch controls directly.
        /// </summary>
        void downloadQueueMonitor_Tick(object sender, EventArgs e)
        {
            // Control download queue
            if (downloadQueue.Count > 0)
            {
                switch (downloadQueue[0].Status)
                {
                    // Starts the download and marks it Downloading in the same tick, so later
                    // ticks pass over it until the completion handler changes the status.
                    case DownloadStatus.Queued:
                        // The completion handler marks this item, not whatever index 0 holds by
                        // then: a refresh may have rebuilt the queue while it was in flight.
                        QueueItem download = downloadQueue[0];
                        System.Net.WebClient wc = new System.Net.WebClient();
                        wc.DownloadDataCompleted += (o, args) =>
                        {
                            // Guards against the queue having been cleared by a refresh while this
                            // download was in flight.
                            if (downloadQueue.Count > 0)
                            {
                                try
                                {
                                    // UserState carries the target path passed to
                                    // DownloadDataAsync. If the download failed, reading Result
                                    // throws, and that lands in the catch below.
                                    File.WriteAllBytes((string)args.UserState, args.Result);
                                }
                                catch (Exception ex)
                                {
                                    while (ex.InnerException != null) ex = ex.InnerException;
                                    MessageBox.Show("There was an error saving the file:\n\n" + ex.Message);
                                }
                                // Reached even when saving failed, so the item is marked Finished
                                // and read either way and is not retried.
                                download.Status = DownloadStatus.Finished;
                                // Marking it read stops the next RefreshDownloadQueue from
                                // queueing it again and lowers the feed's unread count used for
                                // naming.
                                download.Item.Unread = false;
                            }
                        };
                        wc.DownloadProgressChanged += (o, args) =>
                        {
                            this.pbDownloadProgress.Value = args.ProgressPercentage;
                        };
                        // The save path is worked out when the download starts, so the feed
                        // subfolder is created and the name clash check happens at that moment.
                        wc.DownloadDataAsync(downloadQueue[0].Item.Enclosure, downloadQueue[0].Feed.GetFullSavePath(downloadQueue[0].Item));
                        downloadQueue[0].Status = DownloadStatus.Downloading;
                        break;
                    case DownloadStatus.Downloading:
                        break;
                    case DownloadStatus.Finished:
                        // clean up and remove
                        downloadQueue.RemoveAt(0);
                        // Redraws the list without fetching so the unread counts shown go down
                        // after each download.
                        UpdateFeeds(false);
                        break;
                    case DownloadStatus.Error:
                        // Move the failed item to the end of the queue and mark it queued to be retried.
                        downloadQueue.Add(downloadQueue[0]);
                        downloadQueue[downloadQueue.Count - 1].Status = DownloadStatus.Queued;
                        downloadQueue.RemoveAt(0);
                        break;
                }
            }

            // Update status bar
            if (downloadQueue.Count > 0)
            {
                // The last URI segment is the enclosure's file name, e.g. "/media/ep12.mp3" gives
                // "ep12.mp3".
                gbStatus.Text = downloadQueue[0].Status.ToString() + ": " + downloadQueue[0].Item.Title + ": " + downloadQueue[0].Item.Enclosure.Segments[downloadQueue[0].Item.Enclosure.Segments.Length - 1];
            }
            else
            {
                gbStatus.Text = "No items to download";
                pbDownloadProgress.Value = 0;
            }
        }

        /// <summary>
        /// fetch = true downloads every feed again, which blocks, so call it that way only off the
        /// UI thread. Control updates are marshalled with BeginInvoke when needed.
        /// </summary>
        private void UpdateFeeds(bool fetch)
        {
            // Clear controls
            if (lvFeedList.InvokeRequired) lvFeedList.BeginInvoke((MethodInvoker)delegate
                                              {
                                                  lvFeedList.Items.Clear();
                                              });
            else lvFeedList.Items.Clear();
            // Each posted delegate captures that iteration's feed; the clear is posted first, so
            // the rows are added after it in the same order.
            foreach (FeedInfo feed in feedList)
            {
                if (fetch)
                {
                    // One feed that can't be fetched keeps its row and stops none of the others.
                    FetchFeed(feed);
                }
                if (lvFeedList.InvokeRequired) lvFeedList.BeginInvoke((MethodInvoker)delegate
                {
                    lvFeedList.Items.Add(new ListViewItem(new string[] { feed.Feed.Name, feed.Feed.UnreadItemCount.ToString(), feed.Feed.Items.Count.ToString(), feed.Feed.Url.OriginalString }));
                });
                else lvFeedList.Items.Add(new ListViewItem(new string[] { feed.Feed.Name, feed.Feed.UnreadItemCount.ToString(), feed.Feed.Items.Count.ToString(), feed.Feed.Url.OriginalString }));
            }
        }

        /// <summary>
        /// Downloads the feed again; an error is shown to the user instead of thrown.
        /// </summary>
        private static void FetchFeed(FeedInfo feed)
        {
            try
            {
                feed.Feed.Update();
            }
            catch (Exception error)
            {
                MessageBox.Show("There was an error updating " + feed.Feed.Url.OriginalString + ":\n\n" + error.Message);
            }
        }

        /// <summary>
        /// Rebuilds the queue from scratch out of all unread items. It also drops the item
        /// currently downloading, which is still unread and so is queued again.
        /// </summary>
        private void RefreshDownloadQueue()
        {
            downloadQueue.Clear();
            foreach (FeedInfo feedInfo in feedList)
            {
                // Uses the feed's own unread count as a quick skip before scanning the feed's
                // items.
                if (feedInfo.Feed.UnreadItemCount > 0)
                {
                    foreach (AtomItem item in feedInfo.Feed.Items)
                    {
                        if (item.Unread == true)
                            downloadQueue.Add(new QueueItem(item, feedInfo));
                    }
                }
            }
        }

        /// <summary>
        /// Leaves an empty list when the file is missing or unreadable, so the rest of the form can
        /// still iterate feedList.
        /// </summary>
        private void LoadFeedInfo()
        {
            feedList = new List<FeedInfo>();
            //Load configuration
            if (File.Exists(Application.LocalUserAppDataPath + @"\settings.config"))
            {
                Stream settingsFile = null;
                try
                {
                    feedList = new List<FeedInfo>();
                    settingsFile = File.Open(Application.LocalUserAppDataPath + @"\settings.config", FileMode.Open);
                    XmlSerializer xs = new XmlSerializer(feedList.GetType());
                    // XmlSerializer needs a public parameterless constructor on FeedInfo, and it
                    // restores values through the public setters.
                    feedList = (List<FeedInfo>)xs.Deserialize(settingsFile);
                    settingsFile.Close();
                }
                catch (Exception error)
                {
                    // Closed here too, so that SaveFeedInfo can replace the broken file on close.
                    if (settingsFile != null) settingsFile.Close();
                    MessageBox.Show(error.Message + "\n\nSomething was wrong with your settings file, and it has been lost.\nA new settings file will be saved when you close the program.\n\nContinuing with default settings...", "Couldn't Load Settings File", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// FileMode.Create truncates any existing file, so a serialization failure can leave the
        /// settings file partly written.
        /// </summary>
        private void SaveFeedInfo()
        {
            //Save current config info
            Stream configFile = null;
            try
            {
                configFile = File.Open(Application.LocalUserAppDataPath + @"\settings.config", FileMode.Create);
                XmlSerializer xs = new XmlSerializer(feedList.GetType());
                xs.Serialize(configFile, feedList);
                configFile.Close();
            }
            catch (Exception error)
            {
                if (configFile != null) configFile.Close();
                MessageBox.Show(error.Message, "There was an error saving the config file...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btAddFeed_Click(object sender, EventArgs e)
        {
            SettingsForm settingsForm = new SettingsForm();
            if (settingsForm.ShowDialog() == DialogResult.OK)
            {
                // The name format is always passed as empty, so ExpandSaveString is used only when
                // the original-filename option is off.
                FeedInfo info = new FeedInfo(
                     new Atom(new Uri(settingsForm.tbFeedUrl.Text)),
                     settingsForm.tbDownloadFolder.Text,
                     settingsForm.cbFeedSubfolder.Checked,
                     settingsForm.cbSaveAsOriginalFilename.Checked,
                     string.Empty);
                feedList.Add(info);
                System.ComponentModel.BackgroundWorker updateFeedWorker = new System.ComponentModel.BackgroundWorker();
                updateFeedWorker.DoWork += (o, args) =>
                {
                    // The feed keeps its row even if it can't be fetched, so the rows stay in
                    // feedList's order.
                    FetchFeed(info);
                    if (this.lvFeedList.InvokeRequired) lvFeedList.BeginInvoke((MethodInvoker)delegate
                    {
                        // Rebuilds the whole queue, not just this feed's items, on the UI thread.
                        RefreshDownloadQueue();
                        this.lvFeedList.Items.Add(new ListViewItem(new string[] { info.Feed.Name, info.Feed.UnreadItemCount.ToString(), info.Feed.Items.Count.ToString(), info.Feed.Url.OriginalString }));
                    });
                };
                updateFeedWorker.RunWorkerAsync();
            }
        }
        private void btFeedSettings_Click(object sender, EventArgs e)
        {
            // Relies on the list rows being in the same order as feedList, which UpdateFeeds keeps
            // true.
            FeedInfo info = feedList[lvFeedList.SelectedIndices[0]];
            SettingsForm settingsForm = new SettingsForm(info.Feed.Url.OriginalString, info.saveDirectory, info.saveFilesInFeedSubfolder, info.saveAsOriginalFilename);
            if (settingsForm.ShowDialog() == DialogResult.OK)
            {
                info.Feed.Url = new Uri(settingsForm.tbFeedUrl.Text);
                info.saveDirectory = settingsForm.tbDownloadFolder.Text;
                info.saveAsOriginalFilename = settingsForm.cbSaveAsOriginalFilename.Checked;
                info.saveFilenameExpansionString = string.Empty;
                info.saveFilesInFeedSubfolder = settingsForm.cbFeedSubfolder.Checked;
                UpdateFeeds(false);
            }
        }

        private void fmMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveFeedInfo();
        }

        private void niTrayIcon_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        private void fmMainForm_SizeChanged(object sender, EventArgs e)
        {
            // Hiding on minimise leaves only the tray icon; clicking it restores the window.
            if (this.WindowState == FormWindowState.Minimized) this.Hide();
        }

        private void lvFeedList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvFeedList.SelectedItems.Count > 0)
            {
                btFeedSettings.Enabled = true;
                btRemoveFeed.Enabled = true;
            }
            else
            {
                btFeedSettings.Enabled = false;
                btRemoveFeed.Enabled = false;
            }
        }

        private void btRemoveFeed_Click(object sender, EventArgs e)
        {
            if (lvFeedList.SelectedIndices.Count > 0 && lvFeedList.SelectedIndices[0] > -1)
            {
                feedList.RemoveAt(lvFeedList.SelectedIndices[0]);
                UpdateFeeds(false);
                RefreshDownloadQueue();
            }
        }

        private void fmMainForm_Activated(object sender, EventArgs e)
        {
            // If we launch the program minimised, then on activation event, hide the window. 
            if (first_activation && this.WindowState == FormWindowState.Minimized) this.Hide();
        }


    }

    [Serializable]
    public partial class FeedInfo
    {
        private string _savedirectory;
        public Atom Feed { get; set; }
        /// <summary>
        /// Adds a trailing backslash when storing, so "C:\dl" is stored as "C:\dl\" and callers can
        /// append names directly. A null value throws.
        /// </summary>
        public string saveDirectory
        {
            get { return _savedirectory; }
            set
            {
                _savedirectory = value;
                if (!_savedirectory.EndsWith("\\")) _savedirectory += "\\";
            }
        }
        public bool saveAsOriginalFilename { get; set; }
        public string saveFilenameExpansionString { get; set; }
        public bool saveFilesInFeedSubfolder { get; set; }
        /// <summary>
        /// Needed by XmlSerializer.
        /// </summary>
        public FeedInfo()
        {

        }
        public FeedInfo(Atom Feed, string saveDirectory, bool saveFilesInFeedSubfolder, bool saveAsOriginalFilename, string saveFilenameExpansionString)
        {
            this.Feed = Feed;
            this.saveDirectory = saveDirectory;
            this.saveFilesInFeedSubfolder = saveFilesInFeedSubfolder;
            this.saveAsOriginalFilename = saveAsOriginalFilename;
            this.saveFilenameExpansionString = saveFilenameExpansionString;
        }

        /// <summary>
        /// Result is the full file path for an item. It creates the feed subfolder if needed, and
        /// on a name clash it prefixes the count of downloaded items: 10 items with 3 unread gives
        /// "7ep.mp3".
        /// </summary>
        internal string GetFullSavePath(AtomItem Item)
        {
            string feedDirectory = string.Empty;
            string filename = string.Empty;
            if (this.saveFilesInFeedSubfolder)
            {
                //Create Subdirectory for current feed:
                string feedDirectoryName = Feed.Name;

                try
                {
                    //Strip out any characters that are invalid for path names:
                    foreach (char invalidChar in Path.GetInvalidPathChars()) feedDirectoryName = feedDirectoryName.Replace(invalidChar, '-');

                    // Strip out any characters that are invalid for filenames:
                    foreach (char invalidChar in Path.GetInvalidFileNameChars()) feedDirectoryName = feedDirectoryName.Replace(invalidChar, '-');

                    //Finally, make sure the final path exists:
                    if (!Directory.Exists(this.saveDirectory + feedDirectoryName)) Directory.CreateDirectory(this.saveDirectory + feedDirectoryName);
                }
                catch (Exception error)
                {
                    while (error.InnerException != null) error = error.InnerException;
                    MessageBox.Show("There was an error creating the save directory:\n\n" + error.Message);
                }
                // Used even if creating the folder failed, in which case the later file write
                // reports the error.
                feedDirectory = this.saveDirectory + feedDirectoryName;
            }
            else
            {
                feedDirectory = this.saveDirectory;
            }
            if (!feedDirectory.EndsWith("\\")) feedDirectory += "\\";

            if (this.saveAsOriginalFilename)
            {
                filename = Item.Enclosure.Segments[Item.Enclosure.Segments.Length - 1];
            }
            else
            {
                filename = ExpandSaveString();
            }
            string safeFilename = filename;

            // Strip out any characters that are invalid for filenames:
            foreach (char invalidChar in Path.GetInvalidFileNameChars()) safeFilename = safeFilename.Replace(invalidChar, '-');

            // Strip out any characters that are invalid for path names, just for cross-platform safety:
            foreach (char invalidChar in Path.GetInvalidPathChars()) safeFilename = safeFilename.Replace(invalidChar, '-');

            //Check for overwrites and prepend the number of downloaded items to the name until it is free.
            while (File.Exists(feedDirectory + safeFilename)) safeFilename = (Feed.Items.Count - Feed.UnreadItemCount).ToString() + safeFilename;
            return feedDirectory + safeFilename;
        }

        /// <summary>
        /// The file name built from saveFilenameExpansionString; an empty one gives the feed's name.
        /// </summary>
        internal string ExpandSaveString()
        {
            if (string.IsNullOrEmpty(this.saveFilenameExpansionString)) return Feed.Name;
            return this.saveFilenameExpansionString;
        }
    }
}
