namespace ArmPanel.Forms
{
    partial class ArmVersionForm
    {
        internal System.Windows.Forms.Label lblVersion;
        internal System.Windows.Forms.Button btnOk;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblVersion.SetBounds(12, 15, 400, 40);
            this.Controls.Add(this.lblVersion);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOk.SetBounds(327, 65, 85, 25);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Controls.Add(this.btnOk);
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(424, 102);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "О версии";
            this.ResumeLayout(false);
        }
    }
}
