using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace ArmDll.fileServer
{
    /// <summary>
    /// Клиент SOAP файлового сервера реестра (веб-ссылка)
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "FileServerSoap", Namespace = "http://tempuri.org/")]
    public partial class FileServer : SoapHttpClientProtocol
    {
        private const string ns = "http://tempuri.org/";

        [SoapDocumentMethod(ns + "HelloWorld", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string HelloWorld(string login, string password)
        {
            return (string)Invoke("HelloWorld", new object[] { login, password })[0];
        }

        [SoapDocumentMethod(ns + "getFile", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement(DataType = "base64Binary")]
        public byte[] getFile(string fileName, string login, string password)
        {
            return (byte[])Invoke("getFile", new object[] { fileName, login, password })[0];
        }

        [SoapDocumentMethod(ns + "saveFile", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void saveFile([System.Xml.Serialization.XmlElement(DataType = "base64Binary")] byte[] file, string fileName, string login, string password)
        {
            Invoke("saveFile", new object[] { file, fileName, login, password });
        }

        [SoapDocumentMethod(ns + "getFileSize", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string getFileSize(string fileName, string login, string password)
        {
            return (string)Invoke("getFileSize", new object[] { fileName, login, password })[0];
        }

        [SoapDocumentMethod(ns + "deleteFile", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void deleteFile(string fileName, string login, string password)
        {
            Invoke("deleteFile", new object[] { fileName, login, password });
        }

        [SoapDocumentMethod(ns + "getFiles", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] getFiles(string login, string password)
        {
            return (string[])Invoke("getFiles", new object[] { login, password })[0];
        }
    }
}
