/*
 * A modal dialog for viewing and editing one card. It is created through CreateNewForm with a
 * non-null card. The constructor then takes a session and wires the child-control buttons to
 * handlers here. Load builds the header, hands the card and its publications and editions lists to
 * the child controls, binds them and opens the HTML preview. Every handler reads or changes the
 * shared _card object and, for list edits, refills the matching grid through NHibernateSession. OK
 * normalizes the card name and closes with DialogResult.OK; the close button and Esc close with
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

using NHibernate;

using Arm.UI.Domain.Controls;

using ArmDll;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.ISessionExtensions;
using ArmDll.Services.ORM;
using ArmDll.Services.RegistryManagers;

using Arm.Form;

using Arm.WordCommon;

namespace ArmPanel.Forms
{
	public partial class CardForm : ArmForm
	{
		/// <summary>
		/// Taken from SessionManager in the constructor. It is used only to fill combo boxes and
		/// grids (publication types and sources, publications, editions).
		/// </summary>
		ISession NHibernateSession;
		/// <summary>
		/// Must be non-null before Load: CardForm_Load, DataBind and every handler dereference it
		/// without a check. CreateNewForm enforces this.
		/// </summary>
		protected Card _card;
		protected CardController _cardController;
		/// <summary>
		/// A plain accessor. Child controls receive the card only in CardForm_Load, so setting a
		/// new card after the form has loaded does not rebind them.
		/// </summary>
		public Card Card
		{
			set
			{
				_card = value;
			}
			get
			{
				return _card;
			}
		}

		#region HTML
		/// <summary>
		/// Read once in CardForm_Load. It must be an absolute URI or file path that new Uri
		/// accepts; otherwise the preview stays empty and the error only goes to Trace.
		/// </summary>
		public string HtmlExport { get; set; }		// Адрес к файлу HTML внутри текущей сессии для вывода формы c содержанием карточки акта/комментария
		public string pathToTmpWordDoc { get; set; }	// Адрес к временному файлу
		
		#endregion HTML

		#region Формы создания

		/// <summary>
		/// The only public way to build the form. A null card throws ArgumentException. The
		/// initializer sets Card after the constructor and before Load runs.
		/// </summary>
		public static CardForm CreateNewForm(Card card)
		{
			if (card == null)
			{
				throw new ArgumentException("карточка не создана");
			}

			return new CardForm() { Card = card };
		}

		// скрыт чтобы реализовать фабричные методы для каждого функционального контекста
		protected CardForm()
		{
			NHibernateSession = SessionManager.getSession();

			// Must precede the event wiring below, because the list, PDF and attribute controls
			// are created inside InitializeComponent.
			InitializeComponent();
			// привязка контролов списков редакций, изменяющих НПА
			editionsListControl1.btnAddRow.Click += new EventHandler(btnAddEdition_Click);
			editionsListControl1.btnEditRow.Click += new EventHandler(btnEditEdition_Click);
			editionsListControl1.btnDeleteRow.Click += new EventHandler(btnRemoveEdition_Click);
			editionsListControl1.btnCheckRow.Click += new EventHandler(btnCheckEdition_Click);
			// привязка контролов списков публикаций, в которых был опубликован НПА
			publicationsListControl1.btnAddRow.Click += new EventHandler(btnAddAddition_Click);
			publicationsListControl1.btnEditRow.Click += new EventHandler(btnEditAddition_Click);
			publicationsListControl1.btnDeleteRow.Click += new EventHandler(btnRemoveAddition_Click);
			// привязка событий изменения атрибутов карточки
			mainCardAttributesControl1.AdoptionDate.ValueChanged += AdoptionDate_ValueChanged;
			// привязка работы с ПДФ
			pdfAttributesControl1.btnPdf.Click += this.btnPdf_Click;
			// Opens the stored PDF from the card; see pdfView_Click.
			pdfAttributesControl1.pdfView.Click += this.pdfView_Click;
			pdfAttributesControl1.btnDelPdf.Click += this.btnDelPdf_Click;

		}

		#endregion Формы создания

		/// <summary>
		/// Uses two separate try blocks. A failure while binding the card is shown in ErrorForm and
		/// stops the remaining bindings, but the HTML preview is still attempted.
		/// </summary>
		private void CardForm_Load(object sender, EventArgs e)
		{
            try
            {
                // Only hides the PDF panel; its button handlers stay wired.
                if (!ArmDll.Session.CurrentSession.programmSettings.PdfFeature)
                {
                    pdfAttributesControl1.Visible = false;
                }

                string kind = string.Empty;

                // Only the type names "card" and "additionInfo" set a title. Any other name leaves
                // kind empty, so the header ends in "- ".
                switch (_card.kind.type.name)
                {
                    case "card":
                        kind = "Карточка Нормативного Правового Акта";
                        break;
                    case "additionInfo":
                        kind = "Карточка Дополнительных сведений к НПА";
                        break;
                }

                // A card whose stateNpa is "проект" gets the project suffix appended. A null
                // stateNpa throws here and lands in the catch.
                if (_card.state.stateNpa.Equals("проект"))
                {
                    kind += " (ПРОЕКТ НПА)";
                }

                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(
                    "АРМ Муниципал ({0}) - {1}",
                    Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                    kind);
                lbHeader.Text = sb.ToString();

                // привязка списка атрибутов карточки
                mainCardAttributesControl1.Card = _card;

                // панель подключения ПДФ
                pdfAttributesControl1.Card = _card;

                // списки публикаций, выходов НПА и редакций, которые вносили изменения в НПА
                publicationsListControl1.Publications = _card.publications;
                // The card's own lists are passed, so the grids and the add/remove handlers work
                // on the same collections.
                editionsListControl1.Editions = _card.editions;

                // Called only after every control has its card or list, since each DataBind reads
                // what was assigned above.
                DataBind();
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }

            try
            {
                // new Uri throws for a relative path, and the catch below only traces it.
                if (HtmlExport != null)
                {
                    webBrowser1.Url = new Uri(HtmlExport);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Binds each child control in turn. The publications list gets a mode string matching the
        /// card type. For "additionInfo" cards the add and delete buttons are hidden, though their
        /// Click handlers stay attached.
        /// </summary>
        private void DataBind()
        {
            mainCardAttributesControl1.DataBind();
            pdfAttributesControl1.DataBind();
            editionsListControl1.DataBind();
			
			// для карточек допсведений не нужно добавление/удаление публикаций
			// типы карточек
			if(this._card.kind.type.name == "additionInfo")
			{
				publicationsListControl1.btnAddRow.Visible = false;
				publicationsListControl1.btnDeleteRow.Visible = false;
                publicationsListControl1.DataBind("additionInfo");
			}
			else
			{
				publicationsListControl1.DataBind("card");
			}
        }

		/// <summary>
		/// On a modal form, setting DialogResult already closes it after the handler returns. The
		/// name is replaced by whatever WordManager.CheckName returns before the caller sees the
		/// card.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			
			_card.name = WordManager.CheckName(_card.name); 
			
			this.Close();
		}

		/// <summary>
		/// Also reached by Esc, because btnClose is the form's CancelButton. Changes already
		/// written into _card by the handlers are not rolled back here.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Disables only the gbNpaCard group box; the PDF buttons and the list buttons stay active.
		/// </summary>
		public void disableEdit()
		{
			mainCardAttributesControl1.gbNpaCard.Enabled = false;
		}

        /// <summary>
        /// Writes the given strings as they are; no formatting is applied.
        /// </summary>
        public void showPdfInfo(string loadDate, string size)
        {
            pdfAttributesControl1.pdfDateLoad.Text = loadDate;
            pdfAttributesControl1.pdfFileSize.Text = size;
        }

        /// <summary>
        /// pdfPath starts empty, so the file dialog is always shown. If the user cancels, pdfPath
        /// stays empty and nothing is uploaded.
        /// </summary>
        private void btnPdf_Click(object sender, EventArgs e)
        {
            try
            {
                string pdfPath = string.Empty;

                if (string.IsNullOrEmpty(pdfPath))
                {
                    pdfAttributesControl1.openPdf.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    DialogResult result = pdfAttributesControl1.openPdf.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        pdfPath = pdfAttributesControl1.openPdf.FileName;
                    }
                }

                if (!string.IsNullOrEmpty(pdfPath))
                {
                    // The upload runs before the size is read, so a failing upload leaves the PDF
                    // labels unchanged.
                    PdfController.UploadPdfFromFile(_card, pdfPath);
                    
                    // The size is the raw byte count. For example, a 52 480-byte file shows
                    // "52480". The date label gets the fixed text below.
                    long pdfFileSize = new FileInfo(pdfPath).Length;
                    string pdfLoadDate = "не добавлен";
                    
                    this.showPdfInfo(pdfLoadDate, pdfFileSize.ToString());

                    // Brought to front and made visible so the view and delete controls appear
                    // over the upload button area.
                    pdfAttributesControl1.panelSetOfPdfControls.BringToFront();
                    pdfAttributesControl1.panelSetOfPdfControls.Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Writes the card's first PDF to a temporary .pdf file and hands it to
        /// PanelController.launchAcrobat. A card with no PDFs throws ArgumentOutOfRangeException,
        /// which ErrorForm shows.
        /// </summary>
        private void pdfView_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] pdfDoc = _card.pdfs[0].pdfDocument;

                FileInfo fInfo = new FileInfo(System.IO.Path.GetTempFileName());
                // Strips the extension from the generated temp name, so tmp1A2B.tmp becomes
                // tmp1A2B, which becomes tmp1A2B.pdf in the same temp directory.
                string baseOfTmpFile = fInfo.Name.Substring(0, fInfo.Name.Length - fInfo.Extension.Length);
                string pdfFileName = string.Format("{0}{1}", baseOfTmpFile, ".pdf");
                string pathToPdfFile = System.IO.Path.Combine(fInfo.DirectoryName, pdfFileName);

                // FileMode.Create overwrites a file with the same name if one exists.
                using (FileStream fs = new FileStream(pathToPdfFile, FileMode.Create))
                {
                    fs.Write(pdfDoc, 0, pdfDoc.Length);
                }

                if (!File.Exists(pathToPdfFile))
                    throw new ApplicationException("Не удалось создать временный файл " + pathToPdfFile);

                PanelController controller = new PanelController();
                controller.launchAcrobat(pathToPdfFile);

            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        /// <summary>
        /// The PDF is deleted only when the confirmation form returns OK; any other result leaves
        /// the card and the panel as they are.
        /// </summary>
        public void btnDelPdf_Click(object sender, EventArgs e)
        {
            Form formQuestion = new PdfDeleteQuestionForm();

            DialogResult result = formQuestion.ShowDialog();

            if (result == DialogResult.OK)
            {

                PdfController.DeletePdf(_card);
                pdfAttributesControl1.panelSetOfPdfControls.Visible = false;

            }


        }

		private void btnCheckOnPortal_Click(object sender, EventArgs e)
		{
			try
			{
				// Passes a one-element list holding this card's registryId.
				BrowserManager.OpenPortal(new List<Guid>(){_card.registryId});
			}
			catch (Exception ex)
			{
				ErrorForm.ShowDialog(ex);
			}
		}

        /// <summary>
        /// Opens the publication dialog in "new" mode (the panel's Tag is "new"). The source combo
        /// is filled only when the adoption, subject, territory and kind all exist and a
        /// publication type is selected. On OK a Publication is appended to the card's list.
        /// </summary>
        private void btnAddAddition_Click(object sender, EventArgs e)
        {
            try
            {
                PublicationAttributesCardForm additionAttributesForm = new PublicationAttributesCardForm();
                additionAttributesForm.StartPosition = FormStartPosition.CenterParent;
                var publicationControl = additionAttributesForm.publicationAttributesCardControl1;
                publicationControl.Card = this._card;
                publicationControl.pPublication.Visible = true;
                publicationControl.pPublication.Tag = "new";

                NHibernateSession.fillPublicationTypes(publicationControl.cbPublicationType);

                if (this._card.adoption != null && this._card.adoption.subject != null && this._card.adoption.subject.territory != null && this._card.adoption.subject.kind != null)
                {
                    int index = publicationControl.cbPublicationType.SelectedIndex;

                    if (index >= 0)
                    {
                        KeyValuePair<Kind, string> pair = (KeyValuePair<Kind, string>)publicationControl.cbPublicationType.Items[index];
                        NHibernateSession.fillPublicationSubj(publicationControl.cbPublicationSource, this._card.adoption.subject.territory, pair.Key);
                    }
                }

                publicationControl.tbPublicationNumber.Text = "";

                if (additionAttributesForm.ShowDialog() == DialogResult.OK)
                {
                    Publication addition = new Publication();
                    addition.card = this.Card;
                    // Takes Value with its time part; the edit handler stores Value.Date.
                    addition.date = publicationControl.dtpAdditionDate.Value;
                    addition.number = publicationControl.tbPublicationNumber.Text;

                    // With no source selected, addition.source stays unset.
                    if (publicationControl.cbPublicationSource.SelectedItem != null)
                    {
                        KeyValuePair<Subject, string> pair = (KeyValuePair<Subject, string>)publicationControl.cbPublicationSource.SelectedItem;
                        addition.source = pair.Key;
                    }

                    this.Card.publications.Add(addition);
                    // Always binds in "card" mode; the add button is hidden for "additionInfo"
                    // cards, so only "card" cards reach this line.
                    publicationsListControl1.DataBind("card");
                }
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        private void btnEditAddition_Click(object sender, EventArgs e)
        {
            try
            {
                // Depends on the grid rows being in the same order as _card.publications, since
                // the selected row index is used as the list index.
                if (publicationsListControl1.dataGridView.SelectedRows.Count == 0)
                    return;

                PublicationAttributesCardForm publicationForm = new PublicationAttributesCardForm();
                publicationForm.publicationAttributesCardControl1.Card = this._card;
                NHibernateSession.fillPublicationTypes(publicationForm.publicationAttributesCardControl1.cbPublicationType);
                Publication addition = _card.publications[publicationsListControl1.dataGridView.SelectedRows[0].Index];
                // Reads adoption.subject.territory without null checks. A missing link throws, and
                // the catch below shows it.
                if (addition.source != null)
                    NHibernateSession.fillPublicationSubj(publicationForm.publicationAttributesCardControl1.cbPublicationSource, this._card.adoption.subject.territory, addition.source.kind);
                // в списке видов - пары (вид, имя), как их заполняет fillPublicationTypes; у публикации без источника - выбранный вид
                KeyValuePair<Kind, string> kind = addition.source == null ? (KeyValuePair<Kind, string>)publicationForm.publicationAttributesCardControl1.cbPublicationType.SelectedItem
                    : new KeyValuePair<Kind, string>(addition.source.kind, addition.source.kind.name);

                // устанавливаем начальные смыслы в форме атрибутов публикации
                publicationForm.publicationAttributesCardControl1.cbPublicationType.SelectedItem = kind;

                // Copies the existing values into the dialog so an unchanged OK writes the same
                // data back.
                publicationForm.publicationAttributesCardControl1.dtpAdditionDate.Value = addition.date;
                publicationForm.publicationAttributesCardControl1.tbPublicationNumber.Text = addition.number;

                // The kind is added when the combo lacks it, so the selection below can take it.
                // The assignment above has no effect for a missing item. KeyValuePair compares by
                // its key and value.
                if (!publicationForm.publicationAttributesCardControl1.cbPublicationType.Items.Contains(kind))
                {
                    publicationForm.publicationAttributesCardControl1.cbPublicationType.Items.Add(kind);
                }

                publicationForm.publicationAttributesCardControl1.cbPublicationType.SelectedItem = kind;

                DialogResult dialogResult = publicationForm.ShowDialog();

                if (dialogResult == DialogResult.OK)
                {
                    // The panel Tag picks the branch: "new" appends a further publication and
                    // "edit" overwrites the selected one. A null Tag throws and is caught.
                    if (publicationForm.publicationAttributesCardControl1.pPublication.Tag.ToString() == "new")
                    {
                        addition = new Publication();
                        addition.date = publicationForm.publicationAttributesCardControl1.dtpAdditionDate.Value.Date;
                        addition.number = publicationForm.publicationAttributesCardControl1.tbPublicationNumber.Text;
                        // The nullable cast gives null when nothing is selected, so the source
                        // becomes null rather than throwing.
                        addition.source = (publicationForm.publicationAttributesCardControl1.cbPublicationSource.SelectedItem as KeyValuePair<Subject, string>?)?.Key;
                        addition.card = this._card;
                        _card.publications.Add(addition);
                    }

                    if (publicationForm.publicationAttributesCardControl1.pPublication.Tag.ToString() == "edit")
                    {
                        addition = _card.publications[publicationsListControl1.dataGridView.SelectedRows[0].Index];
                        addition.source = (publicationForm.publicationAttributesCardControl1.cbPublicationSource.SelectedItem as KeyValuePair<Subject, string>?)?.Key;
                        addition.date = publicationForm.publicationAttributesCardControl1.dtpAdditionDate.Value.Date;
                        addition.number = publicationForm.publicationAttributesCardControl1.tbPublicationNumber.Text;
                    }

                    // Rebuilds the grid from the card after either branch, so its rows again match
                    // the list order.
                    NHibernateSession.fillPublications(_card, publicationsListControl1.dataGridView);
                }
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Removes the selected publication without asking, using the row index as the list index,
        /// then refills the grid.
        /// </summary>
        private void btnRemoveAddition_Click(object sender, EventArgs e)
        {
			if(publicationsListControl1.dataGridView.SelectedRows.Count == 0)
			{
				return;
			}

            _card.publications.RemoveAt(publicationsListControl1.dataGridView.SelectedRows[0].Index);
            NHibernateSession.fillPublications(_card, publicationsListControl1.dataGridView);
        }

        private void btnAddEdition_Click(object sender, EventArgs e)
        {
        }

        private void btnEditEdition_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes the selected edition by row index and refills the grid; nothing happens when no
        /// row is selected.
        /// </summary>
        private void btnRemoveEdition_Click(object sender, EventArgs e)
        {
			if(editionsListControl1.dataGridView.SelectedRows.Count == 0)
			{
				return;
			}

            _card.editions.RemoveAt(editionsListControl1.dataGridView.SelectedRows[0].Index);
            NHibernateSession.fillEditions(_card, editionsListControl1.dataGridView);
        }
        
		private void btnCheckEdition_Click(object sender, EventArgs e)
        {
			if(editionsListControl1.dataGridView.SelectedRows.Count == 0)
			{
				return;
			}

            // The Edition is taken from the row's Tag, not from the list index.
            Edition edition = (Edition)editionsListControl1.dataGridView.SelectedRows[0].Tag;
			
			CertificateCheckResultForm certificateCheckResultForm = new CertificateCheckResultForm();
			// The form is given the edition's Word document and its signature for the certificate
			// check.
			certificateCheckResultForm.File = edition.wordDocument;
			certificateCheckResultForm.Signature = edition.signature;

			certificateCheckResultForm.ShowDialog();
        }

		private void AdoptionDate_ValueChanged(object sender, EventArgs e)
		{
			// Copies every change straight into the card's adoption date. A card without an
			// adoption throws here.
			_card.adoption.date = mainCardAttributesControl1.AdoptionDate.Value;
		}
	}
}
