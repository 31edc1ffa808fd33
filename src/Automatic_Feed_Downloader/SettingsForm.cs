using System.Windows.Forms;

namespace Automatic_Feed_Downloader
{
    /// <summary>
    /// The Add Feed / Selected Feed Settings dialog. The main form reads the four input controls
    /// after ShowDialog returns DialogResult.OK.
    /// </summary>
    public partial class SettingsForm : Form
    {
        public SettingsForm()
        {
            InitializeComponent();
        }

        public SettingsForm(string feedUrl, string saveDirectory, bool saveFilesInFeedSubfolder, bool saveAsOriginalFilename) : this()
        {
            tbFeedUrl.Text = feedUrl;
            tbDownloadFolder.Text = saveDirectory;
            cbFeedSubfolder.Checked = saveFilesInFeedSubfolder;
            cbSaveAsOriginalFilename.Checked = saveAsOriginalFilename;
        }
    }
}
