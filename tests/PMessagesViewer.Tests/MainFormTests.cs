/*
 * xUnit tests for the splash and main windows. Each test starts from Ui.FirstStart, opens MainForm
 * on sample export files through the Ui helpers, and reads private controls by name to check tabs,
 * grid rows, columns and the page rendered under AppData/temp. Message boxes are answered through
 * Ui.Answering so their texts can be compared. The cases cover a first start, a broken config.xml,
 * XML and CSV input, refused files, rendering a clicked row with smilies, cancelled link requests,
 * the recent-files menu, the About box and Exit.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PMessagesViewer.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Each folder tab must hold exactly one DataGridView; Single throws otherwise.
        /// </summary>
        static DataGridView Grid(MainForm form, int tab)
        {
            return Ui.Field<TabControl>(form, "folder_tabs_tc").TabPages[tab].Controls.OfType<DataGridView>().Single();
        }

        static PMessage[] Rows(MainForm form, int tab)
        {
            // The cast fails if the grid is bound to anything but a PMessage array.
            return (PMessage[])Grid(form, tab).DataSource;
        }

        [Fact]
        public void StartWritesDefaultConfigurationAndOpensInArabic()
        {
            Configurations config = Ui.FirstStart();
            Assert.True(config.HasInitialized);
            Assert.True(File.Exists(Path.Combine(Configurations.AppData, "config.xml")));
            MainForm form = Ui.Main(config);
            Assert.Equal(RightToLeft.Yes, form.RightToLeft);
            Assert.Equal("قارئ الرسائل الخاصة للمنتديات", form.Text);
            form.Close();
        }

        [Fact]
        public void UnreadableConfigurationIsReportedAndEndsTheStart()
        {
            Ui.FirstStart();
            // An unclosed root element makes config.xml malformed, so the splash's load throws.
            File.WriteAllText(Path.Combine(Configurations.AppData, "config.xml"), "<Configurations>");
            Splash1 splash = new Splash1();
            // Showing the splash runs its Shown handler. The wait ends once the form has closed
            // and been disposed after the error box.
            var texts = Ui.Answering(DialogResult.OK, () => { splash.Show(); Ui.Until(() => splash.IsDisposed); });
            Assert.StartsWith("فشل تحميل الإعدادات.", texts.Single());
            // Config is still the object from the constructor, so HasInitialized stayed false.
            Assert.False(splash.Config.HasInitialized);
        }

        [Fact]
        public void XmlFileNamedOnTheCommandLineShowsFoldersNewestFirst()
        {
            MainForm form = Ui.Main(Ui.FirstStart(), Ui.Data("export.xml"));
            TabControl tabs = Ui.Field<TabControl>(form, "folder_tabs_tc");
            Assert.Equal(new[] { "الوارد", "المرسل" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            // Rows in the first tab must come newest first.
            Assert.Equal(new[] { "رسالة أحدث", "مرحبا بك" }, Rows(form, 0).Select(m => m.Title));
            Assert.Equal(new[] { "تاريخ", "عنوان", "من", "إلى" },
                Grid(form, 0).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            tabs.SelectedIndex = 1;
            // DoEvents processes the messages queued by the tab switch before the second grid's
            // columns are read.
            Application.DoEvents();
            Assert.Equal(new[] { "تاريخ", "عنوان", "من", "إلى" },
                Grid(form, 1).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            // The opened file becomes the first recent entry.
            Assert.Equal(Ui.Data("export.xml"), form.Config.GetRecent_Files()[0]);
            form.Close();
        }

        [Fact]
        public void CsvFileIsReadWithTheBuiltInForumsEncodingByFolder()
        {
            MainForm form = Ui.Main(Ui.FirstStart(), Ui.Data("export.csv"));
            Assert.Equal(2, Ui.Field<TabControl>(form, "folder_tabs_tc").TabCount);
            Assert.Equal(new[] { "سؤال", "تذكير" }, Rows(form, 0).Select(m => m.Title));
            // The Message text keeps its BBCode; only the rendered page is converted.
            Assert.Equal("[b]هل وصلت؟[/b]", Rows(form, 0)[0].Message);
            // The member link in the rendered page has & encoded as &amp;.
            Assert.Contains("member.php?action=getinfo&amp;username=علي", File.ReadAllText(Path.Combine(Configurations.AppData, "temp", "pm1.html")));
            form.Close();
        }

        [Fact]
        public void BadFilesAreRefusedAndLeaveTheViewEmpty()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "hello");
            // The four files cover an unsupported extension, XML with a non-numeric fromuserid,
            // malformed XML, and a CSV without the expected columns.
            File.WriteAllText(Path.Combine(dir, "schema.xml"), File.ReadAllText(Ui.Data("export.xml")).Replace("<fromuserid>7<", "<fromuserid>x7<"));
            File.WriteAllText(Path.Combine(dir, "broken.xml"), "not xml");
            File.WriteAllText(Path.Combine(dir, "broken.csv"), "a,b\n1,2\n");
            MainForm form = Ui.Main(Ui.FirstStart(), Ui.Data("export.xml"));
            // null means broken.xml's message must differ from all of the listed texts.
            string[] expected = { "نوع الملف غير مدعوم، اختر ملف XML أو CSV.", "صيغة الملف غير صالحة.", null, "صيغة الملف غير صالحة." };
            string[] files = { "notes.txt", "schema.xml", "broken.xml", "broken.csv" };
            for (int i = 0; i < files.Length; i++)
            {
                // Ui.Call invokes the private openFile with the bad path.
                var texts = Ui.Answering(DialogResult.OK, () => Ui.Call(form, "openFile", Path.Combine(dir, files[i])));
                Assert.Single(texts);
                if (expected[i] != null)
                    Assert.Equal(expected[i], texts[0]);
                else
                    Assert.DoesNotContain(texts[0], expected);
                // After each refusal no tab remains, even though export.xml was open before.
                Assert.Equal(0, Ui.Field<TabControl>(form, "folder_tabs_tc").TabCount);
            }
            // Refused files never reach the recent list, so only export.xml stays.
            Assert.Single(form.Config.GetRecent_Files());
            form.Close();
        }

        [Fact]
        public void ClickOnARowRendersItsMessageWithSmilies()
        {
            Configurations config = Ui.FirstStart();
            Directory.CreateDirectory(Path.Combine(Configurations.AppData, "instant"));
            // A one-smiley file in the schema's namespace under the instant theme folder.
            File.WriteAllText(Path.Combine(Configurations.AppData, "instant", "smilies.xml"),
                "<smilies xmlns=\"http://smilies-schema.example/Smilies\"><smiley title=\":)\" src=\"images/smilies/smile.gif\" /></smilies>");
            MainForm form = Ui.Main(config, Ui.Data("export.xml"));
            // OnCellClick is protected, so reflection raises it for column 0, row 1.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Grid(form, 0), new object[] { new DataGridViewCellEventArgs(0, 1) });
            string page = Path.Combine(Configurations.AppData, "temp", "pm1.html");
            string html = File.ReadAllText(page);
            Assert.Contains("<b>أهلاً</b>", html);
            Assert.Contains("<img src=\"../instant/images/smilies/smile.gif\"", html);
            Assert.Contains("<a href=\"http://forum.example/\" target=\"_blank\">", html);
            Assert.Contains("http://forum.example/showthread.php?p=345#post345", html);
            Assert.Contains("رمز برمجي:", html);
            Assert.Contains("href=\"http://forum.example/member.php?u=12\"", html);
            // The quote markup shows up in the page as literal text.
            Assert.Contains("[quote=خالد;345]", html);
            // The web control's Source must point at the page just written.
            Assert.EndsWith("/temp/pm1.html", Ui.Field<Awesomium.Windows.Forms.WebControl>(form, "webControl1").Source.AbsolutePath);
            form.Close();
        }

        [Fact]
        public void LinkRequestsAreCancelled()
        {
            MainForm form = Ui.Main(Ui.FirstStart());
            // A request to open a new view, here for a local file, must be cancelled by the main
            // form's handler.
            var args = new Awesomium.Core.ShowCreatedWebViewEventArgs(new Uri("file:///etc/passwd"));
            Ui.Call(form, "Awesomium_Windows_Forms_WebControl_ShowCreatedWebView", form, args);
            Assert.True(args.Cancel);
            form.Close();
        }

        [Fact]
        public void RecentFilesSurviveARestartAndCanBeDroppedOrCleared()
        {
            // The second file opened becomes the newest recent entry.
            MainForm form = Ui.Main(Ui.FirstStart(), Ui.Data("export.xml"), Ui.Data("export.csv"));
            form.Close();
            form = Ui.Main(Configurations.Load());
            ToolStripMenuItem recent = Ui.Field<ToolStripMenuItem>(form, "recentToolStripMenuItem");
            // The menu lists csv then xml; Take(2) skips any later menu items.
            Assert.Equal(new[] { Ui.Data("export.csv"), Ui.Data("export.xml") }, recent.DropDownItems.Cast<ToolStripItem>().Take(2).Select(i => i.Text));

            form.Config.SetRecent_Files(new[] { "/no/such/file.xml", Ui.Data("export.xml") });
            form.Config.SaveChanges();
            // Clicking a missing file brings one box; answering Yes removes it from the list.
            var texts = Ui.Answering(DialogResult.Yes, () => recent.DropDownItems[0].PerformClick());
            Assert.Single(texts);
            Assert.Equal(new[] { Ui.Data("export.xml") }, form.Config.GetRecent_Files());

            // The remaining entry opens export.xml with its two folders.
            recent.DropDownItems[0].PerformClick();
            Assert.Equal(2, Ui.Field<TabControl>(form, "folder_tabs_tc").TabCount);
            Ui.Field<ToolStripMenuItem>(form, "clearAllListToolStripMenuItem").PerformClick();
            // Clearing empties the saved list and disables the menu.
            Assert.Empty(Configurations.Load().GetRecent_Files());
            Assert.False(recent.Enabled);
            form.Close();
        }

        [Fact]
        public void AboutBoxShowsTheProgramInTheConfiguredLanguage()
        {
            Configurations config = Ui.FirstStart();
            // Only English is made default, so the box must show the English title, left-to-right.
            config.Languages.ForEach(l => l.IsDefault = l.Code == "en");
            AboutBox1 about = new AboutBox1(config);
            about.Show();
            Assert.Equal("Forums Private Messages Reader", Ui.Field<Label>(about, "title_lbl").Text);
            Assert.Equal(RightToLeft.No, about.RightToLeft);
            about.Close();
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            MainForm form = Ui.Main(Ui.FirstStart());
            Ui.Field<ToolStripMenuItem>(form, "exit_ToolStripMenuItem").PerformClick();
            // Exit closes the form, which leaves it disposed.
            Assert.True(form.IsDisposed);
        }
    }
}
