namespace Arm.UI.Domain.Services
{
    partial class SettingsForm
    {
        internal System.Windows.Forms.PropertyGrid pgSettings;
        internal System.Windows.Forms.ListBox lbServers;
        internal System.Windows.Forms.TextBox tbProfile;
        internal System.Windows.Forms.TextBox tbServer;
        internal System.Windows.Forms.TextBox tbDatabase;
        internal System.Windows.Forms.TextBox tbLogin;
        internal System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Button btnSaveServer;
        private System.Windows.Forms.Button btnDefaultServer;
        private System.Windows.Forms.Button btnCheckFileServer;
        private System.Windows.Forms.Button btnCheckWebSearch;
        internal System.Windows.Forms.Button btnSave;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pgSettings = new System.Windows.Forms.PropertyGrid();
            this.pgSettings.SetBounds(12, 12, 390, 505);
            this.pgSettings.ToolbarVisible = false;
            this.Controls.Add(this.pgSettings);
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Профили подключения к серверу БД:", Location = new System.Drawing.Point(420, 12), Size = new System.Drawing.Size(295, 18) });
            this.lbServers = new System.Windows.Forms.ListBox();
            this.lbServers.SetBounds(420, 32, 295, 125);
            this.lbServers.SelectedIndexChanged += new System.EventHandler(this.lbServers_SelectedIndexChanged);
            this.Controls.Add(this.lbServers);
            this.tbProfile = new System.Windows.Forms.TextBox();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Профиль:", Location = new System.Drawing.Point(420, 173), Size = new System.Drawing.Size(90, 18) });
            this.tbProfile.SetBounds(515, 170, 200, 21);
            this.Controls.Add(this.tbProfile);
            this.tbServer = new System.Windows.Forms.TextBox();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Сервер:", Location = new System.Drawing.Point(420, 201), Size = new System.Drawing.Size(90, 18) });
            this.tbServer.SetBounds(515, 198, 200, 21);
            this.Controls.Add(this.tbServer);
            this.tbDatabase = new System.Windows.Forms.TextBox();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "База данных:", Location = new System.Drawing.Point(420, 229), Size = new System.Drawing.Size(90, 18) });
            this.tbDatabase.SetBounds(515, 226, 200, 21);
            this.Controls.Add(this.tbDatabase);
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Логин:", Location = new System.Drawing.Point(420, 257), Size = new System.Drawing.Size(90, 18) });
            this.tbLogin.SetBounds(515, 254, 200, 21);
            this.Controls.Add(this.tbLogin);
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.Controls.Add(new System.Windows.Forms.Label { Text = "Пароль:", Location = new System.Drawing.Point(420, 285), Size = new System.Drawing.Size(90, 18) });
            this.tbPassword.SetBounds(515, 282, 200, 21);
            this.Controls.Add(this.tbPassword);
            this.btnSaveServer = new System.Windows.Forms.Button();
            this.btnSaveServer.Text = "Сохранить профиль";
            this.btnSaveServer.SetBounds(420, 315, 295, 25);
            this.btnSaveServer.Click += new System.EventHandler(this.btnSaveServer_Click);
            this.Controls.Add(this.btnSaveServer);
            this.btnDefaultServer = new System.Windows.Forms.Button();
            this.btnDefaultServer.Text = "Сделать профилем по умолчанию";
            this.btnDefaultServer.SetBounds(420, 345, 295, 25);
            this.btnDefaultServer.Click += new System.EventHandler(this.btnDefaultServer_Click);
            this.Controls.Add(this.btnDefaultServer);
            this.btnCheckFileServer = new System.Windows.Forms.Button();
            this.btnCheckFileServer.Text = "Проверить файл-сервер";
            this.btnCheckFileServer.SetBounds(420, 400, 295, 25);
            this.btnCheckFileServer.Click += new System.EventHandler(this.btnCheckFileServer_Click);
            this.Controls.Add(this.btnCheckFileServer);
            this.btnCheckWebSearch = new System.Windows.Forms.Button();
            this.btnCheckWebSearch.Text = "Проверить веб-поиск";
            this.btnCheckWebSearch.SetBounds(420, 430, 295, 25);
            this.btnCheckWebSearch.Click += new System.EventHandler(this.btnCheckWebSearch_Click);
            this.Controls.Add(this.btnCheckWebSearch);
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSave.Text = "Сохранить настройки";
            this.btnSave.SetBounds(420, 490, 295, 25);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.Controls.Add(this.btnSave);
            this.ClientSize = new System.Drawing.Size(730, 530);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки";
            this.ResumeLayout(false);
        }
    }
}
