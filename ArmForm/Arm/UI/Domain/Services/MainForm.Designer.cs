namespace Arm.UI.Domain.Services
{
    partial class MainForm
    {
        private System.Windows.Forms.MenuStrip menu;
        private System.Windows.Forms.ToolStripMenuItem miFile;
        internal System.Windows.Forms.ToolStripMenuItem miSettings;
        private System.Windows.Forms.ToolStripMenuItem miExit;
        private System.Windows.Forms.ToolStripMenuItem miDocuments;
        private System.Windows.Forms.ToolStripMenuItem miTerritoryCards;
        private System.Windows.Forms.ToolStripMenuItem miSearch;
        private System.Windows.Forms.ToolStripMenuItem miNewCard;
        internal System.Windows.Forms.ToolStripMenuItem miOpenInWord;
        internal System.Windows.Forms.ToolStripMenuItem miState;
        internal System.Windows.Forms.ToolStripMenuItem miPortal;
        private System.Windows.Forms.ToolStripMenuItem miWebSearch;
        internal System.Windows.Forms.ToolStripMenuItem miDelete;
        internal System.Windows.Forms.ToolStripMenuItem miTrash;
        internal System.Windows.Forms.ToolStripMenuItem miRestore;
        private System.Windows.Forms.ToolStripMenuItem miExchange;
        internal System.Windows.Forms.ToolStripMenuItem miExport;
        internal System.Windows.Forms.ToolStripMenuItem miImport;
        internal System.Windows.Forms.ToolStripMenuItem miResponses;
        private System.Windows.Forms.ToolStripMenuItem miAdmin;
        internal System.Windows.Forms.ToolStripMenuItem miTerritories;
        internal System.Windows.Forms.ToolStripMenuItem miUsers;
        private System.Windows.Forms.ToolStripMenuItem miActivityReport;
        private System.Windows.Forms.ToolStripMenuItem miActs;
        private System.Windows.Forms.ToolStripMenuItem miUpdates;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblTerritory;
        internal System.Windows.Forms.ComboBox cbTerritory;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnForward;
        internal System.Windows.Forms.Label lblPage;
        internal System.Windows.Forms.DataGridView dgvCards;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn row_index;
        private System.Windows.Forms.DataGridViewTextBoxColumn NpaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn State;

        private void InitializeComponent()
        {
            this.menu = new System.Windows.Forms.MenuStrip();
            this.miFile = new System.Windows.Forms.ToolStripMenuItem("Файл");
            this.miSettings = new System.Windows.Forms.ToolStripMenuItem("Настройки...");
            this.miExit = new System.Windows.Forms.ToolStripMenuItem("Выход");
            this.miDocuments = new System.Windows.Forms.ToolStripMenuItem("Документы");
            this.miTerritoryCards = new System.Windows.Forms.ToolStripMenuItem("Документы территории");
            this.miSearch = new System.Windows.Forms.ToolStripMenuItem("Поиск...");
            this.miNewCard = new System.Windows.Forms.ToolStripMenuItem("Новый документ в Word");
            this.miOpenInWord = new System.Windows.Forms.ToolStripMenuItem("Открыть в Word");
            this.miState = new System.Windows.Forms.ToolStripMenuItem("Статус...");
            this.miPortal = new System.Windows.Forms.ToolStripMenuItem("Открыть на портале");
            this.miWebSearch = new System.Windows.Forms.ToolStripMenuItem("Веб-поиск в федеральном регистре...");
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem("Удалить");
            this.miTrash = new System.Windows.Forms.ToolStripMenuItem("Корзина");
            this.miRestore = new System.Windows.Forms.ToolStripMenuItem("Восстановить из корзины");
            this.miExchange = new System.Windows.Forms.ToolStripMenuItem("Обмен с реестром");
            this.miExport = new System.Windows.Forms.ToolStripMenuItem("Выгрузить...");
            this.miImport = new System.Windows.Forms.ToolStripMenuItem("Загрузить пакет из файла...");
            this.miResponses = new System.Windows.Forms.ToolStripMenuItem("Ответы реестра");
            this.miAdmin = new System.Windows.Forms.ToolStripMenuItem("Администрирование");
            this.miTerritories = new System.Windows.Forms.ToolStripMenuItem("Муниципалитеты...");
            this.miUsers = new System.Windows.Forms.ToolStripMenuItem("Пользователи...");
            this.miActivityReport = new System.Windows.Forms.ToolStripMenuItem("Отчет о действиях...");
            this.miActs = new System.Windows.Forms.ToolStripMenuItem("Акты приема-передачи...");
            this.miUpdates = new System.Windows.Forms.ToolStripMenuItem("Проверить обновления");
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblTerritory = new System.Windows.Forms.Label();
            this.cbTerritory = new System.Windows.Forms.ComboBox();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.lblPage = new System.Windows.Forms.Label();
            this.dgvCards = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.row_index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NpaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCards)).BeginInit();
            this.SuspendLayout();
            // menu
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miSettings, this.miExit });
            this.miDocuments.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.miTerritoryCards, this.miSearch, new System.Windows.Forms.ToolStripSeparator(), this.miNewCard, this.miOpenInWord,
                this.miState, this.miPortal, this.miWebSearch, new System.Windows.Forms.ToolStripSeparator(), this.miDelete, this.miTrash, this.miRestore });
            this.miExchange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miExport, this.miImport, this.miResponses });
            this.miAdmin.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miTerritories, this.miUsers, this.miActivityReport, this.miActs, this.miUpdates });
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miFile, this.miDocuments, this.miExchange, this.miAdmin });
            this.miTerritories.Click += new System.EventHandler(this.miTerritories_Click);
            this.miUsers.Click += new System.EventHandler(this.miUsers_Click);
            this.miActivityReport.Click += new System.EventHandler(this.miActivityReport_Click);
            this.miActs.Click += new System.EventHandler(this.miActs_Click);
            this.miUpdates.Click += new System.EventHandler(this.miUpdates_Click);
            this.miExport.Click += new System.EventHandler(this.miExport_Click);
            this.miImport.Click += new System.EventHandler(this.miImport_Click);
            this.miResponses.Click += new System.EventHandler(this.miResponses_Click);
            this.miSettings.Click += new System.EventHandler(this.miSettings_Click);
            this.miExit.Click += new System.EventHandler(this.miExit_Click);
            this.miTerritoryCards.Click += new System.EventHandler(this.miTerritoryCards_Click);
            this.miSearch.Click += new System.EventHandler(this.miSearch_Click);
            this.miNewCard.Click += new System.EventHandler(this.miNewCard_Click);
            this.miOpenInWord.Click += new System.EventHandler(this.miOpenInWord_Click);
            this.miState.Click += new System.EventHandler(this.miState_Click);
            this.miPortal.Click += new System.EventHandler(this.miPortal_Click);
            this.miWebSearch.Click += new System.EventHandler(this.miWebSearch_Click);
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            this.miTrash.Click += new System.EventHandler(this.miTrash_Click);
            this.miRestore.Click += new System.EventHandler(this.miRestore_Click);
            // panelTop
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Height = 36;
            this.lblTerritory.Location = new System.Drawing.Point(8, 10);
            this.lblTerritory.Size = new System.Drawing.Size(90, 18);
            this.lblTerritory.Text = "Территория:";
            this.cbTerritory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTerritory.Location = new System.Drawing.Point(100, 7);
            this.cbTerritory.Size = new System.Drawing.Size(260, 21);
            this.btnBack.Location = new System.Drawing.Point(380, 6);
            this.btnBack.Size = new System.Drawing.Size(40, 24);
            this.btnBack.Text = "<";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            this.btnForward.Location = new System.Drawing.Point(424, 6);
            this.btnForward.Size = new System.Drawing.Size(40, 24);
            this.btnForward.Text = ">";
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            this.lblPage.Location = new System.Drawing.Point(476, 10);
            this.lblPage.Size = new System.Drawing.Size(400, 18);
            this.panelTop.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblTerritory, this.cbTerritory, this.btnBack, this.btnForward, this.lblPage });
            // dgvCards
            this.id.Name = "id";
            this.id.Visible = false;
            this.row_index.Name = "row_index";
            this.row_index.HeaderText = "№";
            this.row_index.Width = 40;
            this.NpaName.Name = "NpaName";
            this.NpaName.HeaderText = "Документ";
            this.NpaName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.State.Name = "State";
            this.State.HeaderText = "Состояние";
            this.State.Width = 260;
            this.dgvCards.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.id, this.row_index, this.NpaName, this.State });
            this.dgvCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvCards.AllowUserToAddRows = false;
            this.dgvCards.ReadOnly = true;
            this.dgvCards.RowHeadersVisible = false;
            this.dgvCards.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCards.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCards.RowTemplate.Height = 80;
            // MainForm
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.dgvCards);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.menu);
            this.MainMenuStrip = this.menu;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "АРМ Муниципал";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCards)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
