/*
 * Defines the object tree that XmlSerializer maps to a package document with root element package.
 * The root carries formatVersion and actionType attributes and three lists, each written as
 * repeated legalDocument, edition or addition elements with no wrapper. A document is identified
 * by the refDocID attribute set: legalDocumentBlock inherits those attributes directly, while
 * edition and addition blocks hold them in a refDocID child element. Each block owns a card child
 * whose attributes hold the data for that kind of entry.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace ArmDll.ModelXmlPackage.v2
{
    [XmlRoot]
    public class package : IDisposable
    {
        #region IDisposable Members

        /// <summary>
        /// Dispose(bool) is empty, so disposing only suppresses finalization; there are no
        /// resources to release.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }



        #endregion
        [XmlAttribute]
        public string formatVersion = "2";
        [XmlAttribute]
        public string actionType = "card";
        /// <summary>
        /// These seven attributes together identify a document; the same set is used by legal
        /// documents, editions and additions.
        /// </summary>
        public class refDocID
        {
            [XmlAttribute]
            public string territory;
            [XmlAttribute]
            public string docKind;
            [XmlAttribute]
            public DateTime adoptionDate;
            [XmlAttribute]
            public string adoptionKindSubject;
            [XmlAttribute]
            public string adoptionSubject;
            [XmlAttribute]
            public string adoptionNumber;
            [XmlAttribute]
            public string registryId;


            public override bool Equals(object obj)
            {
                // The hard cast means obj must be a refDocID or a subclass; equality needs all
                // seven attributes to match, with strings compared by value.
                refDocID item = (refDocID)obj;
                if (territory == item.territory
                    && adoptionDate == item.adoptionDate
                    && adoptionKindSubject == item.adoptionKindSubject
                    && adoptionNumber == item.adoptionNumber
                    && adoptionSubject == item.adoptionSubject
                    && docKind == item.docKind
                    && registryId == item.registryId) return true;
                else return false;
            }

            public override int GetHashCode()
            {
                // Hashing uses only registryId, which stays consistent with Equals because equal
                // objects always share registryId; a null registryId hashes to 0.
                return registryId == null ? 0 : registryId.GetHashCode();
            }
        }

        [XmlElement("legalDocument")]
        public List<legalDocumentBlock> legalDocument = new List<legalDocumentBlock>();
       
        public class legalDocumentBlock : refDocID
        {

            /// <summary>
            /// Added to the seven inherited identity attributes; name and createTime below have no
            /// attribute marker, so they become child elements.
            /// </summary>
            [XmlAttribute]

            public string npaKindType;
            public string name;
            public DateTime createTime;
            public legalDocumentCardBlock card = new legalDocumentCardBlock();

            /// <summary>
            /// XmlSerializer needs a public parameterless constructor to create instances while
            /// reading.
            /// </summary>
            public legalDocumentBlock()
            {
            }

            /// <summary>
            /// Copies all seven identity fields from an existing refDocID, so the new block equals
            /// that reference under refDocID.Equals.
            /// </summary>
            public legalDocumentBlock(refDocID refDocID)
            {
                this.territory = refDocID.territory;
                this.adoptionDate = refDocID.adoptionDate;
                this.adoptionKindSubject = refDocID.adoptionKindSubject;
                this.adoptionNumber = refDocID.adoptionNumber;
                this.adoptionSubject = refDocID.adoptionSubject;
                this.docKind = refDocID.docKind;
                this.registryId = refDocID.registryId;

            }
        }

        [XmlElement("edition")]
        public List<editionBlock> edition = new List<editionBlock>();

        public class editionBlock
        {
            /// <summary>
            /// Serialized as a refDocID child element that carries the identity attributes, instead
            /// of putting them on the edition element itself.
            /// </summary>
            public refDocID refDocID;
            public EditionCardBlock card = new EditionCardBlock();
            public class ContentBlock : IDisposable
            {
                [XmlAttribute]
                public string type;
                /// <summary>
                /// XmlText on a byte array writes the bytes as base64 text inside the element, with
                /// type as its attribute.
                /// </summary>
                [XmlText]
                public byte[] document;

                #region IDisposable Members

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }

                protected virtual void Dispose(bool disposing)
                {
                }

                #endregion
            }

            public ContentBlock content = new ContentBlock();
            public ContentBlock signature = new ContentBlock();

            public class LinkBlock
            {
                [XmlAttribute]
                public string source;
                [XmlAttribute]
                public string description;
                [XmlAttribute]
                public string linkType;
            }

           
            /// <summary>
            /// With no XmlElement marker, the list is written inside a links wrapper element with
            /// one LinkBlock element per item.
            /// </summary>
            public List<LinkBlock> links = new List<LinkBlock>();
            
            
        }

        [XmlElement("addition")]
        public List<additionBlock> addition = new List<additionBlock>();

        public class additionBlock
        {
            public refDocID refDocID;
            public AdditionCardBlock card = new AdditionCardBlock();

        }

        public class legalDocumentCardBlock
        {
           [XmlAttribute] 
            public string indexGuid;
          [XmlAttribute]  
            public string stateRegistryNumber;
          /// <summary>
          /// An unset DateTime attribute is still written, as DateTime.MinValue, because value
          /// types are never null.
          /// </summary>
          [XmlAttribute]  
            public DateTime stateRegistryDate;
          [XmlAttribute]  
            public string documentType1;
           [XmlAttribute]
           public string documentType2;
           [XmlAttribute]
           public string documentConform;
           [XmlAttribute]
           public string documentState;
           [XmlAttribute]
           public string documentSecurity;

        }

        public class EditionCardBlock
        {
            [XmlAttribute]
            public DateTime editionDate;
            [XmlAttribute]
            public DateTime effectDate;
            [XmlAttribute]
            public DateTime deliveryDate;
        }

        public class AdditionCardBlock
        {
            [XmlAttribute]
            public string additionType;
            [XmlAttribute]
            public string additionSource;
            [XmlAttribute]
            public string number;
            [XmlAttribute]
            public DateTime date;
            [XmlAttribute]
            public DateTime date_ex;
            [XmlAttribute]
            public string resume;
            [XmlAttribute]
            public string description;
            /// <summary>
            /// Every field here is an XML attribute, so the addition card has no child elements.
            /// </summary>
            [XmlAttribute]
            public string editionBinding;



        }


    }
}
