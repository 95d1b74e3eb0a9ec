/*
 * Drives the administration windows (territories, users, activity report and acts of transfer)
 * through their controls and click handlers, and checks the results in the database through the
 * ORM managers. Shown messages are collected by Dialogs.Answer, whose returned list the tests
 * assert on. With a handler, Dialogs.Answer also fills in a dialog as it opens. The activity
 * report is read from a window titled "Word (стенд)" that WordText polls for. UpdatesTests serves
 * updates.xml from a local FTP server run as a Python process and checks the message that
 * MainForm.updatesMessage builds from it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using Arm.UI.Domain.Services;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using Xunit;

namespace ArmDll.Tests
{
    public class AdminTests
    {
        /// <summary>
        /// Adds a territory through the form and renames it by selecting its row. Then it gives the
        /// territory a card and checks that delete shows a single refusal and leaves the territory
        /// stored.
        /// </summary>
        [Fact]
        public void TerritoriesFormAddsRenamesDeletesAndRefusesATerritoryWithCards()
        {
            Database.Use();
            TerritoriesForm form = new TerritoriesForm();
            form.Show();
            form.tbCode.Text = "ad.001";
            form.tbName.Text = "Новый муниципалитет";
            form.btnAdd_Click(null, null);
            // the boxes show the row the grid highlights again, which "Изменить" would write to
            Assert.Equal(((Territory)form.dgvTerritories.SelectedRows[0].Tag).code, form.tbCode.Text);
            // The new territory's row is found by its code cell and selected explicitly, so
            // btnSave_Click writes the new name to it.
            DataGridViewRow row = form.dgvTerritories.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["code"].Value == "ad.001");
            row.Selected = true;
            form.tbName.Text = "Переименованный";
            form.btnSave_Click(null, null);
            Assert.Equal("Переименованный", new TerritoryORMManager().findTerritory("ad.001").name);

            // The card goes to the territory as re-read from the database; its row is then
            // selected again for delete.
            Database.Card(new TerritoryORMManager().findTerritory("ad.001"), "О муниципалитете", new DateTime(2024, 5, 5));
            form.dgvTerritories.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["code"].Value == "ad.001").Selected = true;
            // The delete handler does not throw here; the refusal arrives as one shown message.
            List<string> refused = Dialogs.Answer(() => form.btnDelete_Click(null, null));
            Assert.Contains("числятся 1 НПА", Assert.Single(refused));
            Assert.NotNull(new TerritoryORMManager().findTerritory("ad.001"));
        }

        /// <summary>
        /// Adds a user through the UserForm dialog opened by the Add button, with one right and one
        /// territory checked, then deletes the user and finds it again in the grid of deleted
        /// users.
        /// </summary>
        [Fact]
        public void UsersFormAddsAUserWithRightsAndRestrictionsAndDeletesIt()
        {
            Database.Use();
            Territory closed = Database.Territory("ad.002");
            UsersForm users = new UsersForm();
            // The handler fills in the UserForm that btnAdd_Click opens and presses OK on it.
            Dialogs.Answer(() => users.btnAdd_Click(null, null), handle: form =>
            {
                UserForm user = (UserForm)form;
                user.tbLogin.Text = "operator";
                user.tbPassword.Text = "pw";
                user.tbFio.Text = "Оператор";
                user.clbRights.SetItemChecked(user.clbRights.Items.IndexOf("s"), true);
                // Every territory box is set explicitly, checked only for the new territory's
                // name, so no other box stays checked.
                for (int i = 0; i < user.clbTerritories.Items.Count; i++)
                    user.clbTerritories.SetItemChecked(i, user.clbTerritories.Items[i].ToString() == closed.name);
                user.btnOk.PerformClick();
                return true;
            });
            User saved = new UserController().getUserByLoginAndPassword("operator", "pw");
            Assert.Equal(new[] { "s" }, saved.credentional);
            // The restriction is stored as the territory id in string form, although the boxes
            // show names.
            Assert.Equal(new[] { closed.id.ToString() }, saved.restrictedTerritories);
            // A user with no logged actions shows "<-не известно->" in the activity column.
            Assert.Contains(users.dgvUsers.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["login"].Value == "operator" && (string)r.Cells["activity"].Value == "<-не известно->");

            users.dgvUsers.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["login"].Value == "operator").Selected = true;
            users.btnDelete_Click(null, null);
            // After delete, the grid filled by btnDeleted_Click lists the login again.
            users.btnDeleted_Click(null, null);
            Assert.Contains(users.dgvUsers.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["login"].Value == "operator");
        }

        /// <summary>
        /// Polls up to 60 times, 50 ms apart (about 3 seconds), for an open window titled "Word
        /// (стенд)" whose first control's text contains expected; Application.DoEvents runs pending
        /// window messages before each try. Returns that text, or an empty string if none appears,
        /// which then fails the caller's Contains asserts.
        /// </summary>
        private static string WordText(string expected)
        {
            for (int i = 0; i < 60; i++)
            {
                Application.DoEvents();
                // ToList takes a snapshot of the matching open forms before they are read.
                foreach (Form window in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Word (стенд)").ToList())
                {
                    string text = window.Controls[0].Text;
                    if (text.Contains(expected)) return text;
                }
                Thread.Sleep(50);
            }
            return "";
        }

        /// <summary>
        /// Creates a territory as the admin, checks only the admin in the user list and runs the
        /// report, then waits for report text that contains the new territory's code under a
        /// creation entry.
        /// </summary>
        [Fact]
        public void ActivityReportListsWhatTheUserDidToday()
        {
            Database.Use();
            new TerritoryController().saveTerritory(new Territory { code = "ad.003", name = "Для отчета" });
            ActivityReportForm report = new ActivityReportForm();
            // Every box is set explicitly, so only the user with login "admin" is checked.
            for (int i = 0; i < report.clbUsers.Items.Count; i++) report.clbUsers.SetItemChecked(i, ((User)report.clbUsers.Items[i]).login == "admin");

            report.btnOk_Click(null, null);

            string text = WordText("ad.003");
            Assert.Contains("о действиях пользователей", text);
            Assert.Contains("(admin)", text);
            Assert.Contains("Создал муниципалитет:", text);
        }

        /// <summary>
        /// Builds two expert-conclusion cards marked as sent and processed and stores two test
        /// certificates. It creates an act of transfer signed for a sender and a recipient. It then
        /// finds the act, checks its document, detached signature and linked cards, and deletes it.
        /// </summary>
        [Fact]
        public void ActOfTransferIsSignedByBothFoundAndDeleted()
        {
            Territory territory = Database.Territory("ad.004");
            Kind conclusion = new KindORMManager().findKind("Экспертное заключение", "additionInfo");
            List<long> ids = new List<long>();
            foreach (string name in new[] { "Заключение 1", "Заключение 2" })
            {
                Card card = Database.Card(territory, name, new DateTime(2024, 6, 1));
                card.kind = conclusion;
                // With both state flags set, these two cards are the ones btnLoad_Click lists, as
                // the row count of 2 below checks.
                card.state.wasSend = card.state.serverProcessed = true;
                new CardORMManager().update(card);
                ids.Add(card.id);
            }
            // A certificate is stored for the sender and another for the recipient, each with a
            // position text that later appears in the act.
            TestCertificates.Store("Иванов Иван", "Эксперт");
            TestCertificates.Store("Петров Петр", "Начальник отдела");

            ActsForm acts = new ActsForm(territory);
            acts.cbKind.SelectedItem = acts.cbKind.Items.Cast<Kind>().Single(k => k.name == "Экспертное заключение");
            acts.btnLoad_Click(null, null);
            // FormFiller collects garbage: mono's finalizers rewrite the store's key files meanwhile
            GC.WaitForPendingFinalizers();
            Assert.Equal(2, acts.dgvCards.Rows.Count);
            acts.dgvCards.SelectAll();
            // Last picks the last certificate in the list whose subject matches the name.
            acts.cbSender.SelectedItem = acts.cbSender.Items.Cast<X509Certificate2>().Last(c => c.Subject.Contains("Иванов"));
            acts.cbRecipient.SelectedItem = acts.cbRecipient.Items.Cast<X509Certificate2>().Last(c => c.Subject.Contains("Петров"));
            // Creating the act must show no messages; any that are shown end up in the failure
            // text through the join.
            List<string> errors = Dialogs.Answer(() => acts.btnCreate_Click(null, null));
            Assert.True(errors.Count == 0, string.Join("|", errors));

            // Cards put into an act leave the grid of loaded cards.
            Assert.Equal(0, acts.dgvCards.Rows.Count);
            acts.tbSender.Text = "Иванов";
            // Searching from today with a fragment of the sender's name finds the act just made.
            acts.dtpFrom.Value = DateTime.Today;
            acts.btnFind_Click(null, null);
            long reportId = (long)Assert.Single(acts.dgvActs.Rows.Cast<DataGridViewRow>()).Cells["id"].Value;
            // The description counts the documents and names both parties with their roles.
            Assert.Contains("2 документов между Иванов Иван(передавший) и Петров Петр(получивший)", (string)acts.dgvActs.Rows[0].Cells["description"].Value);
            Report report = new ReportORMManager().load(reportId);
            // The stored document bytes are read as UTF-8 text to find the sender line and the
            // second card's adoption number.
            string document = System.Text.Encoding.UTF8.GetString(report.wordDocument);
            Assert.Contains("Передал: Иванов Иван Эксперт", document);
            Assert.Contains("Экспертное заключение №:" + new CardORMManager().load(ids[1]).adoption.number, document);
            // The signature is detached CMS: ContentInfo wraps the document bytes, and the
            // detached flag means report.signature holds only the signature. CheckSignature(true)
            // verifies the signature value without building a certificate chain, so the test
            // certificates pass.
            SignedCms signature = new SignedCms(new ContentInfo(report.wordDocument), true);
            signature.Decode(report.signature);
            signature.CheckSignature(true);
            // Both card ids are linked to the report; sorting both sides makes the comparison
            // ignore the order in which they come back.
            Assert.Equal(ids.OrderBy(i => i), new CardORMManager().getReportAdditionInfos(reportId).OrderBy(i => i));

            acts.dgvActs.Rows[0].Selected = true;
            // Deleting the selected act leaves no report for the same search.
            acts.btnDeleteAct_Click(null, null);
            Assert.Empty(new ReportORMManager().findReports("", "Иванов", "", DateTime.Today, DateTime.Today));
        }
    }

    /// <summary>
    /// Belongs to the "App.config" collection, which AppConfigFirst orders ahead of the others.
    /// </summary>
    [Collection("App.config")]
    public class UpdatesTests
    {
        [Fact]
        public void UpdatesFromTheFtpServerNameANewerVersionOrNothing()
        {
            // A randomly named folder under the temp path serves as the FTP root.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Process ftp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p 18021 -u arm -P armftp -d " + folder) { UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // Tries a TCP connect every 100 ms, up to 100 times (about 10 seconds), until the
                // server accepts; if it never does, the loop just ends and the asserts below fail.
                for (int i = 0; i < 100; i++)
                {
                    try { new TcpClient("127.0.0.1", 18021).Close(); break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                // With version 22 plus build 3 the message names the build; with version 23 it
                // names the version, shown as 2.3; with version 22 alone it reports no updates.
                File.WriteAllText(Path.Combine(folder, "updates.xml"), "<Updates><version number=\"22\" reliseDate=\"2024-01-01T00:00:00\"><build number=\"3\" reliseDate=\"2024-02-01T00:00:00\"/></version></Updates>");
                // Each rewrite of updates.xml changes the answer, so updatesMessage reads the file
                // again on every call.
                Assert.Equal("Доступна новая сборка 3", MainForm.updatesMessage());
                File.WriteAllText(Path.Combine(folder, "updates.xml"), "<Updates><version number=\"23\" reliseDate=\"2024-03-01T00:00:00\"/></Updates>");
                Assert.Equal("Доступна новая версия 2.3", MainForm.updatesMessage());
                File.WriteAllText(Path.Combine(folder, "updates.xml"), "<Updates><version number=\"22\" reliseDate=\"2024-01-01T00:00:00\"/></Updates>");
                Assert.Equal("Обновлений нет", MainForm.updatesMessage());
            }
            finally
            {
                // The server process is killed even when an assert fails.
                ftp.Kill();
            }
        }
    }
}
