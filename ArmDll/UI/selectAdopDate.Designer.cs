namespace ArmDll.UI
{
    partial class selectAdopDate
    {
        public System.Windows.Forms.ComboBox cbEdition;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbEdition = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label3.Location = new System.Drawing.Point(12, 9);
            this.label3.Size = new System.Drawing.Size(400, 45);
            this.label1.Location = new System.Drawing.Point(12, 60);
            this.label1.Size = new System.Drawing.Size(400, 18);
            this.label1.Text = "Дата принятия (дата одной из редакций):";
            this.cbEdition.Location = new System.Drawing.Point(12, 80);
            this.cbEdition.Size = new System.Drawing.Size(200, 21);
            this.btnOk.Location = new System.Drawing.Point(256, 115);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(337, 115);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(424, 152);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbEdition);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Text = "Дата принятия";
            this.ResumeLayout(false);
        }
    }
}
