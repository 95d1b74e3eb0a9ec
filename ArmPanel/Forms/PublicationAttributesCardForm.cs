/*
 * OK/Cancel dialog around the publication control; the caller reads the values through the public
 * control field.
 */
namespace ArmPanel.Forms
{
    /// <summary>
    /// Публикация карточки
    /// </summary>
    public partial class PublicationAttributesCardForm : Arm.Form.ArmForm
    {
        public PublicationAttributesCardForm()
        {
            InitializeComponent();
        }
    }
}
