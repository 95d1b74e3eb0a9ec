namespace Arm.UI.Domain.Services
{
    partial class PackageForm
    {
        private System.Windows.Forms.GroupBox gbCards;
        internal System.Windows.Forms.RadioButton rbSelected;
        internal System.Windows.Forms.RadioButton rbNotSent;
        internal System.Windows.Forms.RadioButton rbAdditionInfo;
        internal System.Windows.Forms.CheckBox chkToServer;
        internal System.Windows.Forms.CheckBox chkToFile;
        internal System.Windows.Forms.CheckBox chkPdf;
        internal System.Windows.Forms.ComboBox cbMode;
        internal System.Windows.Forms.CheckBox chkWithProject;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.gbCards = new System.Windows.Forms.GroupBox();
            this.rbSelected = new System.Windows.Forms.RadioButton();
            this.rbNotSent = new System.Windows.Forms.RadioButton();
            this.rbAdditionInfo = new System.Windows.Forms.RadioButton();
            this.chkToServer = new System.Windows.Forms.CheckBox();
            this.chkToFile = new System.Windows.Forms.CheckBox();
            this.chkPdf = new System.Windows.Forms.CheckBox();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.chkWithProject = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.gbCards.Text = "Документы";
            this.gbCards.SetBounds(12, 8, 380, 96);
            this.rbSelected.Text = "Выбранные в списке";
            this.rbSelected.Checked = true;
            this.rbSelected.SetBounds(10, 20, 360, 22);
            this.rbNotSent.Text = "Не выгруженные НПА территории";
            this.rbNotSent.SetBounds(10, 44, 360, 22);
            this.rbAdditionInfo.Text = "Не выгруженная доп. информация территории";
            this.rbAdditionInfo.SetBounds(10, 68, 360, 22);
            this.gbCards.Controls.AddRange(new System.Windows.Forms.Control[] { this.rbSelected, this.rbNotSent, this.rbAdditionInfo });
            this.chkToServer.Text = "Отправить на файловый сервер";
            this.chkToServer.Checked = true;
            this.chkToServer.SetBounds(12, 110, 380, 22);
            this.chkToFile.Text = "Сохранить в файл";
            this.chkToFile.SetBounds(12, 134, 380, 22);
            this.chkPdf.Text = "Пакет PDF";
            this.chkPdf.SetBounds(12, 158, 380, 22);
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.Items.AddRange(new object[] { "Все документы", "Только анонсы (не проекты)", "Только редакции проектов", "Анонсы и редакции" });
            this.cbMode.SetBounds(12, 186, 380, 21);
            this.chkWithProject.Text = "С редакциями проекта";
            this.chkWithProject.SetBounds(12, 212, 380, 22);
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.SetBounds(236, 244, 75, 25);
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.SetBounds(317, 244, 75, 25);
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 281);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.gbCards, this.chkToServer, this.chkToFile, this.chkPdf, this.cbMode,
                this.chkWithProject, this.btnOk, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
