/*
 * xUnit tests for the forum settings window, run against a local HTTP server that ForumServer
 * starts once for the whole class. ForumServer picks a free loopback port, finds
 * stubs/forum/server.py by walking up from the test's base folder, starts it with python3 and
 * waits until the port accepts connections; Dispose kills it. The tests drive ConfigForm through
 * its private controls with the Ui helpers, typing into text boxes, clicking buttons and answering
 * each message box so the Download helper can return their texts. They check that adding a forum
 * downloads its files and saves it, that bad input is refused and removal deletes files, and that
 * switching language re-renders an open main window.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace PMessagesViewer.Tests
{
    /// <summary>
    /// The forum stand-in of stubs/forum, on a free local port.
    /// </summary>
    public class ForumServer : IDisposable
    {
        /// <summary>
        /// Holds no trailing slash, so a test appends "/" to get a different but equivalent URL.
        /// </summary>
        public readonly string Url;
        private readonly Process _server;

        public ForumServer()
        {
            // Binding to port 0 lets the OS choose a free port; the listener stops at once so the
            // server can bind that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up parent folders until the script is found. TrimEnd('/') matters because
            // GetDirectoryName of a path ending in a slash would return the same folder.
            while (!File.Exists(Path.Combine(dir, "stubs", "forum", "server.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            // With UseShellExecute false, python3 runs directly with the script path and the port
            // as its arguments.
            _server = Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "stubs", "forum", "server.py") + " " + port) { UseShellExecute = false });
            Url = "http://127.0.0.1:" + port;
            // Ui.Until gets a check that succeeds only once a TCP connect works, so no test calls
            // the server before it listens.
            Ui.Until(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
        }

        public void Dispose()
        {
            // Called when xUnit disposes the fixture after all of the class's tests.
            _server.Kill();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit create one ForumServer for the class and pass it to the
    /// constructor.
    /// </summary>
    public class ConfigFormTests : IClassFixture<ForumServer>
    {
        private readonly ForumServer _forum;

        public ConfigFormTests(ForumServer forum)
        {
            _forum = forum;
        }

        static void Type(ConfigForm form, string field, string text)
        {
            Ui.Field<TextBox>(form, field).Text = text;
        }

        /// <summary>
        /// Fills the new forum's fields and clicks Download; returns the message boxes' texts once
        /// the forum is added or refused.
        /// </summary>
        static System.Collections.Generic.List<string> Download(ConfigForm form, string name, string url)
        {
            Type(form, "name_txt", name);
            Type(form, "url_txt", url);
            Button download = Ui.Field<Button>(form, "download_btn");
            // Each message box is answered with OK and its text collected. The wait ends when
            // Download is enabled again and Abort disabled, which is how the finish or refusal of
            // a download shows.
            return Ui.Answering(DialogResult.OK, () =>
            {
                download.PerformClick();
                Ui.Until(() => download.Enabled && !Ui.Field<Button>(form, "abort_btn").Enabled);
            });
        }

        [Fact]
        public void AddedForumGetsItsSmiliesAndTemplateAndBecomesDefault()
        {
            Configurations config = Ui.FirstStart();
            ConfigForm form = new ConfigForm(config);
            form.Show();
            // Exactly one message box, the success text, is expected.
            Assert.Equal(new[] { "تم اضافة المنتدى" }, Download(form, "Stub", _forum.Url));
            string theme = Path.Combine(Configurations.AppData, "Stub");
            // The three smiley images served end up in the theme's images/smilies folder, compared
            // sorted by name.
            Assert.Equal(new[] { "cool.gif", "smile.gif", "wink.gif" }, Directory.GetFiles(Path.Combine(theme, "images", "smilies")).Select(Path.GetFileName).OrderBy(f => f));
            Assert.True(File.Exists(Path.Combine(theme, "template.html")));
            // The progress label must end at 3 of 3 with the finished text.
            Assert.Equal("3 من 3 - انتهى التحميل", Ui.Field<Label>(form, "progress_lbl").Text);

            ComboBox forums = Ui.Field<ComboBox>(form, "forums_cb");
            // After index 1 is selected and OK clicked, the reloaded configuration's default forum
            // must be the new one.
            forums.SelectedIndex = 1;
            Ui.Field<Button>(form, "ok_btn").PerformClick();
            Forum stub = Configurations.Load().GetDefaultForum();
            Assert.Equal(_forum.Url, stub.VBUrl);
            // Rendering :cool: with the downloaded smilies.xml must give an image path relative to
            // the folder named after the forum.
            Assert.Contains("<img src=\"../Stub/images/smilies/cool.gif\"",
                new vbBBCodeParser(Path.Combine(theme, "smilies.xml"), stub, ParserTests.Texts).ToHtml(":cool:"));
        }

        [Fact]
        public void NamesUrlsAndXPathsAreCheckedAndRemovalDeletesTheFiles()
        {
            ConfigForm form = new ConfigForm(Ui.FirstStart());
            form.Show();
            Assert.Equal(new[] { "تم اضافة المنتدى" }, Download(form, "Stub", _forum.Url));
            // A name containing / is refused, as are a name differing only in case and a URL
            // differing only by a trailing slash.
            Assert.Equal(new[] { "إسم فارغ أو يحتوي أحرف غير مسموح بها (\"\\/:*?<>|)" }, Download(form, "a/b", "http://other.example"));
            Assert.Equal(new[] { "إسم المنتدى المكرر في قاعدة البيانات." }, Download(form, "stub", "http://other.example"));
            Assert.Equal(new[] { "رابط المنتدى المكرر في قاعدة البيانات." }, Download(form, "Other", _forum.Url + "/"));
            Type(form, "smilies_xpath_txt", "//table[@id='none']");
            // localhost makes a URL not yet stored, so the duplicate checks pass and the XPath
            // that matches nothing is what fails.
            Assert.StartsWith("تعذر العثور على الرموز", Download(form, "Other", _forum.Url.Replace("127.0.0.1", "localhost")).Single());
            // None of the refused attempts added a forum.
            Assert.Single(form.Config.Forums);

            string theme = Path.Combine(Configurations.AppData, "Stub");
            Ui.Field<ComboBox>(form, "forums_cb").SelectedIndex = 1;
            // Removal asks once, answered Yes, and must then leave the forum list empty.
            Assert.Single(Ui.Answering(DialogResult.Yes, () => Ui.Field<Button>(form, "remove_btn").PerformClick()));
            Assert.Empty(form.Config.Forums);
            // GetFiles throws if the folder is gone, so the theme folder must still exist but hold
            // no file at any depth.
            Assert.Empty(Directory.GetFiles(theme, "*", SearchOption.AllDirectories));
            form.Close();
        }

        [Fact]
        public void LanguageSwitchReappliesTheMainWindow()
        {
            Configurations config = Ui.FirstStart();
            MainForm main = Ui.Main(config, Ui.Data("export.xml"));
            ConfigForm form = new ConfigForm(config);
            form.Show();
            // After Apply, the open main window's title, direction, first column header and
            // rendered pm1.html must all switch to English and left-to-right.
            Ui.Field<ComboBox>(form, "language_cb").SelectedIndex = 1;
            Ui.Field<Button>(form, "apply_btn").PerformClick();
            Assert.Equal("Forums Private Messages Reader", main.Text);
            Assert.Equal(RightToLeft.No, main.RightToLeft);
            Assert.Equal("Date", Ui.Field<TabControl>(main, "folder_tabs_tc").TabPages[0].Controls.OfType<DataGridView>().Single().Columns[0].HeaderText);
            Assert.Contains("dir=\"ltr\"", File.ReadAllText(Path.Combine(Configurations.AppData, "temp", "pm1.html")));
            form.Close();
            main.Close();
        }
    }
}
