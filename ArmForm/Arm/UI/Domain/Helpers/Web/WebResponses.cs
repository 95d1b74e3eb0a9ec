using System.Collections.Generic;

namespace Arm.UI.Domain.Helpers.Web
{
    /// <summary>
    /// Ответ сервиса поиска: найденные документы
    /// </summary>
    public class wsDocumentResponse
    {
        public List<document> documents = new List<document>();

        public class document
        {
            public string id;
            public string registryNumber;
            public string stateName;
            public string conformName;
            public string adoptionDescription;
            public string name;
        }
    }

    /// <summary>
    /// Ответ сервиса справочников: элементы справочника
    /// </summary>
    public class wsDictionaryResponce
    {
        public List<item> iteams = new List<item>();

        public class item
        {
            public string name;
            public string id;
        }
    }

    /// <summary>
    /// Ответ сервиса справочников со списком регионов
    /// </summary>
    public class wsDataResponce
    {
        public List<item> iteams = new List<item>();

        public class item
        {
            public string name;
            public string id;
        }
    }
}
