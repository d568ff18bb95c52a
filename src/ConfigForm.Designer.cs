namespace PMessagesViewer
{
    partial class ConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.language_lbl = new System.Windows.Forms.Label();
            this.language_cb = new System.Windows.Forms.ComboBox();
            this.forum_lbl = new System.Windows.Forms.Label();
            this.forums_cb = new System.Windows.Forms.ComboBox();
            this.remove_btn = new System.Windows.Forms.Button();
            this.name_name_lbl = new System.Windows.Forms.Label();
            this.name_txt = new System.Windows.Forms.TextBox();
            this.url_name_lbl = new System.Windows.Forms.Label();
            this.url_txt = new System.Windows.Forms.TextBox();
            this.encoding_name_lbl = new System.Windows.Forms.Label();
            this.encoding_txt = new System.Windows.Forms.TextBox();
            this.smilies_lbl = new System.Windows.Forms.Label();
            this.smilies_xpath_name_lbl = new System.Windows.Forms.Label();
            this.smilies_xpath_txt = new System.Windows.Forms.TextBox();
            this.code_xpath_name_lbl = new System.Windows.Forms.Label();
            this.code_xpath_txt = new System.Windows.Forms.TextBox();
            this.image_xpath_name_lbl = new System.Windows.Forms.Label();
            this.image_xpath_txt = new System.Windows.Forms.TextBox();
            this.download_btn = new System.Windows.Forms.Button();
            this.abort_btn = new System.Windows.Forms.Button();
            this.download_pb = new System.Windows.Forms.ProgressBar();
            this.progress_lbl = new System.Windows.Forms.Label();
            this.ok_btn = new System.Windows.Forms.Button();
            this.apply_btn = new System.Windows.Forms.Button();
            this.cancel_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // language_lbl
            // 
            this.language_lbl.Location = new System.Drawing.Point(12, 15);
            this.language_lbl.Name = "language_lbl";
            this.language_lbl.Size = new System.Drawing.Size(150, 20);
            // 
            // language_cb
            // 
            this.language_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.language_cb.Location = new System.Drawing.Point(170, 12);
            this.language_cb.Name = "language_cb";
            this.language_cb.Size = new System.Drawing.Size(200, 21);
            this.language_cb.TabIndex = 0;
            // 
            // forum_lbl
            // 
            this.forum_lbl.Location = new System.Drawing.Point(12, 45);
            this.forum_lbl.Name = "forum_lbl";
            this.forum_lbl.Size = new System.Drawing.Size(150, 20);
            // 
            // forums_cb
            // 
            this.forums_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.forums_cb.Location = new System.Drawing.Point(170, 42);
            this.forums_cb.Name = "forums_cb";
            this.forums_cb.Size = new System.Drawing.Size(200, 21);
            this.forums_cb.TabIndex = 1;
            // 
            // remove_btn
            // 
            this.remove_btn.Location = new System.Drawing.Point(380, 41);
            this.remove_btn.Name = "remove_btn";
            this.remove_btn.Size = new System.Drawing.Size(90, 23);
            this.remove_btn.TabIndex = 2;
            this.remove_btn.Click += new System.EventHandler(this.remove_btn_Click);
            // 
            // name_name_lbl
            // 
            this.name_name_lbl.Location = new System.Drawing.Point(12, 83);
            this.name_name_lbl.Name = "name_name_lbl";
            this.name_name_lbl.Size = new System.Drawing.Size(150, 20);
            this.name_name_lbl.Text = "Name";
            // 
            // name_txt
            // 
            this.name_txt.Location = new System.Drawing.Point(170, 80);
            this.name_txt.Name = "name_txt";
            this.name_txt.Size = new System.Drawing.Size(300, 20);
            this.name_txt.TabIndex = 3;
            // 
            // url_name_lbl
            // 
            this.url_name_lbl.Location = new System.Drawing.Point(12, 113);
            this.url_name_lbl.Name = "url_name_lbl";
            this.url_name_lbl.Size = new System.Drawing.Size(150, 20);
            this.url_name_lbl.Text = "URL";
            // 
            // url_txt
            // 
            this.url_txt.Location = new System.Drawing.Point(170, 110);
            this.url_txt.Name = "url_txt";
            this.url_txt.Size = new System.Drawing.Size(300, 20);
            this.url_txt.TabIndex = 4;
            // 
            // encoding_name_lbl
            // 
            this.encoding_name_lbl.Location = new System.Drawing.Point(12, 143);
            this.encoding_name_lbl.Name = "encoding_name_lbl";
            this.encoding_name_lbl.Size = new System.Drawing.Size(150, 20);
            this.encoding_name_lbl.Text = "Encoding";
            // 
            // encoding_txt
            // 
            this.encoding_txt.Location = new System.Drawing.Point(170, 140);
            this.encoding_txt.Name = "encoding_txt";
            this.encoding_txt.Size = new System.Drawing.Size(300, 20);
            this.encoding_txt.TabIndex = 5;
            // 
            // smilies_lbl
            // 
            this.smilies_lbl.Location = new System.Drawing.Point(12, 173);
            this.smilies_lbl.Name = "smilies_lbl";
            this.smilies_lbl.Size = new System.Drawing.Size(458, 20);
            // 
            // smilies_xpath_name_lbl
            // 
            this.smilies_xpath_name_lbl.Location = new System.Drawing.Point(12, 203);
            this.smilies_xpath_name_lbl.Name = "smilies_xpath_name_lbl";
            this.smilies_xpath_name_lbl.Size = new System.Drawing.Size(150, 20);
            this.smilies_xpath_name_lbl.Text = "Smilies XPath";
            // 
            // smilies_xpath_txt
            // 
            this.smilies_xpath_txt.Location = new System.Drawing.Point(170, 200);
            this.smilies_xpath_txt.Name = "smilies_xpath_txt";
            this.smilies_xpath_txt.Size = new System.Drawing.Size(300, 20);
            this.smilies_xpath_txt.TabIndex = 6;
            // 
            // code_xpath_name_lbl
            // 
            this.code_xpath_name_lbl.Location = new System.Drawing.Point(12, 233);
            this.code_xpath_name_lbl.Name = "code_xpath_name_lbl";
            this.code_xpath_name_lbl.Size = new System.Drawing.Size(150, 20);
            this.code_xpath_name_lbl.Text = "Code XPath";
            // 
            // code_xpath_txt
            // 
            this.code_xpath_txt.Location = new System.Drawing.Point(170, 230);
            this.code_xpath_txt.Name = "code_xpath_txt";
            this.code_xpath_txt.Size = new System.Drawing.Size(300, 20);
            this.code_xpath_txt.TabIndex = 7;
            // 
            // image_xpath_name_lbl
            // 
            this.image_xpath_name_lbl.Location = new System.Drawing.Point(12, 263);
            this.image_xpath_name_lbl.Name = "image_xpath_name_lbl";
            this.image_xpath_name_lbl.Size = new System.Drawing.Size(150, 20);
            this.image_xpath_name_lbl.Text = "Image XPath";
            // 
            // image_xpath_txt
            // 
            this.image_xpath_txt.Location = new System.Drawing.Point(170, 260);
            this.image_xpath_txt.Name = "image_xpath_txt";
            this.image_xpath_txt.Size = new System.Drawing.Size(300, 20);
            this.image_xpath_txt.TabIndex = 8;
            // 
            // download_btn
            // 
            this.download_btn.Location = new System.Drawing.Point(170, 290);
            this.download_btn.Name = "download_btn";
            this.download_btn.Size = new System.Drawing.Size(90, 23);
            this.download_btn.TabIndex = 9;
            this.download_btn.Click += new System.EventHandler(this.download_btn_Click);
            // 
            // abort_btn
            // 
            this.abort_btn.Enabled = false;
            this.abort_btn.Location = new System.Drawing.Point(270, 290);
            this.abort_btn.Name = "abort_btn";
            this.abort_btn.Size = new System.Drawing.Size(90, 23);
            this.abort_btn.TabIndex = 10;
            this.abort_btn.Click += new System.EventHandler(this.abort_btn_Click);
            // 
            // download_pb
            // 
            this.download_pb.Location = new System.Drawing.Point(12, 320);
            this.download_pb.Name = "download_pb";
            this.download_pb.Size = new System.Drawing.Size(458, 20);
            // 
            // progress_lbl
            // 
            this.progress_lbl.Location = new System.Drawing.Point(12, 345);
            this.progress_lbl.Name = "progress_lbl";
            this.progress_lbl.Size = new System.Drawing.Size(458, 20);
            // 
            // ok_btn
            // 
            this.ok_btn.Location = new System.Drawing.Point(230, 380);
            this.ok_btn.Name = "ok_btn";
            this.ok_btn.Size = new System.Drawing.Size(75, 23);
            this.ok_btn.TabIndex = 11;
            this.ok_btn.Click += new System.EventHandler(this.ok_btn_Click);
            // 
            // apply_btn
            // 
            this.apply_btn.Location = new System.Drawing.Point(312, 380);
            this.apply_btn.Name = "apply_btn";
            this.apply_btn.Size = new System.Drawing.Size(75, 23);
            this.apply_btn.TabIndex = 12;
            this.apply_btn.Click += new System.EventHandler(this.apply_btn_Click);
            // 
            // cancel_btn
            // 
            this.cancel_btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel_btn.Location = new System.Drawing.Point(395, 380);
            this.cancel_btn.Name = "cancel_btn";
            this.cancel_btn.Size = new System.Drawing.Size(75, 23);
            this.cancel_btn.TabIndex = 13;
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.ok_btn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel_btn;
            this.ClientSize = new System.Drawing.Size(484, 415);
            this.Controls.Add(this.language_lbl);
            this.Controls.Add(this.language_cb);
            this.Controls.Add(this.forum_lbl);
            this.Controls.Add(this.forums_cb);
            this.Controls.Add(this.remove_btn);
            this.Controls.Add(this.name_name_lbl);
            this.Controls.Add(this.name_txt);
            this.Controls.Add(this.url_name_lbl);
            this.Controls.Add(this.url_txt);
            this.Controls.Add(this.encoding_name_lbl);
            this.Controls.Add(this.encoding_txt);
            this.Controls.Add(this.smilies_lbl);
            this.Controls.Add(this.smilies_xpath_name_lbl);
            this.Controls.Add(this.smilies_xpath_txt);
            this.Controls.Add(this.code_xpath_name_lbl);
            this.Controls.Add(this.code_xpath_txt);
            this.Controls.Add(this.image_xpath_name_lbl);
            this.Controls.Add(this.image_xpath_txt);
            this.Controls.Add(this.download_btn);
            this.Controls.Add(this.abort_btn);
            this.Controls.Add(this.download_pb);
            this.Controls.Add(this.progress_lbl);
            this.Controls.Add(this.ok_btn);
            this.Controls.Add(this.apply_btn);
            this.Controls.Add(this.cancel_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label language_lbl;
        private System.Windows.Forms.ComboBox language_cb;
        private System.Windows.Forms.Label forum_lbl;
        private System.Windows.Forms.ComboBox forums_cb;
        private System.Windows.Forms.Button remove_btn;
        private System.Windows.Forms.Label name_name_lbl;
        private System.Windows.Forms.TextBox name_txt;
        private System.Windows.Forms.Label url_name_lbl;
        private System.Windows.Forms.TextBox url_txt;
        private System.Windows.Forms.Label encoding_name_lbl;
        private System.Windows.Forms.TextBox encoding_txt;
        private System.Windows.Forms.Label smilies_lbl;
        private System.Windows.Forms.Label smilies_xpath_name_lbl;
        private System.Windows.Forms.TextBox smilies_xpath_txt;
        private System.Windows.Forms.Label code_xpath_name_lbl;
        private System.Windows.Forms.TextBox code_xpath_txt;
        private System.Windows.Forms.Label image_xpath_name_lbl;
        private System.Windows.Forms.TextBox image_xpath_txt;
        private System.Windows.Forms.Button download_btn;
        private System.Windows.Forms.Button abort_btn;
        private System.Windows.Forms.ProgressBar download_pb;
        private System.Windows.Forms.Label progress_lbl;
        private System.Windows.Forms.Button ok_btn;
        private System.Windows.Forms.Button apply_btn;
        private System.Windows.Forms.Button cancel_btn;
    }
}
