namespace ArmDll.Forms
{
    /// <summary>
    /// Сообщение о неверно заполненных данных
    /// </summary>
    public partial class ValidationForm : Arm.Form.ArmForm
    {
        public ValidationForm(string message)
        {
            InitializeComponent();
            lblMessage.Text = message;
        }

        public static void ShowDialog(string message)
        {
            using (ValidationForm form = new ValidationForm(message))
            {
                form.ShowDialog();
            }
        }
    }
}
