/*
 * Drives a UCHTTPDownloader, hosted on a UiHost UI thread, against a FileServer. Each test fills
 * the server and seeds local files with chosen write times, then ListFiles builds a fresh
 * downloader and lists FileList.txt. The tests check the list view rows, the files in the startup
 * and Temp folders, the server's Range log and the OnAction descriptions. Reads of UI state go
 * through host.Call, and the tests poll with UiHost.WaitFor until the download work is done.
 * Dispose stops the downloader, closes the host and deletes every file the tests can leave behind.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Pelralix.TTDownloader;
using Xunit;

namespace TradeTiger.Tests
{
    public class UCHTTPDownloaderTests : IDisposable
    {
        /// <summary>
        /// Dispose deletes each of these names along with its "bak" copy and its Temp copy.
        /// </summary>
        static readonly string[] Names = { "tt_new.txt", "tt_old.txt", "tt_same.txt", "tt_manual.txt", "tt_part.bin", "tt_restart.txt" };
        readonly FileServer server = new FileServer();
        readonly List<string> actions = new List<string>();
        /// <summary>
        /// Does nothing by default; one test replaces it before ListFiles to stall on a given log
        /// line.
        /// </summary>
        Action<string> onLog = description => { };
        UCHTTPDownloader downloader;
        UiHost host;

        static string InStartup(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        static string InTemp(string name)
        {
            return Path.Combine(Application.StartupPath, "Temp", name);
        }

        static void Put(string path, byte[] data, DateTime lastWriteUtc)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
            File.SetLastWriteTimeUtc(path, lastWriteUtc);
        }

        void ListFiles(params string[] lines)
        {
            server.AddList(lines);
            // The control is built and its handlers are attached inside create on the UI thread,
            // before the list is requested.
            host = new UiHost(() =>
            {
                UCHTTPDownloader.UCHTTPDownloaderRef = null; // the terminal's one downloader is this test's
                downloader = new UCHTTPDownloader();
                // The list is guarded by a lock because the handler may run on a thread other than
                // the one that asserts on it.
                downloader.OnAction += (sender, e) => { lock (actions) actions.Add(e.Description); };
                downloader.OnLogData += (sender, e) => onLog(e.Description);
                return downloader;
            });
            host.Do(() => downloader.ListFiles(server.Url + "FileList.txt"));
        }

        T Find<T>(string name) where T : Control
        {
            return (T)downloader.Controls.Find(name, true)[0];
        }

        string[] Shown()
        {
            // Each row reads as its name plus its third column, for example "tt_new.txt Done"; the
            // control is read on its own UI thread.
            return host.Call(() => Find<ListView>("lvFileList").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text).ToArray());
        }

        string Status(string name)
        {
            // Returns the text after "name ", or null when the row isn't shown, as for tt_same.txt
            // before View All is ticked.
            return Shown().Where(s => s.StartsWith(name + " ")).Select(s => s.Substring(name.Length + 1)).FirstOrDefault();
        }

        [Fact]
        public void ListingDownloadsTheAutoItemsKeepsTheOldCopyAndHidesWhatIsDone()
        {
            foreach (string name in new[] { "tt_new.txt", "tt_old.txt", "tt_same.txt", "tt_manual.txt" })
                server.Files[name] = Encoding.ASCII.GetBytes("server " + name);
            // tt_old.txt is a day older than the server's Last-Modified, so it is replaced and
            // kept as baktt_old.txt; tt_same.txt has exactly the server's time and is left as it
            // is.
            Put(InStartup("tt_old.txt"), Encoding.ASCII.GetBytes("older copy"), server.LastModifiedUtc.AddDays(-1));
            Put(InStartup("tt_same.txt"), Encoding.ASCII.GetBytes("as new as the server's"), server.LastModifiedUtc);

            // The fifth field is 1 on the rows expected to download by themselves and 0 on
            // tt_manual.txt, which stays listed with status 0; the row ending in X64 must never
            // write tt_x64.txt.
            ListFiles(server.Url + "tt_new.txt|tt_new.txt|||1|",
                server.Url + "tt_old.txt|tt_old.txt|||1|",
                server.Url + "tt_same.txt|tt_same.txt|||1|",
                server.Url + "tt_manual.txt|tt_manual.txt|||0|",
                server.Url + "tt_new.txt|tt_x64.txt|||1|X64");

            UiHost.WaitFor(() => Status("tt_new.txt") == "Done" && Status("tt_old.txt") == "Done", "the auto items to be downloaded");
            // tt_same.txt and the X64 row are missing from the rows shown until View All is
            // ticked.
            Assert.Equal(new[] { "tt_new.txt Done", "tt_old.txt Done", "tt_manual.txt 0" }, Shown());
            Assert.Contains("Visible ToolWindow", actions);
            Assert.Equal("server tt_new.txt", File.ReadAllText(InStartup("tt_new.txt")));
            Assert.Equal("server tt_old.txt", File.ReadAllText(InStartup("tt_old.txt")));
            Assert.Equal("older copy", File.ReadAllText(InStartup("baktt_old.txt")));
            Assert.Equal("as new as the server's", File.ReadAllText(InStartup("tt_same.txt")));
            Assert.False(File.Exists(InStartup("tt_x64.txt")));

            // Ticking View All shows the hidden rows, and the test expects tt_same.txt among them
            // as Done.
            host.Click(Find<CheckBox>("chkViewAll"));
            Assert.Equal("Done", Status("tt_same.txt"));
            host.Click(Find<Button>("cmdCancel"));
            Assert.Contains("Hide ToolWindow", actions);
        }

        [Fact]
        public void AutoDownloadStartsWhileTheListingThreadStillRuns()
        {
            server.Files["tt_new.txt"] = Encoding.ASCII.GetBytes("server tt_new.txt");
            // The host is still busy with the listing's last log when the auto download starts and aborts the listing
            // thread; the abort is reset, as Mono on arm64 can crash when an aborted thread exits.
            onLog = description =>
            {
                Stopwatch busy = Stopwatch.StartNew();
                try
                {
                    // Spins for up to 2 s on the listing's final log line only; any other line
                    // returns at once.
                    while (description == "UpdateFileList() - End" && busy.ElapsedMilliseconds < 2000) { }
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                }
            };

            ListFiles(server.Url + "tt_new.txt|tt_new.txt|||1|");

            UiHost.WaitFor(() => Status("tt_new.txt") == "Done", "the auto download");
        }

        [Fact]
        public void RestartItemRaisesTheClosingActionsAndEndsTheApplication()
        {
            server.Files["tt_restart.txt"] = Encoding.ASCII.GetBytes("new version");
            Put(InStartup("tt_restart.txt"), Encoding.ASCII.GetBytes("running version"), server.LastModifiedUtc.AddDays(-1));

            // The third field reads Restart; the test expects the closing action, the host's
            // message loop ending, and a backup of the running file.
            ListFiles(server.Url + "tt_restart.txt|tt_restart.txt|Restart|1|1|");

            UiHost.WaitFor(() => actions.Contains("isClosingConfirmReq = false"), "the closing action");
            // Ended is set when Application.Run returns, so this detects that the application
            // ended within 30 s.
            Assert.True(host.Ended.WaitOne(TimeSpan.FromSeconds(30)), "the application did not exit");
            Assert.Equal("new version", File.ReadAllText(InStartup("tt_restart.txt")));
            Assert.Equal("running version", File.ReadAllText(InStartup("baktt_restart.txt")));
        }

        [Fact]
        public void ListingResumesAPartialFileInTempToTheServersBytes()
        {
            // i * 7 wraps modulo 256, so a range served from the wrong offset shows up as a
            // mismatch.
            byte[] body = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7)).ToArray();
            server.Files["tt_part.bin"] = body;
            // A 4000-byte prefix with the server's time sits in Temp; a resume must ask for
            // "bytes=4000-" and end with all 10000 bytes.
            Put(InTemp("tt_part.bin"), body.Take(4000).ToArray(), server.LastModifiedUtc);

            ListFiles(server.Url + "tt_part.bin|tt_part.bin|||1|");

            UiHost.WaitFor(() => Status("tt_part.bin") == "Done", "the resumed download");
            Assert.Equal(body, File.ReadAllBytes(InStartup("tt_part.bin")));
            Assert.Contains("bytes=4000-", server.Ranges);
        }

        [Fact]
        public void PauseKeepsThePartialFileWithTheServersTimeAndStartResumesIt()
        {
            // 300000 bytes go out in 147 chunks of up to 2048 bytes, each followed by a 10 ms
            // sleep, so the transfer takes at least about 1.5 s and leaves time to click midway.
            byte[] body = Enumerable.Range(0, 300000).Select(i => (byte)(i * 13)).ToArray();
            server.Files["tt_part.bin"] = body;
            server.ChunkDelayMs = 10;

            ListFiles(server.Url + "tt_part.bin|tt_part.bin|||1|");
            UiHost.WaitFor(() => File.Exists(InTemp("tt_part.bin")) && new FileInfo(InTemp("tt_part.bin")).Length > 0, "the download to start");
            // The same button is clicked to pause and again to resume.
            Button start = Find<Button>("CmdStreamDownload");
            host.Click(start);

            UiHost.WaitFor(() => Status("tt_part.bin") == "Pause" && File.GetLastWriteTimeUtc(InTemp("tt_part.bin")) == server.LastModifiedUtc,
                "the paused partial file with the server's time");
            // The paused file must be partial: at least one byte and fewer than the whole body.
            Assert.InRange(new FileInfo(InTemp("tt_part.bin")).Length, 1, body.Length - 1);

            server.ChunkDelayMs = 0;
            Thread.Sleep(500);
            host.Click(start);
            UiHost.WaitFor(() => Status("tt_part.bin") == "Done", "the resumed download");
            Assert.Equal(body, File.ReadAllBytes(InStartup("tt_part.bin")));
        }

        public void Dispose()
        {
            // After the restart test has ended the application the form is gone, so Do would fail;
            // WaitOne(0) checks without blocking.
            if (host != null && !host.Ended.WaitOne(0))
            {
                host.Do(() => downloader.KillDownloaderThread());
                host.Dispose();
            }
            server.Dispose();
            foreach (string name in Names)
                foreach (string path in new[] { InStartup(name), InStartup("bak" + name), InTemp(name) })
                    File.Delete(path);
            File.Delete("FileList.txt");
            // The Temp folder is removed only when the tests left nothing else in it.
            if (Directory.Exists(InTemp("")) && Directory.GetFileSystemEntries(InTemp("")).Length == 0)
                Directory.Delete(InTemp(""));
        }
    }
}
