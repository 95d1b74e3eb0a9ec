namespace ArmPanel.Forms
{
    /// <summary>
    /// Подтверждение удаления PDF карточки
    /// </summary>
    public partial class PdfDeleteQuestionForm : Arm.Form.ArmForm
    {
        /// <summary>
        /// The delete button returns OK; the cancel button or Escape returns Cancel.
        /// </summary>
        public PdfDeleteQuestionForm()
        {
            InitializeComponent();
        }
    }
}
