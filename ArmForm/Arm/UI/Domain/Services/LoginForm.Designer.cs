namespace Arm.UI.Domain.Services
{
    partial class LoginForm
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox tbLogin;
        internal System.Windows.Forms.TextBox tbPassword;
        internal System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(70, 18);
            this.label1.Text = "Логин:";
            this.tbLogin.Location = new System.Drawing.Point(90, 12);
            this.tbLogin.Size = new System.Drawing.Size(180, 20);
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Size = new System.Drawing.Size(70, 18);
            this.label2.Text = "Пароль:";
            this.tbPassword.Location = new System.Drawing.Point(90, 42);
            this.tbPassword.Size = new System.Drawing.Size(180, 20);
            this.tbPassword.UseSystemPasswordChar = true;
            this.btnOk.Location = new System.Drawing.Point(114, 78);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "Войти";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(195, 78);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 115);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.tbLogin, this.label2, this.tbPassword, this.btnOk, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Вход в АРМ Муниципал";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
