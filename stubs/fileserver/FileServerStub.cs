// Stand-in for the regional registry's file server (the SOAP service behind ArmDll.fileServer.FileServer):
// SOAP 1.1 over HttpListener on 127.0.0.1, files kept in a folder, login and password checked.
// Start: mono FileServerStub.exe FOLDER PORT LOGIN PASSWORD
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace FileServerStub
{
    public class FileServer
    {
        private static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace ns = "http://tempuri.org/";
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _folder, _login, _password;

        public FileServer(string folder, int port, string login, string password)
        {
            _folder = folder;
            _login = login;
            _password = password;
            Directory.CreateDirectory(folder);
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
            string body;
            int status = 200;
            XElement operation = null;
            try
            {
                operation = XDocument.Load(context.Request.InputStream).Root.Element(soap + "Body").Elements().First();
                Func<string, string> arg = name => (string)operation.Element(ns + name);
                if (arg("login") != _login || arg("password") != _password)
                    throw new SecurityException("Неверный логин или пароль файлового сервера");
                object value = call(operation.Name.LocalName, arg);
                body = envelope(new XElement(ns + (operation.Name.LocalName + "Response"),
                    value == null ? null : new XElement(ns + (operation.Name.LocalName + "Result"), value)));
            }
            catch (Exception ex)
            {
                status = 500;
                body = envelope(new XElement(soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message)));
            }
            Console.WriteLine("{0} {1} -> {2}", DateTime.Now.ToString("s"), operation == null ? "?" : operation.Name.LocalName, status);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object call(string operation, Func<string, string> arg)
        {
            switch (operation)
            {
                case "HelloWorld":
                    return "Файловый сервер на связи, " + _login + ". Файлов: " + Directory.GetFiles(_folder).Length;
                case "getFiles":
                    return Directory.GetFiles(_folder).Select(f => new XElement(ns + "string", Path.GetFileName(f)));
                case "getFile":
                    return Convert.ToBase64String(File.ReadAllBytes(file(arg("fileName"), true)));
                case "getFileSize":
                    return new FileInfo(file(arg("fileName"), true)).Length.ToString();
                case "saveFile":
                    File.WriteAllBytes(file(arg("fileName"), false), Convert.FromBase64String(arg("file")));
                    return null;
                case "deleteFile":
                    File.Delete(file(arg("fileName"), true));
                    return null;
                default:
                    throw new NotSupportedException("Нет операции " + operation);
            }
        }

        private string file(string name, bool mustExist)
        {
            string path = Path.Combine(_folder, Path.GetFileName(name));
            if (mustExist && !File.Exists(path)) throw new FileNotFoundException("Файл не найден: " + name);
            return path;
        }

        private static string envelope(XElement content)
        {
            return new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", content))).ToString();
        }

        public static void Main(string[] args)
        {
            FileServer server = new FileServer(args[0], int.Parse(args[1]), args[2], args[3]);
            server.Start();
            Console.WriteLine("Файловый сервер: http://127.0.0.1:{0}/, папка {1}", args[1], Path.GetFullPath(args[0]));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
