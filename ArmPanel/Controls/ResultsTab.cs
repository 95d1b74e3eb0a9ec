/*
 * Lists the found cards in a read-only grid and returns the ids from the hidden id column of the
 * selected rows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ArmDll.Helpers;

namespace ArmPanel.Controls
{
    /// <summary>
    /// Найденные НПА, из которых выбирается документ для ссылки
    /// </summary>
    public partial class ResultsTab : UserControl
    {
        public ResultsTab()
        {
            InitializeComponent();
        }

        public void fillGrid(IList cards)
        {
            // All cards are written, from index 0 up to cards.Count.
            new FormFiller().fillCardRows(dataGridView, cards, 0, cards.Count);
        }

        public List<long> getListOfSelectedCards()
        {
            List<long> ids = new List<long>();
            // The cast requires each id cell to hold a boxed long; the ids follow the order of
            // SelectedRows.
            foreach (DataGridViewRow row in dataGridView.SelectedRows) ids.Add((long)row.Cells["id"].Value);
            return ids;
        }
    }
}
