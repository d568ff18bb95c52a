// Stand-in for Awesomium.Windows.Forms.WebControl (a web renderer that can't be had here): it
// shows the text of the local file that Source points at in a read-only text box, so that what
// was rendered can be seen. It raises no event.
using Awesomium.Core;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Awesomium.Windows.Forms
{
    public class WebControl : Control
    {
        private readonly TextBox _page = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        private Uri _source;

        public WebControl()
        {
            Controls.Add(_page);
        }

        public WebControl(IContainer container) : this()
        {
            container.Add(this);
        }

        public event ShowCreatedWebViewEventHandler ShowCreatedWebView;

        public BorderStyle BorderStyle
        {
            get { return _page.BorderStyle; }
            set { _page.BorderStyle = value; }
        }

        public Uri Source
        {
            get { return _source; }
            set
            {
                _source = value;
                if (value == null || !value.IsFile)
                {
                    _page.Text = "";
                    return;
                }
                // "file:///" + an absolute Unix path parses with its first folder as the host; a
                // browser reads it as that path.
                string path = value.IsUnc || value.Host == "" ? value.LocalPath : "/" + value.Host + Uri.UnescapeDataString(value.AbsolutePath);
                _page.Text = File.Exists(path) ? File.ReadAllText(path) : "";
            }
        }
    }
}
