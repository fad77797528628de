/*
 * Runs a small command-line host for two terminal controls: Main checks the arguments, then takes
 * the downloader path or the popup path, and returns 2 for any other argument shape. The download
 * path puts the downloader in a form that stays hidden, prints its log and action events to the
 * console, and runs a message loop with no main form that ends when that form closes. The popup
 * path builds a message from the arguments and shows it once its host form appears, printing any
 * link clicks to the console.
 */
using System;
using System.Windows.Forms;
using Pelralix.TTDownloader;
using ResearchMessage;
using ResearchMessage.Research.Classes;
using TTPopUp;

namespace TradeTigerExample
{
    /// <summary>
    /// Does the terminal's part for the controls:
    ///   download URL                                              the update downloader on the list file at URL
    ///   popup MESSAGE TITLE SCRIP TIME PRICE BUYSELL CORNER      a research message as a popup at CORNER
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // Argument counts must match exactly: download takes one value and popup takes seven,
            // so a missing or extra value falls through to the usage message.
            if (args.Length == 2 && args[0] == "download")
                Download(args[1]);
            else if (args.Length == 8 && args[0] == "popup")
                Popup(args);
            else
            {
                Console.Error.WriteLine("usage: download URL | popup MESSAGE TITLE SCRIP TIME PRICE BUYSELL LeftTop|LeftBottom|RightTop|RightBottom");
                return 2;
            }
            return 0;
        }

        static void Download(string url)
        {
            Form toolWindow = new Form();
            toolWindow.Text = "TradeTiger Download";
            toolWindow.ClientSize = new System.Drawing.Size(344, 257);
            UCHTTPDownloader downloader = new UCHTTPDownloader();
            downloader.Dock = DockStyle.Fill;
            toolWindow.Controls.Add(downloader);

            downloader.OnLogData += (sender, e) => Console.WriteLine("log: " + e.Description);
            downloader.OnAction += (sender, e) =>
            {
                Console.WriteLine("action: " + e.Description);
                // Descriptions are matched exactly, so any other action is only printed. Closing
                // the form raises FormClosed below, which ends the program.
                if (e.Description == "Visible ToolWindow")
                    toolWindow.Show();
                else if (e.Description == "Hide ToolWindow")
                    toolWindow.Close();
            };
            // Application.Run below has no main form, so ExitThread is what ends the process. The
            // downloader thread is stopped before that.
            toolWindow.FormClosed += (sender, e) =>
            {
                downloader.KillDownloaderThread();
                Application.ExitThread();
            };

            // The terminal keeps its tool window's handle from the start; the window shows when asked.
            IntPtr handle = downloader.Handle;
            downloader.isHttpDownloaderDisplay = true;
            downloader.ListFiles(url);
            Application.Run();
        }

        static void Popup(string[] args)
        {
            NewMessageArgs message = new NewMessageArgs(args[1], args[2], args[3], args[4], args[5], args[6], args, MessageType.UCLatestCalls);
            // Enum.Parse is case-sensitive and throws on a name that is not an eScreenPos member,
            // so a bad corner stops the program before any window opens.
            eScreenPos corner = (eScreenPos)Enum.Parse(typeof(eScreenPos), args[7]);

            Form host = new Form();
            host.Text = "TradeTiger";
            UCPopUp popUp = new UCPopUp();
            host.Controls.Add(popUp);
            popUp.OnLinkClick += (sender, e) => Console.WriteLine("link: message=" + e.Message + " scrip=" + e.ScripName + " price=" + e.Price
                + " buySell=" + e.BuySell + " tag=" + string.Join("|", e.RawText) + " source=" + e.SourceID);
            // This waits for Shown so that the host form is already on screen when it is passed to
            // the popup.
            host.Shown += (sender, e) => popUp.Show(host, (byte)message.MsgType, message.Msg, message.Title, message.ScripName,
                message.Time, message.Price, message.BuySell, message.InData, corner, 5000);
            Application.Run(host);
        }
    }
}
