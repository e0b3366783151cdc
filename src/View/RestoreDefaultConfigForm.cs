/*
 * Builds a fixed-size dialog with a question label and two buttons whose DialogResult values close
 * it; through AcceptButton and CancelButton, Enter acts as OK and Esc as Cancel.
 */
namespace CyreLia.DepthQPlayerController.View
{
    using System.Windows.Forms;

    /// <summary>
    /// Modal dialog that asks whether settings saved by an older version should be replaced by the
    /// defaults. OK answers yes, Cancel keeps the settings.
    /// </summary>
    public class RestoreDefaultConfigForm : System.Windows.Forms.Form
    {
        #region Controls
        private System.Windows.Forms.Button okSB;
        private System.Windows.Forms.Button cancelSB;
        private System.Windows.Forms.Label questionLC;
        #endregion

        private void InitializeComponent()
        {
            this.okSB = new System.Windows.Forms.Button();
            this.cancelSB = new System.Windows.Forms.Button();
            this.questionLC = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // okSB
            // 
            this.okSB.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okSB.Location = new System.Drawing.Point(173, 86);
            this.okSB.Name = "okSB";
            this.okSB.Size = new System.Drawing.Size(75, 23);
            this.okSB.TabIndex = 0;
            this.okSB.Text = "OK";
            // 
            // cancelSB
            // 
            this.cancelSB.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelSB.Location = new System.Drawing.Point(254, 86);
            this.cancelSB.Name = "cancelSB";
            this.cancelSB.Size = new System.Drawing.Size(75, 23);
            this.cancelSB.TabIndex = 1;
            this.cancelSB.Text = "Cancel";
            // 
            // questionLC
            // 
            this.questionLC.Location = new System.Drawing.Point(12, 12);
            this.questionLC.Name = "questionLC";
            this.questionLC.Size = new System.Drawing.Size(317, 62);
            this.questionLC.TabIndex = 2;
            this.questionLC.Text = "The settings were saved by an older version of this program.\r\n\r\n" +
                "Do you want to restore the default settings?";
            // 
            // RestoreDefaultConfigForm
            // 
            AcceptButton = this.okSB;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = this.cancelSB;
            ClientSize = new System.Drawing.Size(341, 121);
            Controls.Add(this.questionLC);
            Controls.Add(this.okSB);
            Controls.Add(this.cancelSB);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RestoreDefaultConfigForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        public RestoreDefaultConfigForm()
        {
            this.InitializeComponent();
            // The title is set after InitializeComponent, which leaves Text unset.
            this.Text = AppConfig.AppName;
        }
    }
}
