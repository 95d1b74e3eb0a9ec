namespace ArmDll.UI
{
    /// <summary>
    /// Выбор даты принятия из дат редакций, когда документ перестает быть проектом
    /// </summary>
    public partial class selectAdopDate : Arm.Form.ArmForm
    {
        public selectAdopDate()
        {
            InitializeComponent();
        }
    }
}
