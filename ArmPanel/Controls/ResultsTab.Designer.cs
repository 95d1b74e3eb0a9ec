namespace ArmPanel.Controls
{
    partial class ResultsTab
    {
        internal System.Windows.Forms.DataGridView dataGridView;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridView.SetBounds(0, 0, 763, 627);
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.Columns.Add("id", "id");
            this.dataGridView.Columns.Add("row_index", "№");
            this.dataGridView.Columns.Add("NpaName", "Документ");
            this.dataGridView.Columns.Add("State", "Состояние");
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Columns["id"].Visible = false;
            this.Controls.Add(this.dataGridView);
            this.ClientSize = new System.Drawing.Size(763, 627);
            this.ResumeLayout(false);
        }
    }
}
