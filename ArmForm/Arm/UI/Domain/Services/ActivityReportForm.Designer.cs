namespace Arm.UI.Domain.Services
{
    partial class ActivityReportForm
    {
        internal System.Windows.Forms.DateTimePicker dtpFrom;
        internal System.Windows.Forms.DateTimePicker dtpTo;
        internal System.Windows.Forms.CheckedListBox clbUsers;
        internal System.Windows.Forms.CheckedListBox clbActions;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "С:", Location = new System.Drawing.Point(12, 15), Size = new System.Drawing.Size(30, 18) });
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom.SetBounds(45, 12, 180, 20);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "по:", Location = new System.Drawing.Point(240, 15), Size = new System.Drawing.Size(30, 18) });
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpTo.SetBounds(275, 12, 180, 20);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Пользователи:", Location = new System.Drawing.Point(12, 45), Size = new System.Drawing.Size(200, 18) });
            this.clbUsers = new System.Windows.Forms.CheckedListBox();
            this.clbUsers.SetBounds(12, 65, 200, 230);
            this.clbUsers.CheckOnClick = true;
            this.Controls.Add(this.clbUsers);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Действия:", Location = new System.Drawing.Point(225, 45), Size = new System.Drawing.Size(230, 18) });
            this.clbActions = new System.Windows.Forms.CheckedListBox();
            this.clbActions.SetBounds(225, 65, 230, 230);
            this.clbActions.CheckOnClick = true;
            this.Controls.Add(this.clbActions);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOk.SetBounds(245, 305, 110, 25);
            this.btnOk.Text = "Сформировать";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.Controls.Add(this.btnOk);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancel.SetBounds(360, 305, 95, 25);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(467, 342);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отчет о действиях пользователей";
            this.ResumeLayout(false);
        }
    }
}
