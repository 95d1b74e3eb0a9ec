// Stand-in for the federal registry's search service (wsDocument.asmx, wsDictionary.asmx, whose SOAP
// clients are Arm.UI.Domain.ru.scli.*): SOAP 1.1 over HttpListener on 127.0.0.1, answering from
// data.xml: dictionaries by their parents, CreateQuery remembers the criteria, GetData returns the
// documents that match them, a page at a time.
// Start: mono DostupStub.exe PORT [data.xml]   (webSearchAdress: http://127.0.0.1:PORT/rnla-links/ws)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace DostupStub
{
    public class DostupServer
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace ns = "http://dostup.scli.ru/";
        private readonly HttpListener _listener = new HttpListener();
        private readonly XElement _data;
        private readonly Dictionary<Guid, XElement> _queries = new Dictionary<Guid, XElement>();

        public DostupServer(int port, string dataFile)
        {
            _data = XDocument.Load(dataFile).Root;
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    answer(context);
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void answer(HttpListenerContext context)
        {
            XElement content;
            int status = 200;
            try
            {
                XElement operation = XDocument.Load(context.Request.InputStream).Root.Element(soap + "Body").Elements().First();
                string name = operation.Name.LocalName;
                content = new XElement(ns + (name + "Response"), new XElement(ns + (name + "Result"), call(name, operation)));
                if (name.StartsWith("Get") && name.EndsWith("List")) content.Add(new XElement(ns + "resultCode", "Success"));
            }
            catch (Exception ex)
            {
                status = 500;
                content = new XElement(soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message));
            }
            byte[] bytes = Encoding.UTF8.GetBytes(new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
                new XElement(soap + "Body", content))).ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string arg(XElement operation, string name)
        {
            XElement element = operation.Elements().FirstOrDefault(e => e.Name.LocalName == name);
            return element == null ? null : element.Value;
        }

        private object call(string operation, XElement request)
        {
            switch (operation)
            {
                case "GetDocumentTotal": return _data.Elements("document").Count();
                case "CreateQuery":
                    Guid id = Guid.NewGuid();
                    lock (_queries) _queries[id] = request.Elements().First(e => e.Name.LocalName == "searchItem");
                    return id;
                case "GetData": return documents(new Guid(arg(request, "queryId")), int.Parse(arg(request, "start")), int.Parse(arg(request, "count")));
                case "GetRegistryList": return dictionary("wsDictionaryResponce", "registry", null, null);
                case "GetFederalDistrictList": return dictionary("wsDictionaryResponce", "district", null, null);
                case "GetRegionsByDistrict": return dictionary("wsDataResponce", "region", "district", arg(request, "districtId"));
                case "GetTerritoryList": return dictionary("wsDictionaryResponce", "territory", "parent", arg(request, "parentId"));
                case "GetConformList": return dictionary("wsDictionaryResponce", "conform", "registry", arg(request, "registryId"));
                case "GetDocTypeList": return dictionary("wsDictionaryResponce", "type", "registry", arg(request, "registryId"));
                case "GetDocStateList": return dictionary("wsDictionaryResponce", "state", "registry", arg(request, "registryId"));
                default: throw new NotSupportedException("Нет операции " + operation);
            }
        }

        private string dictionary(string root, string kind, string parent, string parentId)
        {
            return new XElement(root, new XElement("iteams", _data.Elements(kind)
                .Where(e => parent == null || (string)e.Attribute(parent) == parentId)
                .Select(e => new XElement("item", new XElement("name", (string)e.Attribute("name")), new XElement("id", (string)e.Attribute("id")))))).ToString();
        }

        private string name(string kind, string id)
        {
            XElement element = _data.Elements(kind).FirstOrDefault(e => (string)e.Attribute("id") == id);
            return element == null ? "" : (string)element.Attribute("name");
        }

        private bool inTerritory(string territory, string wanted, bool children)
        {
            // up from a territory to its parent, from a region to its district
            for (string current = territory; current != null; current = _data.Elements().Where(t => (string)t.Attribute("id") == current).Select(t => (string)t.Attribute("parent") ?? (string)t.Attribute("district")).FirstOrDefault())
            {
                if (current == wanted) return true;
                if (!children) return false;
            }
            return false;
        }

        private bool matches(XElement document, XElement query)
        {
            Func<string, string> criterion = n => arg(query, n);
            Func<string, string, bool> oneOf = (list, attribute) =>
            {
                XElement ids = query.Elements().FirstOrDefault(e => e.Name.LocalName == list);
                return ids == null || !ids.Elements().Any() || ids.Elements().Any(i => i.Value == (string)document.Attribute(attribute));
            };
            DateTime date = (DateTime)document.Attribute("date");
            XElement period = query.Elements().FirstOrDefault(e => e.Name.LocalName == "AdoptionDate");
            if (period != null && arg(period, "PeriodUsage") == "Between"
                && (date < DateTime.Parse(arg(period, "From")).Date || date > DateTime.Parse(arg(period, "To")).Date)) return false;
            if (!string.IsNullOrEmpty(criterion("Name")) && ((string)document.Attribute("name")).IndexOf(criterion("Name"), StringComparison.OrdinalIgnoreCase) < 0) return false;
            if (!string.IsNullOrEmpty(criterion("AdoptionNumber")) && (string)document.Attribute("number") != criterion("AdoptionNumber")) return false;
            if (!string.IsNullOrEmpty(criterion("StateRegistryNumber")) && !((string)document.Attribute("registryNumber")).Contains(criterion("StateRegistryNumber"))) return false;
            string territory = criterion("TerritoryId");
            if (!string.IsNullOrEmpty(territory) && new Guid(territory) != Guid.Empty
                && !inTerritory((string)document.Attribute("territory"), territory, criterion("IncludeTerritoryChildren") == "true")) return false;
            return oneOf("Registries", "registry") && oneOf("Types", "type") && oneOf("States", "state") && oneOf("Conforms", "conform");
        }

        private string documents(Guid queryId, int start, int count)
        {
            XElement query;
            lock (_queries) query = _queries[queryId];
            return new XElement("wsDocumentResponse", new XElement("documents", _data.Elements("document").Where(d => matches(d, query)).Skip(start).Take(count)
                .Select(d => new XElement("document",
                    new XElement("id", (string)d.Attribute("id")),
                    new XElement("registryNumber", (string)d.Attribute("registryNumber")),
                    new XElement("stateName", name("state", (string)d.Attribute("state"))),
                    new XElement("conformName", name("conform", (string)d.Attribute("conform"))),
                    new XElement("adoptionDescription", name("type", (string)d.Attribute("type")) + " от " + ((DateTime)d.Attribute("date")).ToString("dd.MM.yyyy")
                        + " № " + (string)d.Attribute("number") + ", " + (name("territory", (string)d.Attribute("territory")) + name("region", (string)d.Attribute("territory")))),
                    new XElement("name", (string)d.Attribute("name")))))).ToString();
        }

        public static void Main(string[] args)
        {
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dostup", "data.xml");
            new DostupServer(int.Parse(args[0]), data).Start();
            Console.WriteLine("Поиск в федеральном регистре: http://127.0.0.1:{0}/rnla-links/ws", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
