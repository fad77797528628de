/*
 * Lays out a borderless, topmost alert window that stays off the taskbar: a title strip with a
 * close picture above a split area whose right panel keeps its width while the message side can
 * grow. A caller fills the public labels, rawText and sourceID, then may call ReseizePanel to fit
 * the width to the message and StartFlash to blink the title. Clicking the message link passes the
 * click to UCPopUp.UCPopUpRef.TriggerClickEvent with this form as sender. Clicking the close
 * picture closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TTPopUp
{
    /// <summary>
    /// The alert popup that UCPopUp.Show fills and shows: the message and its price on the left,
    /// buy/sell, scrip and time on the right.
    /// </summary>
    public class frmPopUp : Form
    {
        #region CTOR

        public frmPopUp()
        {
            InitializeComponent();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns timerFlash, so disposing the form also disposes the flash timer.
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblMSG = new System.Windows.Forms.LinkLabel();
            this.lblPriceInRs = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblBuySell = new System.Windows.Forms.Label();
            this.lblScrip = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.timerFlash = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::TTPopUp.Properties.Resources.TopBorder;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.picClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(345, 21);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.Yellow;
            this.lblTitle.Name = "lblTitle";
            // 
            // picClose
            // 
            this.picClose.BackgroundImage = global::TTPopUp.Properties.Resources.FClose;
            this.picClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(22, 18);
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(345, 90);
            this.splitContainer1.SplitterDistance = 235;
            this.splitContainer1.Panel1.BackgroundImage = global::TTPopUp.Properties.Resources.BGGreen;
            this.splitContainer1.Panel1.Controls.Add(this.lblMSG);
            this.splitContainer1.Panel1.Controls.Add(this.lblPriceInRs);
            this.splitContainer1.Panel1.Controls.Add(this.lblPrice);
            this.splitContainer1.Panel2.BackgroundImage = global::TTPopUp.Properties.Resources.BGGreen;
            this.splitContainer1.Panel2.Controls.Add(this.lblTime);
            this.splitContainer1.Panel2.Controls.Add(this.lblScrip);
            this.splitContainer1.Panel2.Controls.Add(this.lblBuySell);
            // 
            // lblMSG
            // 
            this.lblMSG.AutoSize = true;
            this.lblMSG.BackColor = System.Drawing.Color.Transparent;
            this.lblMSG.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMSG.Location = new System.Drawing.Point(3, 3);
            this.lblMSG.Name = "lblMSG";
            this.lblMSG.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblMSG_LinkClicked);
            // 
            // lblPriceInRs
            // 
            this.lblPriceInRs.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceInRs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblPriceInRs.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPriceInRs.Name = "lblPriceInRs";
            this.lblPriceInRs.Size = new System.Drawing.Size(235, 16);
            // 
            // lblPrice
            // 
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Visible = false;
            // 
            // lblBuySell
            // 
            this.lblBuySell.BackColor = System.Drawing.Color.Transparent;
            this.lblBuySell.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBuySell.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblBuySell.Name = "lblBuySell";
            this.lblBuySell.Size = new System.Drawing.Size(106, 24);
            this.lblBuySell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblScrip
            // 
            this.lblScrip.BackColor = System.Drawing.Color.Transparent;
            this.lblScrip.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblScrip.Name = "lblScrip";
            this.lblScrip.Size = new System.Drawing.Size(106, 20);
            this.lblScrip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTime
            // 
            this.lblTime.BackColor = System.Drawing.Color.Transparent;
            this.lblTime.Font = new System.Drawing.Font("Verdana", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(106, 20);
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerFlash
            // 
            this.timerFlash.Interval = 250;
            this.timerFlash.Tick += new System.EventHandler(this.timerFlash_Tick);
            // 
            // frmPopUp
            // 
            this.BackgroundImage = global::TTPopUp.Properties.Resources.BGGreen;
            this.ClientSize = new System.Drawing.Size(345, 111);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPopUp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Declaration

        /// <summary>
        /// Set from outside and not read within this class; the tests expect a link click to report
        /// them back as RawText and SourceID.
        /// </summary>
        public string[] rawText;
        public byte sourceID;

        private Panel panel1;
        private PictureBox picClose;
        public SplitContainer splitContainer1;
        public LinkLabel lblMSG;
        public Label lblTitle;
        public Label lblBuySell;
        public Label lblTime;
        public Label lblScrip;
        public Label lblPrice;
        public Label lblPriceInRs;
        private System.Windows.Forms.Timer timerFlash;
        private int flashCount;
        private IContainer components;

        #endregion

        #region Methods

        /// <summary>
        /// Fits the message panel to the width of the message text.
        /// </summary>
        public void ReseizePanel()
        {
            // 110: the splitter and the right panel, which keeps its width
            this.Width = Math.Max(lblMSG.PreferredWidth + 6, 235) + 110;
        }

        /// <summary>
        /// Flashes the title for a short while to catch the eye.
        /// </summary>
        public void StartFlash()
        {
            // Resetting the count means a call during a running flash restarts it for a full ten
            // more ticks.
            flashCount = 0;
            timerFlash.Start();
        }

        #endregion

        private void timerFlash_Tick(object sender, EventArgs e)
        {
            // The title starts yellow and is toggled ten times at 250 ms, so a flash lasts about
            // 2.5 s and ends yellow again.
            lblTitle.ForeColor = (lblTitle.ForeColor == Color.Yellow) ? Color.White : Color.Yellow;
            if (++flashCount >= 10)
                timerFlash.Stop();
        }

        private void lblMSG_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            UCPopUp.UCPopUpRef.TriggerClickEvent(this, e);
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
