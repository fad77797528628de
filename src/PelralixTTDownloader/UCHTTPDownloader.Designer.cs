namespace Pelralix.TTDownloader
{
    partial class UCHTTPDownloader
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCHTTPDownloader));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkViewAll = new System.Windows.Forms.CheckBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.CmdListFiles = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblFileName = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.CmdStreamDownload = new System.Windows.Forms.Button();
            this.lvFileList = new ListViewXP();
            this.colFileName = new System.Windows.Forms.ColumnHeader();
            this.colFileSize = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.BalloonTipTitle = "TradeTiger Download";
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "TTDownloader";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkViewAll);
            this.panel1.Controls.Add(this.chkSelectAll);
            this.panel1.Controls.Add(this.CmdListFiles);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(344, 37);
            this.panel1.TabIndex = 14;
            // 
            // chkViewAll
            // 
            this.chkViewAll.AutoSize = true;
            this.chkViewAll.Location = new System.Drawing.Point(93, 13);
            this.chkViewAll.Name = "chkViewAll";
            this.chkViewAll.Size = new System.Drawing.Size(71, 17);
            this.chkViewAll.TabIndex = 16;
            this.chkViewAll.Text = "View All";
            this.chkViewAll.UseVisualStyleBackColor = true;
            this.chkViewAll.Click += new System.EventHandler(this.chkViewAll_Click);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(8, 13);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 17);
            this.chkSelectAll.TabIndex = 17;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // CmdListFiles
            // 
            this.CmdListFiles.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.CmdListFiles.Location = new System.Drawing.Point(215, 9);
            this.CmdListFiles.Name = "CmdListFiles";
            this.CmdListFiles.Size = new System.Drawing.Size(112, 21);
            this.CmdListFiles.TabIndex = 15;
            this.CmdListFiles.Text = "List Files";
            this.CmdListFiles.UseVisualStyleBackColor = false;
            this.CmdListFiles.Click += new System.EventHandler(this.CmdListFiles_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblFileName);
            this.panel2.Controls.Add(this.progressBar1);
            this.panel2.Controls.Add(this.cmdCancel);
            this.panel2.Controls.Add(this.CmdStreamDownload);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 190);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(344, 67);
            this.panel2.TabIndex = 15;
            // 
            // lblFileName
            // 
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(6, 2);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(0, 13);
            this.lblFileName.TabIndex = 15;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(9, 23);
            this.progressBar1.MarqueeAnimationSpeed = 1000;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(318, 10);
            this.progressBar1.TabIndex = 16;
            this.progressBar1.Click += new System.EventHandler(this.progressBar1_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(177, 40);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(112, 22);
            this.cmdCancel.TabIndex = 14;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // CmdStreamDownload
            // 
            this.CmdStreamDownload.Location = new System.Drawing.Point(46, 39);
            this.CmdStreamDownload.Name = "CmdStreamDownload";
            this.CmdStreamDownload.Size = new System.Drawing.Size(109, 23);
            this.CmdStreamDownload.TabIndex = 14;
            this.CmdStreamDownload.Text = "Start Download";
            this.CmdStreamDownload.UseVisualStyleBackColor = true;
            this.CmdStreamDownload.Click += new System.EventHandler(this.CmdStreamDownload_Click);
            // 
            // lvFileList
            // 
            this.lvFileList.BackColor = System.Drawing.Color.SeaShell;
            this.lvFileList.CheckBoxes = true;
            this.lvFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFileName,
            this.colFileSize,
            this.colStatus});
            this.lvFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFileList.FullRowSelect = true;
            this.lvFileList.GridLines = true;
            this.lvFileList.Location = new System.Drawing.Point(0, 37);
            this.lvFileList.MultiSelect = false;
            this.lvFileList.Name = "lvFileList";
            this.lvFileList.Size = new System.Drawing.Size(344, 153);
            this.lvFileList.TabIndex = 16;
            this.lvFileList.UseCompatibleStateImageBehavior = false;
            this.lvFileList.View = System.Windows.Forms.View.Details;
            this.lvFileList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvFileList_ItemChecked);
            this.lvFileList.SelectedIndexChanged += new System.EventHandler(this.lvFileList_SelectedIndexChanged);
            this.lvFileList.Click += new System.EventHandler(this.lvFileList_Click);
            // 
            // colFileName
            // 
            this.colFileName.Text = "File Name";
            this.colFileName.Width = 176;
            // 
            // colFileSize
            // 
            this.colFileSize.Text = "File Size (KB)";
            this.colFileSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colFileSize.Width = 92;
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colStatus.Width = 72;
            // 
            // UCHTTPDownloader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Controls.Add(this.lvFileList);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.Name = "UCHTTPDownloader";
            this.Size = new System.Drawing.Size(344, 257);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkViewAll;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Button CmdListFiles;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button CmdStreamDownload;
        private ListViewXP lvFileList;
        private System.Windows.Forms.ColumnHeader colFileName;
        private System.Windows.Forms.ColumnHeader colFileSize;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.Button cmdCancel;
    }
}
