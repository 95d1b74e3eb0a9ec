namespace ArmPanel.Forms
{
    partial class PdfDeleteQuestionForm
    {
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Удалить PDF карточки?", Location = new System.Drawing.Point(12, 15), Size = new System.Drawing.Size(300, 18) });
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOk.SetBounds(140, 45, 85, 25);
            this.btnOk.Text = "Удалить";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Controls.Add(this.btnOk);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancel.SetBounds(235, 45, 85, 25);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(332, 82);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Удаление PDF";
            this.ResumeLayout(false);
        }
    }
}
