/*
 * Runs a splash form, then opens the main window only if the splash's configuration initialized,
 * passing it that configuration and the command-line arguments as startup files; WebCore is shut
 * down either way.
 */
using Awesomium.Core;
using PMessagesViewer.Resources;
using System;
using System.Windows.Forms;

namespace PMessagesViewer
{
    static class Program
    {
        [STAThread]
        static void Main(string[] param)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Splash1 splash = new Splash1();
            Application.Run(splash);
            if (splash.Config.HasInitialized)
                Application.Run(new MainForm() { Config = splash.Config, StartupFiles = param });
            WebCore.Shutdown();
        }
    }
}
