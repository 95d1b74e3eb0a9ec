namespace ArmPanel.Forms
{
    partial class CertificateCheckResultForm
    {
        internal System.Windows.Forms.Label lblResult;
        internal System.Windows.Forms.Button btnOk;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lblResult = new System.Windows.Forms.Label();
            this.lblResult.SetBounds(12, 12, 460, 90);
            this.Controls.Add(this.lblResult);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOk.SetBounds(387, 110, 85, 25);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Controls.Add(this.btnOk);
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(484, 147);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Проверка ЭЦП";
            this.ResumeLayout(false);
        }
    }
}
