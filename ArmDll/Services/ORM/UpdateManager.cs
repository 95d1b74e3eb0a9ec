/*
 * Downloads an update list over FTP and turns it into Updates objects, and can also write an
 * Updates object to a fixed local XML file. downloadChanges gets a request from getFtpRequest,
 * whose address and login come from app settings with built-in fallbacks, then passes the response
 * stream to deserializePackage. The proxy given to the constructor is set on every request.
 */
using System;
using System.Net;
using System.IO;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;
using ArmDll.DomainModel;


namespace ArmDll.Services.ORM
{
    public class UpdateManager
    {
        private WebProxy _proxy;
        public UpdateManager(WebProxy proxy)
        {
            _proxy = proxy;
        }
        public Updates downloadChanges()
        {
            FtpWebRequest request = getFtpRequest();
            // RETR asks the FTP server to send the file named by the request address.
            request.Method = "RETR";
            // The response is disposed only after deserialization has read the whole stream.
            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                return this.deserializePackage(response.GetResponseStream());
            }
        }
        public void serializePackage(Updates pkg)
        {
            XmlWriter w = new XmlTextWriter("D:\\updates.xml", System.Text.Encoding.UTF8);
            XmlSerializer serializer = new XmlSerializer(typeof(Updates));
            serializer.Serialize(w, pkg);
            w.Close();
       


        }
        private Updates deserializePackage(Stream result)
        {
            XmlTextReader r = new XmlTextReader(result);
            // With no resolver and DTDs ignored, parsing fetches no external resources and expands
            // no DTD content.
            r.XmlResolver = null;
            r.DtdProcessing = DtdProcessing.Ignore;
            XmlSerializer serializer = new XmlSerializer(typeof(Updates));
            Updates pkg = (Updates)serializer.Deserialize(r);
            r.Close();
            return pkg;
        }

        private FtpWebRequest getFtpRequest()
        {
            FtpWebRequest request;
            request = (FtpWebRequest)WebRequest.Create(
            new Uri(ConfigurationManager.AppSettings["updatesUrl"] ?? @"ftp://ftp.updates.example/updates.xml"));
            request.KeepAlive = true;
            request.UseBinary = true;
            request.UsePassive = true;
            request.Proxy = _proxy;
            request.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["updatesLogin"] ?? "<ftp-user>", ConfigurationManager.AppSettings["updatesPassword"] ?? "<ftp-password>");
            // The value is in milliseconds, so 60000 is one minute.
            request.Timeout = 60000;
            return request;
        }
    }

    
}
