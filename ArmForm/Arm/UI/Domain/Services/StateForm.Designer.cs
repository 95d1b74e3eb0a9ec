namespace Arm.UI.Domain.Services
{
    partial class StateForm
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox cbConform;
        internal System.Windows.Forms.ComboBox cbState;
        internal System.Windows.Forms.CheckBox chkWasSend;
        internal System.Windows.Forms.CheckBox chkServerProcessed;
        internal System.Windows.Forms.CheckBox chkIsReady;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbConform = new System.Windows.Forms.ComboBox();
            this.cbState = new System.Windows.Forms.ComboBox();
            this.chkWasSend = new System.Windows.Forms.CheckBox();
            this.chkServerProcessed = new System.Windows.Forms.CheckBox();
            this.chkIsReady = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(110, 18);
            this.label1.Text = "Соответствие:";
            this.cbConform.Location = new System.Drawing.Point(130, 12);
            this.cbConform.Size = new System.Drawing.Size(220, 21);
            this.cbConform.Items.AddRange(new object[] { "соответствует", "не соответствует" });
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Size = new System.Drawing.Size(110, 18);
            this.label2.Text = "Статус действия:";
            this.cbState.Location = new System.Drawing.Point(130, 42);
            this.cbState.Size = new System.Drawing.Size(220, 21);
            this.chkWasSend.Location = new System.Drawing.Point(12, 72);
            this.chkWasSend.Size = new System.Drawing.Size(300, 20);
            this.chkWasSend.Text = "Выгружен";
            this.chkServerProcessed.Location = new System.Drawing.Point(12, 96);
            this.chkServerProcessed.Size = new System.Drawing.Size(300, 20);
            this.chkServerProcessed.Text = "Обработан регистром";
            this.chkIsReady.Location = new System.Drawing.Point(12, 120);
            this.chkIsReady.Size = new System.Drawing.Size(300, 20);
            this.chkIsReady.Text = "Готов к выгрузке";
            this.btnOk.Location = new System.Drawing.Point(194, 150);
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.Location = new System.Drawing.Point(275, 150);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(364, 187);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.cbConform, this.label2, this.cbState, this.chkWasSend,
                this.chkServerProcessed, this.chkIsReady, this.btnOk, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Статус документов";
            this.ResumeLayout(false);
        }
    }
}
