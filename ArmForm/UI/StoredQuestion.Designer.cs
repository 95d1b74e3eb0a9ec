namespace ArmForm.UI
{
    partial class StoredQuestion
    {
        public System.Windows.Forms.TextBox textForChange;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textForChange = new System.Windows.Forms.TextBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Size = new System.Drawing.Size(400, 18);
            this.label1.Text = "Название ссылки в избранном:";
            this.textForChange.Location = new System.Drawing.Point(12, 30);
            this.textForChange.Size = new System.Drawing.Size(400, 60);
            this.textForChange.Multiline = true;
            this.btnYes.Location = new System.Drawing.Point(256, 100);
            this.btnYes.Size = new System.Drawing.Size(75, 25);
            this.btnYes.Text = "Добавить";
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnNo.Location = new System.Drawing.Point(337, 100);
            this.btnNo.Size = new System.Drawing.Size(75, 25);
            this.btnNo.Text = "Отмена";
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.AcceptButton = this.btnYes;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(424, 137);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textForChange);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Добавить в избранные";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
