/*
 * Shows the version of the panel assembly and the version of the library assembly that defines
 * Card.
 */
using System.Reflection;

namespace ArmPanel.Forms
{
    /// <summary>
    /// О версии панели
    /// </summary>
    public partial class ArmVersionForm : Arm.Form.ArmForm
    {
        public ArmVersionForm()
        {
            InitializeComponent();
            lblVersion.Text = "АРМ Муниципал, панель Word, версия " + Assembly.GetExecutingAssembly().GetName().Version
                + "\nБиблиотека ArmDll, версия " + typeof(ArmDll.DomainModel.Card).Assembly.GetName().Version;
        }
    }
}
