/*
 * Runs the viewer's main form in a single-threaded apartment message loop.
 */
using System;
using System.Windows.Forms;

namespace dexDashboardViewer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmArDashboardViewer());
        }
    }
}
