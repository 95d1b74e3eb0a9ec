namespace Arm.UI.Controls.Controls
{
    partial class EditionsListControl
    {
        public System.Windows.Forms.DataGridView dataGridView;
        public System.Windows.Forms.Button btnAddRow;
        public System.Windows.Forms.Button btnEditRow;
        public System.Windows.Forms.Button btnDeleteRow;
        public System.Windows.Forms.Button btnCheckRow;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridView.SetBounds(0, 0, 963, 265);
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.Columns.Add("id", "id");
            this.dataGridView.Columns.Add("date", "Дата редакции");
            this.dataGridView.Columns.Add("effectDate", "Вступает в силу");
            this.dataGridView.Columns.Add("size", "Размер документа");
            this.dataGridView.Columns.Add("fileExt", "Формат");
            this.dataGridView.Columns.Add("signature", "Размер подписи");
            this.dataGridView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Controls.Add(this.dataGridView);
            this.btnAddRow = new System.Windows.Forms.Button();
            this.btnAddRow.SetBounds(0, 270, 150, 25);
            this.btnAddRow.Text = "Добавить";
            this.btnAddRow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnAddRow.Visible = false;
            this.Controls.Add(this.btnAddRow);
            this.btnEditRow = new System.Windows.Forms.Button();
            this.btnEditRow.SetBounds(160, 270, 150, 25);
            this.btnEditRow.Text = "Изменить";
            this.btnEditRow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnEditRow.Visible = false;
            this.Controls.Add(this.btnEditRow);
            this.btnDeleteRow = new System.Windows.Forms.Button();
            this.btnDeleteRow.SetBounds(320, 270, 150, 25);
            this.btnDeleteRow.Text = "Удалить редакцию";
            this.btnDeleteRow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.Controls.Add(this.btnDeleteRow);
            this.btnCheckRow = new System.Windows.Forms.Button();
            this.btnCheckRow.SetBounds(480, 270, 150, 25);
            this.btnCheckRow.Text = "Проверить подпись";
            this.btnCheckRow.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.Controls.Add(this.btnCheckRow);
            this.ClientSize = new System.Drawing.Size(963, 300);
            this.ResumeLayout(false);
        }
    }
}
