using ArmDll.DomainModel;

namespace ArmPanel.Forms
{
    /// <summary>
    /// Новая редакция карточки из открытого документа: дата редакции и дата вступления в силу
    /// </summary>
    public partial class addEditionForm : Arm.Form.ArmForm
    {
        public addEditionForm(ArmWordManager manager, Card card, bool isProject)
        {
            InitializeComponent();
            // The caption quotes the card name and appends " (проект)" only for a project, e.g.
            // Редакция документа "Устав" (проект).
            Text = "Редакция документа \"" + card.name + "\"" + (isProject ? " (проект)" : "");
        }
    }
}
