/*
 * Loads exported private messages from an XML or CSV file, groups them by folder into one tab and
 * one grid per folder, and shows the selected message as an HTML page in the embedded web view.
 * Startup paths and menu picks go through openFile, which clears the old tabs, parses the file
 * into a folder-to-messages dictionary, builds the grids in showFolders and adds the path to the
 * recent list. Selecting or clicking a row sets _currentMessage and calls ViewMessage, which turns
 * the BBCode body into HTML, fills a dictionary of template values and writes an HTML file for the
 * web control to load. applyConfigurations runs on load and on each configuration update, and it
 * must run before any file is opened: it creates the resource manager, culture, BBCode parser and
 * template transformer that reading and viewing use.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Diagnostics;
using System.Globalization;
using CsvHelper;
using CodeKicker.BBCode;
using Awesomium.Core;

namespace PMessagesViewer
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Grids in tab order: dataGrids[i] sits on folder_tabs_tc.TabPages[i], because showFolders
        /// adds both in the same loop, and openFile relies on this when it disposes them by tab
        /// index.
        /// </summary>
        List<DataGridView> dataGrids = new List<DataGridView>();
        /// <summary>
        /// Created by applyConfigurations and null until it has run once, so every localized string
        /// lookup depends on that first pass.
        /// </summary>
        private ResourceManager _langResMgr;
        /// <summary>
        /// Built from the default language code; it is passed to every GetString call and becomes
        /// the page's lang value.
        /// </summary>
        private CultureInfo _cultInfo;
        /// <summary>
        /// Encoding named in the declaration of the last XML file read. It is written as the page
        /// charset and passed to the template transformer. Reading a CSV file leaves it unchanged.
        /// </summary>
        private Encoding _currentEncoding = Configurations.DEFAULT_ENCODING;
        /// <summary>
        /// Rebuilt by loadResources on each configuration pass from the current forum's smilies
        /// file.
        /// </summary>
        private vbBBCodeParser _bbcodeParser;
        /// <summary>
        /// Rebuilt by loadResources on each configuration pass, either from the embedded template
        /// or from the forum's theme folder.
        /// </summary>
        private TemplateTransformer _templateTransformer;
        /// <summary>
        /// The message now shown. It is compared by reference to skip repeated row events, and it
        /// is rendered again when the settings change.
        /// </summary>
        private PMessage _currentMessage;

        /// <summary>
        /// Must be set before the form loads, because MainForm_Load subscribes to its OnUpdate
        /// event and reads it right away.
        /// </summary>
        public Configurations Config { get; set; }
        /// <summary>
        /// Paths opened one after another once the first configuration pass is done; null counts as
        /// no files.
        /// </summary>
        public String[] StartupFiles { get; set; }

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The handler is attached first so that later configuration updates reapply language,
            // recent files and resources. The direct call then does the first pass, which openFile
            // needs for its resource manager and culture.
            this.Config.OnUpdate += new UpdateHandler(applyConfigurations);
            this.applyConfigurations(this.Config, new EventArgs());
            // Each openFile call clears the tabs of the file before it, so only the last path
            // stays shown, and if that one fails to read no tabs remain.
            foreach (String path in this.StartupFiles ?? new String[0])
                this.openFile(path);
        }

        # region Events

        private void open_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cancel returns and leaves the current tabs untouched.
            if (this.openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            this.openFile(this.openFileDialog1.FileName);
        }

        private void dgv_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Only a row whose state is exactly Selected, Displayed and Visible counts. Any extra
            // or missing flag, and the -1 index of a row that is not in the grid, is ignored, as is
            // a row of a grid on a tab that is not shown, which is flagged Displayed all the same.
            if (e.Row.Index == -1 || !e.Row.DataGridView.Visible || e.Row.State != (DataGridViewElementStates.Selected | DataGridViewElementStates.Displayed | DataGridViewElementStates.Visible))
                return;
            DataGridView dgv = (DataGridView)sender;
            // DataSource is the PMessage array that showFolders bound, so the row index maps
            // straight into it.
            PMessage[] messages = (PMessage[])(dgv.DataSource);
            // Prevent DataGridView generating to many unneeded events
            if (_currentMessage == messages[e.Row.Index])
                return;
            _currentMessage = messages[e.Row.Index];
            ViewMessage(messages[e.Row.Index]);
            // Panel2 starts collapsed in the designer; the first message shown opens the view
            // pane.
            this.splitContainer1.Panel2Collapsed = false;
        }

        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header row report index -1 and are ignored.
            if (e.RowIndex == -1)
                return;
            DataGridView dgv = (DataGridView)(sender);
            PMessage[] messages = (PMessage[])(dgv.DataSource);
            // Not allowed in the RowStateChanged event somehow
            _currentMessage = messages[e.RowIndex];
            ViewMessage(messages[e.RowIndex]);
            this.splitContainer1.Panel2Collapsed = false;
        }

        private void exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The about box is given the configuration; ShowDialog blocks until it closes.
            AboutBox1 a = new AboutBox1(this.Config);
            a.ShowDialog();
        }

        private void applyConfigurations(object sender, EventArgs e)
        {
            // The code must name a culture that CultureInfo knows; if it doesn't, the form closes.
            String lang_code = this.Config.GetDefaultLanguage().Code;
            try
            {
                this._cultInfo = new CultureInfo(lang_code);
            }
            catch (CultureNotFoundException)
            {
                // On the first pass neither field is set yet, so an unknown culture closes the
                // form without a message. On later passes the previous manager and culture are
                // still set and show the error before closing.
                if (this._langResMgr != null && this._cultInfo != null)
                    ShowMessage(
                        this._langResMgr.GetString("err_7x00512", this._cultInfo),
                        this._langResMgr.GetString("err_7x00511", this._cultInfo),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }
            // Strings missing for _cultInfo fall back through its parent cultures to the neutral
            // resources, as ResourceManager does.
            this._langResMgr = new ResourceManager("PMessagesViewer.Resources.Lang", Assembly.GetExecutingAssembly());
            
            // Controls layout direction and alignment:
            bool shouldBeRTL = this._langResMgr.GetString("app_dir", this._cultInfo) == "rtl";
            bool isRTL = this.RightToLeft == RightToLeft.Yes;
            // Work is done only when the direction actually changes, because swapping the web
            // control drops the control that is currently showing the page.
            if (isRTL != shouldBeRTL)
            {
                this.RightToLeft = shouldBeRTL ? RightToLeft.Yes : RightToLeft.No;
                this.RightToLeftLayout = shouldBeRTL;
                // The web control is replaced instead of changed in place. The new-view handler
                // moves to a fresh control, and source, location, dock and anchor are copied over.
                // The old control is disposed only after the new one sits in Panel2.
                splitContainer1.Panel2.Controls.Remove(this.webControl1);
                this.webControl1.ShowCreatedWebView -= new ShowCreatedWebViewEventHandler(this.Awesomium_Windows_Forms_WebControl_ShowCreatedWebView);
                var oldWebControl = this.webControl1;
                this.webControl1 = new global::Awesomium.Windows.Forms.WebControl();
                this.webControl1.ShowCreatedWebView += new global::Awesomium.Core.ShowCreatedWebViewEventHandler(this.Awesomium_Windows_Forms_WebControl_ShowCreatedWebView);
                this.webControl1.Source = oldWebControl.Source;
                this.webControl1.Location = oldWebControl.Location;
                this.webControl1.Dock = oldWebControl.Dock;
                this.webControl1.Anchor = oldWebControl.Anchor;
                this.splitContainer1.Panel2.Controls.Add(this.webControl1);
                oldWebControl.Dispose();
            }

            // Controls Texts:
            this.Text = this._langResMgr.GetString("app_title", this._cultInfo);
            // Tab order follows the same direction as the rest of the form.
            this.folder_tabs_tc.RightToLeftLayout = shouldBeRTL;
            this.file_ToolStripMenuItem.Text = this._langResMgr.GetString("menu_item_file", this._cultInfo);
            this.open_toolStripMenuItem.Text = this._langResMgr.GetString("menu_item_open", this._cultInfo);
            this.exit_ToolStripMenuItem.Text = this._langResMgr.GetString("menu_item_exit", this._cultInfo);
            this.help_ToolStripMenuItem.Text = this._langResMgr.GetString("menu_item_help", this._cultInfo);
            this.about_ToolStripMenuItem.Text = this._langResMgr.GetString("menu_item_about", this._cultInfo);
            this.recentToolStripMenuItem.Text = this._langResMgr.GetString("menu_item_recent", this._cultInfo);
            this.clearAllListToolStripMenuItem.Text = this._langResMgr.GetString("menu_item_clear_recent", this._cultInfo);
            this.settingsToolStripMenuItem.Text = this._langResMgr.GetString("menu_item_settings", this._cultInfo);
            // Grids already on screen get their header texts set again. Columns 0, 1, 3 and 4 are
            // the labelled ones from showFolders; 2, 5 and 6 stay hidden.
            for (int i = 0; i < this.folder_tabs_tc.TabPages.Count; i++)
            {
                for (int j = 0; j < this.folder_tabs_tc.TabPages[i].Controls.Count; j++)
                {
                    DataGridView grid = this.folder_tabs_tc.TabPages[i].Controls[j] as DataGridView;
                    if (grid != null)
                    {
                        grid.Columns[0].HeaderText = this._langResMgr.GetString("text_date", this._cultInfo);
                        grid.Columns[1].HeaderText = this._langResMgr.GetString("text_title", this._cultInfo);
                        grid.Columns[3].HeaderText = this._langResMgr.GetString("text_from", this._cultInfo);
                        grid.Columns[4].HeaderText = this._langResMgr.GetString("text_to", this._cultInfo);
                    }
                }
            }
            this.openFileDialog1.Title = this._langResMgr.GetString("text_open_pm", this._cultInfo);
            // Update recent files menu
            string[] recent_files = this.Config.GetRecent_Files();
            // The last two items are the separator and the clear item, so with n items, indices 0
            // to n-3 are recent-file entries and lose their click handler before Clear. For
            // example, with 5 items i = 3, and items 0, 1 and 2 are unhooked.
            if (this.recentToolStripMenuItem.DropDownItems.Count > 2)
            {
                for (int i = this.recentToolStripMenuItem.DropDownItems.Count - 2, j = 0; j < i; j++)
                {
                    this.recentToolStripMenuItem.DropDownItems[j].Click -= recentFileToolStripMenuItem_Click;
                }
            }
            // Clear also removes the separator and the clear item; they are added back at the end
            // so they always come last.
            this.recentToolStripMenuItem.DropDownItems.Clear();
            if (recent_files.Length > 0)
            {
                // At most the first ten paths are listed. Each item's text is the full path that
                // recentFileToolStripMenuItem_Click opens again.
                for(int i = 0; i < recent_files.Length && i < 10; i++)
                {
                    this.recentToolStripMenuItem.DropDownItems.Add(recent_files[i], null, this.recentFileToolStripMenuItem_Click);
                }
                // The menu is enabled only when it has at least one entry, so the clear item can't
                // be reached on an empty list.
                this.recentToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.recentToolStripMenuItem.Enabled = false;
            }
            this.recentToolStripMenuItem.DropDownItems.Add(this.toolStripSeparator1);
            this.recentToolStripMenuItem.DropDownItems.Add(this.clearAllListToolStripMenuItem);

            // Needs the new _langResMgr and _cultInfo, and may close the form if the smilies file
            // or the template can't be loaded.
            this.loadResources();

            // Renders the shown message again with the new language, forum and template; it does
            // nothing while no message is selected.
            this.ViewMessage(this._currentMessage);
            this.Activate();
        }

        private void clearAllListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the stored list changes here; the dropdown itself is rebuilt in
            // applyConfigurations.
            Config.SetRecent_Files(new string[]{});
            Config.SaveChanges();
        }

        private void recentFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem menu = sender as ToolStripItem;
            // The item text is the path itself.
            if (File.Exists(menu.Text))
            {
                this.openFile(menu.Text);
            }
            else
            {
                // The err_7x00514 text is formatted with the missing path as its {0}; Yes removes
                // that path from the list.
                var res = ShowMessage(
                    String.Format(this._langResMgr.GetString("err_7x00514", this._cultInfo), menu.Text),
                    this._langResMgr.GetString("err_7x00513", this._cultInfo),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
                if (res == DialogResult.Yes)
                {
                    // List.Remove drops only the first matching entry; the list is then stored and
                    // saved.
                    List<String> recent = this.Config.GetRecent_Files().ToList<String>();
                    recent.Remove(menu.Text);
                    this.Config.SetRecent_Files(recent.ToArray());
                    this.Config.SaveChanges();
                }
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Changes made in the dialog reach this form only through Config.OnUpdate, which calls
            // applyConfigurations.
            ConfigForm config = new ConfigForm(this.Config);
            config.ShowDialog();
        }

        /// <summary>
        /// Every message box goes through here, so under a right-to-left layout its text reads and
        /// aligns right to left.
        /// </summary>
        private DialogResult ShowMessage(String text, String caption,
            MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton)
        {
            return RightToLeft == RightToLeft.Yes ?
                MessageBox.Show(text, caption, buttons, icon, defaultButton,
                                MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) :
                MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
        /// <summary>
        /// New views never open inside the application, because e.Cancel is always set. Only
        /// absolute http, https or mailto targets are passed to Process.Start for the system's
        /// default handler; any other scheme, a relative target or a null target is dropped.
        /// </summary>
        private void Awesomium_Windows_Forms_WebControl_ShowCreatedWebView(object sender, Awesomium.Core.ShowCreatedWebViewEventArgs e)
        {
            Uri target = e.TargetURL;
            if (target != null && target.IsAbsoluteUri &&
                (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps || target.Scheme == Uri.UriSchemeMailto))
                Process.Start(target.ToString()); 
            e.Cancel = true;
        }
        # endregion
        # region Methods

        private void openFile(String path)
        {
            // Tabs and grids are removed before reading, so a file that fails to load leaves the
            // form with no tabs.
            if (folder_tabs_tc.TabCount > 0)
            {
                // Clear Datagrid columns
                for (int i = 0; i < folder_tabs_tc.TabCount; i++)
                {
                    dataGrids[i].Dispose();
                }
                // Reset current message
                this._currentMessage = null;
                // Clear datagrids list
                dataGrids.Clear();
                // Clear Tabs
                this.folder_tabs_tc.TabPages.Clear();
            }
            Dictionary<String, PMessage[]> folders;
            try
            {
                // The format is chosen by extension alone, ignoring case: "a.XML" is read as XML,
                // while "a.txt" or a path with no extension throws InvalidFileTypeException, which
                // is caught below.
                switch (Path.GetExtension(path).ToLower())
                {
                    case ".csv":
                        folders = this.readFromCSV(path);
                        break;
                    case ".xml":
                        folders = this.readFromXml(path);
                        break;
                    default:
                        throw new InvalidFileTypeException();
                }
            }
            catch (InvalidFileTypeException)
            {
                ShowMessage(
                   this._langResMgr.GetString("err_7x00507", this._cultInfo),
                   this._langResMgr.GetString("err_7x00506", this._cultInfo),
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Error,
                   MessageBoxDefaultButton.Button1);
                return;
            }
            catch (InvalidFileFormatException err)
            {
                // Format errors already carry their own localized text.
                ShowMessage(
                    err.Message,
                    this._langResMgr.GetString("err_7x00506", this._cultInfo),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return;
            }
            catch (Exception e)
            {
                // Any other failure reaches this handler and shows the exception's message.
                // Examples are a missing file, malformed XML, or an encoding name that
                // Encoding.GetEncoding doesn't know.
                ShowMessage(
                    e.Message,
                    this._langResMgr.GetString("err_7x00506", this._cultInfo),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                return;
            }
            // Only a successful read gets here, so only files that loaded enter the recent list.
            this.showFolders(folders);
            this.Config.UpdateRecentFiles(path);
            this.Config.SaveChanges();
        }

        private Dictionary<String, PMessage[]> readFromXml(String filePath)
        {
            // Expected layout: a privatemessages root holds one or more folder elements. Each
            // folder has a required name attribute and one or more privatemessage elements, whose
            // children come in the fixed order datestamp, title, fromuser, fromuserid (an
            // xs:integer), touser, message. The schema has no target namespace, so it is added
            // under the empty namespace.
            String schema = "<?xml version=\"1.0\"?><xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"datestamp\" type=\"xs:string\"/><xs:element name=\"title\" type=\"xs:string\"/><xs:element name=\"fromuser\" type=\"xs:string\"/><xs:element name=\"fromuserid\" type=\"xs:integer\"/><xs:element name=\"touser\" type=\"xs:string\"/><xs:element name=\"message\" type=\"xs:string\"/><xs:attribute name=\"name\" type=\"xs:string\"/><xs:element name=\"privatemessage\"><xs:complexType><xs:sequence><xs:element ref=\"datestamp\" /><xs:element ref=\"title\" /><xs:element ref=\"fromuser\" /><xs:element ref=\"fromuserid\" /><xs:element ref=\"touser\" /><xs:element ref=\"message\" /></xs:sequence></xs:complexType></xs:element><xs:element name=\"folder\"><xs:complexType><xs:sequence><xs:element ref=\"privatemessage\" maxOccurs=\"unbounded\" /></xs:sequence><xs:attribute ref=\"name\" use=\"required\" /></xs:complexType></xs:element><xs:element name=\"privatemessages\"><xs:complexType><xs:sequence><xs:element ref=\"folder\" maxOccurs=\"unbounded\"/></xs:sequence></xs:complexType></xs:element></xs:schema>";
            XmlTextReader xsdtr = new XmlTextReader(new StringReader(schema));
            XmlReaderSettings xrs = new XmlReaderSettings();
            xrs.Schemas.Add("", xsdtr);
            xrs.ValidationType = ValidationType.Schema;
            // Validation runs while the file is read, so Load below stops at the first node that
            // breaks the schema.
            XmlReader readerxs = XmlReader.Create(filePath, xrs);
            XmlDocument xd = new XmlDocument();
            try
            {
                xd.Load(readerxs);
            }
            catch(XmlSchemaValidationException)
            {
                // Only schema violations are turned into the localized format error. Malformed XML
                // throws XmlException, which passes through to the general handler in openFile.
                throw new InvalidFileFormatException(this._langResMgr.GetString("err_7x00508", this._cultInfo));
            }
            finally
            {
                // The reader is closed whether loading succeeds or fails.
                readerxs.Close();
            }
            try
            {
                // The encoding comes from the XML declaration. A file with no declaration, no
                // encoding attribute, or a name unknown to Encoding.GetEncoding throws here and
                // falls back to the default.
                this._currentEncoding = Encoding.GetEncoding((xd.FirstChild as XmlDeclaration).Encoding);
            }
            catch
            {
                this._currentEncoding = Configurations.DEFAULT_ENCODING;
            }
            // Only folder elements directly under the root are read; the schema ensures there is
            // at least one.
            XmlNodeList dirs = xd.DocumentElement.SelectNodes("folder");

            Dictionary<String, PMessage[]> folders = new Dictionary<String, PMessage[]>();
            for (int i = 0; i < dirs.Count; i++)
            {
                // The schema requires name, so this attribute is always present once validation
                // has passed.
                String dir_name = dirs[i].Attributes["name"].Value;
                List<PMessage> records = new List<PMessage>();
                XmlNodeList xRecords = dirs[i].SelectNodes("privatemessage");
                for (int j = 0; j < xRecords.Count; j++)
                {
                    // The arguments are date, title, folder, sender, recipients, body and sender
                    // id. Line breaks between recipients become "; ", so "a\nb" turns into "a; b".
                    records.Add(new PMessage(xRecords[j]["datestamp"].InnerText,
                        xRecords[j]["title"].InnerText,
                        dir_name,
                        xRecords[j]["fromuser"].InnerText,
                        xRecords[j]["touser"].InnerText.Replace("\n", "; "),
                        xRecords[j]["message"].InnerText,
                        xRecords[j]["fromuserid"].InnerText));
                }
                // Newer First
                records.Sort(delegate(PMessage m1, PMessage m2)
                {
                    // Comparing m2 to m1 reverses the order, so the latest stamp comes first.
                    // DateStamp is a string, so the order is by date only while all stamps share a
                    // sortable layout such as yyyy-MM-dd HH:mm.
                    return m2.DateStamp.CompareTo(m1.DateStamp);
                });
                // Dictionary.Add throws on a repeated folder name, so two folder elements with the
                // same name fail the whole file through openFile's general handler.
                folders.Add(dir_name, records.ToArray<PMessage>());
            }
            return folders;
        }

        private Dictionary<String, PMessage[]> readFromCSV(String filePath)
        {
            StreamReader file_reader;
            CsvReader csv_reader;
            // The CSV text encoding is taken from the default forum's Text_Encoding, or the
            // instant forum's when no default is set, since the file states none; _currentEncoding
            // is left as it was.
            file_reader = new StreamReader(filePath, Encoding.GetEncoding((this.Config.GetDefaultForum() ?? Configurations.GetInstantForum()).Text_Encoding));
            csv_reader = new CsvReader(file_reader);
            // PMessageMap supplies the mapping from CSV columns to PMessage properties.
            csv_reader.Configuration.RegisterClassMap<PMessageMap>();
            PMessage[] records;
            try
            {
                // ToArray reads every row inside the try, so any parse or mapping error becomes
                // InvalidFileFormatException.
                records = csv_reader.GetRecords<PMessage>().ToArray<PMessage>();
            }
            catch(Exception)
            {
                throw new InvalidFileFormatException(this._langResMgr.GetString("err_7x00508", this._cultInfo));
            }
            finally
            {
                file_reader.Close();
            }
            // Find out the folders
            String[] dirs_names = records.Select(rec => rec.Folder).Distinct().ToArray<String>();

            Dictionary<String, PMessage[]> folders = new Dictionary<String, PMessage[]>();
            for (int i = 0; i < dirs_names.Length; i++)
            {
                // The lambda reads dirs_names[i], and ToArray runs it at once within this step, so
                // i is still the current index. For example, rows in folders A, B, A give two
                // keys: A with two rows and B with one.
                folders.Add(dirs_names[i],
                    records.Where(rec => rec.Folder == dirs_names[i]).ToArray<PMessage>());
            }
            return folders;
        }

        public void ViewMessage(PMessage pmessage)
        {
            // Null does nothing, which lets applyConfigurations call this before any message is
            // selected.
            if (pmessage == null)
                return;
            String content = "";
            Forum forum = this.Config.GetDefaultForum();
            if (forum == null)
                forum = Configurations.GetInstantForum();
            // The BBCode output escapes numeric entities a second time; this turns them back. For
            // example "&amp;#1234;" becomes "&#1234;". Only exactly four digits match, so
            // "&amp;#123;" or "&amp;#12345;" stay escaped.
            content = Regex.Replace(this._bbcodeParser.ToHtml(pmessage.Message), "&amp;#\\d{4};", m => m.Value.Replace("&amp;", "&"));
            // Keys name the fields handed to the template transformer; only content is inserted as
            // ready HTML, and the values taken from the message are HTML-encoded first.
            Dictionary<String, String> siteData = new Dictionary<String, String>();
            String memberLink;
            String memberId = "";
            // Without a user id, the link looks the member up by name and userid gets a fixed
            // string. With an id, the link uses the id, and the encoded id is shown. The whole
            // link is HTML-encoded, so "&" becomes "&amp;" for use inside markup.
            if (pmessage.FromUserID == null)
            {
                memberLink = HttpUtility.HtmlEncode(forum.VBUrl.TrimEnd('/') + "/member.php?action=getinfo&username=" + pmessage.FromUser);
                memberId = "××××××";
            }
            else
            {
                memberLink = HttpUtility.HtmlEncode(forum.VBUrl.TrimEnd('/') + "/member.php?u=" + pmessage.FromUserID);
                memberId = EncodeText(pmessage.FromUserID);
            }
            // #text:
            siteData.Add("dir", this._langResMgr.GetString("app_dir", this._cultInfo));
            siteData.Add("lang", this._cultInfo.Name);
            // HeaderName of the encoding last set by readFromXml; the same encoding is passed to
            // Transform below.
            siteData.Add("charset", this._currentEncoding.HeaderName);
            siteData.Add("title", EncodeText(pmessage.GetOriginalTitle()));
            siteData.Add("theme_dir", forum.Theme_Dir);
            // Date and time are cut out by pattern: for a stamp shaped yyyy-MM-dd HH:mm:ss, the
            // date is its first ten characters and the time is hours and minutes. A stamp in
            // another shape gives empty strings.
            siteData.Add("date", Regex.Match(pmessage.DateStamp, "\\d{4}-\\d{2}-\\d{2}").Value);
            siteData.Add("time", Regex.Match(pmessage.DateStamp, "\\d{2}:\\d{2}").Value);
            siteData.Add("member_link", memberLink);
            siteData.Add("from_user", EncodeText(pmessage.GetOriginalFromUser()));
            // The avatar path is relative to the page, one folder up into the forum's theme.
            siteData.Add("avatar", "../"+forum.Theme_Dir+"/images/smilies/cool.gif");
            siteData.Add("content", content);
            siteData.Add("bbcode", EncodeText(pmessage.Message));
            siteData.Add("userid", memberId);
            siteData.Add("side_direction", this._langResMgr.GetString("text_side_direction", this._cultInfo));
            siteData.Add("reg_date_text", this._langResMgr.GetString("text_reg_date", this._cultInfo));
            siteData.Add("userid_text", this._langResMgr.GetString("text_userid", this._cultInfo));
            siteData.Add("posts_text", this._langResMgr.GetString("text_posts", this._cultInfo));
            siteData.Add("msg_code_txt", this._langResMgr.GetString("text_msg_code", this._cultInfo));
            // Every message is written to the same file, pm1.html in the HTML temp folder, so each
            // view overwrites the last one.
            String html_file_path = Path.Combine(Configurations.AppData, Configurations.HTML_TEMP_DIR, String.Format("pm{0}.html", 1));
            try
            {
                // A failure here shows the error and then closes the whole form.
                this._templateTransformer.Transform(siteData, html_file_path, this._currentEncoding);
            }
            catch (Exception e)
            {
                ShowMessage(
                    String.Format("{0}\n{1}", this._langResMgr.GetString("err_7x00510", this._cultInfo), e.Message),
                    this._langResMgr.GetString("err_7x00509", this._cultInfo),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                this.Close();
                return;
            }
            this.webControl1.Source = new Uri("file:///" + html_file_path);
        }

        /// <summary>
        /// HTML-encodes text, then restores four-digit numeric entities the same way as the message
        /// body: "&amp;#1234;" encodes to "&amp;amp;#1234;" and is turned back into "&amp;#1234;".
        /// Null returns null.
        /// </summary>
        private static String EncodeText(String text)
        {
            if (text == null)
                return null;
            return Regex.Replace(HttpUtility.HtmlEncode(text), "&amp;#\\d{4};", m => m.Value.Replace("&amp;", "&"));
        }

        /// <summary>
        /// Runs only after openFile has cleared the tabs, so tab i, grid i and the i-th dictionary
        /// entry line up; ElementAt walks the dictionary in its enumeration order each time.
        /// </summary>
        private void showFolders(Dictionary<String, PMessage[]> folders)
        {
            for (int i = 0; i < folders.Count; i++)
            {
                DataGridView grid = new DataGridView();
                // The tab text is the folder name.
                this.folder_tabs_tc.TabPages.Add(folders.ElementAt<KeyValuePair<String, PMessage[]>>(i).Key);
                this.folder_tabs_tc.TabPages[i].Controls.Add(grid);
                // Configure DataGridView
                grid.EditMode = DataGridViewEditMode.EditProgrammatically;
                // Full-row selection makes a click select the whole row, which is the state
                // dgv_RowStateChanged waits for.
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.BackgroundColor = SystemColors.Control;
                grid.BorderStyle = BorderStyle.None;
                grid.RowStateChanged += new DataGridViewRowStateChangedEventHandler(this.dgv_RowStateChanged);
                grid.CellClick += new DataGridViewCellEventHandler(this.dgv_CellClick);
                // A grid on a tab not shown yet has no handle; creating it now keeps its columns
                // from being generated again, without the settings below, when the tab is shown.
                IntPtr handle = grid.Handle;
                // Columns are generated from the PMessage array, and the indexes below depend on
                // their order. Columns 0, 1, 3 and 4 get localized headers; 2, 5 and 6 are hidden.
                grid.DataSource = folders.ElementAt<KeyValuePair<String, PMessage[]>>(i).Value;
                grid.Columns[0].HeaderText = this._langResMgr.GetString("text_date", this._cultInfo);
                grid.Columns[1].HeaderText = this._langResMgr.GetString("text_title", this._cultInfo);
                // The title column takes up whatever width the other columns leave.
                grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                grid.Columns[2].Visible = false;
                grid.Columns[3].HeaderText = this._langResMgr.GetString("text_from", this._cultInfo);
                grid.Columns[4].HeaderText = this._langResMgr.GetString("text_to", this._cultInfo);
                grid.Columns[6].Visible = false;
                grid.Columns[5].Visible = false;
                grid.Dock = DockStyle.Fill;
                // Added in the same step as its tab, which keeps dataGrids[i] on tab i.
                this.dataGrids.Add(grid);
            }
        }

        private void loadResources()
        {
            // With no default forum configured, the built-in one is used, and isInstantForum
            // selects the embedded template below.
            Forum current = this.Config.GetDefaultForum();
            Boolean isInstantForum = false;
            if (current == null)
            {
                current = Configurations.GetInstantForum();
                isInstantForum = true;
            }

            // The smilies file is looked up in the forum's theme folder under AppData.
            String smiliesPath = Path.Combine(Configurations.AppData, current.Theme_Dir, Configurations.SMILIES_FILENAME);
            // Localized labels handed to the BBCode parser for the blocks it renders, together
            // with the text direction.
            Dictionary<String, String> bbcodeTexts =
                new Dictionary<string, string>()
                {
                    { "code_text", this._langResMgr.GetString("bbcode_text_code", this._cultInfo) },
                    { "php_code_text", this._langResMgr.GetString("bbcode_text_php_code", this._cultInfo) },
                    { "spoiler_text", this._langResMgr.GetString("bbcode_text_spoiler", this._cultInfo) },
                    { "view_post_text", this._langResMgr.GetString("bbcode_text_view_post", this._cultInfo) },
                    { "quote_text", this._langResMgr.GetString("bbcode_text_quote", this._cultInfo) },
                    { "original_post_by_text", this._langResMgr.GetString("bbcode_text_original_post_by", this._cultInfo) },
                    { "side_direction", this._langResMgr.GetString("text_side_direction", this._cultInfo) }
                };
            // Config BBCode parser
            try
            {
                // A smilies file that is malformed or breaks its schema lets the user continue
                // with a parser built without it, or close the form.
                this._bbcodeParser = new vbBBCodeParser(smiliesPath, current, bbcodeTexts);
            }
            catch (XmlException)
            {
                // Yes continues without smilies; No closes the form and returns before the
                // template is loaded.
                if (ShowMessage(
                        this._langResMgr.GetString("err_7x00501", this._cultInfo) + "\n" + this._langResMgr.GetString("text_continue_anyway", this._cultInfo),
                        this._langResMgr.GetString("err_7x00500", this._cultInfo),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    this._bbcodeParser = new vbBBCodeParser(current, bbcodeTexts);
                }
                else
                {
                    this.Close();
                    return;
                }
            }
            catch (XmlSchemaValidationException)
            {
                if (ShowMessage(
                        this._langResMgr.GetString("err_7x00501", this._cultInfo) + "\n" + this._langResMgr.GetString("text_continue_anyway", this._cultInfo),
                        this._langResMgr.GetString("err_7x00500", this._cultInfo),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    this._bbcodeParser = new vbBBCodeParser(current, bbcodeTexts);
                }
                else
                {
                    this.Close();
                    return;
                }
            }
            catch (Exception)
            {
                // Any other failure falls back to the parser without smilies and asks nothing.
                this._bbcodeParser = new vbBBCodeParser(current, bbcodeTexts);
            }

            // Config Message transformer
            try
            {
                if (isInstantForum)
                {
                    // The instant forum uses the template embedded in the language resources,
                    // decoded with the default encoding, through a shared instance. A configured
                    // forum reads its template file from its theme folder with the current
                    // encoding.
                    this._templateTransformer = TemplateTransformer.GetInstance(Configurations.DEFAULT_ENCODING.GetString(Resources.Lang.template));
                }
                else
                {
                    this._templateTransformer = new TemplateTransformer(Path.Combine(Configurations.AppData, current.Theme_Dir, Configurations.TEMPLATE_FILENAME), _currentEncoding);
                }
            }
            catch (IOException )
            {
                // An IOException while loading the template shows its error and closes the form;
                // nothing else runs after either handler.
                ShowMessage(
                        this._langResMgr.GetString("err_7x00503", this._cultInfo),
                        this._langResMgr.GetString("err_7x00500", this._cultInfo),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                this.Close();
            }
            catch(Exception err)
            {
                ShowMessage(
                        String.Format("{0}:\n{1}", this._langResMgr.GetString("err_7x00505", this._cultInfo),err.Message),
                        this._langResMgr.GetString("err_7x00504", this._cultInfo),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }

        # endregion

    }
}
