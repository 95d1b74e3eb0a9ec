/*
 * Shows only the card's first PDF, with its load date and pdfDocument length. The panel with the
 * view and delete buttons is hidden when the card has no PDFs.
 */
using System.Windows.Forms;
using ArmDll.DomainModel;

namespace Arm.UI.Domain.Controls
{
    /// <summary>
    /// PDF карточки: прикрепить, просмотреть, удалить
    /// </summary>
    public partial class PdfAttributesControl : UserControl
    {
        public PdfAttributesControl()
        {
            InitializeComponent();
        }

        public Card Card { get; set; }

        public void DataBind()
        {
            panelSetOfPdfControls.Visible = Card.pdfs.Count > 0;
            // Returning here leaves the labels with their old text, but they are hidden.
            if (Card.pdfs.Count == 0) return;
            pdfDateLoad.Text = Card.pdfs[0].date.ToString();
            pdfFileSize.Text = Card.pdfs[0].pdfDocument.Length.ToString();
        }
    }
}
