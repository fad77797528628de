/*
 * Lists the files named in a remote pipe-separated index and downloads the ticked ones over HTTP
 * into a Temp folder beside the executable, resuming partial files and then moving each finished
 * file into place after keeping the old one as a backup. A listing run (UpdateFileList, then
 * PopulateFileList) saves the index to FileList.txt, asks the server for each entry's size and
 * last-modified time, and fills both the list view and the master list alFileInfo. A download run
 * (StremDownload) walks the ticked rows and re-splits each row's Tag line. Both runs execute on
 * the one downloaderThread field and reach controls only through BeginInvoke or Invoke, waiting
 * with EndInvoke when a value must come back. The streams, request and response fields are shared
 * by both runs and by KillDownloaderThread, and isStopped is the flag that buttons, the Escape key
 * and the cancel path use to halt the read loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Drawing;

namespace Pelralix.TTDownloader
{
    public partial class UCHTTPDownloader : UserControl
    {

        /// <summary>
        /// Holds the first instance constructed; the restart paths call RaiseOnAction and set
        /// isRestart through this reference rather than through this.
        /// </summary>
        public static UCHTTPDownloader UCHTTPDownloaderRef = null;
        public string httpLinktoDownload = string.Empty ;
        /// <summary>
        /// When true, the host is asked to show the tool window after a listing even if no row is
        /// pending; PopulateFileList clears it once it has been used.
        /// </summary>
        public bool isHttpDownloaderDisplay = false;
        /// <summary>
        /// Set by the restart paths so that StremDownload returns at its end without deleting
        /// FileList.txt or resetting the buttons.
        /// </summary>
        private bool isRestart = false;
        /// <summary>
        /// Path of the temp file currently being written; KillDownloaderThread uses it to close and
        /// stamp that file so a later listing can resume it.
        /// </summary>
        string fileTempPath = string.Empty;

        #region Constructor

        public UCHTTPDownloader()
        {
            InitializeComponent();
            // Paints the control through a double buffer and repaints the whole surface on resize.
            this.SetStyle(ControlStyles.UserPaint |
                   ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
                   ControlStyles.OptimizedDoubleBuffer, true);
            Initilization();

            // Only the first instance becomes the static reference; later instances leave it
            // unchanged.
            if(UCHTTPDownloaderRef == null)
                UCHTTPDownloaderRef = this;
        }

        #endregion

        #region Custom Methods

        /// <summary>
        /// One worker thread serves both listing (UpdateFileList) and downloading (StremDownload);
        /// handlers replace it with a new Thread once it has stopped, because a finished thread
        /// cannot be started again.
        /// </summary>
        private Thread downloaderThread = null;
        /// <summary>
        /// Address of the index file, set by ListFiles and read by UpdateFileList.
        /// </summary>
        string HTTPLinkTodownload = string.Empty;
        /// <summary>
        /// Master list of every listed item, finished ones included; the list view shows all of it
        /// or only the unfinished part, depending on View All.
        /// </summary>
        List<ListViewItem> alFileInfo = null;
        /// <summary>
        /// Starts true, meaning idle; CmdStreamDownload_Click flips it, and the read loop in
        /// StremDownload checks it after every chunk to pause.
        /// </summary>
        bool isStopped = true;
        /// <summary>
        /// Set when PopulateFileList starts a download by itself; StremDownload then keeps the tool
        /// window open at the end and clears this flag.
        /// </summary>
        public bool isAutoDownload = false;

        /// <summary>
        /// These stream, request and response fields are shared by the listing run, the download
        /// run and KillDownloaderThread, so only one run can use them at a time.
        /// </summary>
        Stream strResponse;
        Stream strLocal;
        HttpWebRequest webRequest;
        HttpWebResponse webResponse;

        /// <summary>
        /// Server last-modified time of the file being downloaded, kept so KillDownloaderThread can
        /// stamp the partial file with it.
        /// </summary>
        DateTime lastModifiedDate;
        /// <summary>
        /// Keyed by the file name taken from the URL; each value is that item's index line split on
        /// '|', where field 2 equal to Restart and field 3 equal to 0 or 1 choose the restart
        /// handling after a download.
        /// </summary>
        private Dictionary<string, List<string>> dDownloadInfo;

        /// <summary>
        /// Stops a download from outside: it raises the stop flag, gives the read loop 100 ms to
        /// notice, aborts the worker, then closes the local file and sets its write time to the
        /// server's last-modified time. PopulateFileList compares that timestamp later to decide
        /// whether the partial temp file is resumed or deleted. Any exception is swallowed, for
        /// example when no local stream was ever opened.
        /// </summary>
        public void KillDownloaderThread()
        {
            try
            {
                isStopped = true;
                Thread.Sleep(100);
                if( downloaderThread !=  null)
                   downloaderThread.Abort();
                if (this.fileTempPath != null && File.Exists(fileTempPath))
                {
                    strLocal.Close();
                    FileInfo fInfo = new FileInfo(fileTempPath);
                    fInfo.LastWriteTime = this.lastModifiedDate;
                }
            }
            catch (Exception ) { }
        }
        /// <summary>
        /// Initilize download progess tool window, list view etc.
        /// </summary>
        private void Initilization()
        {
            try
            {
                alFileInfo = new List<ListViewItem>();

                // The thread is created but not started, so it stays Unstarted; CmdListFiles_Click
                // and ListFiles start it because neither their Stopped nor their Running branch
                // matches, while CmdStreamDownload_Click only toggles its flags in that state.
                downloaderThread = new Thread(new ThreadStart(UpdateFileList));
                downloaderThread.Name = "HTTPDownloader";

                dDownloadInfo = new Dictionary<string, List<string>>();
            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }
        }

        /// <summary>
        /// Downloads with resume support 
        /// </summary>
        private void StremDownload()
        {
            // Runs on the worker thread. Each row's Tag holds its index line, and that line is
            // read through the UI thread because controls are touched only there.
            string[] idArry = null;
            //data reference used to check the downloading status later (error and pause )
            ListViewItem dataReference = null;
            IAsyncResult iar;

            // Ticks rows already marked Done so they are counted among the checked rows below.
            // This call is not awaited, but it is queued on the UI thread ahead of the next
            // BeginInvoke, so it has run by the time that call's EndInvoke returns.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                for (int i = 0; i < this.lvFileList.Items.Count; i++)
                {
                    if (this.lvFileList.Items[i].SubItems[2].Text == "Done")
                        this.lvFileList.Items[i].Checked = true;
                }
            }));
            string downloadFilePath = string.Empty;

            int lstCount = 0;
            iar = this.BeginInvoke(new MethodInvoker(() =>
            {

                // The count is taken once; the loop below then reads CheckedItems by position on
                // each pass.
                lstCount = this.lvFileList.CheckedItems.Count;
            }));
            this.EndInvoke(iar);


            try
            {
                //for all files in the search
                for (int ia = 0; ia < lstCount; ia++)
                {
                    try
                    {
                        string status = string.Empty;
                        // dataReference keeps the same row for the whole file, so later status,
                        // colour and balloon updates all go to that row.
                        iar = this.BeginInvoke(new MethodInvoker(() =>
                        {
                            dataReference = this.lvFileList.CheckedItems[ia];
                            status = dataReference.SubItems[2].Text;
                        }));
                        this.EndInvoke(iar);

                        string line = string.Empty;

                        iar = this.BeginInvoke(new MethodInvoker(() =>
                        {
                            this.lblFileName.Text = dataReference.SubItems[0].Text;
                            this.progressBar1.Minimum = 0;
                            this.progressBar1.Maximum = 100;
                            this.progressBar1.Minimum = 0;
                            this.progressBar1.Maximum = 100;

                            line = dataReference.Tag.ToString();
                        }));
                        this.EndInvoke(iar);

                        // Example: a Tag of URL|lib\b.dll|Restart|0 gives fileurl = URL, sfileName
                        // = lib\b.dll and suffix = Restart.
                        idArry = line.Split('|');

                        string fileurl = idArry[0];
                        string sfileName = idArry[1];
                        string suffix = string.Empty;
                        if (idArry.Length >= 3)
                            suffix = idArry[2];

                        string sourcePath = Path.Combine(Application.StartupPath, sfileName);

                        double totalSize = 0;

                        // Partial downloads live under StartupPath\Temp and mirror the relative
                        // path in field 1, so any subfolder in that path is created too.
                        if (!Directory.Exists(Path.Combine(Application.StartupPath, "Temp")))
                            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "Temp"));

                        downloadFilePath = Path.Combine(Application.StartupPath, "Temp", sfileName);

                        if (!Directory.Exists(Path.GetDirectoryName(downloadFilePath)))
                            Directory.CreateDirectory(Path.GetDirectoryName(downloadFilePath));

                        // An existing temp file is opened for append so the download continues
                        // where it stopped; otherwise a new empty file is created.
                        if (!File.Exists(downloadFilePath))
                            strLocal = new FileStream(downloadFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
                        else
                            strLocal = new FileStream(downloadFilePath, FileMode.Append, FileAccess.Write, FileShare.None);

                        // The range set just below asks the server for bytes starting at the local
                        // file's current length; a new file gives 0, which is the whole file.
                        // Example: a 300000-byte partial file requests byte 300000 onward.
                        webRequest = (HttpWebRequest)WebRequest.Create(fileurl);

                        //Set starting poisttion in  the webRequest for downloading the rest of the file.
                        webRequest.AddRange(strLocal.Length);

                        //Http authendication support
                        webRequest.Credentials = CredentialCache.DefaultCredentials;

                        try
                        {
                            // Any failure to get a response deletes the partial temp file, resets
                            // the row to 0 and unticks it, shows a message, and ends the whole run
                            // with break, so later ticked files are not tried.
                            webResponse = (HttpWebResponse)webRequest.GetResponse();
                        }
                        catch (System.Net.WebException we)
                        {
                            RaiseOnLogData(we.StackTrace.ToString(), 0);
                            string filePath = Path.Combine(Application.StartupPath, "Temp", idArry[1]);
                            if (File.Exists(filePath))
                            {
                                strLocal.Close();
                                File.Delete(filePath);
                            }
                            // The message box runs on the UI thread, and EndInvoke holds the
                            // worker until the user closes it.
                            iar = this.Parent.BeginInvoke(new MethodInvoker(() =>
                            {
                                dataReference.SubItems[2].Text = "0";
                                dataReference.Checked = false;
                                MessageBox.Show(this.Parent, "HTTP access is denied\nPlease contact your Network Administrator ", "Error in Downloading - TradeTiger", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }));
                            this.EndInvoke(iar);
                            break;
                        }
                        catch (Exception se)
                        {
                            RaiseOnLogData(se.StackTrace.ToString(), 0);
                            string filePath = Path.Combine(Application.StartupPath, "Temp", idArry[1]);
                            if (File.Exists(filePath))
                            {
                                strLocal.Close();
                                File.Delete(filePath);
                            }
                            iar = this.Parent.BeginInvoke(new MethodInvoker(() =>
                                 {
                                     dataReference.SubItems[2].Text = "0";
                                     dataReference.Checked = false;
                                     MessageBox.Show(this.Parent, "HTTP access is denied\nPlease contact your Network Administrator ", "Error in Downloading - TradeTiger", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                 }));
                            this.EndInvoke(iar);

                            break;
                        }

                        long remoteFilesize = webResponse.ContentLength;
                        strResponse = webResponse.GetResponseStream();

                        int downloadSize = 0;

                        // Data is copied in 2048-byte chunks.
                        byte[] downByte = new byte[2048];

                        // The running total starts from the bytes already on disk, so the
                        // percentage includes the resumed part.
                        double downloadeSize = strLocal.Length;

                        totalSize = 0;

                        iar = this.BeginInvoke(new MethodInvoker(() =>
                        {
                              // The size column holds kilobytes as PopulateFileList wrote them, so
                              // the percentage below divides kilobytes by kilobytes.
                              totalSize = Convert.ToDouble(dataReference.SubItems[1].Text);
                        }));
                        this.EndInvoke(iar);

                        lastModifiedDate = webResponse.LastModified;
                        // Recorded so KillDownloaderThread can close and stamp this file if it is
                        // called mid-download.
                        fileTempPath = downloadFilePath;

                        while ((downloadSize = strResponse.Read(downByte, 0, downByte.Length)) > 0)
                        {
                            strLocal.Write(downByte, 0, downloadSize);
                          
                            downloadeSize = downloadeSize + downloadSize;

                            // Example: with 256000 bytes on disk (250 KB) and a listed size of
                            // 1000 KB, pcnt = round(250 / 1000 * 100) = 25.
                            int pcnt = Convert.ToInt32(Math.Round(((downloadeSize / 1024) / totalSize) * 100));
                            iar = this.BeginInvoke(new MethodInvoker(() =>
                            {
                                dataReference.SubItems[2].Text = pcnt.ToString() ;
                                this.lvFileList.UpdateItem(dataReference.Index);

                                // When fewer than 2048 bytes have been counted, or the computed
                                // value is above 100, the row and the bar are set to 100, which
                                // keeps the bar's Value inside its 0 to 100 range.
                                if (downloadeSize < 2048 || Convert.ToInt32(dataReference.SubItems[2].Text) > 100) 
                                {
                                    dataReference.SubItems[2].Text = "100";
                                    pcnt = 100;
                                }

                                this.progressBar1.Value = Convert.ToInt32(dataReference.SubItems[2].Text);
                            }));
                            this.EndInvoke(iar);

                            Application.DoEvents();
                            // The flag is checked after each chunk, so a pause takes effect within
                            // one 2048-byte read.
                            if (this.isStopped)
                            {
                                break;
                            }

                            // Balloon updates are posted without waiting for them to run.
                            iar = this.BeginInvoke(new MethodInvoker(() =>
                                        {
                                            notifyIcon1.ShowBalloonTip(0, "TradeTiger Download", dataReference.SubItems[0].Text + " " + pcnt + " %", ToolTipIcon.Info);
                                        }));
                           
                        }

                        Thread.Sleep(200);
                        
                        // A paused file stays in Temp with its write time set to the server's
                        // last-modified time, which is the condition PopulateFileList needs to
                        // keep it for resuming rather than delete it.
                        if (this.isStopped)
                        {
                            iar = this.BeginInvoke(new MethodInvoker(() =>
                            {
                                dataReference.SubItems[2].Text = "Pause";
                                notifyIcon1.BalloonTipText = dataReference.SubItems[0].Text + " - Pause";
                            }));
                            this.EndInvoke(iar); 

                            FileInfo fInfo = new FileInfo(downloadFilePath);

                            strLocal.Close();
                            
                            fInfo.LastWriteTime = webResponse.LastModified;
                        }
                        else
                        {
                            MethodInvoker minvoker = null; 

                            sourcePath =  Path.Combine(Application.StartupPath, sfileName);

                            string directoryPath = Path.GetDirectoryName(downloadFilePath);
                            string fileName = directoryPath + Path.GetFileName(downloadFilePath);
                            strLocal.Close();

                            //Update last write time to filedownloaded date
                            FileInfo fInfo = new FileInfo(downloadFilePath);

                            // The completed file takes the server's last-modified time, so once it
                            // is moved into place PopulateFileList sees it as current and marks it
                            // Done.
                            fInfo.LastWriteTime = webResponse.LastModified;

                            string lstFileName = string.Empty;

                            iar = this.BeginInvoke(new MethodInvoker(() =>
                            {
                                 lstFileName = dataReference.SubItems[0].Text;
                            }));

                            this.EndInvoke(iar);

                            string tempFilePath_Bk = string.Empty;
                            string targetName_BK = string.Empty;
                            string targetName_BKName = string.Empty;


                            // The row's first column holds the same file name dDownloadInfo was
                            // keyed with, so this finds the index fields for this file. A file
                            // with no entry is not moved and stays in Temp.
                            if (this.dDownloadInfo.ContainsKey(lstFileName))
                            {
                                List<string> lstInfo = dDownloadInfo[lstFileName];

                                // Restart mode 0: the file is moved into place, then the user is
                                // asked whether to restart now.
                                if (lstInfo.Count  >= 4 && lstInfo[2] == "Restart"
                                    && lstInfo[3] == "0")
                                {
                                    String tempFilePath = Path.GetDirectoryName(sourcePath) + @"//" + Path.GetFileNameWithoutExtension(sourcePath) + @"Bak" +
                                                            Path.GetExtension(sourcePath);

                                    // Starts as No, so a failure before the prompt skips the
                                    // restart.
                                    DialogResult dresult = DialogResult.No;

                                    try
                                    {
                                        if (!Directory.Exists(Path.GetDirectoryName(sourcePath)))
                                            Directory.CreateDirectory(Path.GetDirectoryName(sourcePath));

                                        // Rename the versioned downloaded file to back up file for Backup 
                                        if (File.Exists(downloadFilePath))
                                        {
                                            // Replacement order: an old bak copy is deleted, the
                                            // current file is renamed with a bak prefix, then the
                                            // finished temp file is moved into its place.
                                            // File.Move fails when its target exists, so the
                                            // delete and rename must come first. Example:
                                            // StartupPath\lib\b.dll becomes
                                            // StartupPath\lib//bakb.dll.
                                            tempFilePath_Bk = Path.Combine(Application.StartupPath, sfileName);
                                            targetName_BK = Path.GetDirectoryName(tempFilePath_Bk);
                                            targetName_BKName = Path.GetFileName(tempFilePath_Bk);

                                            if (File.Exists(targetName_BK + "//bak" + targetName_BKName))
                                                File.Delete(targetName_BK + "//bak" + targetName_BKName);

                                            if (File.Exists(targetName_BK + "//" + targetName_BKName))
                                                File.Move(tempFilePath_Bk, targetName_BK + "//bak" + targetName_BKName);

                                            File.Move(downloadFilePath, tempFilePath_Bk);
                                        }
                                       
                                        //Show message box
                                         iar = this.BeginInvoke(new MethodInvoker(() =>
                                       {
                                            // Runs on the UI thread, and the worker waits for the
                                            // answer through EndInvoke.
                                            dresult = MessageBox.Show(this.Parent, "New Version Downloaded SuccessFully. Restart TradeTiger",
                                                                          "TradeTiger", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                       }));
                                         this.EndInvoke(iar);

                                        if (dresult == DialogResult.Yes)
                                        {
                                            // On Yes, the host is told no close confirmation is
                                            // needed (code 2) and that the application is exiting
                                            // (code 3), then Application.Exit is requested and,
                                            // after a 3-second wait on the UI thread, the file
                                            // just installed at sourcePath is started.
                                            iar = this.BeginInvoke(new MethodInvoker(() =>
                                            {
                                                 UCHTTPDownloader.UCHTTPDownloaderRef.RaiseOnAction("isClosingConfirmReq = false", 2);
                                                MessageBox.Show(this.Parent , 
                                                    "TradeTiger Application is closing now to Install new version", 
                                                    "TradeTiger", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                 UCHTTPDownloader.UCHTTPDownloaderRef.RaiseOnAction("Application Exit", 3);
                                                 Application.Exit();

                                                 Process procRestart = new Process();
                                                 procRestart.StartInfo.FileName = sourcePath;
                                                 Thread.Sleep(3000);
                                                 procRestart.Start();

                                                 // Setting isRestart makes StremDownload skip its
                                                 // final clean-up when it reaches the end.
                                                 UCHTTPDownloader.UCHTTPDownloaderRef.isRestart = true;
                                            }));
                                        }
                                    }
                                    catch (Exception except)
                                    {
                                        // If the move or prompt throws, the finished temp file is
                                        // deleted, so the next run downloads it again from the
                                        // start.
                                        if (File.Exists(downloadFilePath))
                                            File.Delete(downloadFilePath);
                                    }

                                     // The tray icon is hidden after the mode 0 handling, whatever
                                     // the user answered.
                                     minvoker = new MethodInvoker(() =>
                                     {
                                         notifyIcon1.Visible = false;
                                     });

                                     iar = this.BeginInvoke(minvoker);
                                }
                                else if (lstInfo.Count >= 4 && lstInfo[2] == "Restart"
                                    && lstInfo[3] == "1")
                                {
                                    // Restart mode 1: the file is moved into place, and the
                                    // application exits and restarts without asking; isStopped is
                                    // set and break ends the loop, so no further ticked files are
                                    // handled in this run.
                                    try
                                    {
                                        if (!Directory.Exists(Path.GetDirectoryName(sourcePath)))
                                            Directory.CreateDirectory(Path.GetDirectoryName(sourcePath));

                                        // Rename the versioned downloaded file to back up file for Backup 
                                        if (File.Exists(downloadFilePath))
                                        {
                                            tempFilePath_Bk = Path.Combine(Application.StartupPath, sfileName);
                                            targetName_BK = Path.GetDirectoryName(tempFilePath_Bk);
                                            targetName_BKName = Path.GetFileName(tempFilePath_Bk);

                                            if (File.Exists(targetName_BK + "//bak" + targetName_BKName))
                                                File.Delete(targetName_BK + "//bak" + targetName_BKName);

                                            if (File.Exists(targetName_BK + "//" + targetName_BKName))
                                                File.Move(tempFilePath_Bk, targetName_BK + "//bak" + targetName_BKName);

                                            File.Move(downloadFilePath, tempFilePath_Bk);
                                        }
                                        

                                        isStopped = true;
                                        iar = this.BeginInvoke(new MethodInvoker(() =>
                                        {
                                            UCHTTPDownloader.UCHTTPDownloaderRef.RaiseOnAction("isClosingConfirmReq = false", 2);
                                                Application.Exit();

                                                Process procRestart = new Process();
                                                procRestart.StartInfo.FileName = sourcePath;
                                                Thread.Sleep(3000);
                                                procRestart.Start();

                                                UCHTTPDownloader.UCHTTPDownloaderRef.isRestart = true;
                                        }));
                                        break;
                                       
                                    }
                                    catch (Exception rex)
                                    {
                                        RaiseOnLogData(rex.StackTrace.ToString(), 0);
                                    }




                                }
                                else
                                {
                                    // Any other entry: the file is moved into place with the same
                                    // backup steps and no restart.
                                    if (!Directory.Exists(Path.GetDirectoryName(sourcePath)))
                                        Directory.CreateDirectory(Path.GetDirectoryName(sourcePath));

                                    // Rename the versioned downloaded file to back up file
                                    if (File.Exists(downloadFilePath))
                                    {
                                         tempFilePath_Bk = Path.Combine(Application.StartupPath, sfileName);
                                         targetName_BK = Path.GetDirectoryName(tempFilePath_Bk);
                                        targetName_BKName = Path.GetFileName(tempFilePath_Bk);

                                        if(File.Exists(targetName_BK + "//bak" + targetName_BKName))
                                        File.Delete(targetName_BK + "//bak" + targetName_BKName);

                                        if (File.Exists(targetName_BK + "//" + targetName_BKName))
                                            File.Move(tempFilePath_Bk, targetName_BK + "//bak" + targetName_BKName);

                                        File.Move(downloadFilePath, tempFilePath_Bk);
   
                                    }
                                }
                            }

                            // Clearing the stop flag after a completed file lets the next file's
                            // read loop run.
                            this.isStopped = false;

                             // Marks the row Done and sets the tray text; the worker waits for
                             // this before recolouring the row.
                             minvoker = new MethodInvoker(() =>
                            {
                                dataReference.SubItems[2].Text = "Done";
                                lvFileList.UpdateItem(dataReference.Index);                                              
                                notifyIcon1.BalloonTipText = dataReference.SubItems[0].Text + " - Done";
                            });
                             iar = this.BeginInvoke(minvoker);
                             this.EndInvoke(iar);
                             dataReference.BackColor = Color.LightGreen;
                             dataReference.ForeColor = Color.Black;
                        }
                       
                         this.EndInvoke(iar);
                    }
                    catch (System.Net.WebException we)
                    {
                        RaiseOnLogData(we.StackTrace.ToString(), 0);

                        // Only a protocol error, such as an error status returned by the server,
                        // discards the partial file and resets the row; other web errors leave the
                        // partial file for a later resume.
                        if (we.Status == WebExceptionStatus.ProtocolError)
                        {
                            string filePath = Path.Combine(Application.StartupPath, "Temp", idArry[1]);
                            if (File.Exists(filePath))
                            {
                                strLocal.Close();
                                File.Delete(filePath);
                            }
                            dataReference.SubItems[2].Text = "0";
                            dataReference.Checked = false;
                        }
                    }
                    catch (Exception ie)
                    {

                        RaiseOnLogData(ie.StackTrace.ToString(), 0);
                    }
                    finally
                    {
                        // This per-file finally closes the response and both streams after every
                        // file, whether it finished, paused or failed.
                        webResponse.Close();
                        strResponse.Close();
                        strLocal.Close();
                       
                    }
                }
            }

            catch (Exception ex)
            {

                RaiseOnLogData(ex.StackTrace.ToString(), 0);

                webResponse.Close();
                strResponse.Close();
                strLocal.Close();
            }
            
            // When a restart has been flagged, the method ends here without touching the list file
            // or the buttons.
            if (isRestart)
                return;

            // FileList.txt is a relative path, so it resolves against the process's current
            // directory, the same place UpdateFileList wrote it.
            if (File.Exists("FileList.txt"))
                File.Delete("FileList.txt");

            // Resets the buttons; a manually started run asks the host to hide the tool window,
            // while an automatic run keeps it open and clears isAutoDownload.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                CmdStreamDownload.Text = "Start Download";
                CmdListFiles.Enabled = true;
                if (!isAutoDownload)
                    RaiseOnAction("Hide ToolWindow", 0);
                else
                    isAutoDownload = false;
                
            }));
            // Returns to idle so the next Start click flips the flag back to false.
            isStopped = true;
        }

        /// <summary>
        /// Toggles between running and paused: from idle it clears isStopped and shows Pause, and
        /// while running it sets isStopped, which the read loop sees after its current chunk. A
        /// stopped worker is then replaced by a fresh StremDownload thread. When PopulateFileList
        /// calls this with null arguments, downloaderThread is still the listing thread.
        /// </summary>
        private void CmdStreamDownload_Click(object sender, EventArgs e)
        {
            try
            {
                if (!isStopped)
                {
                    isStopped = true;
                    CmdStreamDownload.Text = "Start Download";
                    CmdListFiles.Enabled = true;
                }
                else
                {
                    isStopped = false;
                    CmdStreamDownload.Text = "Pause";
                    CmdListFiles.Enabled = false;
                }


                if (downloaderThread.ThreadState == System.Threading.ThreadState.Stopped)
                {
                    downloaderThread = new Thread(new ThreadStart(StremDownload));
                    downloaderThread.Name = "HTTPDownloader";

                     CmdListFiles.Enabled = false;
                    downloaderThread.Start();
                }
                else if (downloaderThread.ThreadState == System.Threading.ThreadState.Running)
                {
                    // The running worker is aborted from the UI thread through Invoke before its
                    // replacement starts.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        downloaderThread.Abort();
                    }));

                    //Create thread again to download the remained files
                    downloaderThread = new Thread(new ThreadStart(StremDownload));
                    downloaderThread.Name = "HTTPDownloader";
                    downloaderThread.Start();
               }
            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }
        }


        /// <summary>
        /// Listing run on the worker thread: it saves the index at HTTPLinkTodownload into
        /// FileList.txt with 2048-byte reads, then passes the file to PopulateFileList, which fills
        /// the list and may start a download. Both buttons are disabled during the run; the list
        /// button is re-enabled on a WebException and again at the end.
        /// </summary>
        private void UpdateFileList()
        {
                RaiseOnLogData("UpdateFileList() - Begin", 0);

            try
            {
                if (HTTPLinkTodownload != string.Empty)
                   webRequest = (HttpWebRequest)WebRequest.Create(HTTPLinkTodownload);
                else
                {
                    RaiseOnLogData("Invalid HTTPAddress, HTTPAddress = " +  HTTPLinkTodownload, 0);
                }

                // Selects an empty proxy as the global default, so the index and the files are
                // fetched without a proxy.
                IWebProxy defaultProxy = System.Net.GlobalProxySelection.GetEmptyWebProxy();
                System.Net.GlobalProxySelection.Select = defaultProxy;

                if (this == null)
                {
                    RaiseOnLogData("Window handle was not created", 0);
                }

              
                // The buttons are disabled only while the control can take focus; otherwise
                // nothing is posted here.
                if (this.CanSelect)
                {
                    this.BeginInvoke(new MethodInvoker(
                        () =>
                        {
                            CmdListFiles.Enabled = false;
                            CmdStreamDownload.Enabled = false;
                        }));
                }
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                long fileSize = webResponse.ContentLength;

                strResponse = webResponse.GetResponseStream();
                // The index goes to FileList.txt in the process's current directory, replacing any
                // earlier copy; StremDownload deletes it after a download run.
                strLocal = new FileStream("FileList.txt", FileMode.Create, FileAccess.Write, FileShare.None);

                int downloadSize = 0;
                byte[] downByte = new byte[2048];

                while ((downloadSize = strResponse.Read(downByte, 0, downByte.Length)) > 0)
                { strLocal.Write(downByte, 0, downloadSize); }

                // Closing here releases FileList.txt before PopulateFileList opens it for reading.
                strLocal.Close();
                //Cleaning the process variables.
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (webRequest != null)
                {
                    webRequest.Abort();
                }
                if (strResponse != null)
                {
                    strResponse.Close();
                }
                if (strLocal != null)
                {
                    strLocal.Close();
                }
                
                PopulateFileList("FileList.txt");

            }
            catch (UriFormatException ux) //Invalid HTTP address.
            {
                RaiseOnLogData("Invalid HTTP Address :" + HTTPLinkTodownload, 0);                
            }
            catch (WebException we)
            {
                RaiseOnLogData(we.StackTrace.ToString(), 0);
               
                // After a network failure the list button is re-enabled so the user can retry.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    CmdListFiles.Enabled = true;
                }));
               
            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }
            finally
            {
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (webRequest != null)
                {
                    webRequest.Abort();
                }
                if (strResponse != null)
                {
                    strResponse.Close();
                }
                if (strLocal != null)
                {
                    strLocal.Close();
                }
            }


            try
            {
                // Re-enables the list button after all earlier posted UI work; the outer call only
                // posts the inner one.
                this.BeginInvoke(new MethodInvoker(()=>
                {
                   this.BeginInvoke(new MethodInvoker(() =>
                    {
                        CmdListFiles.Enabled = true;
                    }));
                }));
            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }

            RaiseOnLogData("UpdateFileList() - End", 0);

        }


        /// <summary>
        /// Reads the index line by line, asks the server for each file's size and last-modified
        /// time, decides its status against the local and Temp copies, and builds one ListViewItem
        /// per line into alFileInfo with the raw line as Tag. Lines without '|' are skipped, as are
        /// lines whose sixth field is X64 in any case. It then shows the unfinished rows and either
        /// starts an automatic download of the pre-ticked ones or ticks every row.
        /// </summary>
        private void PopulateFileList(string fileName)
        {

            // alFileInfo is rebuilt from scratch on every listing.
            alFileInfo.Clear();

            using (System.IO.StreamReader fileReader = new System.IO.StreamReader(fileName))
            {
                string line;

                if (this.CanSelect)
                {
                    this.BeginInvoke(new MethodInvoker(
                        () => 
                        { 
                            lvFileList.Items.Clear(); 
                        }));
                }
                while ((line = fileReader.ReadLine()) != null)
                {
                    string[] addField = new string[3];

                    if (line.IndexOf('|', 0) < 0)
                        continue;

                    // As this control uses them: field 0 is the URL, 1 the path under the startup
                    // folder, 2 is compared with Restart, 3 with 0 or 1, 4 with 1 to pre-tick the
                    // row, and 5 with X64 to skip the line.
                    string[] inpuParam = line.Split('|');

                    string fileurl = inpuParam[0];
                    string sfileName = inpuParam[1];
                    string suffix = string.Empty;


                    if (inpuParam.Length >= 6 && inpuParam[5].ToUpper() == "X64")
                    {
                        continue;
                    }

                    if (inpuParam.Length >= 3)
                        suffix = inpuParam[2];

                    string sourcePath = Path.Combine(Application.StartupPath, sfileName);
                    double remoteFilesize = 0;

                    try
                    {
                        // A GET request is made only to read the server's Content-Length and
                        // Last-Modified, and the response is closed without reading its body. If
                        // it fails, the size stays 0 and the error is logged.
                        webRequest = (HttpWebRequest)WebRequest.Create(fileurl);
                        ////Http authendication support
                        webRequest.Credentials = CredentialCache.DefaultCredentials;

                        webResponse = (HttpWebResponse)webRequest.GetResponse();
                        remoteFilesize = webResponse.ContentLength;
                    }
                    catch (WebException wex)
                    {
                        RaiseOnLogData(wex.StackTrace.ToString(), 0);
                    }
                    catch (Exception ex)
                    {
                        RaiseOnLogData(ex.StackTrace.ToString(), 0);
                    }
                    finally
                    {
                        webResponse.Close();
                    }

                    try
                    {
                        ListViewItem file_data = new ListViewItem();
                        addField[0] = System.IO.Path.GetFileName(fileurl);

                        // Size shown in whole kilobytes, at least 1. Example: 1536000 bytes gives
                        // 1500, and 500 bytes gives about 0.49, shown as 1; a failed request (0
                        // bytes) also shows 1.
                        remoteFilesize = remoteFilesize / 1024;
                        addField[1] = Convert.ToString(remoteFilesize <= 1 ? 1 : Math.Floor(remoteFilesize));
                        addField[2] = "0";

                        FileInfo fInfo = new FileInfo(sourcePath);
                        FileInfo downloadingTempFile = null;



                        // Status rules: a local file at least as new as the server copy is Done.
                        // Otherwise, a Temp file older than the server copy is deleted and
                        // restarts at 0, a Temp file with the same time and full length is moved
                        // into place as Done, and any other non-empty Temp file shows its
                        // percentage. The timestamps compared here are those set by StremDownload
                        // and KillDownloaderThread.
                        if (File.Exists(sourcePath) && fInfo.LastWriteTime >= webResponse.LastModified)
                        {
                            addField[2] = "Done";
                        }
                        else if (File.Exists(Path.Combine(Application.StartupPath, "Temp", sfileName)))
                        {
                            downloadingTempFile = new FileInfo(Path.Combine(Application.StartupPath, "Temp", sfileName));
                            if (downloadingTempFile.LastWriteTime < webResponse.LastModified)
                            {
                                File.Delete(Path.Combine(Application.StartupPath, "Temp", sfileName));
                                addField[2] = "0";
                            }
                            else if ((downloadingTempFile.LastWriteTime == webResponse.LastModified) &&
                                     (downloadingTempFile.Length == webResponse.ContentLength))
                            {
                                //Rename the back up file
                                string tempFilePath_Bk = Path.Combine(Application.StartupPath, sfileName);
                                string targetName_BK = Path.GetDirectoryName(tempFilePath_Bk);
                                string targetName_BKName = Path.GetFileName(tempFilePath_Bk);

                                // Same backup order as after a download: remove the old bak copy,
                                // rename the current file to bak, then move the completed Temp
                                // file into place.
                                if (File.Exists(targetName_BK + "//bak" + targetName_BKName))
                                    File.Delete(targetName_BK + "//bak" + targetName_BKName);

                                if (File.Exists(targetName_BK + "//" + targetName_BKName))
                                    File.Move(tempFilePath_Bk, targetName_BK + "//bak" + targetName_BKName);

                                File.Move(Path.Combine(Application.StartupPath, "Temp", sfileName), tempFilePath_Bk);
                                addField[2] = "Done";
                            }
                            else if(downloadingTempFile.Length > 0)
                                addField[2] = Math.Round((downloadingTempFile.Length / 1024) / remoteFilesize * 100).ToString();

                        }
                        else {
                            addField[2] = "0";
                        }
                        file_data = new ListViewItem(addField);

                        // Finished rows are left unticked and green; pending ones are red with
                        // white text and ticked only when field 4 is 1.
                        if (addField[2] == "Done" || addField[2] == "100")
                        {
                            file_data.Checked = false;                            
                            file_data.BackColor = Color.LightGreen;
                            
                        }
                        else
                        {
                            if (inpuParam.Length >= 5 && inpuParam[4] == "1")
                                file_data.Checked = true;
                            
                            file_data.BackColor = Color.OrangeRed;
                            file_data.ForeColor = Color.White;
                        }

                        // The whole index line travels with the row so StremDownload can re-split
                        // it.
                        file_data.Tag = line;
                        alFileInfo.Add(file_data);

                        List<string> lstFileDownloadInfo = new List<string>();

                        MethodInvoker minvoker = null;
                        // Each Invoke runs synchronously on the UI thread, and the one delegate
                        // reads the current indx when it runs, so the fields are added in order.
                        for (int indx = 0; indx < inpuParam.Length; indx++)
                        {
                            if (minvoker == null)
                                minvoker = new MethodInvoker(() =>
                                    {
                                        lstFileDownloadInfo.Add(inpuParam[indx]);
                                    });

                            this.Invoke(minvoker);
                        }
                        // Keyed by the file name from the URL, which is also the row's first
                        // column, the text StremDownload looks up.
                        dDownloadInfo[addField[0]] = lstFileDownloadInfo;
                        
                    }
                    catch (WebException wex)
                    {
                        RaiseOnLogData(wex.StackTrace.ToString(), 0);
                    }
                    catch (Exception ex)
                    {
                        RaiseOnLogData(ex.StackTrace.ToString(), 0);
                    }
                }
            }

            try
            {
                // The buttons are re-enabled once the whole index has been read.
                this.BeginInvoke(new MethodInvoker(
                        () =>
                        {
                            CmdListFiles.Enabled = true;
                            CmdStreamDownload.Enabled = true;
                        }));

                int selectedCount = 0;
                int totalCount = 0;
                
                // Invoke waits until the list view holds only unfinished rows before the next step
                // reads it; View All is unchecked to match.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.lvFileList.Items.Clear();
                    this.chkViewAll.Checked = false;

                    foreach (ListViewItem lvItem in alFileInfo)
                    {
                        if (lvItem.SubItems[2].Text != "Done" && lvItem.SubItems[2].Text != "100")
                            this.lvFileList.Items.Add(lvItem);
                    }

                }));

                this.BeginInvoke(new MethodInvoker(() =>
                {
                    selectedCount = this.lvFileList.CheckedItems.Count;
                    totalCount = this.lvFileList.Items.Count;

                    // The host is asked to show the tool window when a row is pending or a display
                    // was requested.
                    if (this.lvFileList.Items.Count > 0 || this.isHttpDownloaderDisplay)
                    {
                        RaiseOnAction("Visible ToolWindow", 0);
                        this.isHttpDownloaderDisplay = false;
                    }

                    // Pre-ticked rows start a download at once in automatic mode; with none
                    // pre-ticked, every listed row is ticked for the user to start by hand.
                    if (this.lvFileList.CheckedItems.Count > 0)
                    {
                        this.isAutoDownload = true;
                        CmdStreamDownload_Click(null, null);
                    }
                    else
                    {
                        for (int i = 0; i < this.lvFileList.Items.Count; i++)
                        {
                            this.lvFileList.Items[i].Checked = true;
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }

            
        }
        #endregion

        #region Events
        /// <summary>
        /// Starts a listing run: a stopped worker is replaced by a new UpdateFileList thread, a
        /// running one is aborted from the UI thread and replaced, and the last check starts
        /// whichever thread is not running.
        /// </summary>
        private void CmdListFiles_Click(object sender, EventArgs e)
        {
           // check if threadDownload already started
            try
            {
                if (downloaderThread.ThreadState == System.Threading.ThreadState.Stopped)
                {
                    downloaderThread = new Thread(new ThreadStart(UpdateFileList));
                    downloaderThread.Name = "HTTPDownloader";
                    CmdListFiles.Enabled = false;
                    CmdStreamDownload.Enabled = false;
                }
                else if (downloaderThread.ThreadState == System.Threading.ThreadState.Running)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        downloaderThread.Abort();
                    }));
                    downloaderThread = new Thread(new ThreadStart(UpdateFileList));
                    downloaderThread.Name = "HTTPDownloader";
                }
                // Starts a thread made in either branch above, or the unstarted one created in
                // Initilization.
                if (downloaderThread.ThreadState != System.Threading.ThreadState.Running) 
                    downloaderThread.Start();
            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }
        }

        /// <summary>
        /// Sets only the stop flag, which the download read loop checks after each chunk.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            isStopped = true;
        }


        /// <summary>
        /// Clicking a row toggles its tick; with MultiSelect off, the clicked row is
        /// SelectedItems[0], and a click with nothing selected throws and is logged.
        /// </summary>
        private void lvFileList_Click(object sender, EventArgs e)
        {
            try
            {
                lvFileList.SelectedItems[0].Checked = !lvFileList.SelectedItems[0].Checked;
            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }
        }

        /// <summary>
        /// Ticks every listed row and clicks Start, returning true, or false if anything throws.
        /// </summary>
        private bool AutoDownload(bool isAutoDownload)
        {
            try
            {
                for (int i = 0; i < lvFileList.Items.Count; i++)
                {
                    lvFileList.Items[i].Checked = true;
                }

                CmdStreamDownload.PerformClick();
                return true;
            }
            catch (Exception ex)
            {
              return false;
            }
        }

        #endregion


        /// <summary>
        /// Public entry for a listing run: it stores the index address and starts UpdateFileList on
        /// the worker thread, handling the thread the same way as CmdListFiles_Click. An empty
        /// address is logged and nothing starts.
        /// </summary>
        public void ListFiles(string HTTPLinkFordownload)
        {       
            try
            {                
                HTTPLinkTodownload = HTTPLinkFordownload;
                if (HTTPLinkTodownload == string.Empty)
                {
                    RaiseOnLogData("Null or Empty web link to download WebLink", 0);              
                    return;
                }
                if (downloaderThread.ThreadState == System.Threading.ThreadState.Stopped)
                {
                    downloaderThread = new Thread(new ThreadStart(UpdateFileList));
                    downloaderThread.Name = "HTTPDownloader";
                    CmdListFiles.Enabled = false;
                    CmdStreamDownload.Enabled = false;
                }
                else if (downloaderThread.ThreadState == System.Threading.ThreadState.Running)
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                    {
                        downloaderThread.Abort();
                    }));
                    downloaderThread = new Thread(new ThreadStart(UpdateFileList));
                    downloaderThread.Name = "HTTPDownloader";
                }
                if (downloaderThread.ThreadState != System.Threading.ThreadState.Running)
                    downloaderThread.Start();
            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }
        }

        /// <summary>
        /// Applies the Select All state to unfinished rows only; rows showing Done or 100 keep
        /// their tick.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                var status = chkSelectAll.Checked;

                for (int i = 0; i < lvFileList.Items.Count; i++)
                {
                    if (lvFileList.Items[i].SubItems[2].Text != "Done" && lvFileList.Items[i].SubItems[2].Text != "100")
                        lvFileList.Items[i].Checked = status;
                }

            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }
        }

        /// <summary>
        /// Keeps Select All in step with the rows: it is ticked only when every row is ticked,
        /// which also holds for an empty list.
        /// </summary>
        private void lvFileList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                if (lvFileList.CheckedItems.Count == lvFileList.Items.Count)
                    chkSelectAll.Checked = true;
                else
                    chkSelectAll.Checked = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the selected row's name and maps its status to the bar: Done gives 100, Pause
        /// leaves the bar as it is, and a number sets it directly; text that is not a number is
        /// ignored.
        /// </summary>
        private void lvFileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.lvFileList.SelectedItems.Count == 0)
                    return;
                this.lblFileName.Text = this.lvFileList.SelectedItems[0].SubItems[0].Text;

                if (this.lvFileList.SelectedItems[0].SubItems[2].Text == "Done")
                    this.progressBar1.Value = 100;
                else if (this.lvFileList.SelectedItems[0].SubItems[2].Text == "Pause") { }
                else
                {
                    try
                    {
                        this.progressBar1.Value = Convert.ToInt32(this.lvFileList.SelectedItems[0].SubItems[2].Text);
                    }
                    catch (Exception)
                    {
                    }
                }                
            }
            catch (Exception ex)
            {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }
        }

        /// <summary>
        /// Rebuilds the list view from alFileInfo: with View All on, every item is shown, and
        /// otherwise items with status Done or 100 are left out. Ticks and statuses survive because
        /// the same item objects are reused.
        /// </summary>
        private void chkViewAll_Click(object sender, EventArgs e)
        {
            try
            {
                lvFileList.Items.Clear();                
                if (!chkViewAll.Checked)
                {
                    foreach (ListViewItem lvItem in alFileInfo)
                    {
                        if (lvItem.SubItems[2].Text == "Done" || lvItem.SubItems[2].Text == "100")
                            continue;
                        else
                            this.lvFileList.Items.Add(lvItem);
                    }
                }
                else
                {
                    foreach (ListViewItem lvItem in alFileInfo)
                    {
                        this.lvFileList.Items.Add(lvItem);
                    }
                }
            }
            catch (Exception ex)
             {
                RaiseOnLogData(ex.StackTrace.ToString(), 0);
            }        
        }

#region event handler

        /// <summary>
        /// Host hooks: OnLogData receives log text, always with code 0 here, and OnAction receives
        /// window and application requests.
        /// </summary>
        public event OnLogDataHandler OnLogData;
        public event OnActionHandler OnAction;

        // Inner class providing data for the event.
        public class LogDataEventArgs : EventArgs
        {
            /// <summary>
            /// Text and code for one log entry.
            /// </summary>
            private string description;
            private int statusCode;


            // Provide a public Properties for the private data.
            public string Description
            {
                get { return description; }
                set { description = value; }
            }

            // Provide a public Properties for the private data.
            public int StatusCode
            {
                get { return statusCode; }
                set { statusCode = value; }
            }

            // Constructor.
            public LogDataEventArgs(string Description, int StatusCode)
            {
                description = Description;
                statusCode = StatusCode;
            }
        }

        // Inner class providing data for the event.
        public class ActionEventArgs : EventArgs
        {
            /// <summary>
            /// Action name and code; the actions raised here are Hide ToolWindow and Visible
            /// ToolWindow (0), isClosingConfirmReq = false (2) and Application Exit (3).
            /// </summary>
            private string description;
            private int statusCode;


            // Provide a public Properties for the private data.
            public string Description
            {
                get { return description; }
                set { description = value; }
            }

            // Provide a public Properties for the private data.
            public int StatusCode
            {
                get { return statusCode; }
                set { statusCode = value; }
            }


            // Constructor.
            public ActionEventArgs(string Description, int StatusCode)
            {
                description = Description;
                statusCode = StatusCode;
            }
        }

        public delegate void OnLogDataHandler(object sender, LogDataEventArgs e);
        public delegate void OnActionHandler(object sender, ActionEventArgs e);


        // Invoke the OnLogData event delegate.
        public void RaiseOnLogData(string description, int statusCode)
        {

            // Copying the delegate to a local means a subscriber removed on another thread between
            // the check and the call cannot cause a null call. Calls from UpdateFileList,
            // PopulateFileList and StremDownload run the handler on the worker thread.
            OnLogDataHandler handler = OnLogData;        // Read from memory once.
            if (handler != null)
            {
                handler(this, new LogDataEventArgs(description, statusCode));
            }

        }

        // Invoke the OnAction event delegate.
        public void RaiseOnAction(string description, int statusCode)
        {

            // Every action in this control is raised on the UI thread, either inside a posted
            // delegate or from a control event.
            OnActionHandler handler = OnAction;        // Read from memory once.
            if (handler != null)
            {
                handler(this, new ActionEventArgs(description, statusCode));
            }

        }

#endregion

        /// <summary>
        /// Escape runs the same path as the Close button, and the key is still passed to the base
        /// handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                cmdCancel_Click(null, null);
           
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Stops work and hides the window: it sets the stop flag, logs a forced cancel when the
        /// worker is running, aborts the worker, resets the buttons and asks the host to hide the
        /// tool window. The last request, after the try block, is raised even when the abort or the
        /// UI reset throws.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            isStopped = true;
         
            try
            {
                if (this.downloaderThread.ThreadState == System.Threading.ThreadState.Running )
                    RaiseOnLogData("Downloading process forcibly cancelled by user", 0);
                this.downloaderThread.Abort();
                this.isStopped = true;
                this.CmdStreamDownload.Text = "Start Download";
                this.CmdListFiles.Enabled = true;
                RaiseOnAction("Hide ToolWindow", 0);
            }
            catch { }

            RaiseOnAction("Hide ToolWindow", 0);
        }

        private void progressBar1_Click(object sender, EventArgs e)
        {

        }
    }
}
