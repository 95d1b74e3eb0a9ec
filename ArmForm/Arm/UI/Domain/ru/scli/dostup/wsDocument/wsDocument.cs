/*
 * SOAP client for a document search service, built on SoapHttpClientProtocol. Each synchronous
 * method calls Invoke with the operation name and an argument array, then casts the first element
 * of the returned array. CreateQuery and GetData also have async forms. These call InvokeAsync
 * with a callback that is created once and reused, and the callback raises an event carrying typed
 * completion args. The request and enum types are tagged with the service namespace so that
 * XmlSerializer writes them into it.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Arm.UI.Domain.ru.scli.dostup.wsDocument
{
    /// <summary>
    /// Клиент SOAP сервиса поиска документов федерального регистра (веб-ссылка)
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "wsDocumentSoap", Namespace = ns)]
    public partial class wsDocument : SoapHttpClientProtocol
    {
        /// <summary>
        /// Used to build each SOAPAction as namespace plus operation name, for example ns +
        /// "GetData", and as the XML namespace of the types below.
        /// </summary>
        internal const string ns = "http://dostup.scli.ru/";
        /// <summary>
        /// Created on the first CreateQueryAsync call and reused for later calls.
        /// </summary>
        private SendOrPostCallback _createQueryCompleted;
        private SendOrPostCallback _getDataCompleted;

        public event CreateQueryCompletedEventHandler CreateQueryCompleted;
        public event GetDataCompletedEventHandler GetDataCompleted;

        [SoapDocumentMethod(ns + "GetDocumentTotal", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int GetDocumentTotal()
        {
            // Invoke returns the operation's outputs as an array; index 0 holds the return value.
            return (int)Invoke("GetDocumentTotal", new object[0])[0];
        }

        [SoapDocumentMethod(ns + "CreateQuery", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Guid CreateQuery(SearchItem searchItem, Guid sessionId)
        {
            return (Guid)Invoke("CreateQuery", new object[] { searchItem, sessionId })[0];
        }

        public void CreateQueryAsync(SearchItem searchItem, Guid sessionId)
        {
            if (_createQueryCompleted == null) _createQueryCompleted = OnCreateQueryCompleted;
            // No user state is passed, so a handler cannot tell overlapping calls apart by
            // UserState.
            InvokeAsync("CreateQuery", new object[] { searchItem, sessionId }, _createQueryCompleted, null);
        }

        /// <summary>
        /// Receives InvokeCompletedEventArgs when the call finishes; if no handler is attached, the
        /// result is dropped.
        /// </summary>
        private void OnCreateQueryCompleted(object arg)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            if (CreateQueryCompleted != null)
                CreateQueryCompleted(this, new CreateQueryCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }

        [SoapDocumentMethod(ns + "GetData", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetData(Guid queryId, int start, short count, short maxCount)
        {
            // The short parameters are sent as given, with no range check here.
            return (string)Invoke("GetData", new object[] { queryId, start, count, maxCount })[0];
        }

        public void GetDataAsync(Guid queryId, int start, short count, short maxCount)
        {
            if (_getDataCompleted == null) _getDataCompleted = OnGetDataCompleted;
            InvokeAsync("GetData", new object[] { queryId, start, count, maxCount }, _getDataCompleted, null);
        }

        /// <summary>
        /// Same pattern as OnCreateQueryCompleted, but the result is typed as a string.
        /// </summary>
        private void OnGetDataCompleted(object arg)
        {
            InvokeCompletedEventArgs args = (InvokeCompletedEventArgs)arg;
            if (GetDataCompleted != null)
                GetDataCompleted(this, new GetDataCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
        }
    }

    /// <summary>
    /// Sent as the CreateQuery argument; XmlSerializer writes each public property as an element.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = wsDocument.ns)]
    public class SearchItem
    {
        public string Name { get; set; }
        public SearchDate AdoptionDate { get; set; }
        public string StateRegistryNumber { get; set; }
        public string AdoptionNumber { get; set; }
        public Guid[] Conforms { get; set; }
        public Guid[] States { get; set; }
        public Guid[] Types { get; set; }
        public Guid[] Registries { get; set; }
        public bool SearchContent { get; set; }
        public bool AllowSynonyms { get; set; }
        /// <summary>
        /// Three states, so Undefined can be told apart from an explicit True or False.
        /// </summary>
        public TernaryLogic IsNormative { get; set; }
        public TernaryLogic IsCorrection { get; set; }
        public Guid TerritoryId { get; set; }
        public bool IncludeTerritoryChildren { get; set; }
    }

    [System.Xml.Serialization.XmlType(Namespace = wsDocument.ns)]
    public class SearchDate
    {
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public PeriodUsage PeriodUsage { get; set; }
    }

    [System.Xml.Serialization.XmlType(Namespace = wsDocument.ns)]
    public enum PeriodUsage { None, Between }

    [System.Xml.Serialization.XmlType(Namespace = wsDocument.ns)]
    public enum TernaryLogic { Undefined, True, False }

    public delegate void CreateQueryCompletedEventHandler(object sender, CreateQueryCompletedEventArgs e);

    public class CreateQueryCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] _results;

        internal CreateQueryCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            _results = results;
        }

        /// <summary>
        /// RaiseExceptionIfNecessary throws when the call failed or was cancelled, so the cast runs
        /// only on a completed result.
        /// </summary>
        public Guid Result
        {
            get { RaiseExceptionIfNecessary(); return (Guid)_results[0]; }
        }
    }

    public delegate void GetDataCompletedEventHandler(object sender, GetDataCompletedEventArgs e);

    public class GetDataCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] _results;

        internal GetDataCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            _results = results;
        }

        /// <summary>
        /// Reading Result rethrows a failed call's error wrapped in TargetInvocationException, so
        /// check Error before reading it.
        /// </summary>
        public string Result
        {
            get { RaiseExceptionIfNecessary(); return (string)_results[0]; }
        }
    }
}
