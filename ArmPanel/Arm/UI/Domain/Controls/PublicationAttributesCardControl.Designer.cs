namespace Arm.UI.Domain.Controls
{
    partial class PublicationAttributesCardControl
    {
        public System.Windows.Forms.Panel pPublication;
        public System.Windows.Forms.ComboBox cbPublicationType;
        public System.Windows.Forms.ComboBox cbPublicationSource;
        public System.Windows.Forms.TextBox tbPublicationNumber;
        public System.Windows.Forms.DateTimePicker dtpAdditionDate;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pPublication = new System.Windows.Forms.Panel();
            this.pPublication.SetBounds(0, 0, 500, 130);
            this.pPublication.Tag = "edit";
            this.Controls.Add(this.pPublication);
            this.pPublication.Controls.Add(new System.Windows.Forms.Label { Text = "Вид источника:", Location = new System.Drawing.Point(10, 13), Size = new System.Drawing.Size(110, 18) });
            this.cbPublicationType = new System.Windows.Forms.ComboBox();
            this.cbPublicationType.SetBounds(125, 10, 360, 21);
            this.cbPublicationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPublicationType.SelectedIndexChanged += new System.EventHandler(this.cbPublicationType_SelectedIndexChanged);
            this.pPublication.Controls.Add(this.cbPublicationType);
            this.pPublication.Controls.Add(new System.Windows.Forms.Label { Text = "Источник:", Location = new System.Drawing.Point(10, 43), Size = new System.Drawing.Size(110, 18) });
            this.cbPublicationSource = new System.Windows.Forms.ComboBox();
            this.cbPublicationSource.SetBounds(125, 40, 360, 21);
            this.cbPublicationSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pPublication.Controls.Add(this.cbPublicationSource);
            this.pPublication.Controls.Add(new System.Windows.Forms.Label { Text = "Номер:", Location = new System.Drawing.Point(10, 73), Size = new System.Drawing.Size(110, 18) });
            this.tbPublicationNumber = new System.Windows.Forms.TextBox();
            this.tbPublicationNumber.SetBounds(125, 70, 150, 20);
            this.pPublication.Controls.Add(this.tbPublicationNumber);
            this.pPublication.Controls.Add(new System.Windows.Forms.Label { Text = "Дата:", Location = new System.Drawing.Point(10, 103), Size = new System.Drawing.Size(110, 18) });
            this.dtpAdditionDate = new System.Windows.Forms.DateTimePicker();
            this.dtpAdditionDate.SetBounds(125, 100, 150, 20);
            this.pPublication.Controls.Add(this.dtpAdditionDate);
            this.ClientSize = new System.Drawing.Size(500, 130);
            this.ResumeLayout(false);
        }
    }
}
