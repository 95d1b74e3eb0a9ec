namespace Arm.UI.Domain.Controls
{
    partial class PdfAttributesControl
    {
        public System.Windows.Forms.Button btnPdf;
        public System.Windows.Forms.Panel panelSetOfPdfControls;
        public System.Windows.Forms.OpenFileDialog openPdf;
        public System.Windows.Forms.Label pdfDateLoad;
        public System.Windows.Forms.Label pdfFileSize;
        public System.Windows.Forms.Button pdfView;
        public System.Windows.Forms.Button btnDelPdf;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.btnPdf = new System.Windows.Forms.Button();
            this.btnPdf.SetBounds(0, 5, 150, 25);
            this.btnPdf.Text = "Прикрепить PDF";
            this.Controls.Add(this.btnPdf);
            this.panelSetOfPdfControls = new System.Windows.Forms.Panel();
            this.panelSetOfPdfControls.SetBounds(160, 0, 470, 60);
            this.Controls.Add(this.panelSetOfPdfControls);
            this.openPdf = new System.Windows.Forms.OpenFileDialog();
            this.openPdf.Filter = "PDF (*.pdf)|*.pdf";
            this.pdfDateLoad = new System.Windows.Forms.Label();
            this.pdfDateLoad.SetBounds(0, 8, 160, 18);
            this.panelSetOfPdfControls.Controls.Add(this.pdfDateLoad);
            this.pdfFileSize = new System.Windows.Forms.Label();
            this.pdfFileSize.SetBounds(165, 8, 90, 18);
            this.panelSetOfPdfControls.Controls.Add(this.pdfFileSize);
            this.pdfView = new System.Windows.Forms.Button();
            this.pdfView.SetBounds(260, 5, 100, 25);
            this.pdfView.Text = "Просмотр";
            this.panelSetOfPdfControls.Controls.Add(this.pdfView);
            this.btnDelPdf = new System.Windows.Forms.Button();
            this.btnDelPdf.SetBounds(365, 5, 100, 25);
            this.btnDelPdf.Text = "Удалить PDF";
            this.panelSetOfPdfControls.Controls.Add(this.btnDelPdf);
            this.ClientSize = new System.Drawing.Size(635, 70);
            this.ResumeLayout(false);
        }
    }
}
