/*
 * Tests the dashboard viewer's main form end to end. Most tests build the form in process, reach
 * its private controls, timers and methods by reflection, and drive it while pumping the Windows
 * Forms message loop. A polling timer catches each modal box the form opens and either records its
 * caption or fills it in and accepts it. The command-line and host-channel tests instead copy the
 * built exe to a new temp folder, run it under mono as a child process and watch it over loopback
 * TCP, through either a listener that takes a database's place or the port file that the interproc
 * channel writes. The assembly attribute makes the tests run one at a time, so they never share
 * Application.OpenForms or the port file at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dexDashboardViewer;
using Xunit;
using Timer = System.Windows.Forms.Timer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace arDashboardViewer.Tests
{
    public class ViewerTests : IDisposable
    {
        /// <summary>
        /// A dashboard with a title and one Grid item but no data sources, so loading it opens no
        /// connection; WithConnection adds one.
        /// </summary>
        const string Sales = "<Dashboard><Title Text=\"Vendas\"/><Items><Grid Name=\"Pedidos\"/></Items></Dashboard>";
        /// <summary>
        /// Static is included so that the same flags find both the form's instance members and the
        /// static OnResolveAssembly.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        // The build output, not xunit's shadow copy, so that Daldelor.Interproc.dll sits beside it.
        static readonly string Exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "arDashboardViewer.exe");
        /// <summary>
        /// xunit builds a new instance of this class for each test, so every test gets its own
        /// form, and Dispose closes it.
        /// </summary>
        readonly frmArDashboardViewer form = new frmArDashboardViewer();

        public ViewerTests()
        {
            // Its tick reads the entry assembly, which dotnet test lacks: the start runs as a child process below.
            Field<Timer>("timerStartInfo").Enabled = false;
            form.Show();
        }

        public void Dispose() => form.Dispose();

        /// <summary>
        /// A wrong name makes GetField return null and the call throw NullReferenceException, and a
        /// wrong T throws InvalidCastException.
        /// </summary>
        T Field<T>(string name) => (T)typeof(frmArDashboardViewer).GetField(name, Private).GetValue(form);
        string Status => Field<ToolStripStatusLabel>("toolStripStatusLabel_left").Text;
        DevExpress.DashboardWin.DashboardViewer Viewer => Field<DevExpress.DashboardWin.DashboardViewer>("mainDashboardViewer");
        /// <summary>
        /// Calls the private loader directly and skips the open dialog; any exception it throws
        /// arrives wrapped in TargetInvocationException.
        /// </summary>
        void LoadFile(string path) => typeof(frmArDashboardViewer).GetMethod("loadDashboardFromFile", Private).Invoke(form, new object[] { path });

        /// <summary>
        /// Pumps messages until done holds or 10 s pass. It never fails on timeout, so each caller
        /// asserts the condition afterwards.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < 10000) { Application.DoEvents(); Thread.Sleep(10); }
        }

        static string WriteFile(string xml)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            return path;
        }

        static string WithConnection(int port) =>
            Sales.Replace("</Dashboard>", "<DataSources><SqlDataSource><Connection Name=\"erp\"><Parameters>" +
                "<Parameter Name=\"server\" Value=\"127.0.0.1\"/><Parameter Name=\"port\" Value=\"" + port + "\"/>" +
                "</Parameters></Connection></SqlDataSource></DataSources></Dashboard>");

        /// <summary>Runs the action; each modal window it opens goes to onModal, which closes it.</summary>
        static void WithModals(Action action, Action<Form> onModal)
        {
            // A Windows Forms timer still ticks while action blocks in a nested modal loop such as
            // ShowDialog. Every 100 ms it passes each modal form to onModal, and disposing it
            // stops the polling once action returns.
            using (var timer = new Timer { Interval = 100 })
            {
                // ToList copies the forms first, because onModal closes them and closing a form
                // changes Application.OpenForms during the loop.
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) onModal(f); };
                timer.Start();
                action();
            }
        }

        /// <summary>
        /// Depth-first, each child before its own children, so controls nested at any depth in a
        /// dialog are found.
        /// </summary>
        static IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));

        static List<string> ModalCaptions(Action action)
        {
            var captions = new List<string>();
            // Captions are listed in the order the timer finds the windows, and each window is
            // closed so that action can go on.
            WithModals(action, f => { captions.Add(f.Text); f.Close(); });
            return captions;
        }

        /// <summary>
        /// The exe path is quoted but the args are joined unquoted, so a caller quotes any argument
        /// that has spaces, as the command-line test does.
        /// </summary>
        static Process Start(string exe, params string[] args) =>
            Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { UseShellExecute = false });

        [Fact]
        public void StartShowsTheMainWindowWithItsStatusBarIcons()
        {
            Assert.Equal("Daldelor Dashboard Viewer", form.Text);
            Assert.NotNull(form.Icon);
            Assert.Equal(16, Field<ToolStripStatusLabel>("toolStripStatusLabel_open").Image.Width);
            Assert.Equal(16, Field<ToolStripStatusLabel>("toolStripStatusLabel_Info").Image.Width);
            Assert.True(Field<StatusStrip>("mainStatusStrip").Visible);
        }

        [Fact]
        public void CommandLineLoadsTheFirstArgumentThatNamesAFileWithTheExeAlone()
        {
            // The new folder holds only the exe, without the Daldelor.Interproc.dll that sits
            // beside the build output.
            string alone = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "arDashboardViewer.exe");
            Directory.CreateDirectory(Path.GetDirectoryName(alone));
            File.Copy(Exe, alone);
            // Port 0 lets the system pick a free port. The listener never accepts, so Pending only
            // shows that a connection attempt arrived.
            var database = new TcpListener(IPAddress.Loopback, 0);
            database.Start();
            string path = WriteFile(WithConnection(((IPEndPoint)database.LocalEndpoint).Port));
            // The first argument names no file and the second does, so the viewer has to skip the
            // first.
            Process viewer = Start(alone, "no-such-file.xml", "\"" + path + "\"");
            try
            {
                // The dashboard's data connection reaches this listener only once the file is loaded.
                Pump(database.Pending);
                Assert.True(database.Pending());
            }
            finally
            {
                // Runs even when the assert fails, so no child process or temp folder is left
                // behind.
                viewer.Kill();
                database.Stop();
                Directory.Delete(Path.GetDirectoryName(alone), true);
            }
        }

        [Fact]
        public void OpenIconLoadsThePickedFile()
        {
            string path = WriteFile(Sales);
            var statuses = new List<string>();
            // Records every status text in order, so that the exact sequence can be compared
            // afterwards.
            Field<ToolStripStatusLabel>("toolStripStatusLabel_left").TextChanged += (s, e) => statuses.Add(Status);
            var boxes = new List<string>();
            WithModals(() => Field<ToolStripStatusLabel>("toolStripStatusLabel_open").PerformClick(), dialog =>
            {
                var combos = Descendants(dialog).OfType<ComboBox>().ToList();
                // Combo texts are saved while the dialog is open, so that after it closes the test
                // can check that one showed the filter name.
                boxes.AddRange(combos.Select(box => box.Text));
                // The path goes into the first editable combo box; accepting the dialog then
                // returns it to the form.
                combos.First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((IButtonControl)dialog.AcceptButton).PerformClick();
            });
            Assert.Contains("Arquivos Dashboard", boxes);
            Pump(() => Status == path);
            // Reading, loading, cleared, then the path: a status step that is extra, missing or
            // out of order fails the test.
            Assert.Equal(new[] { "Lendo " + path, "Carregando " + path + "...", "", path }, statuses);
            Assert.Equal("Vendas", Viewer.Dashboard.Title);
            Assert.Equal(new[] { "Grid: Pedidos" }, Viewer.Dashboard.Items);
        }

        /// <summary>
        /// Both inputs make the stub's LoadDashboard throw XmlException: the first is cut off
        /// inside a tag, and the second has a root other than Dashboard.
        /// </summary>
        [Theory]
        [InlineData("<Dashboard><Title Text=\"sem fim\"")]
        [InlineData("<Painel><Title Text=\"outro\"/></Painel>")]
        public void NotADashboardIsReportedAndLoadingResets(string xml)
        {
            Assert.Equal(new[] { "Carregar Dashboard" }, ModalCaptions(() => LoadFile(WriteFile(xml))));
            Assert.Null(Viewer.Dashboard);
            // The open icon is enabled again, so a failed load leaves the form ready for another
            // file.
            Assert.True(Field<ToolStripStatusLabel>("toolStripStatusLabel_open").Enabled);
        }

        [Fact]
        public void UnreachableDatabaseIsReportedAndTheDashboardStillShows()
        {
            // Starting and then stopping a listener gives a port that no longer has a listener, so
            // the connect attempt fails.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            // The dashboard is still set only because the form's ConnectionError handler cancels;
            // otherwise the stub rethrows before it assigns Dashboard.
            Assert.Equal(new[] { "Conectar Dashboard" }, ModalCaptions(() => LoadFile(WriteFile(WithConnection(port)))));
            Assert.Equal("Vendas", Viewer.Dashboard.Title);
            // The error status is set after the box closes, so the test pumps messages until it
            // appears.
            Pump(() => Status == "Dashboard com erro na conexão.");
            Assert.Equal("Dashboard com erro na conexão.", Status);
        }

        [Fact]
        public void InfoIconSlidesTheAboutPanelOpenAndClosed()
        {
            var panel = Field<Panel>("panelInfo");
            var info = Field<ToolStripStatusLabel>("toolStripStatusLabel_Info");
            // The label shows the assembly version as Version.ToString gives it.
            Assert.Equal("Dashboard Viewer v " + typeof(frmArDashboardViewer).Assembly.GetName().Version, Field<Label>("label_info").Text);
            info.PerformClick();
            Pump(() => !Field<Timer>("timerDisplay").Enabled);
            Assert.Equal(panel.MaximumSize.Height, panel.Height);   // the designed 77, as the form's font scales it
            Assert.True(panel.Visible);
            info.PerformClick();
            Pump(() => !Field<Timer>("timerDisplay").Enabled);
            Assert.Equal(0, panel.Height);
            Assert.False(panel.Visible);
            // A second click while the panel still slides: the viewer's layout is resumed all the same.
            info.PerformClick();
            info.PerformClick();
            Pump(() => !Field<Timer>("timerDisplay").Enabled);
            bool laidOut = false;
            // PerformLayout raises Layout only while layout is not suspended, so the event proves
            // the form resumed it.
            Viewer.Layout += (s, e) => laidOut = true;
            Viewer.PerformLayout();
            Assert.True(laidOut);
        }

        [Fact]
        public void EmbeddedAssembliesResolveOnceAndUnknownNamesGiveNull()
        {
            MethodInfo resolve = typeof(frmArDashboardViewer).Assembly.GetType("Module").GetMethod("OnResolveAssembly", Private);
            // Calls the handler directly with a null sender, as AppDomain.AssemblyResolve would
            // call it.
            Func<string, Assembly> load = name => (Assembly)resolve.Invoke(null, new object[] { null, new ResolveEventArgs(name) });
            Assembly interproc = load("Daldelor.Interproc, Version=1.0.0.0");
            Assert.Equal("Daldelor.Interproc", interproc.GetName().Name);
            // A name without a version must give the very same Assembly object, not a second load.
            Assert.Same(interproc, load("Daldelor.Interproc"));
            Assert.Null(load("No.Such.Library"));
        }

        [Fact]
        public void HostCommandsLoadAndClearTheDashboard()
        {
            string portFile = Path.Combine(Path.GetTempPath(), "ArDashBoard.port");
            // Deleting the old file makes the wait below see only the port that the new process
            // writes.
            File.Delete(portFile);
            // Installed in a folder whose path has a space, with the library beside the exe.
            string folder = Path.Combine(Path.GetTempPath(), "Dashboard " + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            foreach (string file in new[] { Exe, Path.Combine(Path.GetDirectoryName(Exe), "Daldelor.Interproc.dll") })
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            Process viewer = Start(Path.Combine(folder, "arDashboardViewer.exe"));
            try
            {
                // The wait also needs the file to be non-empty, since the file can exist before
                // its text is written.
                Pump(() => File.Exists(portFile) && File.ReadAllText(portFile).Length > 0);
                using (var host = new TcpClient("127.0.0.1", int.Parse(File.ReadAllText(portFile))))
                {
                    var writer = new BinaryWriter(host.GetStream());
                    var reader = new BinaryReader(host.GetStream());
                    // Sends one frame: int32 command, int32 byte count, then the UTF-8 bytes. It
                    // then blocks for the int32 that the viewer's handler returns.
                    Func<int, string, int> send = (cmd, text) =>
                    {
                        byte[] buffer = System.Text.Encoding.UTF8.GetBytes(text);
                        writer.Write(cmd);
                        writer.Write(buffer.Length);
                        writer.Write(buffer);
                        return reader.ReadInt32();
                    };
                    // Command 126 carries dashboard XML. The first send expects 789, and a repeat
                    // sent before timerDashboardLoaded fires expects 0.
                    Assert.Equal(789, send(126, Sales));
                    Thread.Sleep(500);   // the load timer has fired; timerDashboardLoaded (800 ms) has not
                    Assert.Equal(0, send(126, Sales));
                    // Command 127 with an empty body expects 789, as a first 126 does.
                    Assert.Equal(789, send(127, ""));
                }
            }
            finally
            {
                viewer.Kill();
                Directory.Delete(folder, true);
            }
        }
    }
}
