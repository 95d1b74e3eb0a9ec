/*
 * Drives WebSearchForm against a local stub service that is started once per test run and serves a
 * data file placed next to the test assembly. Search fills the name and date fields, clicks
 * search, and pumps the message loop until the form title no longer shows the search in progress.
 * It then returns the results grid. The tests check that a district and a name part narrow the
 * results, and that a stored link with a given text is saved only once.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Arm.UI.Domain.Services;
using ArmDll.Services.ORM;
using ArmForm.UI;
using Xunit;

namespace ArmDll.Tests
{
    public class WebSearchTests
    {
        /// <summary>
        /// Static so every test in the class shares one stub server; the first call to Open starts
        /// it.
        /// </summary>
        private static DostupStub.DostupServer _server;

        private static WebSearchForm Open()
        {
            Database.Use();
            if (_server == null)
            {
                // The data file path is taken from the test assembly's location, so it doesn't
                // depend on the working directory.
                _server = new DostupStub.DostupServer(18096, Path.Combine(Path.GetDirectoryName(new Uri(typeof(WebSearchTests).Assembly.CodeBase).LocalPath), "dostup", "data.xml"));
                _server.Start();
            }
            // The address and proxy settings go on the session before the form is created. After
            // the form is shown, the same address is also passed to it directly.
            Session.CurrentSession.programmSettings.webSearchAdress = "http://127.0.0.1:18096/rnla-links/ws";
            Session.CurrentSession.programmSettings.useProxyForWebLinks = false;
            WebSearchForm form = MainForm.newWebSearchForm();
            form.Show();
            form.setServerAdress(Session.CurrentSession.programmSettings.webSearchAdress);
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; Single makes a missing or duplicated control name fail
            // the test.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static DataGridView Search(WebSearchForm form, string name, DateTime from, DateTime to)
        {
            Find<TextBox>(form, "tbName").Text = name;
            Find<DateTimePicker>(form, "dtpAdoptionDateStart").Value = from;
            Find<DateTimePicker>(form, "dtpAdoptionDateEnd").Value = to;
            Find<Button>(form, "btnSearch").PerformClick();
            // At most 200 rounds of 20 ms, about 4 seconds; DoEvents lets the form handle the
            // search result on the UI thread while the test waits.
            for (int i = 0; i < 200 && form.Text.StartsWith("Идет поиск"); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return Find<DataGridView>(form, "dgvDocuments");
        }

        [Fact]
        public void SearchByPartOfANameAndDatesListsOnlyTheMatchingDocuments()
        {
            WebSearchForm form = Open();
            // The stub reports 12 documents and three registry ids.
            Assert.EndsWith("документов в базе - 12", form.checkConnection(Session.CurrentSession.programmSettings.webSearchAdress));
            Assert.Equal(3, Find<ComboBox>(form, "cbRegistryId").Items.Count);
            ComboBox districts = Find<ComboBox>(form, "cbDistrict");
            // The district is chosen by its display text, and that fills the region list with
            // "Все" plus two regions.
            districts.SelectedIndex = districts.Items.Cast<object>().ToList().FindIndex(d => d.ToString() == "Центральный федеральный округ");
            Assert.Equal(new[] { "Все", "Московская область", "Тульская область" }, Find<ComboBox>(form, "cbRegion").Items.Cast<object>().Select(r => r.ToString()));

            // Searches for part of a name with adoption dates limited to 2023.
            DataGridView found = Search(form, "бюджете", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));

            // in the district chosen: not the Выборгский район's
            Assert.Equal(2, found.Rows.Count);
            Assert.All(found.Rows.Cast<DataGridViewRow>(), r => Assert.Contains("бюджете", (string)r.Cells["description"].Value));
            Assert.DoesNotContain(found.Rows.Cast<DataGridViewRow>(), r => ((string)r.Cells["description"].Value).Contains("2023 год"));
            Assert.DoesNotContain(found.Rows.Cast<DataGridViewRow>(), r => ((string)r.Cells["description"].Value).Contains("Выборг"));
            form.Close();
        }

        [Fact]
        public void StoredLinkIsSavedOnceAndRefusedTheSecondTime()
        {
            WebSearchForm form = Open();
            DataGridView found = Search(form, "Устава", new DateTime(2021, 1, 1), new DateTime(2021, 12, 31));
            found.Rows[0].Selected = true;
            // A unique title, so documents saved by earlier runs against the same database don't
            // match the count below.
            string title = "Устав Тулы " + Guid.NewGuid();

            for (int attempt = 0; attempt < 2; attempt++)
            {
                // Clicks the add button twice, answering Yes each time and typing the same title
                // into the StoredQuestion form; only one link with that text may end up stored.
                Dialogs.Answer(() => Find<Button>(form, "btnAddStored").PerformClick(), DialogResult.Yes, form2 =>
                {
                    if (form2 is StoredQuestion question) question.textForChange.Text = title;
                });
            }

            StoredLinksORMManager links = new StoredLinksORMManager();
            Assert.Single(links.getStoredLinks(Session.CurrentSession.loggedUser.id.ToString()), l => l.text == title);
            // The stored link's linkId is the id cell of the row that was selected.
            Assert.Equal(found.Rows[0].Cells["id"].Value, links.getStoredLinkByText(title).linkId);
            form.Close();
        }
    }
}
