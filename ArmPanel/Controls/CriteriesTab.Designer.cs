namespace ArmPanel.Controls
{
    partial class CriteriesTab
    {
        internal System.Windows.Forms.TextBox tbName;
        internal System.Windows.Forms.TextBox tbNumber;
        internal System.Windows.Forms.DateTimePicker dtpFrom;
        internal System.Windows.Forms.DateTimePicker dtpTo;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Название содержит:", Location = new System.Drawing.Point(12, 15), Size = new System.Drawing.Size(140, 18) });
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbName.SetBounds(160, 12, 500, 20);
            this.Controls.Add(this.tbName);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Номер принятия:", Location = new System.Drawing.Point(12, 45), Size = new System.Drawing.Size(140, 18) });
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.tbNumber.SetBounds(160, 42, 200, 20);
            this.Controls.Add(this.tbNumber);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Принят с:", Location = new System.Drawing.Point(12, 75), Size = new System.Drawing.Size(140, 18) });
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom.SetBounds(160, 72, 200, 20);
            this.dtpFrom.ShowCheckBox = true;
            this.dtpFrom.Checked = false;
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "по:", Location = new System.Drawing.Point(380, 75), Size = new System.Drawing.Size(30, 18) });
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpTo.SetBounds(415, 72, 200, 20);
            this.dtpTo.ShowCheckBox = true;
            this.dtpTo.Checked = false;
            this.Controls.Add(this.dtpTo);
            this.ClientSize = new System.Drawing.Size(763, 627);
            this.ResumeLayout(false);
        }
    }
}
