/*
 * Fills the About dialog's texts from the Lang resources in the default language's culture and
 * mirrors the layout when that language is right-to-left. The version line joins a localized word
 * with the running assembly's version number.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace PMessagesViewer
{
    public partial class AboutBox1 : Form
    {
        public AboutBox1(Configurations config)
        {
            InitializeComponent();
            // Expects a language flagged as default. Its Code builds the culture that each
            // GetString call below uses, and its IsRTL flag mirrors the whole dialog.
            Language language = config.GetDefaultLanguage();
            CultureInfo culture = new CultureInfo(language.Code);
            ResourceManager langResMgr = Resources.Lang.ResourceManager;
            this.RightToLeft = language.IsRTL ? RightToLeft.Yes : RightToLeft.No;
            this.RightToLeftLayout = language.IsRTL;
            this.Text = langResMgr.GetString("menu_item_about", culture);
            this.title_lbl.Text = langResMgr.GetString("app_title", culture);
            // The label reads the localized word, a space, then the assembly's four-part version,
            // for instance the word followed by 1.0.0.0.
            this.version_lbl.Text = String.Format("{0} {1}", langResMgr.GetString("text_version", culture), Assembly.GetExecutingAssembly().GetName().Version);
            this.description_lbl.Text = langResMgr.GetString("app_description", culture);
            this.copyright_lbl.Text = langResMgr.GetString("app_copyright", culture);
            this.about_txt.Text = langResMgr.GetString("app_about_text", culture);
            this.ok_btn.Text = langResMgr.GetString("btn_ok", culture);
        }
    }
}
