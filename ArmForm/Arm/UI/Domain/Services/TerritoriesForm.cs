/*
 * Territory editor. The grid lists the territories, with each Territory object kept in its row's
 * Tag, and selecting a row copies its code and name into the text boxes. Add, change and delete go
 * through TerritoryController inside run, which reloads the grid after success and shows an error
 * dialog on failure.
 */
using System;
using System.Windows.Forms;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.Services.ORM;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Муниципалитеты: список, добавление, изменение, удаление
    /// </summary>
    public partial class TerritoriesForm : Arm.Form.ArmForm
    {
        public TerritoriesForm()
        {
            InitializeComponent();
            fill();
        }

        private void fill()
        {
            dgvTerritories.Rows.Clear();
            foreach (Territory territory in new TerritoryORMManager().getTerritories())
            {
                // Rows.Add returns the new row's index, which is used to attach the entity so
                // selected() can get it back.
                dgvTerritories.Rows[dgvTerritories.Rows.Add(territory.code, territory.name)].Tag = territory;
            }
            // Syncs the text boxes with whichever row is selected after the reload.
            dgvTerritories_SelectionChanged(dgvTerritories, EventArgs.Empty);
        }

        private Territory selected()
        {
            return dgvTerritories.SelectedRows.Count == 0 ? null : (Territory)dgvTerritories.SelectedRows[0].Tag;
        }

        private void dgvTerritories_SelectionChanged(object sender, EventArgs e)
        {
            // With no row selected, the text boxes keep their current contents.
            if (selected() == null) return;
            tbCode.Text = selected().code;
            tbName.Text = selected().name;
        }

        private void run(Action action)
        {
            try
            {
                action();
                // fill runs only if the action did not throw, so after a failure the grid is not
                // reloaded.
                fill();
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        internal void btnAdd_Click(object sender, EventArgs e)
        {
            // Builds a new Territory from the text boxes, independent of the grid selection.
            run(() => new TerritoryController().saveTerritory(new Territory { code = tbCode.Text, name = tbName.Text }));
        }

        internal void btnSave_Click(object sender, EventArgs e)
        {
            Territory territory = selected();
            if (territory == null) return;
            // The selected entity is changed in place before the update call.
            territory.code = tbCode.Text;
            territory.name = tbName.Text;
            run(() => new TerritoryController().updateTerritory(territory));
        }

        internal void btnDelete_Click(object sender, EventArgs e)
        {
            Territory territory = selected();
            if (territory != null) run(() => new TerritoryController().removeTerritory(territory));
        }
    }
}
