/*
 * Builds a card search from the name text, the adoption number and an optional range of adoption
 * dates, always limited to the document type given to the constructor; clearAll empties these
 * criteria.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;

namespace ArmPanel.Controls
{
    /// <summary>
    /// Критерии поиска местных НПА для ссылки: название, номер, даты принятия; вид типа документов формы
    /// </summary>
    public partial class CriteriesTab : UserControl
    {
        private readonly string _docsType;

        public CriteriesTab(string docsType)
        {
            InitializeComponent();
            _docsType = docsType;
        }

        private static DateTime date(DateTimePicker picker)
        {
            // An unchecked picker gives default(DateTime), the same value passed for the unused
            // date slots; .Date drops the time part, so 15.03 14:20 becomes 15.03 00:00.
            return picker.Checked ? picker.Value.Date : default(DateTime);
        }

        public IList findNpda()
        {
            // The arguments are positional, so their order matters; every criterion this tab does
            // not set is an empty string or default(DateTime).
            return new CardORMManager().findCards(new FindCardParameters("", tbName.Text, "", "", _docsType, tbNumber.Text, "", "",
                default(DateTime), default(DateTime), date(dtpFrom), date(dtpTo), "", "", "", "", "", "", "", ""));
        }

        public void clearAll()
        {
            tbName.Text = tbNumber.Text = "";
            dtpFrom.Checked = dtpTo.Checked = false;
        }
    }
}
