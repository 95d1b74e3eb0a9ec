namespace Arm.UI.Domain.Services
{
    partial class UsersForm
    {
        internal System.Windows.Forms.DataGridView dgvUsers;
        internal System.Windows.Forms.Button btnAdd;
        internal System.Windows.Forms.Button btnEdit;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnDeleted;
        internal System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgvUsers = new System.Windows.Forms.DataGridView();
            this.dgvUsers.SetBounds(12, 12, 560, 300);
            this.dgvUsers.AllowUserToAddRows = false;
            this.dgvUsers.ReadOnly = true;
            this.dgvUsers.RowHeadersVisible = false;
            this.dgvUsers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUsers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvUsers.Columns.Add("login", "Логин");
            this.dgvUsers.Columns.Add("fio", "ФИО");
            this.dgvUsers.Columns.Add("dolznost", "Должность");
            this.dgvUsers.Columns.Add("activity", "Последняя активность");
            this.Controls.Add(this.dgvUsers);
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnAdd.SetBounds(12, 322, 110, 25);
            this.btnAdd.Text = "Добавить";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.btnAdd);
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnEdit.SetBounds(128, 322, 110, 25);
            this.btnEdit.Text = "Изменить";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.Controls.Add(this.btnEdit);
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnDelete.SetBounds(244, 322, 110, 25);
            this.btnDelete.Text = "Удалить";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnDelete);
            this.btnDeleted = new System.Windows.Forms.Button();
            this.btnDeleted.SetBounds(360, 322, 110, 25);
            this.btnDeleted.Text = "Удаленные";
            this.btnDeleted.Click += new System.EventHandler(this.btnDeleted_Click);
            this.Controls.Add(this.btnDeleted);
            this.btnClose = new System.Windows.Forms.Button();
            this.btnClose.SetBounds(476, 322, 96, 25);
            this.btnClose.Text = "Закрыть";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(584, 360);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Пользователи";
            this.ResumeLayout(false);
        }
    }
}
