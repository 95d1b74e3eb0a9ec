namespace Arm.UI.Domain.Controls
{
    partial class MainCardAttributesControl
    {
        public System.Windows.Forms.GroupBox gbNpaCard;
        public System.Windows.Forms.TextBox tbName;
        public System.Windows.Forms.ComboBox cbKind;
        public System.Windows.Forms.TextBox tbNumber;
        public System.Windows.Forms.DateTimePicker AdoptionDate;
        public System.Windows.Forms.ComboBox cbTerritory;
        public System.Windows.Forms.ComboBox cbSubject;
        public System.Windows.Forms.CheckBox chkNormative;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.gbNpaCard = new System.Windows.Forms.GroupBox();
            this.gbNpaCard.SetBounds(0, 0, 960, 250);
            this.gbNpaCard.Text = "Карточка НПА";
            this.Controls.Add(this.gbNpaCard);
            this.gbNpaCard.Controls.Add(new System.Windows.Forms.Label { Text = "Название:", Location = new System.Drawing.Point(12, 25), Size = new System.Drawing.Size(110, 18) });
            this.tbName = new System.Windows.Forms.TextBox();
            this.tbName.SetBounds(130, 22, 800, 60);
            this.tbName.Multiline = true;
            this.tbName.TextChanged += new System.EventHandler(this.changed);
            this.gbNpaCard.Controls.Add(this.tbName);
            this.gbNpaCard.Controls.Add(new System.Windows.Forms.Label { Text = "Вид документа:", Location = new System.Drawing.Point(12, 93), Size = new System.Drawing.Size(110, 18) });
            this.cbKind = new System.Windows.Forms.ComboBox();
            this.cbKind.SetBounds(130, 90, 300, 21);
            this.cbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKind.DisplayMember = "name";
            this.cbKind.SelectedIndexChanged += new System.EventHandler(this.changed);
            this.gbNpaCard.Controls.Add(this.cbKind);
            this.gbNpaCard.Controls.Add(new System.Windows.Forms.Label { Text = "Номер:", Location = new System.Drawing.Point(450, 93), Size = new System.Drawing.Size(60, 18) });
            this.tbNumber = new System.Windows.Forms.TextBox();
            this.tbNumber.SetBounds(515, 90, 150, 20);
            this.tbNumber.TextChanged += new System.EventHandler(this.changed);
            this.gbNpaCard.Controls.Add(this.tbNumber);
            this.gbNpaCard.Controls.Add(new System.Windows.Forms.Label { Text = "Дата принятия:", Location = new System.Drawing.Point(680, 93), Size = new System.Drawing.Size(100, 18) });
            this.AdoptionDate = new System.Windows.Forms.DateTimePicker();
            this.AdoptionDate.SetBounds(785, 90, 145, 20);
            this.gbNpaCard.Controls.Add(this.AdoptionDate);
            this.gbNpaCard.Controls.Add(new System.Windows.Forms.Label { Text = "Территория:", Location = new System.Drawing.Point(12, 123), Size = new System.Drawing.Size(110, 18) });
            this.cbTerritory = new System.Windows.Forms.ComboBox();
            this.cbTerritory.SetBounds(130, 120, 300, 21);
            this.cbTerritory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTerritory.SelectedIndexChanged += new System.EventHandler(this.cbTerritory_SelectedIndexChanged);
            this.gbNpaCard.Controls.Add(this.cbTerritory);
            this.gbNpaCard.Controls.Add(new System.Windows.Forms.Label { Text = "Орган принятия:", Location = new System.Drawing.Point(450, 123), Size = new System.Drawing.Size(110, 18) });
            this.cbSubject = new System.Windows.Forms.ComboBox();
            this.cbSubject.SetBounds(565, 120, 365, 21);
            this.cbSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSubject.DisplayMember = "name";
            this.cbSubject.SelectedIndexChanged += new System.EventHandler(this.changed);
            this.gbNpaCard.Controls.Add(this.cbSubject);
            this.chkNormative = new System.Windows.Forms.CheckBox();
            this.chkNormative.SetBounds(130, 150, 300, 22);
            this.chkNormative.Text = "Нормативный правовой акт";
            this.chkNormative.CheckedChanged += new System.EventHandler(this.changed);
            this.gbNpaCard.Controls.Add(this.chkNormative);
            this.ClientSize = new System.Drawing.Size(963, 260);
            this.ResumeLayout(false);
        }
    }
}
