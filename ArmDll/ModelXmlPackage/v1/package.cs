/*
 * XmlSerializer model of an exchange package. The root holds repeated legalDocument, edition and
 * addition elements. refDocID identifies a document by territory, kind, adoption date, adoption
 * subject and number, and registry id, all written as attributes. legalDocumentBlock extends that
 * key with document data, while editionBlock and additionBlock point to a document through their
 * own refDocID member. Edition content and signature carry raw bytes, and the card blocks hold the
 * dated attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ArmDll.ModelXmlPackage.v1
{
    /// <summary>
    /// With no name given, the root element is named after the class: "package".
    /// </summary>
    [XmlRoot]
    public class package : IDisposable
    {
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
        }

        #endregion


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


            /// <summary>
            /// obj is cast directly, so callers must pass a non-null refDocID; any other type
            /// throws InvalidCastException. On a legalDocumentBlock, only the seven key fields are
            /// compared.
            /// </summary>
            public override bool Equals(object obj)
            {
                package.refDocID r = (package.refDocID)obj;
                if (
                    this.territory == r.territory &&
                    this.adoptionDate == r.adoptionDate &&
                    this.adoptionKindSubject == r.adoptionKindSubject &&
                    this.adoptionNumber == r.adoptionNumber &&
                    this.adoptionSubject == r.adoptionSubject &&
                    this.docKind == r.docKind &&
                    this.registryId == r.registryId
                    )
                    return true;

                return false;
            }

            public override int GetHashCode()
            {
                // registryId is among the compared fields, so equal keys hash alike. A null id
                // hashes to 0.
                return registryId == null ? 0 : registryId.GetHashCode();
            }
        }


        public class legalDocumentBlock : package.refDocID
        {
            [XmlAttribute]
            public string npaKindType;

            /// <summary>
            /// Fields without XmlAttribute, such as name, createTime and card, are written as child
            /// elements.
            /// </summary>
            public string name;

            public Nullable<DateTime> createTime;

            public legalDocumentCardBlock card = new legalDocumentCardBlock();

            public legalDocumentBlock()
            {
            }

            /// <summary>
            /// Copies the seven key fields. npaKindType, name and createTime keep their defaults,
            /// and card is still the new block from its initializer.
            /// </summary>
            public legalDocumentBlock(package.refDocID refDocID)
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


        public class editionBlock
        {
            /// <summary>
            /// refDocID starts as null, unlike card, content, signature and links, which are
            /// created when the block is built.
            /// </summary>
            public refDocID refDocID;

            public EditionCardBlock card = new EditionCardBlock();

            public ContentBlock content = new ContentBlock();
            public ContentBlock signature = new ContentBlock();

            /// <summary>
            /// Without XmlElement, the list is written inside a links wrapper element, with one
            /// LinkBlock element per entry.
            /// </summary>
            public List<LinkBlock> links = new List<LinkBlock>();


            public class ContentBlock : IDisposable
            {
                [XmlAttribute]
                public string type;

                /// <summary>
                /// XmlSerializer writes a byte array as base64 text inside the element, with type
                /// as an attribute beside it.
                /// </summary>
                [XmlText()]
                public byte[] document;

                #region IDisposable Members

                public void Dispose()
                {
                    Dispose(true);
                    GC.SuppressFinalize(this);
                }

                protected virtual void Dispose(bool disposing)
                {
                    if (disposing)
                    {
                    }
                }

                #endregion

            }

            public class LinkBlock
            {
                [XmlAttribute]
                public string source;

                [XmlAttribute]
                public string description;

                [XmlAttribute]
                public string linkType;
            }
        }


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
            /// <summary>
            /// These DateTime fields cannot be null, so they are always written, even if they are
            /// never set.
            /// </summary>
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
            [XmlAttribute]
            public string editionBinding;            
        }



        /// <summary>
        /// XmlElement on each list makes its items repeat directly under the root, with no wrapper
        /// element.
        /// </summary>
        [XmlElement("legalDocument")]
        public List<legalDocumentBlock> legalDocument = new List<legalDocumentBlock>();

        [XmlElement("edition")]
        public List<editionBlock> edition = new List<editionBlock>();

        [XmlElement("addition")]
        public List<additionBlock> addition = new List<additionBlock>();


    }
}
