using System.Windows.Forms;

namespace SYTAREX.UI.Dialogs
{
    public static class SplashScreen
    {
        /// <summary>
        /// The splash form on screen, if any.
        /// </summary>
        public static Form Splash;

        /// <summary>
        /// Closes the splash so a following dialog is not hidden behind it.
        /// </summary>
        public static void HideSplash()
        {
            if (Splash == null) return;
            if (!Splash.IsDisposed) Splash.Close();
            Splash = null;
        }
    }
}
