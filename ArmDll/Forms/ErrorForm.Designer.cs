namespace ArmDll.Forms
{
    partial class ErrorForm
    {
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox tbDetails;
        private System.Windows.Forms.Button btnOk;

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.tbDetails = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Size = new System.Drawing.Size(460, 60);
            this.tbDetails.Location = new System.Drawing.Point(12, 78);
            this.tbDetails.Size = new System.Drawing.Size(460, 100);
            this.tbDetails.Multiline = true;
            this.tbDetails.ReadOnly = true;
            this.tbDetails.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.btnOk.Location = new System.Drawing.Point(397, 186);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(484, 221);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.tbDetails);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Text = "Ошибка";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
