using System.Collections.Generic;
using System.Windows.Forms;
using ArmDll.DomainModel;
using ArmDll.ISessionExtensions;

namespace Arm.UI.Controls.ArmPanel
{
    /// <summary>
    /// Публикации карточки: список, добавление, изменение, удаление
    /// </summary>
    public partial class PublicationsListControl : UserControl
    {
        public PublicationsListControl()
        {
            InitializeComponent();
        }

        public IList<Publication> Publications { get; set; }

        /// <summary>
        /// Список публикаций карточки вида cardType (card, additionInfo)
        /// </summary>
        public void DataBind(string cardType)
        {
            // cardType is not used. The grid is always filled from Publications, with null passed
            // as the first argument to fillPublications.
            ISessionPublicationExtensions.fillPublications(null, Publications, dataGridView);
        }
    }
}
