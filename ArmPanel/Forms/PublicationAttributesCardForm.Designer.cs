namespace ArmPanel.Forms
{
    partial class PublicationAttributesCardForm
    {
        public Arm.UI.Domain.Controls.PublicationAttributesCardControl publicationAttributesCardControl1;
        internal System.Windows.Forms.Button btnOk;
        internal System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.publicationAttributesCardControl1 = new Arm.UI.Domain.Controls.PublicationAttributesCardControl();
            this.publicationAttributesCardControl1.SetBounds(10, 10, 500, 130);
            this.Controls.Add(this.publicationAttributesCardControl1);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnOk.SetBounds(330, 150, 85, 25);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Controls.Add(this.btnOk);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancel.SetBounds(425, 150, 85, 25);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(520, 187);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Публикация";
            this.ResumeLayout(false);
        }
    }
}
