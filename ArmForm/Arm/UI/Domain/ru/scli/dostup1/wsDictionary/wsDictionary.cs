/*
 * SOAP client for the dictionary service. Most operations return a string plus a ResultCode out
 * value, and all of them go through one helper that unpacks Invoke's output array into the return
 * value and the out parameter. GetRegionsByDistrict has no ResultCode and reads only the return
 * value. Each method's attribute action and its Invoke name use the same operation name.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Arm.UI.Domain.ru.scli.dostup1.wsDictionary
{
    /// <summary>
    /// Клиент SOAP сервиса справочников федерального регистра (веб-ссылка)
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "wsDictionarySoap", Namespace = ns)]
    public partial class wsDictionary : SoapHttpClientProtocol
    {
        internal const string ns = "http://dostup.scli.ru/";

        /// <summary>
        /// Invoke puts the return value at index 0 and the out parameter at index 1. For
        /// GetTerritoryList(parentId), results[0] is the string and results[1] is the ResultCode.
        /// resultCode is set before the string cast, so it is already filled if that cast throws.
        /// </summary>
        private string list(string method, object[] parameters, out ResultCode resultCode)
        {
            object[] results = Invoke(method, parameters);
            resultCode = (ResultCode)results[1];
            return (string)results[0];
        }

        [SoapDocumentMethod(ns + "GetRegistryList", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetRegistryList(out ResultCode resultCode)
        {
            // An empty array tells Invoke that the operation takes no input.
            return list("GetRegistryList", new object[0], out resultCode);
        }

        [SoapDocumentMethod(ns + "GetFederalDistrictList", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetFederalDistrictList(out ResultCode resultCode)
        {
            return list("GetFederalDistrictList", new object[0], out resultCode);
        }

        [SoapDocumentMethod(ns + "GetRegionsByDistrict", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetRegionsByDistrict(Guid districtId)
        {
            // This operation has no ResultCode output, so only index 0 is read.
            return (string)Invoke("GetRegionsByDistrict", new object[] { districtId })[0];
        }

        [SoapDocumentMethod(ns + "GetTerritoryList", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetTerritoryList(Guid parentId, out ResultCode resultCode)
        {
            // parentId goes in as the only input element; the order of the array must match the
            // operation's parameters.
            return list("GetTerritoryList", new object[] { parentId }, out resultCode);
        }

        [SoapDocumentMethod(ns + "GetConformList", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetConformList(Guid registryId, out ResultCode resultCode)
        {
            return list("GetConformList", new object[] { registryId }, out resultCode);
        }

        [SoapDocumentMethod(ns + "GetDocTypeList", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetDocTypeList(Guid registryId, out ResultCode resultCode)
        {
            return list("GetDocTypeList", new object[] { registryId }, out resultCode);
        }

        [SoapDocumentMethod(ns + "GetDocStateList", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetDocStateList(Guid registryId, out ResultCode resultCode)
        {
            return list("GetDocStateList", new object[] { registryId }, out resultCode);
        }
    }

    /// <summary>
    /// Deserialized by member name, so Success and Error must match the service's values.
    /// </summary>
    [System.Xml.Serialization.XmlType(Namespace = wsDictionary.ns)]
    public enum ResultCode { Success, Error }
}
