namespace Arm.UI.Domain.Services
{
    partial class TerritoriesForm
    {
        internal System.Windows.Forms.DataGridView dgvTerritories;
        internal System.Windows.Forms.TextBox tbCode;
        internal System.Windows.Forms.TextBox tbName;
        internal System.Windows.Forms.Button btnAdd;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgvTerritories = new System.Windows.Forms.DataGridView();
            this.dgvTerritories.SetBounds(12, 12, 460, 250);
            this.dgvTerritories.AllowUserToAddRows = false;
            this.dgvTerritories.ReadOnly = true;
            this.dgvTerritories.RowHeadersVisible = false;
            this.dgvTerritories.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTerritories.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTerritories.Columns.Add("code", "ВКМО");
            this.dgvTerritories.Columns.Add("name", "Наименование");
            this.dgvTerritories.SelectionChanged += new System.EventHandler(this.dgvTerritories_SelectionChanged);
            this.Controls.Add(this.dgvTerritories);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "ВКМО:", Location = new System.Drawing.Point(12, 275), Size = new System.Drawing.Size(80, 18) });
            this.tbCode = new System.Windows.Forms.TextBox();
            this.tbCode.SetBounds(100, 272, 372, 20);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Наименование:", Location = new System.Drawing.Point(12, 303), Size = new System.Drawing.Size(85, 18) });
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbName.SetBounds(100, 300, 372, 20);
            this.Controls.Add(this.tbName);
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnAdd.SetBounds(12, 332, 110, 25);
            this.btnAdd.Text = "Добавить";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.Controls.Add(this.btnAdd);
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSave.SetBounds(128, 332, 110, 25);
            this.btnSave.Text = "Изменить";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnDelete.SetBounds(244, 332, 110, 25);
            this.btnDelete.Text = "Удалить";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.Controls.Add(this.btnDelete);
            this.btnClose = new System.Windows.Forms.Button();
            this.btnClose.SetBounds(362, 332, 110, 25);
            this.btnClose.Text = "Закрыть";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Controls.Add(this.btnClose);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(484, 370);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Муниципалитеты";
            this.ResumeLayout(false);
        }
    }
}
