namespace ArmDll.ModelXmlPackage.pdf
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using ArmDll.DomainModel;
    using ArmDll.Helpers;
    using ArmDll.Services.ORM;
    using NHibernate;

    /// <summary>
    /// Пакет PDF-файлов карточек
    /// </summary>
    public class PackagePdfManager : ArmDll.ModelXmlPackage.PackageXmlManager
    {
        private package _pkg;
        private string _folder;
        private string _filename = "";

        public override ISession NHibernateSession { get; set; }

        /// <summary>
        /// The NHibernate session comes from SessionManager at construction, and every card lookup
        /// during import runs on it.
        /// </summary>
        internal PackagePdfManager()
        {
            NHibernateSession = SessionManager.getSession();
        }

        /// <summary>
        /// Starts an empty package. changedAddInfo has no effect in this manager.
        /// </summary>
        public override void Init(string folder, bool changedAddInfo)
        {
            _pkg = new package();
            _folder = folder;
        }

        /// <summary>
        /// Получить карточки с PDF из пакета: PDF прикрепляется к карточке с его registryId
        /// (из БД; если её нет, пакет не загружается)
        /// </summary>
        public override List<Card> getAllCardsFromPackage(string name)
        {
            package pkg;
            // Unlike the v1 manager, name always goes through PathFinder.createPathToXmlDocument
            // and is never taken as a full path.
            using (XmlTextReader reader = new XmlTextReader(PathFinder.createPathToXmlDocument(name)))
            {
                // DTDs are rejected and no resolver is set, so reading fetches no DTDs or external
                // entities.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                pkg = (package)new XmlSerializer(typeof(package)).Deserialize(reader);
            }
            List<Card> cards = new List<Card>();
            foreach (package.pdfBlock block in pkg.pdf)
            {
                // Cards are never created from the package. One block with an unknown registryId
                // throws and aborts the whole load, but PDFs already added to earlier cards stay
                // in their pdfs lists.
                Card card = CardORMManager.findCardByRegId(NHibernateSession, block.refDocID.registryId)
                    ?? throw new System.Exception("В базе нет карточки документа: " + block.refDocID.docKind + " № " + block.refDocID.adoptionNumber
                        + " от " + block.refDocID.adoptionDate.ToShortDateString() + ", территория " + block.refDocID.territory + ". Пакет PDF не загружен.");
                PDF pdf = new PDF(block.Date);
                pdf.pdfDocument = block.content.document;
                pdf.signature = block.signature.bytes;
                pdf.card = card;
                card.pdfs.Add(pdf);
                // Several blocks for one card add several PDFs to it, but the card is listed once.
                if (!cards.Contains(card)) cards.Add(card);
            }
            return cards;
        }

        /// <summary>
        /// Adds one block per PDF, each carrying the full document reference. The card's adoption,
        /// subject, territory and kind are read without null checks.
        /// </summary>
        public override void addCardToPackage(Card cardToBeSave)
        {
            foreach (PDF pdf in cardToBeSave.pdfs)
            {
                package.pdfBlock block = new package.pdfBlock();
                block.Date = pdf.date;
                block.refDocID = new package.refDocID();
                block.refDocID.territory = cardToBeSave.adoption.subject.territory.code;
                block.refDocID.docKind = cardToBeSave.kind.name;
                block.refDocID.adoptionDate = cardToBeSave.adoption.date;
                block.refDocID.adoptionKindSubject = cardToBeSave.adoption.subject.kind.name;
                block.refDocID.adoptionSubject = cardToBeSave.adoption.subject.name;
                block.refDocID.adoptionNumber = cardToBeSave.adoption.number;
                block.refDocID.registryId = cardToBeSave.registryId.ToString();
                block.content.document = pdf.pdfDocument;
                block.signature.bytes = pdf.signature;
                _pkg.pdf.Add(block);
            }
            // The package file is named after the territory of the last card added.
            _filename = cardToBeSave.adoption.subject.territory.code;
        }

        public override void addCardToPackage(Card cardToBeSave, int stateMode, bool withProjectEdit)
        {
            // stateMode and withProjectEdit are ignored, so every card is added.
            addCardToPackage(cardToBeSave);
        }

        public override string serializePackage()
        {
            string filename = PathFinder.GeneratePdfPackageName(_filename);
            using (XmlTextWriter writer = new XmlTextWriter(PathFinder.createPathToXmlDocument(filename), System.Text.Encoding.UTF8))
            {
                new XmlSerializer(typeof(package)).Serialize(writer, _pkg);
            }
            return filename;
        }

        public override void deleteOldPackageOnHdd(string packageName)
        {
            // A missing file is not an error, as long as its folder exists.
            File.Delete(PathFinder.createPathToXmlDocument(packageName));
        }
    }
}
