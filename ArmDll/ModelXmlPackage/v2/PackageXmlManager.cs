/*
 * Builds and reads XML upload packages of legal act cards. Init starts a new package. Each
 * addCardToPackage call then appends a card as a legal document block plus edition and addition
 * blocks that share one refDocID, and it recursively pulls in related cards first.
 * serializePackage writes the result to a generated path and returns the file name. Going the
 * other way, getAllCardsFromPackage deserializes a file and rebuilds Card objects with their
 * editions, links, publications, adoption and state. _savedCards is never cleared, so it spans
 * every card added through one instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using ArmDll.Helpers;

using ArmDll.ModelXmlPackage.v2;
using ArmDll.DomainModel;
using System.Text.RegularExpressions;
using NHibernate;
using ArmDll.Services.ORM;

namespace ArmDll.ModelXmlPackage.v2
{
    public class PackageXmlManager : ArmDll.ModelXmlPackage.PackageXmlManager
    {
        private string _folder;
        /// <summary>
        /// Package being built; Init creates it, so Init must run before any addCardToPackage or
        /// serializePackage call.
        /// </summary>
        private package _pkg;

        private ISession _session;
        public override ISession NHibernateSession { get => _session; set => _session = value; }
        /// <summary>
        /// Ids of cards already written, checked first in both addCardToPackage overloads so
        /// recursion through related cards ends and no card is written twice.
        /// </summary>
        private Dictionary<long, Card> _savedCards = new Dictionary<long, Card>();
        /// <summary>
        /// Territory code of the last card added; serializePackage passes it to
        /// PathFinder.GeneratePackageName to form the file name.
        /// </summary>
        private string _filename = "";
        private List<string> _territories = new List<string>();

        internal PackageXmlManager()
        {
            // Takes the shared session from SessionManager; addCardToPackage uses it to load
            // related source cards.
            NHibernateSession = ArmDll.Services.ORM.SessionManager.getSession();
        }

        /// <summary>
        /// создает пакет для загрузки выбранных нпа
        /// </summary>
        /// <param name="folder">папка, в которой хранится создаваемый пакет</param>
        public override void Init(string folder, bool changedAddInfo)
        {
            _pkg = new package();
            if (changedAddInfo)
            {
                // When the caller reports changed additional info, the whole package is marked
                // with actionType "additionInfo"; otherwise actionType stays as the new package
                // sets it.
                _pkg.actionType = "additionInfo";
            }
            _folder = folder;
        }
        /// <summary>
        /// Вытаскивает НПА из записанного xml-файла
        /// </summary>
        /// <param name="name">имя xml-файла</param>
        /// <returns>НПА из пакета</returns>
        public override List<Card> getAllCardsFromPackage(string name)
        {
            // A name containing at least one backslash is used as a full path; a bare name such as
            // "pkg.xml" is first resolved through PathFinder.createPathToXmlDocument.
            if (Regex.IsMatch(name, @"\\+"))
            {
                return getAllCardsFromXmlPackage(name);
            }
            else
            {
                return getAllCardsFromXmlPackage(PathFinder.createPathToXmlDocument(name));
            }
        }
        /// <summary>
        /// Вытаскивает НПА из xml-файла по указанному пути
        /// </summary>
        /// <param name="path">путь к xml-файлу</param>
        /// <returns>НПА из пакета</returns>
        private List<Card> getAllCardsFromXmlPackage(string path)
        {
            return getAllCardsFromPackage(deserializePackage(path));
        }

        /// <summary>
        /// Rebuilds one Card per legal document block. Editions and additions are matched to their
        /// document by comparing each block's refDocID with the document block, so every document
        /// scans all edition and addition blocks.
        /// </summary>
        private List<Card> getAllCardsFromPackage(package pkg)
        {
            List<Card> cards = new List<Card>();
            foreach (package.legalDocumentBlock legalDocBlock in pkg.legalDocument)
            {
                Card fragment = new Card();

                Adoption adoption = new Adoption();
                adoption.subject = new Subject();
                adoption.subject.kind = new Kind();
                adoption.subject.kind.type = new DomainModel.Type();
                adoption.subject.territory = new Territory();
                // Only values read from the file are set here; the Territory, Subject, Kind and
                // Type objects are new, unsaved instances, not loaded from the database.
                adoption.subject.territory.code = legalDocBlock.territory;

                State state = new State();
                fragment.kind = new Kind();
                fragment.kind.type = new DomainModel.Type();

                adoption.date = legalDocBlock.adoptionDate;
                adoption.subject.name = legalDocBlock.adoptionSubject;
                adoption.subject.kind.name = legalDocBlock.adoptionKindSubject;
                adoption.number = legalDocBlock.adoptionNumber;

                fragment.name = legalDocBlock.name;
                fragment.createTime = legalDocBlock.createTime;

                // documentType2 "0" marks a basic document; export writes isBasic true as "0", so
                // the two directions agree.
                fragment.isBasic = legalDocBlock.card.documentType2 == "0";


                state.conform = legalDocBlock.card.documentConform;
                state.stateNpa = legalDocBlock.card.documentState;
                // documentType1 "1" means normative, mirroring the "1" or "0" written from
                // state.isNormative on export.
                state.isNormative = legalDocBlock.card.documentType1 == "1";
                // Cards read from a package are flagged as already sent and already processed by
                // the server.
                state.wasSend = true;
                state.serverProcessed = true;
                // new Guid throws FormatException when registryId is not a valid GUID string, and
                // that stops the whole read.
                fragment.registryId = new Guid(legalDocBlock.registryId);
                foreach (package.editionBlock editionBlock in pkg.edition)
                {
                    if (editionBlock.refDocID.Equals(legalDocBlock))
                    {
                        Edition edition = new Edition();

                        edition.date = editionBlock.card.editionDate;
                        edition.WriteDocumentBody(editionBlock.content.document);
                        // A missing content type gives the edition the ".doc" extension.
                        if (editionBlock.content.type != null)
                            edition.fileExt = editionBlock.content.type;
                        else
                            edition.fileExt = ".doc";
                        edition.signature = editionBlock.signature.document;
                        edition.card = fragment;

                        // DateTime.MinValue in the file means no effect date and becomes
                        // Edition.MinDate, the reverse of the mapping used on export.
                        if (editionBlock.card.effectDate != DateTime.MinValue)
                            edition.effectDate = editionBlock.card.effectDate;
                        else
                            edition.effectDate = Edition.MinDate;

                        fragment.editions.Add(edition);

                        foreach (package.editionBlock.LinkBlock linkBlock in editionBlock.links)
                        {
                            Link link = new Link();
                            link.source = linkBlock.source;
                            link.description = linkBlock.description;
                            link.type = new DomainModel.Type();
                            link.type.name = linkBlock.linkType;
                            link.edition = edition;
                            edition.links.Add(link);
                        }
                    }
                }
                foreach (package.additionBlock additionBlock in pkg.addition)
                {
                    if (additionBlock.refDocID.Equals(legalDocBlock))
                    {
                        Publication publication = new Publication();

                        publication.date = additionBlock.card.date;
                        publication.source = new Subject();
                        publication.source.name = additionBlock.card.additionSource;
                        publication.source.kind = new Kind();
                        publication.source.kind.name = additionBlock.card.additionType;
                        // An empty or missing publication number becomes "нет"; on export "нет" is
                        // written back as an empty string.
                        publication.number = string.IsNullOrEmpty(additionBlock.card.number) ?
                            "нет" : additionBlock.card.number;

                        publication.card = fragment;
                        fragment.publications.Add(publication);
                    }

                }
                // Documents without npaKindType are treated as "card", and the subject's kind type
                // name is formed by appending "Subject", so "card" gives "cardSubject".
                if (legalDocBlock.npaKindType == null) legalDocBlock.npaKindType = "card";
                fragment.kind.type.name = legalDocBlock.npaKindType;
                fragment.kind.name = legalDocBlock.docKind;
                adoption.subject.kind.type.name = legalDocBlock.npaKindType + "Subject";
                // The state, adoption, editions and publications all point back to the same
                // fragment before it is added to the result.
                state.card = fragment;
                adoption.card = fragment;
                fragment.adoption = adoption;
                fragment.state = state;

                cards.Add(fragment);

            }
            return cards;
        }

        /// <summary>
        /// Добавляет документ в пакет
        /// </summary>
        /// <param name="cardToBeSave">документ для добавления в пакет</param>
        public override void addCardToPackage(Card cardToBeSave)
        {
            // A card whose id is already in _savedCards is skipped. It is registered before its
            // related cards are visited, so a cycle of references returns here instead of
            // recursing without end.
            if (_savedCards.ContainsKey(cardToBeSave.id)) return;
            _savedCards.Add(cardToBeSave.id, cardToBeSave);
            // For a card whose kind type is "additionInfo" (compared case-insensitively), every
            // card id that CardORMManager.findCardBySource returns is loaded in this manager's
            // session and added first through the same method.
            if (String.Compare(cardToBeSave.kind.type.name, "additionInfo", true) == 0)
            {

                List<long> sourceCards = CardORMManager.findCardBySource(cardToBeSave.id);

                foreach (long item in sourceCards)
                {
                    Card sourceCard = CardORMManager.load(NHibernateSession, item);
                    this.addCardToPackage(sourceCard);
                }
            }
            package.refDocID doc_refDocID = new package.refDocID();
            // This refDocID object is shared by the document block and by every edition and
            // addition block of the card, which is how the reader regroups them later.
            doc_refDocID.adoptionDate = cardToBeSave.adoption.date;
            doc_refDocID.adoptionKindSubject =
                cardToBeSave.adoption.subject.kind.name;
            doc_refDocID.adoptionNumber = cardToBeSave.adoption.number;
            doc_refDocID.adoptionSubject =
                cardToBeSave.adoption.subject.name;
            doc_refDocID.docKind = cardToBeSave.kind.name;
            doc_refDocID.territory = cardToBeSave.adoption.subject.territory.code;
            doc_refDocID.registryId = cardToBeSave.registryId.ToString();
            package.legalDocumentBlock doc = new package.legalDocumentBlock(doc_refDocID);

            doc.name = cardToBeSave.name;

            // Falls back to the first edition's date when createTime is null; a card with neither
            // createTime nor editions makes editions[0] throw.
            doc.createTime = cardToBeSave.createTime ?? cardToBeSave.editions[0].date;

            doc.npaKindType = cardToBeSave.kind.type.name;

            // Меняем, дабы не было ветвлений
            doc.card.documentType1 = cardToBeSave.state.isNormative ? "1" : "0";
            // The reverse of the reader: isBasic true is written as "0" and false as "1".
            doc.card.documentType2 = cardToBeSave.isBasic ? "0" : "1";

            doc.card.documentConform = cardToBeSave.state.conform;
            doc.card.documentState = cardToBeSave.state.stateNpa;

            // The document block is appended after any source cards added by the recursion above,
            // so those appear earlier in the package.
            _pkg.legalDocument.Add(doc);

            foreach (Edition edit in cardToBeSave.editions)
            {
                package.editionBlock xmlEdit = new package.editionBlock();
                xmlEdit.refDocID = doc_refDocID;
                xmlEdit.card.editionDate = edit.date;

                // Edition.MinDate stands for no effect date and is written as DateTime.MinValue.
                if (edit.effectDate != Edition.MinDate)
                    xmlEdit.card.effectDate = edit.effectDate;
                else
                    xmlEdit.card.effectDate = DateTime.MinValue;

                xmlEdit.content.document = edit.wordDocument;
                xmlEdit.content.type = edit.fileExt;

                xmlEdit.signature.document = edit.signature;
                // Whenever effectDate is later than 200 years before today, its raw value replaces
                // what the branch above set; older values keep that branch's result.
                if (DateTime.Today.AddYears(-200).CompareTo(edit.effectDate) < 0)
                    xmlEdit.card.effectDate = edit.effectDate;

                foreach (Link l in edit.links)
                {
                    package.editionBlock.LinkBlock link = new package.editionBlock.LinkBlock();
                    link.description = l.description;
                    link.source = l.source;
                    // A link with no type is written with an empty linkType.
                    link.linkType = l.type != null ? l.type.name : "";
                    xmlEdit.links.Add(link);
                    // Добавляем источник в набор выгружаемых документов
                    if (l.type == null || string.Compare(l.type.name, "additionInfo", true) != 0) continue;
                    // For "additionInfo" links the card GUID is taken from the link URL and looked
                    // up in the database; a link whose card is not found adds nothing.
                    string guid = StringChecker.getGuidFromUrl(link.source);
                    Card source = CardORMManager.getDocumentFromDB(guid);
                    if (source != null)
                    {
                        // A found source whose kind type is "card" is not added through the link;
                        // any other source goes through the same recursion, which the _savedCards
                        // check limits.
                        if (source.kind.type.name.Equals("card")) continue;
                        this.addCardToPackage(source);
                    }
                }
                _pkg.edition.Add(xmlEdit);
                // Помогаем сборщику мусора при массовой выгрузке
                GC.Collect();
            }

            foreach (Publication pub in cardToBeSave.publications)
            {
                package.additionBlock a = new package.additionBlock();
                a.refDocID = doc_refDocID;

                a.card.additionType = pub.source.kind.name;
                a.card.additionSource = pub.source.name;
                // "нет" is the placeholder for no number and is exported as an empty string.
                a.card.number = pub.number == "нет" ? "" : pub.number;
                a.card.date = pub.date;
                _pkg.addition.Add(a);
            }

            // Assigned at the end, after any recursive additions have finished, so the file name
            // follows the card most recently passed in from outside.
            _filename = (cardToBeSave.adoption.subject.territory.code);
        }
        /// <summary>
        /// Same as the single-argument overload, but with a state filter: stateMode 0 skips cards
        /// in state "проект", 1 keeps only those, and any other value keeps every card. Related
        /// cards reached by recursion go through the single-argument overload, so the filter does
        /// not apply to them.
        /// </summary>
        public override void addCardToPackage(Card cardToBeSave, int stateMode, bool withProjectEdition)
        {
            if (_savedCards.ContainsKey(cardToBeSave.id)) return;
            
            if (
                (stateMode == 0 && cardToBeSave.state.stateNpa == "проект") 
                || (stateMode == 1 && cardToBeSave.state.stateNpa != "проект"))
            {
                return;
            }
            // Registered only after the filter passes, so a card skipped here can still be added
            // by a later call.
            _savedCards.Add(cardToBeSave.id, cardToBeSave);
            if (String.Compare(cardToBeSave.kind.type.name, "additionInfo", true) == 0)
            {

                List<long> sourceCards = CardORMManager.findCardBySource(cardToBeSave.id);

                foreach (long item in sourceCards)
                {
                    Card sourceCard = CardORMManager.load(NHibernateSession, item);
                    this.addCardToPackage(sourceCard);
                }
            }
            package.refDocID doc_refDocID = new package.refDocID();
            doc_refDocID.adoptionDate = cardToBeSave.adoption.date;
            doc_refDocID.adoptionKindSubject =
                cardToBeSave.adoption.subject.kind.name;
            doc_refDocID.adoptionNumber = cardToBeSave.adoption.number;
            doc_refDocID.adoptionSubject =
                cardToBeSave.adoption.subject.name;
            doc_refDocID.docKind = cardToBeSave.kind.name;
            doc_refDocID.territory = cardToBeSave.adoption.subject.territory.code;
            doc_refDocID.registryId = cardToBeSave.registryId.ToString();
            package.legalDocumentBlock doc = new package.legalDocumentBlock(doc_refDocID);

            doc.name = cardToBeSave.name;

            doc.createTime = cardToBeSave.createTime ?? cardToBeSave.editions[0].date;

            doc.npaKindType = cardToBeSave.kind.type.name;

            // Меняем, дабы не было ветвлений
            doc.card.documentType1 = cardToBeSave.state.isNormative ? "1" : "0";
            doc.card.documentType2 = cardToBeSave.isBasic ? "0" : "1";

            doc.card.documentConform = cardToBeSave.state.conform;
            doc.card.documentState = cardToBeSave.state.stateNpa;

            _pkg.legalDocument.Add(doc);

            foreach (Edition edit in cardToBeSave.editions)
            {
                package.editionBlock xmlEdit = new package.editionBlock();
                xmlEdit.refDocID = doc_refDocID;
                xmlEdit.card.editionDate = edit.date;

                if (edit.effectDate != Edition.MinDate)
                    xmlEdit.card.effectDate = edit.effectDate;
                else
                    xmlEdit.card.effectDate = DateTime.MinValue;

                xmlEdit.content.document = edit.wordDocument;
                xmlEdit.content.type = edit.fileExt;

                xmlEdit.signature.document = edit.signature;
                if (DateTime.Today.AddYears(-200).CompareTo(edit.effectDate) < 0)
                    xmlEdit.card.effectDate = edit.effectDate;

                foreach (Link l in edit.links)
                {
                    package.editionBlock.LinkBlock link = new package.editionBlock.LinkBlock();
                    link.description = l.description;
                    link.source = l.source;
                    link.linkType = l.type != null ? l.type.name : "";
                    xmlEdit.links.Add(link);
                    // Добавляем источник в набор выгружаемых документов
                    if (l.type == null || string.Compare(l.type.name, "additionInfo", true) != 0) continue;
                    string guid = StringChecker.getGuidFromUrl(link.source);
                    Card source = CardORMManager.getDocumentFromDB(guid);
                    if (source != null)
                    {
                        if (source.kind.type.name.Equals("card")) continue;
                        this.addCardToPackage(source);
                    }
                }
                _pkg.edition.Add(xmlEdit);
                // Помогаем сборщику мусора при массовой выгрузке
                GC.Collect();
            }

            foreach (Publication pub in cardToBeSave.publications)
            {
                package.additionBlock a = new package.additionBlock();
                a.refDocID = doc_refDocID;

                a.card.additionType = pub.source.kind.name;
                a.card.additionSource = pub.source.name;
                a.card.number = pub.number == "нет" ? "" : pub.number;
                a.card.date = pub.date;
                _pkg.addition.Add(a);
            }

            _filename = (cardToBeSave.adoption.subject.territory.code);
        }
        /// <summary>
        /// Записывает пакет на жесткий диск в формате xml
        /// </summary>
        public override string serializePackage()
        {
            string path = "";

            string filename = "";
            // The name is built from the territory code left in _filename, which is still an empty
            // string if no card was added.
            filename = PathFinder.GeneratePackageName(_filename);
            path = PathFinder.createPathToXmlDocument(filename);
            // Creating an XmlTextWriter on the path overwrites any existing file there, and the
            // package is written as UTF-8.
            using (XmlWriter w = new XmlTextWriter(path, Encoding.UTF8))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(package));
                serializer.Serialize(w, _pkg);

                w.Close();
            }

            return filename;
        }
        /// <summary>
        /// десериализует файл
        /// </summary>
        /// <param name="path">путь к файлу</param>
        /// <returns>Десериализованный объект пакета</returns>
        private package deserializePackage(string path)
        {
            using (XmlTextReader r = new XmlTextReader(path))
            {
                // DTDs are ignored and the resolver is null, so no external entities or documents
                // are fetched while the package is read.
                r.DtdProcessing = DtdProcessing.Ignore;
                r.XmlResolver = null;
                XmlSerializer serializer = new XmlSerializer(typeof(package));

                package pkg = (package)serializer.Deserialize(r);
                r.Close();
                return pkg;
            }
        }

        public override void deleteOldPackageOnHdd(string packageName)
        {
            // Resolves the bare name through the same PathFinder call used when writing, so
            // passing the name that serializePackage returned removes that file; FileInfo.Delete
            // does nothing when the file is absent.
            FileInfo fInfo = new FileInfo(ArmDll.Helpers.PathFinder.createPathToXmlDocument(packageName));
            fInfo.Delete();
        }
    }
}
