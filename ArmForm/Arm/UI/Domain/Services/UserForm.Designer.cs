namespace Arm.UI.Domain.Services
{
    partial class UserForm
    {
        internal System.Windows.Forms.TextBox tbLogin;
        internal System.Windows.Forms.TextBox tbPassword;
        internal System.Windows.Forms.TextBox tbFio;
        internal System.Windows.Forms.TextBox tbDolznost;
        internal System.Windows.Forms.CheckedListBox clbRights;
        internal System.Windows.Forms.CheckedListBox clbTerritories;
        internal System.Windows.Forms.CheckedListBox clbClassificators;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Логин:", Location = new System.Drawing.Point(12, 15), Size = new System.Drawing.Size(90, 18) });
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.tbLogin.SetBounds(110, 12, 200, 20);
            this.Controls.Add(this.tbLogin);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Пароль:", Location = new System.Drawing.Point(12, 43), Size = new System.Drawing.Size(90, 18) });
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbPassword.SetBounds(110, 40, 200, 20);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "ФИО:", Location = new System.Drawing.Point(12, 71), Size = new System.Drawing.Size(90, 18) });
            this.tbFio = new System.Windows.Forms.TextBox();
            this.tbFio.SetBounds(110, 68, 200, 20);
            this.Controls.Add(this.tbFio);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Должность:", Location = new System.Drawing.Point(12, 99), Size = new System.Drawing.Size(90, 18) });
            this.tbDolznost = new System.Windows.Forms.TextBox();
            this.tbDolznost.SetBounds(110, 96, 200, 20);
            this.Controls.Add(this.tbDolznost);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Права (s - настройки):", Location = new System.Drawing.Point(330, 12), Size = new System.Drawing.Size(200, 18) });
            this.clbRights = new System.Windows.Forms.CheckedListBox();
            this.clbRights.SetBounds(330, 32, 200, 110);
            this.clbRights.CheckOnClick = true;
            this.Controls.Add(this.clbRights);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Закрытые территории:", Location = new System.Drawing.Point(12, 150), Size = new System.Drawing.Size(250, 18) });
            this.clbTerritories = new System.Windows.Forms.CheckedListBox();
            this.clbTerritories.SetBounds(12, 170, 250, 150);
            this.clbTerritories.CheckOnClick = true;
            this.Controls.Add(this.clbTerritories);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Закрытые источники опубликования:", Location = new System.Drawing.Point(280, 150), Size = new System.Drawing.Size(250, 18) });
            this.clbClassificators = new System.Windows.Forms.CheckedListBox();
            this.clbClassificators.SetBounds(280, 170, 250, 150);
            this.clbClassificators.CheckOnClick = true;
            this.Controls.Add(this.clbClassificators);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOk.SetBounds(334, 332, 95, 25);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.Controls.Add(this.btnOk);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancel.SetBounds(435, 332, 95, 25);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(544, 370);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Пользователь";
            this.ResumeLayout(false);
        }
    }
}
