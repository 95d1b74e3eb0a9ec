using System.Windows.Forms;

namespace Arm.Form
{
    /// <summary>
    /// Базовая форма программы
    /// </summary>
    public class ArmForm : System.Windows.Forms.Form
    {
        public ArmForm()
        {
            // Every form derived from this one opens centred on the screen.
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
