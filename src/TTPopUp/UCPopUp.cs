/*
 * Shows notifications as separate frmPopUp windows. Show hands its work to the parent form's UI
 * thread, fills a new pop-up's labels, then sizes it from this control's own layout. It places the
 * pop-up in a screen corner, starts its flash and closes it after a timeout. TriggerClickEvent
 * packs a pop-up's label texts into PopUpLinkClickEventArgs and raises OnLinkClick.
 */
using System;
using System.Windows.Forms;

using System.Threading;
using System.Drawing;
using System.ComponentModel;


namespace TTPopUp
{
    public class UCPopUp : System.Windows.Forms.UserControl
    {
        #region CTOR

        /// <summary>
        /// Close delay in milliseconds; each Show call overwrites it just before its close timer
        /// reads it.
        /// </summary>
        private int Interval = 5000;


        public UCPopUp()
        {
            this.BackColor = System.Drawing.Color.Transparent;
           
            InitializeComponent();
            UCPopUpRef = this;
        }

        public UCPopUp(Control ctrl)
        {
        }
        #endregion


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
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.lblMSG = new System.Windows.Forms.LinkLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::TTPopUp.Properties.Resources.TopBorder;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.picClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(345, 21);
            this.panel1.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Yellow;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(157, 13);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Trailing StopLoss - Buy";
            // 
            // picClose
            // 
            this.picClose.BackgroundImage = global::TTPopUp.Properties.Resources.FClose;
            this.picClose.Location = new System.Drawing.Point(323, 1);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(22, 18);
            this.picClose.TabIndex = 1;
            this.picClose.TabStop = false;
            // 
            // lblMSG
            // 
            this.lblMSG.AutoSize = true;
            this.lblMSG.BackColor = System.Drawing.Color.Transparent;
            this.lblMSG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMSG.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMSG.Location = new System.Drawing.Point(0, 21);
            this.lblMSG.Name = "lblMSG";
            this.lblMSG.Size = new System.Drawing.Size(347, 78);
            this.lblMSG.TabIndex = 3;
            this.lblMSG.TabStop = true;
            this.lblMSG.Text = "Your Trailing stoploss Price/Percentage  has been met now.\r\nScrip : ACC\r\nCode : 2" +
                "2\r\nStopLoss Price : 2200 Rs.\r\nPosition Price : 2450 Rs.\r\nCurrent Price: 2900 Rs" +
                ".\r\n";
            // 
            // UCPopUp
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = global::TTPopUp.Properties.Resources.BGGreen;
            this.Controls.Add(this.lblMSG);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "UCPopUp";
            this.Size = new System.Drawing.Size(345, 111);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Delegates and Events


        public delegate void delegateOnClick(object sender, PopUpLinkClickEventArgs e);
        public event delegateOnClick OnLinkClick;

        #endregion

        #region Declaration

        public static UCPopUp UCPopUpRef;
        private Thread threadPopUp;

        private Panel panel1;
        public LinkLabel lblMSG;
        private System.Windows.Forms.Timer timer1;
        public Label lblTitle;
        private PictureBox picClose;
        private IContainer components;

        #endregion

        #region Metods

        public void Show(Form parent, byte SourceID, string msg, string title, string Scrip,string Time,string price,string BUYELL,string[] Tag, eScreenPos screenPos, int interval)
        {
            // BeginInvoke returns at once and runs the body later on the parent's UI thread, so
            // the parent needs a created window handle; the pop-up and its timer then belong to
            // that thread.
            parent.BeginInvoke(new MethodInvoker(delegate
            {
                Rectangle s = Screen.PrimaryScreen.Bounds;

                frmPopUp PopupRef = new frmPopUp();
                PopupRef.rawText = Tag;   
                int x = 0;
                int y = 0;
                PopupRef.lblMSG.Text = msg;
                PopupRef.lblTitle.Text = title;

                Interval = interval;
                PopupRef.Left = x;
                PopupRef.Top = y;
                PopupRef.lblBuySell.Text = BUYELL;
                PopupRef.lblTime.Text = Time;
                PopupRef.lblScrip.Text = Scrip;
                PopupRef.sourceID = SourceID;
                PopupRef.lblPrice.Text = price;
                PopupRef.lblPriceInRs.Text = "At. "+price;
                PopupRef.ReseizePanel();
                // Height comes from this control's header and message label, not the pop-up's:
                // with the designer sizes, 21 + 78 + 10 = 109, and anything under 80 is raised to
                // 80.
                PopupRef.Height = panel1.Height + lblMSG.Height + 10;
                if (PopupRef.Height < 80)
                {
                    PopupRef.Height = 80;
                }
                // Uses the full screen bounds: on a 1920x1080 screen with a 300-wide, 109-high
                // pop-up, RightBottom gives x = 1920 - 300 - 2 = 1618 and y = 1080 - 109 = 971;
                // LeftTop leaves both at 0.
                switch (screenPos)
                {
                    case eScreenPos.LeftTop:
                        PopupRef.Top = 0;
                        y = 0;
                        break;

                    case eScreenPos.LeftBottom:
                        x = 0;
                        y = s.Height - PopupRef.Height;
                        break;

                    case eScreenPos.RightTop:
                        x = s.Width-PopupRef.Width-2;
                        y = 0;
                        break;

                    case eScreenPos.RightBottom:
                        x = s.Width-PopupRef.Width-2;
                        y = s.Height - PopupRef.Height;
                        break;


                }

                PopupRef.Left = x;
                PopupRef.Top = y;
                // Centres each label in the right split panel: a 200-wide panel and a 60-wide
                // label give a left edge of 100 - 30 = 70.
                int middlepanel1 =  PopupRef.splitContainer1.Panel2.Width / 2;
                PopupRef.lblBuySell.Left = middlepanel1 - (PopupRef.lblBuySell.Width / 2);
                PopupRef.lblTime.Left = middlepanel1 - (PopupRef.lblTime.Width / 2);
                PopupRef.lblScrip.Left = middlepanel1-(PopupRef.lblScrip.Width/2);

                PopupRef.Visible = true;
                PopupRef.StartFlash();
                System.Windows.Forms.Timer timerClose = new System.Windows.Forms.Timer();
                // A value below 1 makes this setter throw inside the invoked body, on the parent's
                // thread.
                timerClose.Interval = Interval;
                // Ticks arrive on the UI thread; disposing the timer first makes it fire once
                // before the pop-up closes.
                timerClose.Tick += delegate { timerClose.Dispose(); PopupRef.Close(); };
                timerClose.Start();
                return;
            }));
        }

        public void TriggerClickEvent(frmPopUp ofrmPopUp,EventArgs obje)
        {
            // Copying the event into a local keeps a handler that unsubscribes between the check
            // and the call from leaving a null delegate.
            delegateOnClick f = OnLinkClick;
            if (null != f)
            {
                // ScripCode is always empty here; the raw text and source byte are the pop-up's
                // own rawText and sourceID.
                f(ofrmPopUp,new PopUpLinkClickEventArgs("Link has been clicked",ofrmPopUp.lblMSG.Text,string.Empty,ofrmPopUp.lblScrip.Text,ofrmPopUp.lblPrice.Text,ofrmPopUp.lblBuySell.Text,ofrmPopUp.rawText,ofrmPopUp.sourceID));
            }
        }

        #endregion



        private void lblMSG_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string[] rawdata = new string[10];
            // A freshly shown form supplies the window handle Show needs for BeginInvoke, and it
            // stays open after the sample pop-up.
            Form a = new Form();
            a.Show();
            this.Show(a, 0x02, "ScripCode : 22 :\nScrip Name : ACC DGSDG  GDS DGDGD \nOpen Price : 154.12\nClose Price : 164.21\n", "TradeTiger", 
                "ACC", "12-12-2009 12:00:00",
                "123.43", "SHORT SELL",
                rawdata, eScreenPos.RightBottom, 10000);
        }

        /// <summary>
        /// Shows the same sample pop-up as the link handler, labelled SELL instead of SHORT SELL.
        /// </summary>
        private void panel1_Click(object sender, EventArgs e)
        {
             string[] rawdata = new string[10];
            Form a = new Form();
            a.Show();
            this.Show(a, 0x02, "ScripCode : 22 :\nScrip Name : ACC DGSDG  GDS DGDGD \nOpen Price : 154.12\nClose Price : 164.21\n", "TradeTiger", 
                "ACC", "12-12-2009 12:00:00",
                "123.43", "SELL",
                rawdata, eScreenPos.RightBottom, 10000);
        }
    }
}
