namespace ArmPanel.Forms
{
    partial class addEditionForm
    {
        public System.Windows.Forms.MonthCalendar calEditionDate;
        public System.Windows.Forms.CheckBox checkBoxEffectDate;
        public System.Windows.Forms.MonthCalendar monthCalendarEffectDate;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Дата редакции:", Location = new System.Drawing.Point(12, 10), Size = new System.Drawing.Size(200, 18) });
            this.calEditionDate = new System.Windows.Forms.MonthCalendar();
            this.calEditionDate.Location = new System.Drawing.Point(12, 32);
            this.calEditionDate.MaxSelectionCount = 1;
            this.Controls.Add(this.calEditionDate);
            this.checkBoxEffectDate = new System.Windows.Forms.CheckBox();
            this.checkBoxEffectDate.SetBounds(260, 8, 230, 22);
            this.checkBoxEffectDate.Text = "Дата вступления в силу:";
            this.Controls.Add(this.checkBoxEffectDate);
            this.monthCalendarEffectDate = new System.Windows.Forms.MonthCalendar();
            this.monthCalendarEffectDate.Location = new System.Drawing.Point(260, 32);
            this.monthCalendarEffectDate.MaxSelectionCount = 1;
            this.Controls.Add(this.monthCalendarEffectDate);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOk.SetBounds(310, 210, 85, 25);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Controls.Add(this.btnOk);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancel.SetBounds(405, 210, 85, 25);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(502, 247);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Редакция документа";
            this.ResumeLayout(false);
        }
    }
}
