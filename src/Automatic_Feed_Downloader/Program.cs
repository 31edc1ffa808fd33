using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace Automatic_Feed_Downloader
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Catches exceptions that escape the message loop; exceptions on UI thread events go
            // to the ThreadException handler instead.
            try { Application.Run(new fmMainForm()); }
            catch (Exception error)  { ReportException(error);}
        }

        static private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ReportException(e.Exception);
        }

        /// <summary>
        /// Writes a log file with a timestamped name, so reports never overwrite each other. A
        /// failure while writing the log is not caught here.
        /// </summary>
        static private void ReportException(Exception e)
        {
            string logfile = Application.LocalUserAppDataPath + @"\log " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".txt";
            // GetBaseException gives the innermost message, but the stack trace is that of the
            // outer exception.
            File.WriteAllText(logfile, e.GetBaseException().Message + "\r\n\r\n" + e.StackTrace);
            MessageBox.Show("Log saved to: " + logfile, "An error has occurred", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
