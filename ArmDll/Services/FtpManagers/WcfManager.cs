/*
 * Wraps the FileServer web service client to upload, download, list, size and delete files on a
 * remote server, sending the stored login and pass with every call. Each operation builds a fresh
 * client through getService from the current url and proxy. Local copies live under filesDirectory
 * as resolved by PathFinder. The url, credentials and filesDirectory must therefore be set before
 * any call.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ArmDll.fileServer;
using System.IO;
using ArmDll.Helpers;

namespace ArmDll.Services.FtpManagers
{
    public class WcfManager
    {
        private string _url;
        private string _login;
        private string _pass;
        private WebProxy _proxy = null;
        public WebProxy proxy
        {
            get { return _proxy; }
            set { _proxy = value; }
        }

        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

        public string login
        {
            get { return _login; }
            set { _login = value; }
        }

        public string pass
        {
            get { return _pass; }
            set { _pass = value; }
        }

        /// <summary>
        /// Subfolder for local copies. download writes into it and upload reads from it, under the
        /// same file name as on the server.
        /// </summary>
        private string _filesDirectory = "";
        public string filesDirectory
        {
            get
            {
                return _filesDirectory;
            }
            set
            {
                _filesDirectory = value;
            }
        }

        private string getFullPathForDownload(string fileToDownload)
        {
            return PathFinder.createPathInSubfolder(_filesDirectory, fileToDownload);
        }

        public string checkConnection()
        {
            FileServer client = getService();
            return client.HelloWorld(_login, _pass);
        }

        public string download(string fileName)
        {
            FileServer client = getService();
            byte[] bytes = client.getFile(fileName, _login, _pass);
            string savePath = this.getFullPathForDownload(fileName);
            // FileMode.Create overwrites a local file of the same name.
            using (FileStream fileStream = new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite))
            {
                fileStream.Write(bytes, 0, bytes.Length);
                fileStream.Close();
            }
            return savePath;
        }

        /// <summary>
        /// Reads the whole local file into memory and sends it. Success is reported only if the
        /// size the server then gives equals the local file length.
        /// </summary>
        public bool upload(string fileNameToUpload)
        {
            FileServer client = getService();
            FileStream readStream = File.OpenRead(getFullPathForDownload(fileNameToUpload));
            byte[] array = new byte[readStream.Length];
            readStream.Read(array, 0, array.Length);
            readStream.Close();
            client.saveFile(array, fileNameToUpload, this._login, this._pass);
            return compareFileOnServerAndHdd(fileNameToUpload);
        }

        /// <summary>
        /// The service address is url followed by //fileServer. Setting
        /// ServicePointManager.Expect100Continue to false affects every HTTP request in the
        /// process, not only this client.
        /// </summary>
        private FileServer getService()
        {
            FileServer server = new FileServer();
            server.Proxy = this._proxy;
            server.Url = _url + "//fileServer";
            ServicePointManager.Expect100Continue = false;
            return server;
        }

        public long getFileSizeOnFtp(string fileName)
        {
            FileServer client = getService();
            string fileSizeInString = client.getFileSize(fileName, this._login, this._pass);
            // The server returns the size as text. Convert.ToInt32 throws FormatException on
            // non-numeric text and OverflowException above Int32.MaxValue.
            return Convert.ToInt32(fileSizeInString);
        }

        /// <summary>
        /// After the delete, the file size is requested. An answer means the file is still there
        /// and returns false; any exception is taken as proof of deletion and returns true. Only
        /// failures of client creation or of the delete call itself reach the outer handler, which
        /// rethrows them wrapped.
        /// </summary>
        public bool deleteFileOnFtp(string fileName)
        {
            try
            {
                FileServer client = getService();
                client.deleteFile(fileName, this._login, this._pass);
                try
                {
                    this.getFileSizeOnFtp(fileName);
                    return false;
                }
                catch (Exception)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                throw new Exception("Ошибка при удалении файла с сервера", e);
            }
        }

        private bool compareFileOnServerAndHdd(string fileOnFtp)
        {
            FileServer client = getService();
            long fileSize = this.getFileSizeOnFtp(fileOnFtp);
            FileInfo hddFile = new FileInfo(this.getFullPathForDownload(fileOnFtp));
            // Only sizes are compared, so a file of the same length with different content still
            // counts as a match.
            if (fileSize == hddFile.Length)
                return true;
            return false;
        }

        public List<string> getListOfFileNamesOnFtp(string extention)
        {
            FileServer client = getService();
            string[] namesArray = client.getFiles(this._login, _pass);
            List<string> allfiles = convertStringArrayToList(namesArray);
            return removeUncorrectExtention(allfiles, extention);
        }

        private static List<string> convertStringArrayToList(ICollection<string> arrayOfNames)
        {
            var res = new List<string>(arrayOfNames.Count);
            res.AddRange(arrayOfNames);
            return res;
        }

        /// <summary>
        /// Keeps names ending with the extension, using a case-sensitive culture comparison. With
        /// ".xml", a.xml is kept but a.XML is dropped, and an empty extension keeps every name.
        /// </summary>
        private static List<string> removeUncorrectExtention(List<string> namesList, string extention)
        {
            List<string> res = new List<string>();
            foreach (string fileName in namesList)
                if (fileName.EndsWith(extention))
                    res.Add(fileName);
            return res;
        }
    }
}
