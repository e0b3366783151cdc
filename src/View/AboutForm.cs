namespace CyreLia.DepthQPlayerController.View
{
    using System.Diagnostics;
    using System.Windows.Forms;
    using CyreLia.DepthQPlayerController.Model.Gui;
    using System.ComponentModel;

    public class AboutForm : System.Windows.Forms.Form
    {
        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button okSB;
        private System.Windows.Forms.PictureBox depthqPB;
        private System.Windows.Forms.Label copyrightLC;
        private System.Windows.Forms.Label changingLC;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Button cyreLiaSB;
        private System.Windows.Forms.Label trademarkLC;
        private System.Windows.Forms.Panel panelControl1;
        private System.Windows.Forms.Panel panelControl2;
        #endregion
        
        /// <summary>
        /// Index of the next changingTexts entry to show; AktualiseText wraps it, so it stays in
        /// the range 0..Length-1.
        /// </summary>
        private int position;
        private string[] changingTexts;

        /// <summary>
        /// The designer container also holds the timer, because the timer was created with
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// okSB is both AcceptButton and CancelButton and has DialogResult OK, so Enter, Esc and a
        /// click all close the dialog with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.okSB = new System.Windows.Forms.Button();
            this.copyrightLC = new System.Windows.Forms.Label();
            this.changingLC = new System.Windows.Forms.Label();
            this.timer = new Timer(components);
            this.cyreLiaSB = new System.Windows.Forms.Button();
            this.trademarkLC = new System.Windows.Forms.Label();
            depthqPB = new PictureBox();
            panelControl1 = new Panel();
            panelControl2 = new Panel();
            ((System.ComponentModel.ISupportInitialize)(depthqPB)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // okSB
            // 
            this.okSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okSB.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okSB.Location = new System.Drawing.Point(254, 322);
            this.okSB.Name = "okSB";
            this.okSB.Size = new System.Drawing.Size(75, 23);
            this.okSB.TabIndex = 0;
            this.okSB.Text = "OK";
            // 
            // copyrightLC
            // 
            this.copyrightLC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.copyrightLC.Location = new System.Drawing.Point(0, 0);
            this.copyrightLC.Name = "copyrightLC";
            this.copyrightLC.Size = new System.Drawing.Size(139, 98);
            this.copyrightLC.TabIndex = 9;
            this.copyrightLC.Text = "copyrightLC";
            this.copyrightLC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // changingLC
            // 
            this.changingLC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.changingLC.Location = new System.Drawing.Point(0, 0);
            this.changingLC.Name = "changingLC";
            this.changingLC.Size = new System.Drawing.Size(319, 20);
            this.changingLC.TabIndex = 10;
            this.changingLC.Text = "changingLC";
            this.changingLC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer
            // 
            this.timer.Interval = 2000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // cyreLiaSB
            // 
            this.cyreLiaSB.Location = new System.Drawing.Point(12, 155);
            this.cyreLiaSB.Name = "cyreLiaSB";
            this.cyreLiaSB.Size = new System.Drawing.Size(319, 23);
            this.cyreLiaSB.TabIndex = 11;
            this.cyreLiaSB.Text = "http://www.CyreLia.example/";
            this.cyreLiaSB.Click += new System.EventHandler(this.cyreLiaSB_Click);
            // 
            // trademarkLC
            // 
            this.trademarkLC.Location = new System.Drawing.Point(12, 189);
            this.trademarkLC.Name = "trademarkLC";
            this.trademarkLC.Size = new System.Drawing.Size(319, 116);
            this.trademarkLC.TabIndex = 12;
            this.trademarkLC.Text = "trademarkLC";
            this.trademarkLC.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // depthqPB
            // 
            this.depthqPB.Image = ((global::System.Drawing.Image)(global::CyreLia.DepthQPlayerController.Properties.Resources.About));
            this.depthqPB.Location = new System.Drawing.Point(12, 12);
            this.depthqPB.Name = "depthqPB";
            this.depthqPB.Size = new System.Drawing.Size(176, 98);
            this.depthqPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.depthqPB.TabIndex = 8;
            this.depthqPB.TabStop = false;
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(this.copyrightLC);
            panelControl1.Location = new System.Drawing.Point(194, 12);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(139, 98);
            panelControl1.TabIndex = 13;
            // 
            // panelControl2
            // 
            panelControl2.Controls.Add(this.changingLC);
            panelControl2.Location = new System.Drawing.Point(12, 126);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new System.Drawing.Size(319, 20);
            panelControl2.TabIndex = 14;
            // 
            // AboutForm
            // 
            AcceptButton = this.okSB;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = this.okSB;
            ClientSize = new System.Drawing.Size(341, 357);
            Controls.Add(this.trademarkLC);
            Controls.Add(this.cyreLiaSB);
            Controls.Add(this.depthqPB);
            Controls.Add(this.okSB);
            Controls.Add(this.panelControl1);
            Controls.Add(this.panelControl2);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AboutForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(depthqPB)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        public AboutForm()
        {
            
            this.InitializeComponent();
            this.Text = AppConfig.AppName;
            copyrightLC.Text = AppConfig.AppNameTrademarc + "\r\n";
            copyrightLC.Text += "Version " + AppConfig.Version + "\r\n\r\n";
            copyrightLC.Text += "Copyright 2014\r\n";
            copyrightLC.Text += "Tomas Berger and\r\n";
            copyrightLC.Text += "CyreLia, Inc";

            trademarkLC.Text = "DepthQ® is a registered trademark of CyreLia, Inc.\r\n\r\n";
            trademarkLC.Text += "Warning: This computer program is protected by copyright law and\r\n";
            trademarkLC.Text += "international treaties. Unauthorized reproduction or distribution of\r\n";
            trademarkLC.Text += "this program, or any portion of it, may result in severe civil\r\n";
            trademarkLC.Text += "and criminal penalties, and will be prosecuted to the\r\n";
            trademarkLC.Text += "maximum extent possible under the law.\r\n";

            // Replaces the placeholder link text set in InitializeComponent.
            cyreLiaSB.Text = AppConfig.LightspeedUrl;

            // Lines shown one at a time in changingLC; the array must not be empty, because
            // AktualiseText indexes it and takes its length as a modulus.
            changingTexts = new string[]{ "Created by the DepthQ® Design Team:",
                                          "Project leader: Alex Turner",
                                          "Main coding specialist: Karel Dvorak",
                                          "Security coding specialist: Pavel Horak",
                                          "Technical supervisor: Sam Porter, Tomas Berger",
                                          "Stereoscopic consultations: Ben Carter",
                                          "Documentation: Benjamin Carter, Sam Porter, Alex Turner",
                                          "Skin Design by: Benjamin Carter",
                                          "Installation: Pavel Horak, Karel Dvorak",
                                          "DepthQ®",
                                          AppConfig.AppNameTrademarc,
                                          "Version " + AppConfig.Version,
                                          "Copyright 2014",
                                          "Tomas Berger and",
                                          "CyreLia, Inc" };
            // Shows the first entry at once, since the timer's first tick only arrives after 2000
            // ms.
            this.AktualiseText();
            timer.Start();
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            this.AktualiseText();
        }

        /// <summary>
        /// Shows the current entry, then advances position and wraps it: with 15 entries, after
        /// index 14 is shown, position becomes 15 % 15 = 0.
        /// </summary>
        private void AktualiseText()
        {
            this.changingLC.Text = changingTexts[position];
            this.position++;
            this.position = this.position % changingTexts.Length;
        }

        private void AboutForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Stopping the timer here keeps ticks from updating the label once the form is
            // closing.
            this.timer.Stop();
            this.timer.Dispose();
        }
       

        private void cyreLiaSB_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Process.Start with a URL asks the shell to open it in the default handler; any
                // exception is caught and shown to the user instead of propagating.
                Process.Start(AppConfig.LightspeedUrl);
            }
            catch
            {
                Messanger.IconButtonDialog("Cannot open " + AppConfig.LightspeedUrl, AppConfig.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
