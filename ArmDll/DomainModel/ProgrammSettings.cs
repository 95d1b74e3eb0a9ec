/*
 * Holds program configuration as a mutable set of properties: file-server WCF credentials and
 * address, territory, several web addresses, proxy settings, Word launch flags, signing and
 * file-extension options, and an output package version. Each property is a plain get/set over its
 * own backing field with no validation, so a value is whatever the last assignment set. Unassigned
 * strings stay null, bools false and the version 0. PathFinder.createDocumentName reads fileExt
 * through the current session to choose the extension of a temporary document.
 */
namespace ArmDll.DomainModel
{
    public class ProgrammSettings
    {
        private string _fileServerWcfLogin;
        private string _fileServerWcfPassword;
        private string _fileServerWcfAdress;
        private string _territory;
        private string _webSearchAdress;
        private string _webViewerAdress;
        private string _webViewerCardAdress;
        private string _etalonWebAdress;
        private string _etalonViewAdress;
        private string _fileExt;

        /// <summary>
        /// Backing field for DefaultState; the property and field names differ, so search by field
        /// when tracing uses.
        /// </summary>
        private string _state;

        private string _proxyAdress;
        private string _proxyLogin;
        private string _proxyPassword;
        /// <summary>
        /// Exposed through useProxyForWcf rather than a property matching this field's name.
        /// </summary>
        private bool _useProxyForFTP;
        private bool _useProxyForWebLinks;
        private bool _chkSingOnReady;

        public string fileServerWcfLogin
        {
            get { return _fileServerWcfLogin; }
            set { _fileServerWcfLogin = value; }
        }

        public string DefaultState
        {
            get { return _state; }
            set { _state = value; }
        }

        public string fileServerWcfPassword
        {
            get { return _fileServerWcfPassword; }
            set { _fileServerWcfPassword = value; }
        }

        public string fileServerWcfAdress
        {
            get { return _fileServerWcfAdress; }
            set { _fileServerWcfAdress = value; }
        }

        public string territory
        {
            get { return _territory; }
            set { _territory = value; }
        }

        public string webSearchAdress
        {
            get { return _webSearchAdress; }
            set { _webSearchAdress = value; }
        }

        public string webViewerAdress
        {
            get { return _webViewerAdress; }
            set { _webViewerAdress = value; }
        }

        public string webViewerCardAdress
        {
            get { return _webViewerCardAdress; }
            set { _webViewerCardAdress = value; }
        }

        public string etalonWebAdress
        {
            get { return _etalonWebAdress; }
            set { _etalonWebAdress = value; }
        }

        public string etalonViewAdress
        {
            get { return _etalonViewAdress; }
            set { _etalonViewAdress = value; }
        }

        public string proxyAdress
        {
            get { return _proxyAdress; }
            set { _proxyAdress = value; }
        }

        public string proxyLogin
        {
            get { return _proxyLogin; }
            set { _proxyLogin = value; }
        }

        public string proxyPassword
        {
            get { return _proxyPassword; }
            set { _proxyPassword = value; }
        }

        public bool useProxyForWebLinks
        {
            get { return _useProxyForWebLinks; }
            set { _useProxyForWebLinks = value; }
        }

        /// <summary>
        /// Reads and writes _useProxyForFTP; if either name is changed, the pair must stay linked.
        /// </summary>
        public bool useProxyForWcf
        {
            get { return _useProxyForFTP; }
            set { _useProxyForFTP = value; }
        }

        private bool _wordUseWKey;
        public bool wordUseWKey
        {
            get => _wordUseWKey;
            set => _wordUseWKey = value;
        }

        private bool _wordUseRunAs;
        public bool wordUseRunAs
        {
            get => _wordUseRunAs;
            set => _wordUseRunAs = value;
        }

        private bool _pdfFeature;
        public bool PdfFeature
        {
            get => _pdfFeature;
            set => _pdfFeature = value;
        }

        public bool chkSingOnReady
        {
            get { return _chkSingOnReady; }
            set { _chkSingOnReady = value; }
        }

        private string _digitalSigning;

        public string DigitalSigning
        {
            get => _digitalSigning;
            set => _digitalSigning = value;
        }

        /// <summary>
        /// Used by PathFinder.createDocumentName when no extension is passed. Null or empty there
        /// falls back to ".doc". The value is appended verbatim, so it needs its leading dot:
        /// ".docx" with pid 4120 and counter 0 gives "4120-0.docx".
        /// </summary>
        public string fileExt
        {
            get { return _fileExt; }
            set { _fileExt = value; }
        }

        private string _editorShortcut;
        public string EditorShortcut
        {
            get => _editorShortcut;
            set => _editorShortcut = value;
        }

        /// <summary>
        /// An int that stays 0 until assigned, just as the bool flags above stay false.
        /// </summary>
        private int _outPackageVersion;
        public int OutPackageVersion
        {
            get => _outPackageVersion;
            set => _outPackageVersion = value;
        }
    }
}
