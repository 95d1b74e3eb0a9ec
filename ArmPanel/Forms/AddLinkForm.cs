/*
 * Shows a borderless dialog for finding a registry card and turning it into a Link. The
 * constructor places a criteria tab and a hidden results tab in pTabs. The search button switches
 * between them, filling the results grid from the criteria search on the way forward. Choosing a
 * result fills link, tag and federalRegisterHyperLink from the first selected card and returns OK,
 * so the caller reads those public fields afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ArmPanel.Controls;
using ArmDll.Services.ORM;
using ArmDll.Forms;
using ArmDll.DomainModel;

namespace ArmPanel.Forms
{
    public class AddLinkForm : Arm.Form.ArmForm
    {
        private CriteriesTab critTab;
        /// <summary>
        /// Set together with link and tag by btnLink_Click; read them only after the dialog returns
        /// OK.
        /// </summary>
        public string federalRegisterHyperLink;
        private ResultsTab resTab;
        public Link link;
        public string tag;

        private IContainer components;
        private Panel pBackround;
        private PictureBox pictureBox1;
        private Label label16;
        private Panel pTabs;
        private Button FindNpaButton;
        private Button DropCriterias;
        private Button btnClose;
        private Button btnLink;

        public AddLinkForm(string docsType)
        {
            InitializeComponent();
            critTab = new CriteriesTab(docsType) { Dock = DockStyle.Fill };
            resTab = new ResultsTab() { Visible = false, Dock = DockStyle.Fill };
            pTabs.Controls.Add(critTab);
            pTabs.Controls.Add(resTab);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DropCriterias_Click(object sender, EventArgs e)
        {
            critTab.clearAll();
        }

        private void btnFindNpa_Click(object sender, EventArgs e)
        {
            try
            {
                // The same button acts as Search and Back, and critTab's visibility decides which,
                // so the two mode setters must keep critTab and resTab visibility opposite.
                if (critTab.Visible)
                {
                    IList cards = critTab.findNpda();
                    resTab.fillGrid(cards);
                    SetShowSearchResultsMode();
                }
                else
                {
                    SetEnterCriteriasMode();
                }
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        private void SetEnterCriteriasMode()
        {
            critTab.Visible = true;
            resTab.Visible = false;
            DropCriterias.Visible = true;
            btnLink.Visible = false;
        }

        private void SetShowSearchResultsMode()
        {
            critTab.Visible = false;
            resTab.Visible = true;
            DropCriterias.Visible = false;
            btnLink.Visible = true;
        }

        private void btnLink_Click(object sender, EventArgs e)
        {
            link = new Link();
            var ids = resTab.getListOfSelectedCards();
            // link is already replaced by an empty Link before this check; with nothing selected
            // the dialog stays open. Only the first selected id is used.
            if (ids.Count == 0) return;
            Card card = new CardORMManager().load(ids[0]);
            // For example, a card numbered 12 yields the kind name, " от ", the adoption date, "
            // №12", the subject name, a blank line, then the card name.
            string description = card.kind.name + " от " + card.adoption.date;
            description += " №" + card.adoption.number;
            description += " " + card.adoption.subject.name;
            description += Environment.NewLine;
            description += Environment.NewLine;
            description += card.name;

            link.description = description;
            link.source = card.registryId.ToString();
            link.type = card.kind.type;
            federalRegisterHyperLink = "http://registry.example:8111/content/act/" 
                + link.source + ".html";
            tag = link.description;
            // On a modal form this closes the dialog and returns OK to the ShowDialog caller.
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pBackround = new Panel();
            this.btnClose = new Button();
            this.FindNpaButton = new Button();
            this.btnLink = new Button();
            this.DropCriterias = new Button();
            this.pTabs = new Panel();
            this.pictureBox1 = new PictureBox();
            this.label16 = new Label();
            this.pBackround.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pBackround
            // 
            this.pBackround.BorderStyle = BorderStyle.FixedSingle;
            this.pBackround.Controls.Add(this.btnClose);
            this.pBackround.Controls.Add(this.FindNpaButton);
            this.pBackround.Controls.Add(this.btnLink);
            this.pBackround.Controls.Add(this.DropCriterias);
            this.pBackround.Controls.Add(this.pTabs);
            this.pBackround.Controls.Add(this.pictureBox1);
            this.pBackround.Controls.Add(this.label16);
            this.pBackround.Dock = DockStyle.Fill;
            this.pBackround.Location = new Point(0, 0);
            this.pBackround.Name = "pBackround";
            this.pBackround.Size = new Size(970, 700);
            this.pBackround.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(227, 227, 227);
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnClose.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnClose.Location = new Point(909, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(39, 25);
            this.btnClose.TabIndex = 68;
            this.btnClose.Text = "Х";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FindNpaButton
            // 
            this.FindNpaButton.BackColor = Color.FromArgb(240, 240, 240);
            this.FindNpaButton.Cursor = Cursors.Arrow;
            this.FindNpaButton.FlatAppearance.BorderColor = Color.Gainsboro;
            this.FindNpaButton.FlatStyle = FlatStyle.Flat;
            this.FindNpaButton.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.FindNpaButton.ForeColor = Color.DimGray;
            this.FindNpaButton.Location = new Point(800, 56);
            this.FindNpaButton.Name = "FindNpaButton";
            this.FindNpaButton.Size = new Size(148, 65);
            this.FindNpaButton.TabIndex = 30;
            this.FindNpaButton.Text = "Поиск НПА";
            this.FindNpaButton.UseVisualStyleBackColor = false;
            this.FindNpaButton.Click += new EventHandler(this.btnFindNpa_Click);
            // 
            // btnLink
            // 
            this.btnLink.BackColor = Color.FromArgb(240, 240, 240);
            this.btnLink.Cursor = Cursors.Arrow;
            this.btnLink.FlatAppearance.BorderColor = Color.Gainsboro;
            this.btnLink.FlatStyle = FlatStyle.Flat;
            this.btnLink.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnLink.ForeColor = Color.DimGray;
            this.btnLink.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnLink.Location = new Point(800, 618);
            this.btnLink.Name = "btnLink";
            this.btnLink.Size = new Size(148, 65);
            this.btnLink.TabIndex = 31;
            this.btnLink.Text = "Создать связь";
            this.btnLink.UseVisualStyleBackColor = false;
            this.btnLink.Visible = false;
            this.btnLink.Click += new EventHandler(this.btnLink_Click);
            // 
            // DropCriterias
            // 
            this.DropCriterias.BackColor = Color.FromArgb(240, 240, 240);
            this.DropCriterias.Cursor = Cursors.Arrow;
            this.DropCriterias.FlatAppearance.BorderColor = Color.Gainsboro;
            this.DropCriterias.FlatStyle = FlatStyle.Flat;
            this.DropCriterias.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.DropCriterias.ForeColor = Color.DimGray;
            this.DropCriterias.ImageAlign = ContentAlignment.MiddleLeft;
            this.DropCriterias.Location = new Point(800, 138);
            this.DropCriterias.Name = "DropCriterias";
            this.DropCriterias.Size = new Size(148, 65);
            this.DropCriterias.TabIndex = 31;
            this.DropCriterias.Text = "Сброс всех критериев";
            this.DropCriterias.UseVisualStyleBackColor = false;
            this.DropCriterias.Click += new EventHandler(this.DropCriterias_Click);
            // 
            // pTabs
            // 
            this.pTabs.Location = new Point(21, 56);
            this.pTabs.Name = "pTabs";
            this.pTabs.Size = new Size(763, 627);
            this.pTabs.TabIndex = 67;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Arm.Resources.Resources.insert_link_off;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new Point(8, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(42, 42);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 66;
            this.pictureBox1.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Courier New", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label16.ForeColor = Color.DimGray;
            this.label16.Location = new Point(59, 19);
            this.label16.Name = "label16";
            this.label16.Size = new Size(362, 21);
            this.label16.TabIndex = 65;
            this.label16.Text = "АРМ Муниципал - Добавление связи";
            this.label16.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // AddLinkForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.ClientSize = new Size(970, 700);
            this.Controls.Add(this.pBackround);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AddLinkForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SearchFormcs";
            this.pBackround.ResumeLayout(false);
            this.pBackround.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
