/*
 * Edits the main attributes of the card in Card: name, kind, number, adoption date, territory and
 * adopting body, and the normative flag. DataBind copies the card into the controls and then loads
 * the adopting bodies for the selected territory. Later edits raise changed, which writes every
 * field back to the card at once. Changing the territory reloads the list of adopting bodies and
 * does not write to the card. Card must be set before DataBind is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ArmDll.DomainModel;
using ArmDll.ISessionExtensions;
using ArmDll.Services.ORM;

namespace Arm.UI.Domain.Controls
{
    /// <summary>
    /// Реквизиты карточки: название, вид, номер и дата принятия, территория и орган принятия, нормативность
    /// </summary>
    public partial class MainCardAttributesControl : UserControl
    {
        /// <summary>
        /// True while code fills the controls, so changed and the territory handler do nothing and
        /// half-filled controls are not copied into Card.
        /// </summary>
        private bool _binding;

        public MainCardAttributesControl()
        {
            InitializeComponent();
        }

        public Card Card { get; set; }

        public void DataBind()
        {
            _binding = true;
            tbName.Text = Card.name;
            tbNumber.Text = Card.adoption.number;
            // DateTimePicker.Value throws ArgumentOutOfRangeException below MinDate, so a date
            // such as default(DateTime) leaves the picker showing its previous value.
            if (Card.adoption.date >= AdoptionDate.MinDate) AdoptionDate.Value = Card.adoption.date;
            chkNormative.Checked = Card.state.isNormative;
            cbKind.Items.Clear();
            foreach (Kind kind in new KindORMManager().getKindsByType(Card.kind.type.name))
            {
                cbKind.Items.Add(kind);
                // The kind is matched by id because the loaded kinds are separate instances; if no
                // id matches, nothing is selected.
                if (kind.id == Card.kind.id) cbKind.SelectedItem = kind;
            }
            Subject subject = Card.adoption.subject;
            ISessionTerritoryExtensions.fillTerritories(cbTerritory, subject == null ? null : subject.territory);
            // The flag is cleared before fillSubjects, which sets and clears it again around its
            // own filling.
            _binding = false;
            fillSubjects();
        }

        private void fillSubjects()
        {
            // With no territory selected, the previous list of adopting bodies stays as it is.
            if (cbTerritory.SelectedItem == null) return;
            _binding = true;
            cbSubject.Items.Clear();
            foreach (Subject subject in new SubjectORMManager().findCardSubjects(((KeyValuePair<string, string>)cbTerritory.SelectedItem).Key))
            {
                cbSubject.Items.Add(subject);
                // After Items.Clear nothing is selected, so a territory without the card's body
                // leaves cbSubject empty and Card.adoption.subject unchanged.
                if (Card.adoption.subject != null && subject.id == Card.adoption.subject.id) cbSubject.SelectedItem = subject;
            }
            _binding = false;
        }

        private void changed(object sender, EventArgs e)
        {
            // All fields are copied, not only the sender's; an empty kind or body selection keeps
            // the card's current value.
            if (_binding || Card == null) return;
            Card.name = tbName.Text;
            Card.adoption.number = tbNumber.Text;
            Card.state.isNormative = chkNormative.Checked;
            if (cbKind.SelectedItem != null) Card.kind = (Kind)cbKind.SelectedItem;
            if (cbSubject.SelectedItem != null) Card.adoption.subject = (Subject)cbSubject.SelectedItem;
        }

        private void cbTerritory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Outside DataBind, this handler reloads the adopting bodies.
            if (!_binding) fillSubjects();
        }
    }
}
