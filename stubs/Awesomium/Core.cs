// Stand-in for Awesomium.Core (a web renderer that can't be had here): only the members that
// PMessagesViewer calls.
using System;

namespace Awesomium.Core
{
    public static class WebCore
    {
        public static void Shutdown()
        {
        }
    }

    public delegate void ShowCreatedWebViewEventHandler(object sender, ShowCreatedWebViewEventArgs e);

    public class ShowCreatedWebViewEventArgs : EventArgs
    {
        public ShowCreatedWebViewEventArgs(Uri targetURL)
        {
            TargetURL = targetURL;
        }

        public Uri TargetURL { get; private set; }
        public bool Cancel { get; set; }
    }
}
