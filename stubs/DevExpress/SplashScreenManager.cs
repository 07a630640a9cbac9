// Stand-in for DevExpress.XtraSplashScreen, which no registry here serves: only what the
// Daldelor Dashboard Viewer uses (see README.md).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public static class SplashScreenManager
    {
        /// <summary>Shows the image in a small borderless window; the fade flags are ignored.</summary>
        public static void ShowImage(Image image, bool useFadeIn, bool useFadeOut)
        {
            new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterScreen,
                ClientSize = image.Size,
                BackgroundImage = image
            }.Show();
        }
    }
}
