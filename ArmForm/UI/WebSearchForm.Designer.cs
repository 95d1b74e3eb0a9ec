namespace ArmForm.UI
{
	partial class WebSearchForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebSearchForm));
			this.btnSearch = new System.Windows.Forms.Button();
			this.dgvDocuments = new System.Windows.Forms.DataGridView();
			this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.state = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.description = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.rowindex = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cbRegistryId = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbTypeId = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cbStateId = new System.Windows.Forms.ComboBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cbComformId = new System.Windows.Forms.ComboBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.tbNgr = new System.Windows.Forms.TextBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.tbName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbCount = new System.Windows.Forms.ComboBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.tbDocNumer = new System.Windows.Forms.TextBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpAdoptionDateEnd = new System.Windows.Forms.DateTimePicker();
			this.dtpAdoptionDateStart = new System.Windows.Forms.DateTimePicker();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.cbDistrict = new System.Windows.Forms.ComboBox();
			this.gbRegion = new System.Windows.Forms.GroupBox();
			this.cbRegion = new System.Windows.Forms.ComboBox();
			this.gbTerritory = new System.Windows.Forms.GroupBox();
			this.cbLowLevel = new System.Windows.Forms.CheckBox();
			this.cbLowLevelTerritory = new System.Windows.Forms.ComboBox();
			this.cbTerritory = new System.Windows.Forms.ComboBox();
			this.btnAddStored = new System.Windows.Forms.Button();
			this.btnOpenLink = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.gbRegion.SuspendLayout();
			this.gbTerritory.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(12, 192);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(162, 42);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "Поиск";
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// dgvDocuments
			// 
			this.dgvDocuments.AllowUserToAddRows = false;
			this.dgvDocuments.AllowUserToDeleteRows = false;
			this.dgvDocuments.AllowUserToResizeColumns = false;
			this.dgvDocuments.AllowUserToResizeRows = false;
			this.dgvDocuments.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.dgvDocuments.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvDocuments.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dgvDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDocuments.ColumnHeadersVisible = false;
			this.dgvDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.state,
            this.description,
            this.rowindex});
			this.dgvDocuments.Location = new System.Drawing.Point(12, 240);
			this.dgvDocuments.MultiSelect = false;
			this.dgvDocuments.Name = "dgvDocuments";
			this.dgvDocuments.ReadOnly = true;
			this.dgvDocuments.RowHeadersVisible = false;
			this.dgvDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvDocuments.Size = new System.Drawing.Size(967, 333);
			this.dgvDocuments.TabIndex = 2;
			this.dgvDocuments.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDocuments_CellDoubleClick);
			// 
			// id
			// 
			this.id.HeaderText = "id";
			this.id.Name = "id";
			this.id.ReadOnly = true;
			this.id.Visible = false;
			// 
			// state
			// 
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.state.DefaultCellStyle = dataGridViewCellStyle1;
			this.state.FillWeight = 20F;
			this.state.HeaderText = "state";
			this.state.Name = "state";
			this.state.ReadOnly = true;
			// 
			// description
			// 
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.description.DefaultCellStyle = dataGridViewCellStyle2;
			this.description.FillWeight = 74F;
			this.description.HeaderText = "description";
			this.description.Name = "description";
			this.description.ReadOnly = true;
			// 
			// rowindex
			// 
			this.rowindex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.rowindex.DefaultCellStyle = dataGridViewCellStyle3;
			this.rowindex.FillWeight = 6F;
			this.rowindex.HeaderText = "rowindex";
			this.rowindex.Name = "rowindex";
			this.rowindex.ReadOnly = true;
			this.rowindex.Width = 5;
			// 
			// cbRegistryId
			// 
			this.cbRegistryId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbRegistryId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRegistryId.FormattingEnabled = true;
			this.cbRegistryId.Location = new System.Drawing.Point(6, 19);
			this.cbRegistryId.Name = "cbRegistryId";
			this.cbRegistryId.Size = new System.Drawing.Size(310, 21);
			this.cbRegistryId.TabIndex = 3;
			this.cbRegistryId.SelectedValueChanged += new System.EventHandler(this.cbRegistryId_SelectedValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbRegistryId);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(322, 54);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Регистр:";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbTypeId);
			this.groupBox2.Location = new System.Drawing.Point(522, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(214, 54);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Вид документа:";
			// 
			// cbTypeId
			// 
			this.cbTypeId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbTypeId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTypeId.FormattingEnabled = true;
			this.cbTypeId.Location = new System.Drawing.Point(6, 19);
			this.cbTypeId.Name = "cbTypeId";
			this.cbTypeId.Size = new System.Drawing.Size(202, 21);
			this.cbTypeId.TabIndex = 0;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cbStateId);
			this.groupBox3.Location = new System.Drawing.Point(522, 72);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(214, 54);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Статус действия:";
			// 
			// cbStateId
			// 
			this.cbStateId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbStateId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStateId.FormattingEnabled = true;
			this.cbStateId.Location = new System.Drawing.Point(6, 19);
			this.cbStateId.Name = "cbStateId";
			this.cbStateId.Size = new System.Drawing.Size(202, 21);
			this.cbStateId.TabIndex = 0;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.cbComformId);
			this.groupBox4.Location = new System.Drawing.Point(522, 132);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(214, 54);
			this.groupBox4.TabIndex = 7;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Статус соответствия:";
			// 
			// cbComformId
			// 
			this.cbComformId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbComformId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbComformId.DropDownWidth = 246;
			this.cbComformId.FormattingEnabled = true;
			this.cbComformId.Location = new System.Drawing.Point(6, 19);
			this.cbComformId.Name = "cbComformId";
			this.cbComformId.Size = new System.Drawing.Size(202, 21);
			this.cbComformId.TabIndex = 0;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.tbNgr);
			this.groupBox5.Location = new System.Drawing.Point(340, 12);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(170, 54);
			this.groupBox5.TabIndex = 8;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "НГР:";
			// 
			// tbNgr
			// 
			this.tbNgr.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbNgr.Location = new System.Drawing.Point(6, 20);
			this.tbNgr.Name = "tbNgr";
			this.tbNgr.Size = new System.Drawing.Size(158, 20);
			this.tbNgr.TabIndex = 0;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.tbName);
			this.groupBox6.Location = new System.Drawing.Point(12, 72);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(322, 54);
			this.groupBox6.TabIndex = 9;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Название документа:";
			// 
			// tbName
			// 
			this.tbName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbName.Location = new System.Drawing.Point(6, 19);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(310, 20);
			this.tbName.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(405, 204);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(271, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "Максимально допустимое количество результатов:";
			// 
			// cbCount
			// 
			this.cbCount.FormattingEnabled = true;
			this.cbCount.Items.AddRange(new object[] {
            "100",
            "200",
            "300",
            "400",
            "500",
            "600",
            "700",
            "800",
            "900",
            "1000"});
			this.cbCount.Location = new System.Drawing.Point(682, 201);
			this.cbCount.Name = "cbCount";
			this.cbCount.Size = new System.Drawing.Size(54, 21);
			this.cbCount.TabIndex = 11;
			this.cbCount.Text = "100";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.tbDocNumer);
			this.groupBox7.Location = new System.Drawing.Point(340, 72);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(170, 54);
			this.groupBox7.TabIndex = 8;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Номер документа:";
			// 
			// tbDocNumer
			// 
			this.tbDocNumer.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbDocNumer.Location = new System.Drawing.Point(6, 19);
			this.tbDocNumer.Name = "tbDocNumer";
			this.tbDocNumer.Size = new System.Drawing.Size(158, 20);
			this.tbDocNumer.TabIndex = 0;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.label3);
			this.groupBox8.Controls.Add(this.label2);
			this.groupBox8.Controls.Add(this.dtpAdoptionDateEnd);
			this.groupBox8.Controls.Add(this.dtpAdoptionDateStart);
			this.groupBox8.Location = new System.Drawing.Point(12, 132);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(498, 54);
			this.groupBox8.TabIndex = 8;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Дата принятия:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(263, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "Оканчивая:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(62, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Начиная с:";
			// 
			// dtpAdoptionDateEnd
			// 
			this.dtpAdoptionDateEnd.CustomFormat = "dd MMMM yyyy";
			this.dtpAdoptionDateEnd.Location = new System.Drawing.Point(334, 20);
			this.dtpAdoptionDateEnd.Name = "dtpAdoptionDateEnd";
			this.dtpAdoptionDateEnd.Size = new System.Drawing.Size(158, 20);
			this.dtpAdoptionDateEnd.TabIndex = 0;
			// 
			// dtpAdoptionDateStart
			// 
			this.dtpAdoptionDateStart.CustomFormat = "dd MMMM yyyy";
			this.dtpAdoptionDateStart.Location = new System.Drawing.Point(74, 19);
			this.dtpAdoptionDateStart.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dtpAdoptionDateStart.Name = "dtpAdoptionDateStart";
			this.dtpAdoptionDateStart.Size = new System.Drawing.Size(158, 20);
			this.dtpAdoptionDateStart.TabIndex = 0;
			this.dtpAdoptionDateStart.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			// 
			// groupBox9
			// 
			this.groupBox9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupBox9.Controls.Add(this.cbDistrict);
			this.groupBox9.Location = new System.Drawing.Point(742, 12);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(237, 222);
			this.groupBox9.TabIndex = 5;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Округ:";
			// 
			// cbDistrict
			// 
			this.cbDistrict.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbDistrict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDistrict.FormattingEnabled = true;
			this.cbDistrict.Location = new System.Drawing.Point(6, 19);
			this.cbDistrict.Name = "cbDistrict";
			this.cbDistrict.Size = new System.Drawing.Size(225, 21);
			this.cbDistrict.TabIndex = 0;
			this.cbDistrict.SelectedValueChanged += new System.EventHandler(this.cbDistrict_SelectedValueChanged);
			// 
			// gbRegion
			// 
			this.gbRegion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gbRegion.Controls.Add(this.cbRegion);
			this.gbRegion.Enabled = false;
			this.gbRegion.Location = new System.Drawing.Point(748, 72);
			this.gbRegion.Name = "gbRegion";
			this.gbRegion.Size = new System.Drawing.Size(231, 162);
			this.gbRegion.TabIndex = 12;
			this.gbRegion.TabStop = false;
			this.gbRegion.Text = "Регион:";
			// 
			// cbRegion
			// 
			this.cbRegion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRegion.FormattingEnabled = true;
			this.cbRegion.Location = new System.Drawing.Point(6, 19);
			this.cbRegion.Name = "cbRegion";
			this.cbRegion.Size = new System.Drawing.Size(219, 21);
			this.cbRegion.TabIndex = 0;
			this.cbRegion.SelectedValueChanged += new System.EventHandler(this.cbRegion_SelectedValueChanged);
			// 
			// gbTerritory
			// 
			this.gbTerritory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gbTerritory.Controls.Add(this.cbLowLevel);
			this.gbTerritory.Controls.Add(this.cbLowLevelTerritory);
			this.gbTerritory.Controls.Add(this.cbTerritory);
			this.gbTerritory.Enabled = false;
			this.gbTerritory.Location = new System.Drawing.Point(754, 132);
			this.gbTerritory.Name = "gbTerritory";
			this.gbTerritory.Size = new System.Drawing.Size(225, 102);
			this.gbTerritory.TabIndex = 12;
			this.gbTerritory.TabStop = false;
			this.gbTerritory.Text = "Район\\город:";
			// 
			// cbLowLevel
			// 
			this.cbLowLevel.AutoSize = true;
			this.cbLowLevel.Location = new System.Drawing.Point(6, 46);
			this.cbLowLevel.Name = "cbLowLevel";
			this.cbLowLevel.Size = new System.Drawing.Size(85, 17);
			this.cbLowLevel.TabIndex = 1;
			this.cbLowLevel.Text = "Поселения:";
			this.cbLowLevel.UseVisualStyleBackColor = true;
			this.cbLowLevel.CheckedChanged += new System.EventHandler(this.cbLowLevel_CheckedChanged);
			// 
			// cbLowLevelTerritory
			// 
			this.cbLowLevelTerritory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbLowLevelTerritory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLowLevelTerritory.Enabled = false;
			this.cbLowLevelTerritory.FormattingEnabled = true;
			this.cbLowLevelTerritory.Location = new System.Drawing.Point(6, 69);
			this.cbLowLevelTerritory.Name = "cbLowLevelTerritory";
			this.cbLowLevelTerritory.Size = new System.Drawing.Size(213, 21);
			this.cbLowLevelTerritory.TabIndex = 0;
			// 
			// cbTerritory
			// 
			this.cbTerritory.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbTerritory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTerritory.FormattingEnabled = true;
			this.cbTerritory.Location = new System.Drawing.Point(6, 19);
			this.cbTerritory.Name = "cbTerritory";
			this.cbTerritory.Size = new System.Drawing.Size(213, 21);
			this.cbTerritory.TabIndex = 0;
			this.cbTerritory.SelectedValueChanged += new System.EventHandler(this.cbTerritory_SelectedValueChanged);
			// 
			// btnAddStored
			// 
			this.btnAddStored.Location = new System.Drawing.Point(287, 192);
			this.btnAddStored.Name = "btnAddStored";
			this.btnAddStored.Size = new System.Drawing.Size(96, 42);
			this.btnAddStored.TabIndex = 13;
			this.btnAddStored.Text = "Добавить в избранное";
			this.btnAddStored.UseVisualStyleBackColor = true;
			this.btnAddStored.Click += new System.EventHandler(this.btnAddStored_Click);
			// 
			// btnOpenLink
			// 
			this.btnOpenLink.Location = new System.Drawing.Point(185, 192);
			this.btnOpenLink.Name = "btnOpenLink";
			this.btnOpenLink.Size = new System.Drawing.Size(96, 42);
			this.btnOpenLink.TabIndex = 14;
			this.btnOpenLink.Text = "Открыть ссылку";
			this.btnOpenLink.UseVisualStyleBackColor = true;
			this.btnOpenLink.Click += new System.EventHandler(this.btnOpenLink_Click);
			// 
			// WebSearchForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(991, 585);
			this.Controls.Add(this.btnOpenLink);
			this.Controls.Add(this.btnAddStored);
			this.Controls.Add(this.gbTerritory);
			this.Controls.Add(this.cbCount);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.dgvDocuments);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.gbRegion);
			this.Controls.Add(this.groupBox9);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "WebSearchForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Веб-поиск";
			((System.ComponentModel.ISupportInitialize)(this.dgvDocuments)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.gbRegion.ResumeLayout(false);
			this.gbTerritory.ResumeLayout(false);
			this.gbTerritory.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.DataGridView dgvDocuments;
		private System.Windows.Forms.ComboBox cbRegistryId;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox cbTypeId;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ComboBox cbStateId;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ComboBox cbComformId;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TextBox tbNgr;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn id;
		private System.Windows.Forms.DataGridViewTextBoxColumn state;
		private System.Windows.Forms.DataGridViewTextBoxColumn description;
		private System.Windows.Forms.DataGridViewTextBoxColumn rowindex;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox tbDocNumer;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.DateTimePicker dtpAdoptionDateStart;
		private System.Windows.Forms.DateTimePicker dtpAdoptionDateEnd;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.ComboBox cbDistrict;
		private System.Windows.Forms.GroupBox gbRegion;
		private System.Windows.Forms.ComboBox cbRegion;
		private System.Windows.Forms.GroupBox gbTerritory;
		private System.Windows.Forms.ComboBox cbTerritory;
		private System.Windows.Forms.CheckBox cbLowLevel;
		private System.Windows.Forms.ComboBox cbLowLevelTerritory;
		private System.Windows.Forms.Button btnAddStored;
		private System.Windows.Forms.Button btnOpenLink;
	}
}
