/*
 * Shows a card's editions in a grid that an extension helper fills. Editions must be set before
 * DataBind is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ArmDll.DomainModel;
using ArmDll.ISessionExtensions;

namespace Arm.UI.Controls.Controls
{
    /// <summary>
    /// Редакции карточки: список, удаление, проверка подписи
    /// </summary>
    public partial class EditionsListControl : UserControl
    {
        public EditionsListControl()
        {
            InitializeComponent();
        }

        public IList<Edition> Editions { get; set; }

        /// <summary>
        /// Passes Editions and the grid to fillEditions with a null first argument, and nothing
        /// else.
        /// </summary>
        public void DataBind()
        {
            ISessionEditionExtensions.fillEditions(null, Editions, dataGridView);
        }
    }
}
