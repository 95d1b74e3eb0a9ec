namespace ArmDll.Forms
{
    partial class ValidationForm
    {
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnOk;

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Size = new System.Drawing.Size(360, 50);
            this.btnOk.Location = new System.Drawing.Point(297, 70);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.AcceptButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(384, 105);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Text = "Проверка данных";
            this.ResumeLayout(false);
        }
    }
}
