// Stand-in for DevExpress.DashboardWin.DashboardViewer, which no registry here serves: only what
// the Daldelor Dashboard Viewer uses (see README.md). It reads the dashboard XML, opens a TCP
// connection to each data connection's server and port, and paints the title and the items.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DevExpress.DashboardCommon;

namespace DevExpress.DashboardWin
{
    public enum DashboardPrintPreviewType { StandardPreview }

    public class DashboardLoadedEventArgs : EventArgs { }
    public delegate void DashboardLoadedEventHandler(object sender, DashboardLoadedEventArgs e);

    public class AppearanceOptions { public bool UseFont { get; set; } }
    public class AppearanceObject
    {
        public Font Font { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }
    public class PrintingFontInfo
    {
        public byte GdiCharSet { get; set; }
        public string Name { get; set; }
    }
    public class DashboardPrintingOptions { public PrintingFontInfo FontInfo { get; } = new PrintingFontInfo(); }

    public class DashboardViewer : Control, ISupportInitialize
    {
        Dashboard dashboard;

        public DashboardViewer(IContainer container)
        {
            container.Add(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Stored only: nothing in this stub reads it, so no item gets a print or export button,
        /// unlike DevExpress.
        /// </summary>
        public bool AllowPrintDashboardItems { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DashboardPrintingOptions PrintingOptions { get; } = new DashboardPrintingOptions();
        public DashboardPrintPreviewType PrintPreviewType { get; set; }

        public event DashboardLoadedEventHandler DashboardLoaded;
        public event EventHandler DashboardChanged;
        public event DashboardConfigureDataConnectionEventHandler ConfigureDataConnection;
        public event DashboardConnectionErrorEventHandler ConnectionError;

        public Dashboard Dashboard
        {
            get { return dashboard; }
            set
            {
                if (dashboard == value) return;
                dashboard = value;
                Invalidate();
                DashboardChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads a dashboard and connects to each of its data connections. Throws on XML that is
        /// not a dashboard, and on a connection that fails unless a ConnectionError handler cancels.
        /// </summary>
        public void LoadDashboard(Stream stream)
        {
            XElement root = XDocument.Load(stream).Root;
            if (root.Name != "Dashboard")
                throw new XmlException("The root element is <" + root.Name + ">, not <Dashboard>.");
            foreach (XElement connection in root.Elements("DataSources").Descendants("Connection"))
            {
                // The args carry no data source name or connection parameters in this stub, unlike
                // DevExpress, whose handler can read and change them before the connection opens.
                ConfigureDataConnection?.Invoke(this, new DashboardConfigureDataConnectionEventArgs());
                try
                {
                    using (var client = new TcpClient())
                        client.Connect(Parameter(connection, "server"), int.Parse(Parameter(connection, "port")));
                }
                catch (Exception)
                {
                    var e = new DashboardConnectionErrorEventArgs();
                    ConnectionError?.Invoke(this, e);
                    if (!e.Cancel) throw;
                }
            }
            Dashboard = new Dashboard(root);
            DashboardLoaded?.Invoke(this, new DashboardLoadedEventArgs());
        }

        static string Parameter(XElement connection, string name)
        {
            return connection.Elements("Parameters").Elements("Parameter")
                .Where(p => (string)p.Attribute("Name") == name)
                .Select(p => (string)p.Attribute("Value")).FirstOrDefault();
        }

        /// <summary>
        /// Paints only the title and one boxed caption per item, unlike DevExpress, which renders
        /// each item's data.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (dashboard == null) return;
            Font font = Appearance.Options.UseFont && Appearance.Font != null ? Appearance.Font : Font;
            int y = 8;
            using (var title = new Font(font.FontFamily, font.Size * 1.5f, FontStyle.Bold))
                e.Graphics.DrawString(dashboard.Title, title, Brushes.Black, 8, y);
            y += font.Height * 3;
            foreach (string item in dashboard.Items)
            {
                var box = new Rectangle(8, y, Width - 17, font.Height * 2);
                e.Graphics.DrawRectangle(Pens.Gray, box);
                e.Graphics.DrawString(item, font, Brushes.Black, box.X + 6, box.Y + font.Height / 2);
                y += box.Height + 6;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
