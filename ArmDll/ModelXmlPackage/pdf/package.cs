/*
 * XmlSerializer model for a PDF package. The root carries a format version and a list of pdf
 * blocks, and each block holds a date, a reference identifying the legal act, the document content
 * and its signature bytes.
 */
using System.Xml.Serialization;

namespace ArmDll.ModelXmlPackage.pdf
{
    using System;

    [XmlRoot]
    public class package
    {
        /// <summary>
        /// Written as the formatVersion attribute of the root element; a new package starts at "1".
        /// </summary>
        [XmlAttribute]
        public string formatVersion = "1";
        /// <summary>
        /// Each list item becomes a repeated "pdf" element directly under the root, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("pdf")]
        public System.Collections.Generic.List<pdfBlock> pdf = new System.Collections.Generic.List<pdfBlock>();

        public class pdfBlock
        {
            [XmlAttribute]
            public DateTime Date;
            public refDocID refDocID;
            public ContentBlock content = new ContentBlock();
            public class ContentBlock
            {
                /// <summary>
                /// XmlSerializer writes a byte array as base64 text, which matches the "base64"
                /// default in the type attribute.
                /// </summary>
                [XmlText]
                public byte[] document;
                [XmlAttribute]
                public string type = "base64";
                [XmlAttribute]
                public string fileExt = ".pdf";
            }
            public SignatureBlock signature = new SignatureBlock();
            public class SignatureBlock
            {
                [XmlText]
                public byte[] bytes;
            } 
        }

        /// <summary>
        /// Идентификатор НПА
        /// </summary>
        public class refDocID
        {
            /// <summary>
            /// код МО
            /// </summary>
            [XmlAttribute]
            public string territory;
            /// <summary>
            /// тип НПА
            /// </summary>
            [XmlAttribute]
            public string docKind;
            /// <summary>
            /// Дата принятия
            /// </summary>
            [XmlAttribute]
            public DateTime adoptionDate;

            /// <summary>
            /// Тип источника
            /// </summary>
            [XmlAttribute]
            public string adoptionKindSubject;
            /// <summary>
            /// Источник
            /// </summary>
            [XmlAttribute]
            public string adoptionSubject;
            /// <summary>
            /// Номер
            /// </summary>
            [XmlAttribute]
            public string adoptionNumber;

            /// <summary>
            /// Registry identifier of the act; it is compared in Equals and is the only field used
            /// by GetHashCode.
            /// </summary>
            [XmlAttribute]
            public string registryId;

            /// <summary>
            /// Two references are equal only when all seven attribute fields match. The argument is
            /// cast directly, so anything other than a refDocID makes the cast throw.
            /// </summary>
            public override bool Equals(object obj)
            {
                refDocID _refDocID = (refDocID)obj;
                if (this.territory == _refDocID.territory && this.adoptionDate == _refDocID.adoptionDate && this.adoptionKindSubject == _refDocID.adoptionKindSubject && this.adoptionNumber == _refDocID.adoptionNumber && this.adoptionSubject == _refDocID.adoptionSubject && this.docKind == _refDocID.docKind && this.registryId == _refDocID.registryId)
                    return true;
                else
                    return false;
            }


            public override int GetHashCode()
            {
                // The hash uses registryId alone, with 0 for null. Equal references therefore
                // share a hash, while references with the same registryId but other differing
                // fields only collide.
                return registryId == null ? 0 : registryId.GetHashCode();
            }
        }
    }
}
