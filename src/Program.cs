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
            Splash1 undoable_splash = new Splash1();
            Application.Run(undoable_splash);
            if (undoable_splash != null && undoable_splash.Config.HasInitialized)
                Application.Run(new MainForm() { Config = undoable_splash.Config, StartupFiles = param });
            WebCore.Shutdown();
        }
    }
}
