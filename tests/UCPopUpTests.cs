/*
 * Hosts a UCPopUp on a UiHost and shows one fixed research message through UCPopUp.Show, then
 * finds the resulting frmPopUp among the open forms. The tests check placement and label text at
 * every eScreenPos corner, the OnLinkClick arguments after a link click, closing through the close
 * picture, and closing when the interval runs out. Each popup is closed before the next Show, so
 * the search finds the new one, and Dispose closes any that remain before closing the host.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ResearchMessage;
using ResearchMessage.Research.Classes;
using TTPopUp;
using Xunit;

namespace TradeTiger.Tests
{
    public class UCPopUpTests : IDisposable
    {
        /// <summary>
        /// The InData array is passed through as it is; the click test expects this very instance
        /// back.
        /// </summary>
        readonly NewMessageArgs message = new NewMessageArgs("Buy ACC above 2450\nTarget 2600", "Trade Call", "ACC", "10-12-2026 10:15",
            "2450.50", "BUY", new[] { "1906", "2", "ACC|BUY|2450.50" }, MessageType.UCNewStockIdeas);
        UCPopUp popUp;
        readonly UiHost host;

        public UCPopUpTests()
        {
            // The control is created on the UI thread; popUp is set by the time the constructor
            // returns, because UiHost waits until its form is shown.
            host = new UiHost(() => popUp = new UCPopUp());
        }

        // A research message reaches the screen as the terminal shows it.
        frmPopUp Show(eScreenPos corner, int interval = 5000)
        {
            host.Do(() => popUp.Show(host.Form, (byte)message.MsgType, message.Msg, message.Title, message.ScripName, message.Time,
                message.Price, message.BuySell, message.InData, corner, interval));
            frmPopUp shown = null;
            // The popup is assigned inside the condition, so the loop ends holding the first
            // visible frmPopUp it found.
            UiHost.WaitFor(() => (shown = host.Call(() => Application.OpenForms.OfType<frmPopUp>().FirstOrDefault(f => f.Visible))) != null, "the popup");
            return shown;
        }

        [Fact]
        public void ShowPutsTheMessageWhollyOnScreenAtEachCorner()
        {
            // Left corners must start at x 0 and right corners end 2 pixels short of the screen's
            // right edge; top corners start at y 0 and bottom corners end at the screen's bottom.
            // On a 1920×1080 screen, RightBottom gives Right 1918 and Bottom 1080.
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            foreach (eScreenPos corner in Enum.GetValues(typeof(eScreenPos)))
            {
                frmPopUp popup = Show(corner);
                Rectangle bounds = host.Call(() => popup.Bounds);
                Assert.True(screen.Contains(bounds), corner + ": " + bounds + " is not within " + screen);
                Assert.Equal(corner.ToString().StartsWith("Left") ? 0 : screen.Right - 2, corner.ToString().StartsWith("Left") ? bounds.Left : bounds.Right);
                Assert.Equal(corner.ToString().EndsWith("Top") ? 0 : screen.Bottom, corner.ToString().EndsWith("Top") ? bounds.Top : bounds.Bottom);
                // The price label shows the price after "At. ", here "At. 2450.50".
                Assert.Equal(new[] { message.Msg, message.Title, message.ScripName, message.Time, "At. 2450.50", message.BuySell },
                    host.Call(() => new[] { popup.lblMSG.Text, popup.lblTitle.Text, popup.lblScrip.Text, popup.lblTime.Text, popup.lblPriceInRs.Text, popup.lblBuySell.Text }));
                host.Do(() => popup.Close());
            }
        }

        [Fact]
        public void ClickOnTheMessageRaisesOnLinkClickWithTheShownValues()
        {
            PopUpLinkClickEventArgs clicked = null;
            popUp.OnLinkClick += (sender, e) => clicked = e;
            frmPopUp popup = Show(eScreenPos.RightBottom);

            // LinkClicked is raised through the protected OnLinkClicked with the label's first
            // link, the same path a user's click takes.
            host.Do(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(popup.lblMSG, new object[] { new LinkLabelLinkClickedEventArgs(popup.lblMSG.Links[0]) }));

            Assert.Equal(new[] { message.Msg, message.ScripName, message.Price, message.BuySell },
                new[] { clicked.Message, clicked.ScripName, clicked.Price, clicked.BuySell });
            // The same array instance must come back, not a copy.
            Assert.Same(message.InData, clicked.RawText);
            Assert.Equal((byte)MessageType.UCNewStockIdeas, clicked.SourceID);
        }

        [Fact]
        public void ItsClosePictureClosesThePopup()
        {
            frmPopUp popup = Show(eScreenPos.LeftTop);
            host.Click(popup.Controls.Find("picClose", true)[0]);
            Assert.True(host.Call(() => popup.IsDisposed));
        }

        [Fact]
        public void ThePopupClosesItselfAfterTheGivenInterval()
        {
            frmPopUp popup = Show(eScreenPos.RightTop, 1000);
            Stopwatch watch = Stopwatch.StartNew();
            UiHost.WaitFor(() => host.Call(() => popup.IsDisposed), "the popup to close");
            // With a 1000 ms interval, the 500 to 5000 ms window allows for timer and 50 ms
            // polling slack.
            Assert.InRange(watch.ElapsedMilliseconds, 500, 5000);
        }

        public void Dispose()
        {
            host.Do(() => { foreach (frmPopUp popup in Application.OpenForms.OfType<frmPopUp>().ToList()) popup.Close(); });
            host.Dispose();
        }
    }
}
