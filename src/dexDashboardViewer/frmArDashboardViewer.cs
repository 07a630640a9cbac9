/*
 * Shows a dashboard loaded from one of three sources: a file named on the command line, a file the
 * user picks, or a byte buffer received as an interprocess message. Startup waits for
 * timerStartInfo, which loads the given file. Failing that, it opens the interprocess channel when
 * its library sits beside the entry assembly. Every load goes through loadDashboardStream, guarded
 * by loadingDashboard. That flag is cleared on failure, or by timerDashboardLoaded after the
 * viewer reports a change. The info panel slides open or shut under timerDisplay, which steps its
 * height by the signed value kept in its Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Daldelor.Interproc;
using System.Reflection;

namespace dexDashboardViewer
{
    public partial class frmArDashboardViewer : Form
    {
        /// <summary>
        /// This is the first command-line argument that names an existing file. When it is empty,
        /// startup waits for messages instead.
        /// </summary>
        string loadFileName;
        string activeDashboardName;
        InterProc arInterProc;
        /// <summary>
        /// This is true while a SuspendLayout on the viewer still owes its ResumeLayout, which
        /// timerDisplay_Tick pays when the slide ends.
        /// </summary>
        bool dashboardSuspended;
        bool _loadingDashboard;
        /// <summary>
        /// Holds a received buffer until timerLoad fires. Dispose releases it if it is still
        /// pending.
        /// </summary>
        MemoryStream msLater;
        string status { set { toolStripStatusLabel_left.Text = value; } }
        /// <summary>
        /// The setter ignores unchanged values. Otherwise it switches the status text and the
        /// cursors together, and it disables the open link and the info link during a load.
        /// </summary>
        bool loadingDashboard
        {
            get { return _loadingDashboard; }
            set
            {
                if (_loadingDashboard == value) return;
                status = value ? "Carregando " + activeDashboardName + "..." : "";
                toolStripStatusLabel_open.Enabled = !value;
                UseWaitCursor = value;
                Cursor = value ? Cursors.WaitCursor : Cursors.Default;
                toolStripStatusLabel_Info.IsLink = !value;
                _loadingDashboard = value;
            }
        }

        public frmArDashboardViewer()
        {
            InitializeComponent();
            setFormFont(Font.FontFamily.Name, Font.SizeInPoints);
            label_info.Text += " v " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // A width of 0 leaves the width unlimited. The height caps the slide at the panel's
            // designed height.
            panelInfo.MaximumSize = new Size(0, panelInfo.Height);
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowImage(new Bitmap(1, 1), false, false);
            string[] args = Environment.GetCommandLineArgs();
            // The loop starts at 1 because args[0] is the program itself, and it stops at the
            // first argument that is an existing file.
            for (int i = 1; i < args.Length && string.IsNullOrEmpty(loadFileName); i++)
                if (File.Exists(args[i])) loadFileName = args[i];
            timerStartInfo.Interval = string.IsNullOrEmpty(loadFileName) ? 1200 : 500;
        }

        /// <summary>
        /// Returns 789 when a message is handled, and 0 when a dashboard buffer arrives while a
        /// load is still running. A buffer under command 126 is wrapped in msLater and loaded later
        /// from timerLoad, not inside this handler. Command 127 clears the viewer.
        /// </summary>
        int onArMessage(object sender, ArMessageEventArgs e)
        {
            switch (e.Type)
            {
                case ArMessageType.Connected: status = "Conectado"; break;
                case ArMessageType.Disconnected: status = "Desconectado"; break;
                case ArMessageType.Data:
                    activeDashboardName = "Dashboard de Daldelor";
                    switch (e.Cmd)
                    {
                        case 126:
                            if (loadingDashboard) return 0;
                            msLater = new MemoryStream(e.Buffer);
                            timerLoad.Enabled = true;
                            break;
                        case 127: clearDashboard(); break;
                    }
                    break;
            }
            return 789;    // sinaliza que o comando foi processado
        }

        void timerStartInfo_Tick(object sender, EventArgs e)
        {
            timerStartInfo.Enabled = false;
            // The CodeBase URI is turned into a local path, and its directory is taken.
            Uri uri = new Uri(Assembly.GetEntryAssembly().GetName().CodeBase);
            string sPath = new FileInfo(uri.LocalPath).Directory.FullName;
            // A trailing separator is added so that concatenation gives a full path. For example,
            // C:\app becomes C:\app\ before the library name is appended.
            if (!(sPath.EndsWith(Path.DirectorySeparatorChar.ToString())
                || sPath.EndsWith(Path.AltDirectorySeparatorChar.ToString())))
                sPath += Path.DirectorySeparatorChar;
            if (!string.IsNullOrEmpty(loadFileName))
                loadDashboardFromFile(loadFileName);
            else if (File.Exists(sPath + "Daldelor.Interproc.dll"))
            {
                arInterProc = new InterProc("ArDashBoard", onArMessage);
                status = "Esperando comandos...";
            }
            else status = "";
        }
        void timerLoad_Tick(object sender, EventArgs e)
        {
            timerLoad.Enabled = false;
            loadDashboardLater();
        }
        void timerDashboardLoaded_Tick(object sender, EventArgs e)
        {
            timerDashboardLoaded.Enabled = false;
            loadingDashboard = false;
            status = activeDashboardName;
        }
        void timerDisplay_Tick(object sender, EventArgs e)
        {
            // Tag holds +6 or -6. Opening to a height of 77 goes 0, 6, …, 72, then 78 is clamped
            // to 77 and the timer stops. Closing goes 77, 71, …, 5, then -1 is clamped to 0 and
            // the panel is hidden.
            int newHeight = panelInfo.Height + (int)panelInfo.Tag;
            if (newHeight < 0) newHeight = 0;
            if (newHeight > panelInfo.MaximumSize.Height) newHeight = panelInfo.MaximumSize.Height;
            panelInfo.Height = newHeight;
            if (panelInfo.Height == 0 || panelInfo.Height >= panelInfo.MaximumSize.Height)
            {
                panelInfo.Visible = panelInfo.Height > 0;
                if (dashboardSuspended) mainDashboardViewer.ResumeLayout();
                timerDisplay.Enabled = false;
                dashboardSuspended = false;
            }
        }

        bool clearDashboard()
        {
            // Resetting loadingDashboard lets the next dashboard buffer be accepted.
            mainDashboardViewer.Dashboard = null;
            activeDashboardName = null;
            loadingDashboard = false;
            return true;
        }
        bool loadDashboardStream(MemoryStream ms)
        {
            bool loaded = false;
            // A second load is refused while one is running. After a successful load, the flag
            // stays set until timerDashboardLoaded clears it.
            if (loadingDashboard) return false;
            mainDashboardViewer.Dashboard = null;
            loadingDashboard = true;
            try
            {
                mainDashboardViewer.LoadDashboard(ms);
                loaded = true;
            }
            catch (Exception ex)
            {
                status = "";
                MessageBox.Show("Não foi possível carregar o Dashboard " + activeDashboardName + "\n\n" + ex.Message, "Carregar Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                loadingDashboard = false;
            }
            return loaded;
        }
        bool loadDashboardLater()
        {
            // The stream is not disposed here; the reference is just dropped after the attempt.
            bool loaded = loadDashboardStream(msLater);
            msLater = null;
            return loaded;
        }
        bool loadDashboardFromBytes(byte[] yXml)
        {
            using (MemoryStream ms = new MemoryStream(yXml)) return loadDashboardStream(ms);
        }
        bool loadDashboardFromFile(string sFileName)
        {
            status = "Lendo " + sFileName;
            byte[] yXml;
            try { yXml = File.ReadAllBytes(sFileName); }
            catch (Exception ex)
            {
                status = "";
                MessageBox.Show("Não foi possível carregar o Dashboard " + sFileName + "\n\n" + ex.Message, "Carregar Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // Lets the "Lendo" status text paint before the possibly slow load starts.
            Application.DoEvents();
            activeDashboardName = sFileName;
            return loadDashboardFromBytes(yXml);
        }

        void linkLabelDaldelor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }
        void setFormFont(string sFontFamily, float fFontSize)
        {
            // The info texts use 1.8 times the form's font size, so 8.25 pt becomes 14.85 pt.
            float fInfoFontSize = fFontSize * 1.8f;
            panelInfo.Font = new Font(sFontFamily, fInfoFontSize, FontStyle.Regular);
            linkLabelDaldelor.Font = new Font(sFontFamily, fInfoFontSize, FontStyle.Bold);
            // Puts the version label right after the link text, whose width depends on the new
            // font.
            label_info.Left = linkLabelDaldelor.Bounds.Right;
        }

        void toolStripStatusLabel_Info_Click(object sender, EventArgs e)
        {
            // A visible panel gets a negative step and shrinks. A hidden one starts at height 0
            // and grows.
            if (panelInfo.Visible) panelInfo.Tag = -6;
            else
            {
                panelInfo.Height = 0;
                panelInfo.Visible = true;
                panelInfo.Tag = 6;
            }
            timerDisplay.Enabled = true;
            // Layout is suspended only when no load is running and no ResumeLayout is owed yet. The
            // flag records whether the matching ResumeLayout is still owed.
            if (!dashboardSuspended && !loadingDashboard)
            {
                dashboardSuspended = true;
                mainDashboardViewer.SuspendLayout();
            }
        }
        void toolStripStatusLabel_open_Click(object sender, EventArgs e)
        {
            // Pre-fills the dialog with the current name. For a dashboard loaded from a message,
            // that name is display text rather than a path.
            openFileDialog.FileName = activeDashboardName;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                loadDashboardFromFile(openFileDialog.FileName);
        }
        void mainDashboardViewer_DashboardChanged(object sender, EventArgs e)
        {
            // Starts the 800 ms timer that ends the loading state and shows the dashboard name.
            timerDashboardLoaded.Enabled = true;
        }

        void mainDashboardViewer_DashboardLoaded(object sender, DevExpress.DashboardWin.DashboardLoadedEventArgs e)
        {
        }
        void mainDashboardViewer_ConnectionError(object sender, DevExpress.DashboardCommon.DashboardConnectionErrorEventArgs e)
        {
            MessageBox.Show("Não foi possível conectar ao Banco de Dados do Dashboard " + activeDashboardName + ".", "Conectar Dashboard", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // The replaced name is what timerDashboardLoaded later shows in the status bar.
            e.Cancel = true;
            activeDashboardName = "Dashboard com erro na conexão.";
        }
        void mainDashboardViewer_ConfigureDataConnection(object sender, DevExpress.DashboardCommon.DashboardConfigureDataConnectionEventArgs e)
        {
        }
    }
}
