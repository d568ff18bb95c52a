/*
 * A borderless form that loads the saved configuration once it is first shown and then closes
 * itself. Config starts as a new Configurations object and is replaced by the loaded one, which
 * gets HasInitialized set to true. If loading throws, the error is shown in a right-to-left
 * message box and Config keeps the new object, whose HasInitialized this form never sets, so the
 * caller can tell a failed start from a good one.
 */
using PMessagesViewer.Resources;
using System;
using System.Windows.Forms;

namespace PMessagesViewer
{
    /// <summary>
    /// Shown first: reads the configuration, or writes the default one, then closes itself.
    /// </summary>
    public partial class Splash1 : Form
    {
        public Configurations Config { get; set; }

        public Splash1()
        {
            InitializeComponent();
            this.Config = new Configurations();
            this.title_lbl.Text = Lang.app_title;
            this.loading_lbl.Text = Lang.text_loading;
        }

        private void Splash1_Shown(object sender, EventArgs e)
        {
            // DoEvents handles pending messages so the labels can paint before the blocking load
            // runs.
            Application.DoEvents();
            try
            {
                this.Config = Configurations.Load();
                this.Config.HasInitialized = true;
            }
            catch (Exception err)
            {
                MessageBox.Show(String.Format(Lang.err_7x20032, err.Message), Lang.app_title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
            }
            // The form closes on both success and failure; the caller reads Config after that.
            this.Close();
        }
    }
}
