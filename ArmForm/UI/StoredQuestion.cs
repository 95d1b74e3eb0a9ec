using System.Windows.Forms;

namespace ArmForm.UI
{
    /// <summary>
    /// Название ссылки, добавляемой в избранные: Yes - добавить, No - отказаться
    /// </summary>
    public partial class StoredQuestion : Form
    {
        /// <summary>
        /// Callers read DialogResult (Yes or No) and the public textForChange.
        /// </summary>
        public StoredQuestion()
        {
            InitializeComponent();
        }
    }
}
