using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace dexDashboardViewer
{
    partial class frmArDashboardViewer
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (msLater != null) msLater.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArDashboardViewer));
            this.mainDashboardViewer = new DevExpress.DashboardWin.DashboardViewer(this.components);
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_left = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_open = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_Info = new System.Windows.Forms.ToolStripStatusLabel();
            this.timerStartInfo = new System.Windows.Forms.Timer(this.components);
            this.panelInfo = new System.Windows.Forms.Panel();
            this.label_info = new System.Windows.Forms.Label();
            this.linkLabelDaldelor = new System.Windows.Forms.LinkLabel();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.timerDashboardLoaded = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.timerDisplay = new System.Windows.Forms.Timer(this.components);
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainDashboardViewer)).BeginInit();
            this.mainStatusStrip.SuspendLayout();
            this.panelInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // mainDashboardViewer
            // 
            this.mainDashboardViewer.AllowPrintDashboardItems = true;
            this.mainDashboardViewer.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.mainDashboardViewer.Appearance.Options.UseFont = true;
            this.mainDashboardViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainDashboardViewer.Location = new System.Drawing.Point(0, 77);
            this.mainDashboardViewer.Name = "mainDashboardViewer";
            this.mainDashboardViewer.PrintingOptions.FontInfo.GdiCharSet = ((byte)(0));
            this.mainDashboardViewer.PrintingOptions.FontInfo.Name = null;
            this.mainDashboardViewer.PrintPreviewType = DevExpress.DashboardWin.DashboardPrintPreviewType.StandardPreview;
            this.mainDashboardViewer.Size = new System.Drawing.Size(868, 364);
            this.mainDashboardViewer.TabIndex = 0;
            this.mainDashboardViewer.DashboardLoaded += new DevExpress.DashboardWin.DashboardLoadedEventHandler(this.mainDashboardViewer_DashboardLoaded);
            this.mainDashboardViewer.DashboardChanged += new System.EventHandler(this.mainDashboardViewer_DashboardChanged);
            this.mainDashboardViewer.ConfigureDataConnection += new DevExpress.DashboardCommon.DashboardConfigureDataConnectionEventHandler(this.mainDashboardViewer_ConfigureDataConnection);
            this.mainDashboardViewer.ConnectionError += new DevExpress.DashboardCommon.DashboardConnectionErrorEventHandler(this.mainDashboardViewer_ConnectionError);
            // 
            // mainStatusStrip
            // 
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_left,
            this.toolStripStatusLabel_open,
            this.toolStripStatusLabel_Info});
            this.mainStatusStrip.Location = new System.Drawing.Point(0, 441);
            this.mainStatusStrip.Name = "mainStatusStrip";
            this.mainStatusStrip.Size = new System.Drawing.Size(868, 22);
            this.mainStatusStrip.TabIndex = 1;
            // 
            // toolStripStatusLabel_left
            // 
            this.toolStripStatusLabel_left.Name = "toolStripStatusLabel_left";
            this.toolStripStatusLabel_left.Size = new System.Drawing.Size(786, 17);
            this.toolStripStatusLabel_left.Spring = true;
            this.toolStripStatusLabel_left.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel_open
            // 
            this.toolStripStatusLabel_open.Image = global::arDashboardViewer.Properties.Resources.open16;
            this.toolStripStatusLabel_open.IsLink = true;
            this.toolStripStatusLabel_open.Name = "toolStripStatusLabel_open";
            this.toolStripStatusLabel_open.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripStatusLabel_open.Size = new System.Drawing.Size(20, 17);
            this.toolStripStatusLabel_open.Click += new System.EventHandler(this.toolStripStatusLabel_open_Click);
            // 
            // toolStripStatusLabel_Info
            // 
            this.toolStripStatusLabel_Info.AutoSize = false;
            this.toolStripStatusLabel_Info.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStatusLabel_Info.Image = global::arDashboardViewer.Properties.Resources.information16;
            this.toolStripStatusLabel_Info.Name = "toolStripStatusLabel_Info";
            this.toolStripStatusLabel_Info.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripStatusLabel_Info.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel_Info.Click += new System.EventHandler(this.toolStripStatusLabel_Info_Click);
            // 
            // timerStartInfo
            // 
            this.timerStartInfo.Enabled = true;
            this.timerStartInfo.Interval = 1500;
            this.timerStartInfo.Tick += new System.EventHandler(this.timerStartInfo_Tick);
            // 
            // panelInfo
            // 
            this.panelInfo.BackColor = System.Drawing.Color.LightBlue;
            this.panelInfo.Controls.Add(this.label_info);
            this.panelInfo.Controls.Add(this.linkLabelDaldelor);
            this.panelInfo.Controls.Add(this.pictureBoxInfo);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInfo.Location = new System.Drawing.Point(0, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(868, 77);
            this.panelInfo.TabIndex = 3;
            this.panelInfo.Visible = false;
            // 
            // label_info
            // 
            this.label_info.AutoSize = true;
            this.label_info.Location = new System.Drawing.Point(166, 26);
            this.label_info.Name = "label_info";
            this.label_info.Size = new System.Drawing.Size(102, 13);
            this.label_info.TabIndex = 2;
            this.label_info.Text = "Dashboard Viewer";
            // 
            // linkLabelDaldelor
            // 
            this.linkLabelDaldelor.AutoSize = true;
            this.linkLabelDaldelor.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelDaldelor.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkLabelDaldelor.Location = new System.Drawing.Point(80, 26);
            this.linkLabelDaldelor.Name = "linkLabelDaldelor";
            this.linkLabelDaldelor.Size = new System.Drawing.Size(41, 13);
            this.linkLabelDaldelor.TabIndex = 1;
            this.linkLabelDaldelor.TabStop = true;
            this.linkLabelDaldelor.Text = "Daldelor";
            this.linkLabelDaldelor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDaldelor_LinkClicked);
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.ErrorImage = null;
            this.pictureBoxInfo.Image = global::arDashboardViewer.Properties.Resources.dashboard64;
            this.pictureBoxInfo.InitialImage = null;
            this.pictureBoxInfo.Location = new System.Drawing.Point(8, 8);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfo.TabIndex = 0;
            this.pictureBoxInfo.TabStop = false;
            // 
            // timerDashboardLoaded
            // 
            this.timerDashboardLoaded.Interval = 800;
            this.timerDashboardLoaded.Tick += new System.EventHandler(this.timerDashboardLoaded_Tick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "xml";
            this.openFileDialog.Filter = "Arquivos Dashboard|*.xml|Ver todos|*.*";
            // 
            // timerDisplay
            // 
            this.timerDisplay.Interval = 45;
            this.timerDisplay.Tick += new System.EventHandler(this.timerDisplay_Tick);
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // frmArDashboardViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(868, 463);
            this.Controls.Add(this.mainDashboardViewer);
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.mainStatusStrip);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmArDashboardViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Daldelor Dashboard Viewer";
            ((System.ComponentModel.ISupportInitialize)(this.mainDashboardViewer)).EndInit();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.DashboardWin.DashboardViewer mainDashboardViewer;
        private StatusStrip mainStatusStrip;
        private ToolStripStatusLabel toolStripStatusLabel_left;
        private Timer timerStartInfo;
        private ToolStripStatusLabel toolStripStatusLabel_Info;
        private Panel panelInfo;
        private PictureBox pictureBoxInfo;
        private LinkLabel linkLabelDaldelor;
        private Label label_info;
        private Timer timerDashboardLoaded;
        private ToolStripStatusLabel toolStripStatusLabel_open;
        private OpenFileDialog openFileDialog;
        private Timer timerDisplay;
        private Timer timerLoad;
    }
}
