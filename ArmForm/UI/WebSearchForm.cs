/*
 * Lets the user build a document search from combo boxes, text boxes and a date range, send it to
 * a remote document web service, and pick a result row. setServerAdress or checkConnection must
 * run first: they fix the base address and create both service objects in initializeService, and
 * setServerAdress also fills the registry and district lists once from the dictionary service. A
 * search runs in two asynchronous steps, CreateQueryAsync then GetDataAsync, and their completion
 * handlers parse the XML reply, fill dgvDocuments and re-enable the search button when they finish
 * or fail. Choosing a registry reloads the type, state and conformity lists, and the district,
 * region, territory and settlement combos each reload the level below them. Double-clicking a row
 * stores its id, link and description in public fields and sets DialogResult.Yes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using System.IO;
using System.Net;
using System.Web.Services;

using System.Threading;

using ArmDll;
using ArmDll.Forms;

using Arm.UI.Domain.Helpers.Web;
using ru = Arm.UI.Domain.ru;

namespace ArmForm.UI
{
	public partial class WebSearchForm : Form
	{

		#region структуры 

		/// <summary>
		/// Предложение в combobox
		/// </summary>
		internal class comboBoxValue
		{
			//текст 
			public string name;
			//uid внутренней модели данных
			public string id;

			/// <summary>
			/// Returning name makes the combo show the text, while id holds the Guid string that
			/// find and the update methods parse with new Guid.
			/// </summary>
			public override string ToString()
			{
				return name;
			}
		}
		#endregion
		
		//uid документа в сетевой базе
		public string webDocGuid;
		//ссылка на веб-приемную
		public string federalRegisterHyperLink;
		//адрес сервера
		string serverAdress;
		// прокси сервак
		public System.Net.WebProxy proxy;

		/// <summary>
		/// Set by the double-click handler to the row's description text; btnAddStored uses it,
		/// minus its first four characters, as the text it offers in the dialog.
		/// </summary>
		public string tag;

		// сервис поиска документов
		ru.scli.dostup.wsDocument.wsDocument srvDoc;
		// сервис справочников
		ru.scli.dostup1.wsDictionary.wsDictionary srvDic;


		/// <summary>
		/// The constructor also turns off Expect100Continue, a process-wide ServicePointManager
		/// setting, so every later HTTP request in the application sends its body without first
		/// waiting for a 100-continue reply.
		/// </summary>
		public WebSearchForm()
		{
			InitializeComponent();

			// disable the Expect: 100-continue header
			System.Net.ServicePointManager.Expect100Continue = false;
		}


		/// <summary>
		/// проверяет соединение с узлом 
		/// </summary>
		/// <param name="adress">адрес веб-сервиса</param>
		/// <returns>строка с количеством документов</returns>
		public string checkConnection(string adress)
		{
			adress = adress.TrimEnd('/');
			adress = adress + '/';
			serverAdress = adress;

			// Unlike setServerAdress, this method does not catch exceptions from creating the
			// services or from the synchronous GetDocumentTotal call, so they reach the caller.
			initializeService();

			return "Соединение установлено! Общее количество документов в базе - " + srvDoc.GetDocumentTotal().ToString();
		}

		/// <summary>
		/// устанавливает адресс сервера
		/// </summary>
		/// <param name="adress"></param>
		public void setServerAdress(string adress)
		{
			adress = adress.TrimEnd('/');
			adress = adress + '/';
			serverAdress = adress;
			// The lists are filled only while cbRegistryId is empty, so a later call with a new
			// address rebuilds the service objects but keeps the lists loaded from the first
			// server; any failure is shown in ErrorForm rather than thrown.
			try
			{
				// производим первую инициализаци
				initializeService();

				// заполняем комбобоксы на форме
				if (cbRegistryId.Items.Count == 0)
				{fillComboBoxValues(); }
			}
			catch (Exception ex)
			{
				ErrorForm.ShowDialog(ex);
			}
		}

		#region работа с веб-сервисом 

		/// <summary>
		/// создает объект вебсервиса и подвешивает ссобытия 
		/// </summary>
		void initializeService()
		{
			//объект класса, содержащего методы, которые позволяют выполнять
			//поиск документов
			srvDoc = new ru.scli.dostup.wsDocument.wsDocument();
			// Each call builds new service objects, each with its own empty cookie container, so
			// cookies from an earlier connection are not carried over.
			srvDoc.Url = serverAdress + @"wsDocument.asmx";
			srvDoc.CookieContainer = new CookieContainer();
			// proxy is read only here, so it has to be assigned before setServerAdress or
			// checkConnection; a later change takes effect only at the next initializeService.
			srvDoc.Proxy = proxy; 

			// These two completion events chain the search: CreateQueryCompleted starts
			// GetDataAsync, and GetDataCompleted fills the grid.
			srvDoc.GetDataCompleted += new ru.scli.dostup.wsDocument.GetDataCompletedEventHandler(
				srv_GetDataCompleted);

			srvDoc.CreateQueryCompleted += new ru.scli.dostup.wsDocument.CreateQueryCompletedEventHandler(
				srv_CreateQueryCompleted);


			//объект класса, содержащего методы, которые позволяют выполнять
			//получение информации из внутренних справочников, используемых для
			//представления документов системой доступа
			srvDic = new ru.scli.dostup1.wsDictionary.wsDictionary();
			// srvDic gets no completion handlers; the update methods call it synchronously, so the
			// form waits on each dictionary request.
			srvDic.Url = serverAdress + @"wsDictionary.asmx";
			srvDic.CookieContainer = new CookieContainer();
			srvDic.Proxy = proxy; 
		}

		/// <summary>
		/// Runs synchronously. The registry list is filled before the district list, and each list
		/// starts with an 'all' entry at index 0, which find and the update methods treat as no
		/// filter.
		/// </summary>
		private void fillComboBoxValues()
		{
			this.Text = "Веб-поиск (общее количество документов в базе - " + srvDoc.GetDocumentTotal() + " )";
			updateRegistry();
			updateDistrict();
		}


		/// <summary>
		/// кнопка добавления в избранное
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnAddStored_Click(object sender, EventArgs e)
		{
			// With no row selected nothing happens; MultiSelect is false in the designer, so
			// SelectedRows holds at most one row.
			if (dgvDocuments.SelectedRows.Count == 0)
			{ 
				return;
			}

			webDocGuid = dgvDocuments.SelectedRows[0].Cells["id"].Value.ToString();
			// Here the stored link is the bare id, while the double-click handler puts
			// webViewerAdress in front of it.
			federalRegisterHyperLink = webDocGuid;

			// добавим в базу
			StoredQuestion sq = new StoredQuestion();

			// description keeps the row text for saving. The dialog's text box may be replaced
			// below and edited by the user, and the confirmed text is what checkStoredLink tests
			// and saveStoredLink stores as its third value.
			sq.textForChange.Text = dgvDocuments.SelectedRows[0].Cells["description"].Value.ToString();
			string description = sq.textForChange.Text;
			if (tag != null)
			{
				// With a tag from an earlier double-click, its first four characters are dropped
				// and the rest replaces the text offered in the dialog; Remove throws if tag is
				// shorter than four characters.
				string tagWithOutMark = tag.Remove(0, 4);
				sq.textForChange.Text = tagWithOutMark;
				if (sq.ShowDialog() == DialogResult.Yes)
				{
					// A true result from checkStoredLink is taken to mean the link is new; false
					// shows the duplicate message and nothing is saved.
					if (StoredLinksHelper.checkStoredLink(sq.textForChange.Text))
					{
					    StoredLinksHelper.saveStoredLink(federalRegisterHyperLink, description, sq.textForChange.Text);

						System.Windows.Forms.MessageBox.Show("Ссылка добавлена в избранные.");
					}
					else
					{
						MessageBox.Show("Такая ссылка уже есть.");
					}
				}
			}

			// Because tag is tested first, the dialog opens only once per click: the branch above
			// handles a non-null tag and this one handles a null tag.
			if (tag == null && sq.ShowDialog() == DialogResult.Yes) 
			{
				if (StoredLinksHelper.checkStoredLink(sq.textForChange.Text))
				{
                    StoredLinksHelper.saveStoredLink(federalRegisterHyperLink, description, sq.textForChange.Text);

					System.Windows.Forms.MessageBox.Show("Ссылка добавлена в избранные.");
				}
				else
				{
					MessageBox.Show("Такая ссылка уже есть.");
				}
			}
		}

		private void btnOpenLink_Click(object sender, EventArgs e)
		{

			// Each selected row's id is appended to webViewerAdress from the session settings and
			// passed to Process.Start; with no selection the loop does nothing.
			foreach (DataGridViewRow thisRow in dgvDocuments.SelectedRows)
			{
				string docGuid = thisRow.Cells["id"].Value.ToString();
				System.Diagnostics.Process.Start(ArmDll.Session.CurrentSession.programmSettings.webViewerAdress + docGuid);
			}

		}

		void buttonSearch_Click(object sender, EventArgs e)
		{
			try
            {
                // Old rows and the previous pick are cleared before the query. The button stays
                // disabled until a completion handler or the catch below re-enables it, so a
                // second search cannot be started from it while one is running.
                dgvDocuments.Rows.Clear();

                btnSearch.Enabled = false;

                //удаляем предыдущие значения 
                this.webDocGuid = null;

                this.federalRegisterHyperLink = null;

                this.Text = "Идет поиск, пожалуйста ждите...";

                // find only starts the asynchronous query, so a failure caught here comes from
                // building the criteria, such as parsing a Guid, or from starting the call.
                find();
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);

                btnSearch.Enabled = true;

                this.Text = "Поиск не удался из за ошибки";
            }
		}
		

		/// <summary>
		/// устанавливает критерии и вызывает поиск
		/// </summary>
		void find()
		{
		   //формируем значение выбранного регистра
			Guid[] registries = new Guid[1];
			// Index 0 is the 'all' string, not a comboBoxValue, so it is never cast and becomes a
			// null array, meaning no registry filter; any other choice gives a one-element array
			// with that Guid. The type, state and conformity filters below follow the same rule.
			if (cbRegistryId.SelectedIndex != 0)
			{
				registries[0] =
					new Guid(((comboBoxValue)cbRegistryId.SelectedItem).id);
			}
			else
			{
				registries = null;
			}

            Guid[] types = new Guid[1];
			if (cbTypeId.SelectedIndex != 0)
			{
				types[0] =
					new Guid(((comboBoxValue)cbTypeId.SelectedItem).id);
			}
			else
			{
				types = null;
			}

            Guid[] states = new Guid[1];
			if (cbStateId.SelectedIndex != 0)
			{
				states[0] =
					new Guid(((comboBoxValue)cbStateId.SelectedItem).id);
			}
			else
			{
				states = null;
			}

			Guid[] conforms = new Guid[1];
			if (cbComformId.SelectedIndex != 0)
			{
				conforms[0] =
					new Guid(((comboBoxValue)cbComformId.SelectedItem).id);
			}
			else
			{
				conforms = null;
			}

			// поисковый объект
			ru.scli.dostup.wsDocument.SearchItem searchItem = new ru.scli.dostup.wsDocument.SearchItem();

			ru.scli.dostup.wsDocument.SearchDate searchDate = new ru.scli.dostup.wsDocument.SearchDate();
			// Both picker values form a Between range. The designer sets the start picker to 1
			// January 1800, so a start date left untouched limits the search almost only by the
			// end date.
			searchDate.From = dtpAdoptionDateStart.Value;
			searchDate.To = dtpAdoptionDateEnd.Value;
			searchDate.PeriodUsage = ru.scli.dostup.wsDocument.PeriodUsage.Between;

            searchItem.Name = tbName.Text;
            searchItem.AdoptionDate = searchDate;
            searchItem.StateRegistryNumber = tbNgr.Text;
            searchItem.Conforms = conforms;
            searchItem.States = states;
            searchItem.Types = types;
            searchItem.Registries = registries;
            searchItem.AdoptionNumber = tbDocNumer.Text;
            searchItem.SearchContent = true;
            searchItem.IsNormative = ru.scli.dostup.wsDocument.TernaryLogic.Undefined;
            searchItem.AllowSynonyms = true;
            searchItem.IsCorrection = ru.scli.dostup.wsDocument.TernaryLogic.Undefined;

            // The territory filter uses the deepest level chosen. Example: district D and region R
            // with territory 'all' sends R with children; territory T sends T, with children only
            // if cbLowLevel is checked; checked with settlement S sends S without children.
            Guid territoryGuid = Guid.Empty;
            searchItem.IncludeTerritoryChildren = true;
            // With district 'all', TerritoryId stays unset and the lower combos are ignored even
            // if they hold a selection.
            if (cbDistrict.SelectedIndex != 0)
            {
                territoryGuid = new Guid(((comboBoxValue)cbDistrict.SelectedItem).id);

                searchItem.TerritoryId = territoryGuid;

                if (cbRegion.SelectedIndex != 0)
                {
                    territoryGuid = new Guid(((comboBoxValue)cbRegion.SelectedItem).id);

                    searchItem.TerritoryId = territoryGuid;

                    if (cbTerritory.SelectedIndex != 0)
                    {
                        territoryGuid = new Guid(((comboBoxValue)cbTerritory.SelectedItem).id);

                        searchItem.IncludeTerritoryChildren = cbLowLevel.Checked;
                        
                        searchItem.TerritoryId = territoryGuid;

                        if (cbLowLevel.Checked == true)
                        {

                            if (cbLowLevelTerritory.SelectedIndex != 0)
                            {
                                territoryGuid = new Guid(((comboBoxValue)cbLowLevelTerritory.SelectedItem).id);

                                searchItem.IncludeTerritoryChildren = false;

                                searchItem.TerritoryId = territoryGuid;
                            }
                        }
                    }
                }
            }
			// Returns at once; the result arrives in srv_CreateQueryCompleted, which
			// initializeService wired.
			srvDoc.CreateQueryAsync(searchItem, new Guid());
		}

		/// <summary>
		/// получает результат создания запроса на вебсервере
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void srv_CreateQueryCompleted(object sender,
			ru.scli.dostup.wsDocument.CreateQueryCompletedEventArgs e)
		{
			try
			{
				// maxDocCount and the count from cbCount are passed to GetDataAsync along with 0.
				// Reading e.Result rethrows a failure of the query call, and Convert.ToInt16
				// throws on text in the editable cbCount that is not a whole number up to 32767;
				// both land in the catch.
				short maxDocCount = 240;
				//для скорости получаем crossDef - шаблон для обработки документов
				//и docs - сами документы 

				srvDoc.GetDataAsync(e.Result, 0, Convert.ToInt16(cbCount.Text), maxDocCount);
			}
			catch (Exception ex)
			{
				this.Text = "Поиск не удался из за ошибки";
				btnSearch.Enabled = true;
				ErrorForm.ShowDialog(ex);
			}
		}

		/// <summary>
		/// получает данные от веб-сервиса
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void srv_GetDataCompleted(object sender, ru.scli.dostup.wsDocument.GetDataCompletedEventArgs e)
		{
			try
			{
				// A null Result is shown as nothing found. Reading Result also rethrows a failure
				// of the GetData call, which sends it to the catch.
				if (e != null && e.Result != null)
				{
					// теперь десериализуем ответ и заполняем грид
					wsDocumentResponse pkg = deserializeDocResponse(e.Result);
					fillDataGrid(pkg);
				}
				else
				{
					this.Text = "Веб-поиск (документов не найдено)";
					btnSearch.Enabled = true;
				}


			}
			catch (Exception ex)
			{
				this.Text = "Поиск не удался из за ошибки";
				btnSearch.Enabled = true;
				ErrorForm.ShowDialog(ex);
			}
		}

		/// <summary>
		/// заполняет грид
		/// </summary>
		/// <param name="pkg"></param>
		void fillDataGrid(wsDocumentResponse pkg)
		{
			// Scroll bars are off while the rows are added and are turned back on later by
			// enableScroll.
			this.Text = @"Веб-поиск (найдено " + pkg.documents.Count + " документов)";
			dgvDocuments.ScrollBars = ScrollBars.None;

			for (int i = 0; i < pkg.documents.Count; i++)
			{
				wsDocumentResponse.document doc = pkg.documents[i];

				string id = doc.id.ToString();

				string state = "";

				// The state cell holds the number label, or a placeholder when registryNumber is
				// empty, then three line breaks, then stateName and conformName on separate lines.
				if (doc.registryNumber != "")
				{
					state = "НГР: " + doc.registryNumber; 
				}
				else
				{
					state = "НГР не присвоен";
				}

				state += System.Environment.NewLine;
				state += System.Environment.NewLine;
				state += System.Environment.NewLine;
				state += doc.stateName;
				state += System.Environment.NewLine;
				state += doc.conformName;

				string description = doc.adoptionDescription;

				description += System.Environment.NewLine;
				description += System.Environment.NewLine;
				description += doc.name;

				// The index cell is aligned bottom-right and starts with four line breaks, so the
				// 1-based position sits near the bottom of the row; the third document gets four
				// breaks followed by "3".
				string index = System.Environment.NewLine;
				index += System.Environment.NewLine;
				index += System.Environment.NewLine;
				index += System.Environment.NewLine;
				// номер в списке
				index += (pkg.documents.IndexOf(doc) + 1);


				dgvDocuments.Rows.Add(new string[] { id, state, description, index });
			}
			// The search button is enabled again on this success path, matching the null and error
			// paths in the handlers.
			btnSearch.Enabled = true;

			// жесткий хак, без срочки выше строки прыгают
			new Thread(enableScroll).Start();
		}

		void enableScroll()
		{
			// Runs on a worker thread. After 100 ms, BeginInvoke queues showVerticalScrollBar on
			// the grid's UI thread, because the grid must not be changed from the worker.
			Thread.Sleep(100);
			dgvDocuments.BeginInvoke(new MethodInvoker(showVerticalScrollBar));
		}
		void showVerticalScrollBar()
		{
			dgvDocuments.ScrollBars = ScrollBars.Vertical;
		}

		#endregion

		#region Чтение даннных от сервера

		/// <summary>
		/// десериализует ответ от сервера
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		wsDocumentResponse deserializeDocResponse(string data)
		{
			// преобразуем строку в стрим
			byte[] dataInBinary = Encoding.UTF8.GetBytes(data);
			// The reply string is encoded as UTF-8 bytes for the XmlReader. Because DTDs are
			// prohibited, a DOCTYPE in the reply throws XmlException, and with no resolver, no
			// external resources are fetched.
			MemoryStream stream = new MemoryStream(dataInBinary);

			// десериализуем данные
			XmlSerializer ser = new XmlSerializer(typeof(wsDocumentResponse));
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;

			return (wsDocumentResponse)ser.Deserialize(XmlReader.Create(stream, settings));
		}

		/// <summary>
		/// Follows the same steps as deserializeDocResponse for the dictionary reply type, which
		/// every list except the region list uses.
		/// </summary>
		wsDictionaryResponce deserializeDicResponse(string data)
		{
			// преобразуем строку в стрим
			byte[] dataInBinary = Encoding.UTF8.GetBytes(data);
			MemoryStream stream = new MemoryStream(dataInBinary);

			// десериализуем данные
			XmlSerializer ser = new XmlSerializer(typeof(wsDictionaryResponce));
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;

			return (wsDictionaryResponce)ser.Deserialize(XmlReader.Create(stream, settings));
		}

		/// <summary>
		/// Used only for GetRegionsByDistrict replies, which parse into wsDataResponce instead of
		/// wsDictionaryResponce.
		/// </summary>
		wsDataResponce deserializeDataResponse(string data)
		{
			// преобразуем строку в стрим
			byte[] dataInBinary = Encoding.UTF8.GetBytes(data);
			MemoryStream stream = new MemoryStream(dataInBinary);

			// десериализуем данные
			XmlSerializer ser = new XmlSerializer(typeof(wsDataResponce));
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;

			return (wsDataResponce)ser.Deserialize(XmlReader.Create(stream, settings));
		}
		#endregion

		#region Обновление данных

		/// <summary>
		/// The type, conformity and state lists all depend on the registry, so with registry 'all'
		/// each reload keeps only its 'all' entry.
		/// </summary>
		private void cbRegistryId_SelectedValueChanged(object sender, EventArgs e)
		{
			updateTypes();
			updateConform();
			updateStates();
		}

		private void checkBoxOficialType_CheckedChanged(object sender, EventArgs e)
		{
			updateTypes();
		}

		/// <summary>
		/// заполняет список реестров
		/// </summary>
		void updateRegistry()
		{
			cbRegistryId.Items.Clear();

			// добавляем пункт "все"
			cbRegistryId.Items.Add("Все");
			// Index 0 always holds the plain string, which callers test by index before they cast
			// the selected item.
			cbRegistryId.SelectedIndex = 0;

			ru.scli.dostup1.wsDictionary.ResultCode resCode = ru.scli.dostup1.wsDictionary.ResultCode.Success;
			string sData = srvDic.GetRegistryList(out resCode);
			// парсим список реестров
			wsDictionaryResponce pkg = deserializeDicResponse(sData);

			// Each reply item becomes a comboBoxValue after the 'all' entry, in the order the
			// server sent them.
			foreach (wsDictionaryResponce.item item in pkg.iteams)
			{
				cbRegistryId.Items.Add(new comboBoxValue()
				{
					name = item.name,
					id = item.id
				});
			}
		}


		void updateDistrict()
		{
			cbDistrict.Items.Clear();

			// добавляем пункт "все"
			cbDistrict.Items.Add("Все");
			cbDistrict.SelectedIndex = 0;

			ru.scli.dostup1.wsDictionary.ResultCode resCode = ru.scli.dostup1.wsDictionary.ResultCode.Success;
			string sData = srvDic.GetFederalDistrictList(out resCode);
            // A null reply leaves only the 'all' district, so no territory filter can be chosen.
            if (sData == null)
            {
                return;
            }

			// парсим список округов
			wsDictionaryResponce pkg = deserializeDicResponse(sData);

			foreach (wsDictionaryResponce.item item in pkg.iteams)
			{
				cbDistrict.Items.Add(new comboBoxValue()
				{
					name = item.name,
					id = item.id
				});
			}
		}

		void updateRegion()
		{
			cbRegion.Items.Clear();

			// добавляем пункт "все"
			cbRegion.Items.Add("Все");
			cbRegion.SelectedIndex = 0;

			// A real district enables the region box and loads its regions. Choosing 'all'
			// disables the region and territory boxes and the settlement combo, which matches find
			// ignoring the lower levels in that case.
			if (cbDistrict.SelectedIndex != 0)
			{
				gbRegion.Enabled = true;

				string sData = srvDic.GetRegionsByDistrict(new Guid(((comboBoxValue)cbDistrict.SelectedItem).id));
                // On a null reply the region box stays enabled but holds only 'all'.
                if (sData == null)
                {
                    return;
                }

				// парсим список регионов выбранного округа
				wsDataResponce pkg = deserializeDataResponse(sData);

				
				foreach (wsDataResponce.item item in pkg.iteams)
				{
					cbRegion.Items.Add(new comboBoxValue()
					{
						name = item.name,
						id = item.id
					});
				}
			}
			else
			{
				gbRegion.Enabled = false;
				gbTerritory.Enabled = false;
				cbLowLevelTerritory.Enabled = false;
			}
		}
		
		void updateTerritory()
		{
			cbTerritory.Items.Clear();

			// добавляем пункт "все"
			cbTerritory.Items.Add("Все");
			cbTerritory.SelectedIndex = 0;

			if (cbRegion.SelectedIndex != 0)
			{
				gbTerritory.Enabled = true;

				ru.scli.dostup1.wsDictionary.ResultCode resCode = ru.scli.dostup1.wsDictionary.ResultCode.Success;
				// GetTerritoryList with a region id returns that region's territories;
				// updateLowLevelTerritory calls it again with a territory id to get settlements.
				string sData = srvDic.GetTerritoryList(new Guid(((comboBoxValue)cbRegion.SelectedItem).id), out resCode);
                if (sData == null)
                {
                    return;
                }

				// парсим список территорий выбранного региона
				wsDictionaryResponce pkg = deserializeDicResponse(sData);

				foreach (wsDictionaryResponce.item item in pkg.iteams)
				{
					cbTerritory.Items.Add(new comboBoxValue()
					{
						name = item.name,
						id = item.id
					});
				}
			}
			else
			{
				gbTerritory.Enabled = false;
				cbLowLevelTerritory.Enabled = false;
			}
		}

        void updateLowLevelTerritory()
        {
            cbLowLevelTerritory.Items.Clear();

            // добавляем пункт "все"
			cbLowLevelTerritory.Items.Add("Все");
			cbLowLevelTerritory.SelectedIndex = 0;

            // Settlements load only when a real territory is chosen and cbLowLevel is checked;
            // otherwise the settlement combo is disabled and holds only 'all'.
            if (cbTerritory.SelectedIndex != 0 && cbLowLevel.Checked == true)
            {

                ru.scli.dostup1.wsDictionary.ResultCode resCode = ru.scli.dostup1.wsDictionary.ResultCode.Success;
                string sData = srvDic.GetTerritoryList(new Guid(((comboBoxValue)cbTerritory.SelectedItem).id), out resCode);
                if (sData == null)
                {
					// Unchecking raises CheckedChanged, which runs this method again. That second
					// run takes the else branch and disables the settlement combo before the
					// message is shown.
					cbLowLevel.Checked = false;
					ErrorForm.ShowDialog("Поселений не найдено");
                    return;
                }
				
				
				
				cbLowLevelTerritory.Enabled = true;

                // парсим список поселений выбранной территории
                wsDictionaryResponce pkg = deserializeDicResponse(sData);

                foreach (wsDictionaryResponce.item item in pkg.iteams)
                {
                    cbLowLevelTerritory.Items.Add(new comboBoxValue()
                    {
                        name = item.name,
                        id = item.id
                    });
                }
            }
            else
            {
                cbLowLevelTerritory.Enabled = false;
            }
        }
			
		void updateConform()
		{
			cbComformId.Items.Clear();
			// добавляем пункт "все"
			cbComformId.Items.Add("Все");
			cbComformId.SelectedIndex = 0;

			// Conformity statuses are requested per registry, so with registry 'all' none are
			// loaded.
			if (cbRegistryId.SelectedIndex != 0)
			{
				// формируем значение выбранного регистра
				Guid registry = 
					new Guid(((comboBoxValue)cbRegistryId.SelectedItem).id);

				// запрашиваем список
				ru.scli.dostup1.wsDictionary.ResultCode resCode = ru.scli.dostup1.wsDictionary.ResultCode.Success;

				string sData = srvDic.GetConformList(registry, out resCode);
				wsDictionaryResponce pkg = deserializeDicResponse(sData);

				foreach (wsDictionaryResponce.item item in pkg.iteams)
				{
					cbComformId.Items.Add(new comboBoxValue()
					{
						name = item.name,
						id= item.id
					});
				}
			}
		}

		void updateTypes()
		{
			cbTypeId.Items.Clear();
			// добавляем пункт "все"
			cbTypeId.Items.Add("Все виды");
			cbTypeId.SelectedIndex = 0;

			if (cbRegistryId.SelectedIndex != 0)
			{
				// формируем значение выбранного регистра
				Guid registry = 
					new Guid(((comboBoxValue)cbRegistryId.SelectedItem).id);

				// запрашиваем список
				ru.scli.dostup1.wsDictionary.ResultCode resCode = ru.scli.dostup1.wsDictionary.ResultCode.Success; 
				string sData = srvDic.GetDocTypeList(registry, out resCode); 

				wsDictionaryResponce pkg = deserializeDicResponse(sData);

				foreach (wsDictionaryResponce.item item in pkg.iteams)
				{
					cbTypeId.Items.Add(new comboBoxValue()
					{
						name = item.name,
						id = item.id
					});
				}
			}
		}

		void updateStates()
		{
			cbStateId.Items.Clear();
			// добавляем пункт "все"
			cbStateId.Items.Add("Все статусы");
			cbStateId.SelectedIndex = 0;

			if (cbRegistryId.SelectedIndex != 0)
			{
				// формируем значение выбранного регистра
				Guid registry =
					new Guid(((comboBoxValue)cbRegistryId.SelectedItem).id);

				// запрашиваем список
				ru.scli.dostup1.wsDictionary.ResultCode resCode = ru.scli.dostup1.wsDictionary.ResultCode.Success;
				string sData = srvDic.GetDocStateList(registry, out resCode);

				wsDictionaryResponce pkg = deserializeDicResponse(sData);

				foreach (wsDictionaryResponce.item item in pkg.iteams)
				{
					cbStateId.Items.Add(new comboBoxValue()
					{
						name = item.name,
						id = item.id
					});
				}
			}
		}

		#endregion

		private void dgvDocuments_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// The link joins webViewerAdress with the row's id. Setting DialogResult to Yes closes
			// the form when it was opened with ShowDialog, and webDocGuid, tag and
			// federalRegisterHyperLink stay readable afterwards.
			string adress = ArmDll.Session.CurrentSession.programmSettings.webViewerAdress;

			// выбранный документ
				webDocGuid = dgvDocuments.SelectedRows[0].Cells["id"].Value.ToString();
				tag = dgvDocuments.SelectedRows[0].Cells["description"].Value.ToString();

				federalRegisterHyperLink = adress + webDocGuid;

				DialogResult = DialogResult.Yes;

		}

		/// <summary>
		/// Checking the box loads the chosen territory's settlements; unchecking clears and
		/// disables the settlement combo.
		/// </summary>
		private void cbLowLevel_CheckedChanged(object sender, EventArgs e)
		{
			updateLowLevelTerritory();
		}

		#region обработчики выбора округов и регионов

		/// <summary>
		/// смена округа
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbDistrict_SelectedValueChanged(object sender, EventArgs e)
		{
			// Reloads the region list for the new district; the region handler then reloads the
			// level below in turn.
			updateRegion();
		}

		/// <summary>
		/// смена регионов
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbRegion_SelectedValueChanged(object sender, EventArgs e)
		{
			updateTerritory();
		}

		/// <summary>
		/// смена территории
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbTerritory_SelectedValueChanged(object sender, EventArgs e)
		{
			updateLowLevelTerritory();
		}
		#endregion
	}
}
