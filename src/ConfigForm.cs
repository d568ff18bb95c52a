/*
 * Lets the user pick the interface language and the default forum, add a forum by downloading its
 * smilies, and remove a forum. The choices in the combo boxes reach the shared Configurations only
 * when Apply or OK writes the IsDefault flags and saves. Added and removed forums change
 * Config.Forums at once but reach disk only on that save. A download runs on a worker task through
 * SmiliesManager, whose progress events are marshalled back to the UI. A continuation on the UI
 * thread then either reports the failure or adds the forum.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PMessagesViewer
{
    /// <summary>
    /// File > Settings: the interface language, and the forums whose smilies are downloaded.
    /// </summary>
    public partial class ConfigForm : Form
    {
        // The characters that the err_7x40025 text lists; a forum's name becomes its theme folder.
        private static readonly char[] INVALID_NAME_CHARS = "\t\n\"\\/:*?<>|".ToCharArray();
        /// <summary>
        /// _cultInfo starts at the default language and is replaced in Apply. Message boxes
        /// therefore follow the last applied language, while the form's labels, set once in the
        /// constructor, do not.
        /// </summary>
        private ResourceManager _langResMgr = Resources.Lang.ResourceManager;
        private CultureInfo _cultInfo;
        /// <summary>
        /// One manager serves the whole form. Its OnProgress handler is wired in the constructor,
        /// and the Abort button cancels its downloads.
        /// </summary>
        private SmiliesManager _smiliesManager = new SmiliesManager();

        public Configurations Config { get; set; }

        public ConfigForm(Configurations config)
        {
            InitializeComponent();
            this.Config = config;
            Language language = config.GetDefaultLanguage();
            this._cultInfo = new CultureInfo(language.Code);
            this.RightToLeft = language.IsRTL ? RightToLeft.Yes : RightToLeft.No;
            this.RightToLeftLayout = language.IsRTL;
            this.Text = this._langResMgr.GetString("text_settings", this._cultInfo);
            this.language_lbl.Text = this._langResMgr.GetString("lbl_language", this._cultInfo);
            this.forum_lbl.Text = this._langResMgr.GetString("lbl_forum", this._cultInfo);
            this.smilies_lbl.Text = this._langResMgr.GetString("lbl_smilies", this._cultInfo);
            this.remove_btn.Text = this._langResMgr.GetString("text_clear", this._cultInfo);
            this.download_btn.Text = this._langResMgr.GetString("btn_download", this._cultInfo);
            this.abort_btn.Text = this._langResMgr.GetString("btn_abort", this._cultInfo);
            this.ok_btn.Text = this._langResMgr.GetString("btn_ok", this._cultInfo);
            this.apply_btn.Text = this._langResMgr.GetString("btn_apply", this._cultInfo);
            this.cancel_btn.Text = this._langResMgr.GetString("btn_cancel", this._cultInfo);

            // SelectedItem is set to the same instance that GetDefaultLanguage returned, which is
            // among the items just added.
            this.language_cb.DisplayMember = "Name";
            this.language_cb.Items.AddRange(config.Languages.ToArray());
            this.language_cb.SelectedItem = language;
            this.showForums();
            // The entry fields start from the built-in forum's values as a template for a new
            // forum. The name field stays empty, so a name must be typed before a download passes
            // the checks.
            Forum instant = Configurations.GetInstantForum();
            this.url_txt.Text = instant.VBUrl;
            this.encoding_txt.Text = instant.Text_Encoding;
            this.smilies_xpath_txt.Text = instant.Smilies_XPath;
            this.code_xpath_txt.Text = instant.Smilies_Code_XPath;
            this.image_xpath_txt.Text = instant.Smilies_Image_XPath;
            this._smiliesManager.OnProgress += new SmiliesManager.ProgressHandler(this.smiliesManager_OnProgress);
        }

        /// <summary>
        /// The first item, an empty one, stands for no default forum: the built-in one is used.
        /// </summary>
        private void showForums()
        {
            this.forums_cb.Items.Clear();
            this.forums_cb.DisplayMember = "Name";
            this.forums_cb.Items.Add("");
            this.forums_cb.Items.AddRange(this.Config.Forums.ToArray());
            // With no forum flagged default, GetDefaultForum yields null and the empty entry is
            // selected.
            this.forums_cb.SelectedItem = (object)this.Config.GetDefaultForum() ?? "";
        }

        private void apply_btn_Click(object sender, EventArgs e)
        {
            // Items are compared by reference with the selected object, so only the selected
            // language becomes default. When the empty forum entry is selected, no Forum matches
            // and every forum is cleared, so the built-in one is used.
            foreach (Language language in this.Config.Languages)
                language.IsDefault = language == this.language_cb.SelectedItem;
            foreach (Forum forum in this.Config.Forums)
                forum.IsDefault = forum == this.forums_cb.SelectedItem;
            // The culture is refreshed before saving so that later messages use the new language.
            // SaveChanges then writes config.xml and raises OnUpdate.
            this._cultInfo = new CultureInfo(this.Config.GetDefaultLanguage().Code);
            this.Config.SaveChanges();
        }

        private void ok_btn_Click(object sender, EventArgs e)
        {
            // Runs the same save as Apply before closing.
            this.apply_btn_Click(sender, e);
            this.Close();
        }

        private void remove_btn_Click(object sender, EventArgs e)
        {
            // The empty first entry is a string, so the cast gives null and nothing is removed.
            // Otherwise the user must answer Yes.
            Forum forum = this.forums_cb.SelectedItem as Forum;
            if (forum == null || ShowMessage(this._langResMgr.GetString("msg_remove_forum", this._cultInfo), this.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Removal takes the smilies, then the template file, then the list entry. The change
            // reaches config.xml only at the next Apply or OK.
            this._smiliesManager.RemoveSmilies(forum);
            File.Delete(Path.Combine(Configurations.AppData, forum.Theme_Dir, Configurations.TEMPLATE_FILENAME));
            this.Config.Forums.Remove(forum);
            this.showForums();
        }

        private void download_btn_Click(object sender, EventArgs e)
        {
            String name = this.name_txt.Text;
            String error = null;
            // The checks run in order and only the first failure is reported: a blank name or one
            // holding a listed character, then a name already used (ignoring case), then a URL
            // already used. URLs are compared ignoring case and trailing slashes, so "abc/forum/"
            // and "ABC/forum" count as the same.
            if (name.Trim() == "" || name.IndexOfAny(INVALID_NAME_CHARS) >= 0)
                error = "err_7x40025";
            else if (this.Config.Forums.Exists(f => String.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)))
                error = "err_7x40020";
            else if (this.Config.Forums.Exists(f => String.Equals(f.VBUrl.TrimEnd('/'), this.url_txt.Text.TrimEnd('/'), StringComparison.OrdinalIgnoreCase)))
                error = "err_7x40021";
            if (error != null)
            {
                ShowMessage(this._langResMgr.GetString(error, this._cultInfo), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The new forum is not default, and it joins Config.Forums only after the download
            // starts without error.
            Forum forum = new Forum(name, this.encoding_txt.Text, name, this.url_txt.Text, this.smilies_xpath_txt.Text, this.code_xpath_txt.Text, this.image_xpath_txt.Text, false);
            // Download is locked and Abort unlocked until downloadStarted runs, and the bar
            // restarts at zero.
            this.download_btn.Enabled = false;
            this.abort_btn.Enabled = true;
            this.download_pb.Value = 0;
            this.progress_lbl.Text = this._langResMgr.GetString("lbl_downloading", this._cultInfo);
            // DownloadSmilies runs on the thread pool, and the continuation is scheduled on the UI
            // synchronization context, so downloadStarted may touch controls. A fault arrives
            // wrapped in an AggregateException, and its inner exception is passed on; null means
            // success.
            Task.Run(() => this._smiliesManager.DownloadSmilies(forum)).ContinueWith(
                t => this.downloadStarted(forum, t.Exception == null ? null : t.Exception.InnerException),
                TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// The smilies file is written and the images are on their way: the forum is added.
        /// </summary>
        private void downloadStarted(Forum forum, Exception err)
        {
            // Download is re-enabled in both outcomes. After success Abort stays enabled, so the
            // remaining downloads can still be cancelled until the progress count completes.
            this.download_btn.Enabled = true;
            if (err != null)
            {
                this.abort_btn.Enabled = false;
                this.progress_lbl.Text = "";
                String text;
                // XPath and network failures get their own texts with the exception message
                // formatted in. Any other failure gets a general text with the message on a new
                // line.
                if (err is InvalidXPathException)
                    text = String.Format(this._langResMgr.GetString("err_7x20031", this._cultInfo), err.Message);
                else if (err is WebException)
                    text = String.Format(this._langResMgr.GetString("err_7x20033", this._cultInfo), err.Message);
                else
                    text = this._langResMgr.GetString("err_7x30000", this._cultInfo) + "\n" + err.Message;
                ShowMessage(text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The built-in template is written into the forum's theme folder under AppData, the
            // same path that remove_btn_Click deletes.
            File.WriteAllBytes(Path.Combine(Configurations.AppData, forum.Theme_Dir, Configurations.TEMPLATE_FILENAME), Resources.Lang.template);
            // The forum joins the list in memory and the combo box is rebuilt, reselecting the
            // forum flagged default. Saving waits for Apply or OK.
            this.Config.Forums.Add(forum);
            this.showForums();
            ShowMessage(this._langResMgr.GetString("msg_forum_added_success", this._cultInfo), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void smiliesManager_OnProgress(object sender, DownloadCompleteEventArgs e)
        {
            // OnProgress is raised off the UI thread, so the update is queued onto it with
            // BeginInvoke, which does not wait.
            this.BeginInvoke(new Action(() =>
            {
                // The downloads end on several threads, so their counts may come out of order.
                this.download_pb.Maximum = e.Total;
                // Maximum is set first so that Value can reach Total. Taking the larger count
                // keeps the bar from stepping back: reports of 5 and then 4 out of 10 leave it at
                // 5.
                this.download_pb.Value = Math.Max(this.download_pb.Value, e.Completed);
                this.progress_lbl.Text = String.Format("{0} {1} {2}", this.download_pb.Value, this._langResMgr.GetString("text_out_of", this._cultInfo), e.Total);
                // Completion is detected when the shown count reaches Total; Abort is then
                // disabled and the done text appended.
                if (this.download_pb.Value == e.Total)
                {
                    this.abort_btn.Enabled = false;
                    this.progress_lbl.Text += " - " + this._langResMgr.GetString("text_download_smilies_complete", this._cultInfo);
                }
            }));
        }

        private void abort_btn_Click(object sender, EventArgs e)
        {
            // Only asks the manager to cancel; the bar and label keep their last values.
            this._smiliesManager.CancelDownloads();
            this.abort_btn.Enabled = false;
        }

        /// <summary>
        /// For a right-to-left form, message boxes use right-to-left reading and right alignment.
        /// The first button is the default either way.
        /// </summary>
        private DialogResult ShowMessage(String text, String caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return RightToLeft == RightToLeft.Yes ?
                MessageBox.Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) :
                MessageBox.Show(text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }
    }
}
