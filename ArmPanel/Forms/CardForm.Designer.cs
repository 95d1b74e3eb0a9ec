namespace ArmPanel.Forms
{
	partial class CardForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CardForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageCardAttributes = new System.Windows.Forms.TabPage();
			this.btnCheckOnPortal = new System.Windows.Forms.Button();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.pdfAttributesControl1 = new Arm.UI.Domain.Controls.PdfAttributesControl();
			this.buttonOk = new System.Windows.Forms.Button();
			this.mainCardAttributesControl1 = new Arm.UI.Domain.Controls.MainCardAttributesControl();
			this.tabPageEditionsPublications = new System.Windows.Forms.TabPage();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.editionsListControl1 = new Arm.UI.Controls.Controls.EditionsListControl();
			this.publicationsListControl1 = new Arm.UI.Controls.ArmPanel.PublicationsListControl();
			this.lbHeader = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPageCardAttributes.SuspendLayout();
			this.tabPageEditionsPublications.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.tabControl1);
			this.panel1.Controls.Add(this.lbHeader);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(977, 671);
			this.panel1.TabIndex = 1;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageCardAttributes);
			this.tabControl1.Controls.Add(this.tabPageEditionsPublications);
			this.tabControl1.Location = new System.Drawing.Point(-1, 39);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(977, 642);
			this.tabControl1.TabIndex = 3;
			// 
			// tabPageCardAttributes
			// 
			this.tabPageCardAttributes.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.tabPageCardAttributes.Controls.Add(this.btnCheckOnPortal);
			this.tabPageCardAttributes.Controls.Add(this.webBrowser1);
			this.tabPageCardAttributes.Controls.Add(this.pdfAttributesControl1);
			this.tabPageCardAttributes.Controls.Add(this.buttonOk);
			this.tabPageCardAttributes.Controls.Add(this.mainCardAttributesControl1);
			this.tabPageCardAttributes.Location = new System.Drawing.Point(4, 22);
			this.tabPageCardAttributes.Name = "tabPageCardAttributes";
			this.tabPageCardAttributes.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCardAttributes.Size = new System.Drawing.Size(969, 616);
			this.tabPageCardAttributes.TabIndex = 0;
			this.tabPageCardAttributes.Text = "Карточка";
			// 
			// btnCheckOnPortal
			// 
			this.btnCheckOnPortal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheckOnPortal.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);
			this.btnCheckOnPortal.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
			this.btnCheckOnPortal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCheckOnPortal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnCheckOnPortal.ForeColor = System.Drawing.Color.DimGray;
			this.btnCheckOnPortal.Location = new System.Drawing.Point(651, 553);
			this.btnCheckOnPortal.Name = "btnCheckOnPortal";
			this.btnCheckOnPortal.Size = new System.Drawing.Size(193, 38);
			this.btnCheckOnPortal.TabIndex = 57;
			this.btnCheckOnPortal.Text = "Проверить на портале";
			this.btnCheckOnPortal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnCheckOnPortal.UseVisualStyleBackColor = false;
			this.btnCheckOnPortal.Click += new System.EventHandler(this.btnCheckOnPortal_Click);
			// 
			// webBrowser1
			// 
			this.webBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.webBrowser1.Location = new System.Drawing.Point(20, 386);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(927, 144);
			this.webBrowser1.TabIndex = 56;
			// 
			// pdfAttributesControl1
			// 
			this.pdfAttributesControl1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.pdfAttributesControl1.Card = null;
			this.pdfAttributesControl1.Location = new System.Drawing.Point(10, 536);
			this.pdfAttributesControl1.Name = "pdfAttributesControl1";
			this.pdfAttributesControl1.Size = new System.Drawing.Size(635, 70);
			this.pdfAttributesControl1.TabIndex = 55;
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOk.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);
			this.buttonOk.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.buttonOk.ForeColor = System.Drawing.Color.DimGray;
			this.buttonOk.Location = new System.Drawing.Point(850, 553);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(110, 38);
			this.buttonOk.TabIndex = 54;
			this.buttonOk.Text = "ОK";
			this.buttonOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOk.UseVisualStyleBackColor = false;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// mainCardAttributesControl1
			// 
			this.mainCardAttributesControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mainCardAttributesControl1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.mainCardAttributesControl1.Card = null;
			this.mainCardAttributesControl1.Location = new System.Drawing.Point(3, 3);
			this.mainCardAttributesControl1.Name = "mainCardAttributesControl1";
			this.mainCardAttributesControl1.Size = new System.Drawing.Size(963, 610);
			this.mainCardAttributesControl1.TabIndex = 1;
			// 
			// tabPageEditionsPublications
			// 
			this.tabPageEditionsPublications.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.tabPageEditionsPublications.Controls.Add(this.splitContainer1);
			this.tabPageEditionsPublications.Location = new System.Drawing.Point(4, 22);
			this.tabPageEditionsPublications.Name = "tabPageEditionsPublications";
			this.tabPageEditionsPublications.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageEditionsPublications.Size = new System.Drawing.Size(969, 616);
			this.tabPageEditionsPublications.TabIndex = 1;
			this.tabPageEditionsPublications.Text = "Редакции и публикации";
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(3, 3);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.editionsListControl1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.publicationsListControl1);
			this.splitContainer1.Size = new System.Drawing.Size(963, 610);
			this.splitContainer1.SplitterDistance = 322;
			this.splitContainer1.TabIndex = 1;
			// 
			// editionsListControl1
			// 
			this.editionsListControl1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.editionsListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editionsListControl1.Editions = null;
			this.editionsListControl1.Location = new System.Drawing.Point(0, 0);
			this.editionsListControl1.Name = "editionsListControl1";
			this.editionsListControl1.Size = new System.Drawing.Size(963, 322);
			this.editionsListControl1.TabIndex = 1;
			// 
			// publicationsListControl1
			// 
			this.publicationsListControl1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.publicationsListControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.publicationsListControl1.Location = new System.Drawing.Point(0, 0);
			this.publicationsListControl1.Name = "publicationsListControl1";
			this.publicationsListControl1.Publications = null;
			this.publicationsListControl1.Size = new System.Drawing.Size(963, 284);
			this.publicationsListControl1.TabIndex = 0;
			// 
			// lbHeader
			// 
			this.lbHeader.AutoSize = true;
			this.lbHeader.Font = new System.Drawing.Font("Courier New", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lbHeader.ForeColor = System.Drawing.Color.DimGray;
			this.lbHeader.Location = new System.Drawing.Point(10, 9);
			this.lbHeader.Name = "lbHeader";
			this.lbHeader.Size = new System.Drawing.Size(274, 21);
			this.lbHeader.TabIndex = 52;
			this.lbHeader.Text = "АРМ Муниципал - Карточка";
			this.lbHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(227, 227, 227);
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnClose.ForeColor = System.Drawing.Color.DimGray;
			this.btnClose.Location = new System.Drawing.Point(932, 3);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(40, 25);
			this.btnClose.TabIndex = 51;
			this.btnClose.Text = "X";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// CardForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(977, 671);
			this.Controls.Add(this.panel1);
			this.ForeColor = System.Drawing.Color.DimGray;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CardForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Редактирование карточки НПА";
			this.Load += new System.EventHandler(this.CardForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPageCardAttributes.ResumeLayout(false);
			this.tabPageEditionsPublications.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.Label lbHeader;
		public System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageCardAttributes;
		public System.Windows.Forms.Button buttonOk;
		public Arm.UI.Domain.Controls.MainCardAttributesControl mainCardAttributesControl1;
		private System.Windows.Forms.TabPage tabPageEditionsPublications;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private Arm.UI.Controls.ArmPanel.PublicationsListControl publicationsListControl1;
		private Arm.UI.Controls.Controls.EditionsListControl editionsListControl1;
		private Arm.UI.Domain.Controls.PdfAttributesControl pdfAttributesControl1;
		private System.Windows.Forms.WebBrowser webBrowser1;
		public System.Windows.Forms.Button btnCheckOnPortal;
	}
}
