/*
 * Search dialog for documents. The constructor fills the territory, kind and state lists. One
 * button searches by every field through parameters(); the other searches by dates, number, name,
 * kind and territory. Either way the found list goes into result and the dialog closes with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ArmDll.DomainModel;
using ArmDll.Helpers;
using ArmDll.ISessionExtensions;
using ArmDll.Services.ORM;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Поиск документов по реквизитам (findCards) или по датам (findCardsByDate)
    /// </summary>
    public partial class SearchForm : Arm.Form.ArmForm
    {
        /// <summary>
        /// Stays null until one of the search buttons is clicked.
        /// </summary>
        internal IList result;

        public SearchForm()
        {
            InitializeComponent();
            ISessionTerritoryExtensions.fillTerritoriesEx(cbTerritory);
            // The blank first item leaves cbKind.Text empty when chosen. Card kinds are listed
            // before additional-info kinds.
            cbKind.Items.Add("");
            foreach (Kind kind in new KindORMManager().getKindsByType("card")) cbKind.Items.Add(kind.name);
            foreach (Kind kind in new KindORMManager().getKindsByType("additionInfo")) cbKind.Items.Add(kind.name);
            cbState.Items.Add("");
            cbState.Items.AddRange(StateValue.State);
        }

        private string territoryName()
        {
            KeyValuePair<string, string> item = (KeyValuePair<string, string>)cbTerritory.SelectedItem;
            // The "all" entry maps to an empty name; any other entry yields its Value.
            return item.Key == "all" ? "" : item.Value;
        }

        private static string flag(CheckBox box)
        {
            // The check box has three states: indeterminate gives "", checked gives "1" and
            // unchecked gives "0".
            return box.CheckState == CheckState.Indeterminate ? "" : box.Checked ? "1" : "0";
        }

        private static DateTime date(DateTimePicker picker)
        {
            // An unchecked picker yields default(DateTime), which is DateTime.MinValue, instead of
            // its shown value. The time of day is dropped.
            return picker.Checked ? picker.Value.Date : default(DateTime);
        }

        internal FindCardParameters parameters()
        {
            return new FindCardParameters(territoryName(), tbName.Text, flag(chkBasic), cbKind.Text, cbKindType.Text, tbNumber.Text, tbSubject.Text,
                tbSubjectKind.Text, date(dtpCreateFrom), date(dtpCreateTo), date(dtpAdoptionFrom), date(dtpAdoptionTo), cbConform.Text, cbState.Text,
                flag(chkWasSend), flag(chkServerProcessed), tbJuristic.Text, flag(chkIsReady), flag(chkIsNormative), tbEdition.Text);
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            result = new CardORMManager().findCards(parameters());
            DialogResult = DialogResult.OK;
        }

        private void btnFindByDate_Click(object sender, EventArgs e)
        {
            // Unlike parameters(), this passes each picker's Value without looking at Checked, so
            // unchecked pickers still pass their displayed dates.
            result = CardORMManager.findCardsByDate(dtpAdoptionFrom.Value, dtpAdoptionTo.Value, dtpCreateFrom.Value, dtpCreateTo.Value,
                territoryName(), tbNumber.Text, tbName.Text, cbKind.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
