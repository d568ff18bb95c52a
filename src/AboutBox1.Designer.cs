namespace PMessagesViewer
{
    partial class AboutBox1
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
            this.title_lbl = new System.Windows.Forms.Label();
            this.version_lbl = new System.Windows.Forms.Label();
            this.description_lbl = new System.Windows.Forms.Label();
            this.copyright_lbl = new System.Windows.Forms.Label();
            this.about_txt = new System.Windows.Forms.TextBox();
            this.ok_btn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // title_lbl
            // 
            this.title_lbl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.title_lbl.Location = new System.Drawing.Point(12, 9);
            this.title_lbl.Name = "title_lbl";
            this.title_lbl.Size = new System.Drawing.Size(376, 23);
            // 
            // version_lbl
            // 
            this.version_lbl.Location = new System.Drawing.Point(12, 35);
            this.version_lbl.Name = "version_lbl";
            this.version_lbl.Size = new System.Drawing.Size(376, 20);
            // 
            // description_lbl
            // 
            this.description_lbl.Location = new System.Drawing.Point(12, 58);
            this.description_lbl.Name = "description_lbl";
            this.description_lbl.Size = new System.Drawing.Size(376, 33);
            // 
            // copyright_lbl
            // 
            this.copyright_lbl.Location = new System.Drawing.Point(12, 94);
            this.copyright_lbl.Name = "copyright_lbl";
            this.copyright_lbl.Size = new System.Drawing.Size(376, 20);
            // 
            // about_txt
            // 
            this.about_txt.Location = new System.Drawing.Point(12, 117);
            this.about_txt.Multiline = true;
            this.about_txt.Name = "about_txt";
            this.about_txt.ReadOnly = true;
            this.about_txt.Size = new System.Drawing.Size(376, 80);
            this.about_txt.TabStop = false;
            // 
            // ok_btn
            // 
            this.ok_btn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok_btn.Location = new System.Drawing.Point(313, 205);
            this.ok_btn.Name = "ok_btn";
            this.ok_btn.Size = new System.Drawing.Size(75, 23);
            this.ok_btn.TabIndex = 0;
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.ok_btn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 240);
            this.Controls.Add(this.title_lbl);
            this.Controls.Add(this.version_lbl);
            this.Controls.Add(this.description_lbl);
            this.Controls.Add(this.copyright_lbl);
            this.Controls.Add(this.about_txt);
            this.Controls.Add(this.ok_btn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label title_lbl;
        private System.Windows.Forms.Label version_lbl;
        private System.Windows.Forms.Label description_lbl;
        private System.Windows.Forms.Label copyright_lbl;
        private System.Windows.Forms.TextBox about_txt;
        private System.Windows.Forms.Button ok_btn;
    }
}
