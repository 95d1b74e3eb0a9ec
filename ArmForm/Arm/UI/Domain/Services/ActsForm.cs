/*
 * Creates and manages transfer acts for addition-info documents of one territory. The constructor
 * fills the kind list. It also puts every certificate from the current user's personal store into
 * both the sender list and the recipient list. Load fills the card grid with loaded documents of
 * the chosen kind. Create turns the selected cards into an act signed with the two chosen
 * certificates, then reloads the card grid. Find fills the act grid by number, parties and date
 * range. The act buttons show, delete or open in Word the acts selected there. Actions go through
 * run, so exceptions end in an error dialog instead of leaving the handler.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.Helpers;
using ArmDll.Services;
using ArmDll.Services.Converter;
using ArmDll.Services.ORM;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Акты приема-передачи доп. информации: создание из загруженных документов, подписанное двумя сертификатами; поиск, документы, удаление, открытие
    /// </summary>
    public partial class ActsForm : Arm.Form.ArmForm
    {
        /// <summary>
        /// Territory given by the caller. btnLoad_Click reads its id, so it must not be null when
        /// Load is pressed.
        /// </summary>
        private readonly Territory _territory;

        public ActsForm(Territory territory)
        {
            InitializeComponent();
            _territory = territory;
            cbKind.DisplayMember = "name";
            foreach (Kind kind in new KindORMManager().getKindsByType("additionInfo")) cbKind.Items.Add(kind);
            // With no kinds nothing is selected. The cast in btnLoad_Click then yields null, and
            // reading its id throws inside run.
            if (cbKind.Items.Count > 0) cbKind.SelectedIndex = 0;
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 certificate in store.Certificates)
            {
                cbSender.Items.Add(certificate);
                cbRecipient.Items.Add(certificate);
            }
            store.Close();
            cbSender.DisplayMember = cbRecipient.DisplayMember = "Subject";
            // The search range defaults to start one month back from today.
            dtpFrom.Value = DateTime.Today.AddMonths(-1);
        }

        private void run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        private static List<long> selectedIds(DataGridView grid)
        {
            List<long> ids = new List<long>();
            // The grid must have an "id" column holding a boxed long, or unboxing throws.
            foreach (DataGridViewRow row in grid.SelectedRows) ids.Add((long)row.Cells["id"].Value);
            return ids;
        }

        private void showCards(List<long> ids)
        {
            // Page 0 with a size equal to the list length puts all rows on one page. Math.Max
            // keeps the size at 1 for an empty list.
            new FormFiller().fillCardRows(dgvCards, ids, 0, Math.Max(ids.Count, 1));
        }

        internal void btnLoad_Click(object sender, EventArgs e)
        {
            run(() => showCards(new CardORMManager().getLoadedAdditionInfo(_territory.id, ((Kind)cbKind.SelectedItem).id)));
        }

        internal void btnCreate_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                List<long> ids = selectedIds(dgvCards);
                // Nothing is created unless at least one card and both certificates are chosen.
                if (ids.Count == 0 || cbSender.SelectedItem == null || cbRecipient.SelectedItem == null)
                {
                    ValidationForm.ShowDialog("Выберите документы, сертификаты передающего и получающего");
                    return;
                }
                new ReportController((X509Certificate2)cbSender.SelectedItem, (X509Certificate2)cbRecipient.SelectedItem).createReport(ids);
                btnLoad_Click(null, null);
            });
        }

        internal void btnFind_Click(object sender, EventArgs e)
        {
            run(() =>
            {
                List<long> acts = new ReportORMManager().findReports(tbNumber.Text, tbSender.Text, tbRecipient.Text, dtpFrom.Value, dtpTo.Value);
                new FormFiller().fillAktsRows(dgvActs, acts, 0, acts.Count);
            });
        }

        private void btnActCards_Click(object sender, EventArgs e)
        {
            // Every selected act refills the same card grid. With two acts selected, only the
            // second act's cards stay visible.
            foreach (long id in selectedIds(dgvActs)) run(() => showCards(new CardORMManager().getReportAdditionInfos(id)));
        }

        internal void btnDeleteAct_Click(object sender, EventArgs e)
        {
            // Each deletion has its own run, so one failing act shows an error and the loop
            // continues with the rest. The act list is searched again afterwards.
            foreach (long id in selectedIds(dgvActs)) run(() => new ReportORMManager().delete(id));
            btnFind_Click(null, null);
        }

        private void btnOpenAct_Click(object sender, EventArgs e)
        {
            foreach (long id in selectedIds(dgvActs))
            {
                // Writes the act's stored Word bytes to a file with the configured extension and
                // starts Word on that file.
                run(() => Shell.StartWord(Converter.CreateFileFromBytes(new ReportORMManager().load(id).wordDocument, ArmDll.Session.CurrentSession.programmSettings.fileExt)));
            }
        }
    }
}
