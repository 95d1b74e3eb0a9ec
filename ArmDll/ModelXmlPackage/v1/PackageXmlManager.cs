/*
 * Builds and reads version-1 XML packages of legal document cards. Init starts an empty package.
 * Each addCardToPackage call flattens a card into a legal document block plus edition and addition
 * blocks that share one refDocID, and it pulls in related additionInfo cards recursively.
 * serializePackage then writes the result as UTF-8 XML under a name generated from the territory
 * code of the last card added. Reading resolves a path or bare name, deserializes the XML and
 * rebuilds each legal document block into a Card. Init must precede any add or serialize call,
 * because _pkg is null until then.
 */
namespace ArmDll.ModelXmlPackage.v1
{
    using System;
    using System.Collections.Generic;
    using ArmDll.DomainModel;
    using ArmDll.Session;
    using ArmDll.Helpers;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Text;
    using NHibernate;
    using ArmDll.Services.ORM;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Version-1 implementation, which PackageManagerFactory returns when OutPackageVersion is 1.
    /// </summary>
    public class PackageXmlManager : ArmDll.ModelXmlPackage.PackageXmlManager
    {
        List<string> _territories = new List<string>();
        /// <summary>
        /// Cards already taken into the package, keyed by card id. It blocks duplicates and ends
        /// the recursion when cards reach each other through additionInfo. Init does not clear it,
        /// so a card added before a later Init is still skipped afterwards.
        /// </summary>
        Dictionary<long, Card> _savedCards = new Dictionary<long, Card>();
        /// <summary>
        /// Package object being filled. Init creates it and serializePackage writes it as it
        /// stands.
        /// </summary>
        private package _pkg;
        private string _folder;
        /// <summary>
        /// Territory code of the most recently added card, used as the base of the package file
        /// name. It stays empty if no card was ever added.
        /// </summary>
        private string _filename = "";
        public override ISession NHibernateSession { get; set; }

        /// <summary>
        /// Internal, so instances come from PackageManagerFactory. The session taken here serves
        /// every load by id in addCardToPackage.
        /// </summary>
        internal PackageXmlManager()
        {
            NHibernateSession = SessionManager.getSession();
        }

        /// <summary>
        /// Replaces any package under construction with a new empty one. Cards added before are
        /// dropped from the output but stay registered in _savedCards.
        /// </summary>
        public override void Init(string folder, bool changedAddInfo)
        {
            this._pkg = new package();
            if (changedAddInfo)
            {
            }
            this._folder = folder;
        }

        /// <summary>
        /// Получить все карточки из пакета
        /// </summary>
        /// <param name="name">Захардкоженное имя проблемного пакета или полный путь</param>
        /// <returns></returns>
        public override List<Card> getAllCardsFromPackage(string name)
        {
            // A name containing at least one backslash is taken as a full path; anything else is
            // resolved as a package file name through PathFinder. For example, dir\a.xml is
            // deserialized directly, while a bare a.xml is resolved first.
            if (Regex.IsMatch(name, @"\\+"))
            {
                return getAllCardsFromXmlPackage(name);
            }
            return getAllCardsFromXmlPackage(PathFinder.createPathToXmlDocument(name));
        }

        /// <summary>
        /// Deserializes the file at the given path, then converts the resulting package object into
        /// cards.
        /// </summary>
        private List<Card> getAllCardsFromXmlPackage(string path)
        {
            var pkg = this.deserializePackage(path);
            return getAllCardsFromPackage(pkg);
        }

        /// <summary>
        /// Rebuilds one Card per legal document block, in package order. Editions and additions are
        /// attached by scanning the whole edition and addition lists for blocks whose refDocID
        /// Equals the current legal document block. Each document therefore costs a full pass over
        /// both lists.
        /// </summary>
        private List<Card> getAllCardsFromPackage(package pkg)
        {
            List<Card> cards = new List<Card>();
            foreach (package.legalDocumentBlock legalDocBlock in pkg.legalDocument)
            {
                Card card = new Card();
                // The adoption gets fresh subject, kind, type and territory objects so the
                // assignments below have targets. Only the territory code is filled in at this
                // point.
                Adoption adoption = new Adoption();
                adoption.subject = new Subject();
                adoption.subject.kind = new Kind();
                adoption.subject.kind.type = new ArmDll.DomainModel.Type();
                adoption.subject.territory = new Territory();
                adoption.subject.territory.code = legalDocBlock.territory;
                //card
                State state = new State();
                card.kind = new Kind();
                card.kind.type = new ArmDll.DomainModel.Type();
                //adoption
                adoption.date = legalDocBlock.adoptionDate;
                adoption.subject.name = legalDocBlock.adoptionSubject;
                adoption.subject.kind.name = legalDocBlock.adoptionKindSubject;
                adoption.number = legalDocBlock.adoptionNumber;
                //card
                card.name = legalDocBlock.name;
                // When the document has no createTime, the edition date of the first edition block
                // in the whole package is used, not one of this document's own editions. If the
                // package has no edition blocks, this index throws.
                card.createTime = legalDocBlock.createTime ?? pkg.edition[0].card.editionDate;
                // documentType2 "0" marks a basic card and documentType1 "1" a normative one.
                // addCardToPackage writes the same codes back, so both flags survive a round trip.
                card.isBasic = (legalDocBlock.card.documentType2 == "0") ? true : false;
                //state
                state.conform = legalDocBlock.card.documentConform;
                state.stateNpa = legalDocBlock.card.documentState;
                state.isNormative = (legalDocBlock.card.documentType1 == "1") ? true : false;
                // Cards read from a package are flagged as already sent and already processed by
                // the server.
                state.wasSend = true;
                state.serverProcessed = true;
                //card
                card.registryId = new Guid(legalDocBlock.registryId);

                foreach (package.editionBlock editionBlock in pkg.edition)
                {
                    if (editionBlock.refDocID.Equals(legalDocBlock))
                    {
                        Edition edition = new Edition();
                        edition.date = editionBlock.card.editionDate;
                        // The body goes through WriteDocumentBody instead of a plain assignment. A
                        // missing content type defaults the extension to .doc.
                        edition.WriteDocumentBody(editionBlock.content.document);
                        if (editionBlock.content.type != null)
                            edition.fileExt = editionBlock.content.type;
                        else
                            edition.fileExt = ".doc";

                        edition.signature = editionBlock.signature.document;
                        edition.card = card;
                        // An effect date of DateTime.MinValue in the XML means no date and becomes
                        // Edition.MinDate. Export maps Edition.MinDate back to MinValue.
                        if (editionBlock.card.effectDate != DateTime.MinValue)
                        {
                            edition.effectDate = editionBlock.card.effectDate;
                        }
                        else
                        {
                            edition.effectDate = Edition.MinDate;
                        }

                        card.editions.Add(edition);
                        // Each link block becomes a Link whose type carries only the name from
                        // linkType, and the link is tied to its edition.
                        foreach (package.editionBlock.LinkBlock linkBlock in editionBlock.links)
                        {
                            Link link = new Link();
                            link.source = linkBlock.source;
                            link.description = linkBlock.description;
                            link.type = new ArmDll.DomainModel.Type();
                            link.type.name = linkBlock.linkType;
                            link.edition = edition;
                            edition.links.Add(link);
                        }
                    }
                }
                foreach (package.additionBlock additionBlock in pkg.addition)
                {
                    // Publications are matched to the document the same way editions are.
                    if (additionBlock.refDocID.Equals(legalDocBlock))
                    {
                        Publication pub = new Publication();
                        pub.date = additionBlock.card.date;
                        pub.source = new Subject();
                        pub.source.name = additionBlock.card.additionSource;
                        pub.source.kind = new Kind();
                        pub.source.kind.name = additionBlock.card.additionType;
                        // An empty or missing publication number is stored as the placeholder нет.
                        // Export turns that placeholder back into an empty string.
                        pub.number = string.IsNullOrEmpty(additionBlock.card.number) ? "нет" : additionBlock.card.number;
                        pub.card = card;
                        card.publications.Add(pub);
                    }
                }

                // A document without npaKindType is treated as a plain "card". The subject kind
                // type name is that value with Subject appended, so "card" yields "cardSubject".
                if (legalDocBlock.npaKindType == null) legalDocBlock.npaKindType = "card";

                card.kind.type.name = legalDocBlock.npaKindType;
                card.kind.name = legalDocBlock.docKind;
                adoption.subject.kind.type.name = legalDocBlock.npaKindType + "Subject";
                // Back-references are set last so that the card, its adoption and its state point
                // at one another.
                state.card = card;
                adoption.card = card;
                card.adoption = adoption;
                card.state = state;
                cards.Add(card);
            }
            return cards;
        }

        /// <summary>
        /// Adds one card, and whatever it pulls in, to the package. Order matters. The id is
        /// registered in _savedCards before any field check, so a card rejected by a later check is
        /// also skipped on every later call. Related additionInfo cards found by source go in
        /// before this card's legal document block. Cards reached through additionInfo links go in
        /// while this card's editions are being built. A missing required card part ends the call
        /// with a package_export trace message, not an exception.
        /// </summary>
        public override void addCardToPackage(Card cardToBeSave)
        {
            if (this._savedCards == null)
            {
                Trace.WriteLine(@"_savedCards == null", "package_export");
                return;
            }
            if (cardToBeSave == null)
            {
                Trace.WriteLine(@"cardToBeSave == null", "package_export");
                return;
            }
            // A known id returns at once, which also stops cycles between cards that refer to each
            // other.
            if (_savedCards.ContainsKey(cardToBeSave.id))
            {
                return;
            }
            else
            {
                _savedCards.Add(cardToBeSave.id, cardToBeSave);
            }

            StringBuilder msg = new StringBuilder();
            msg.AppendFormat(@"Сохраняем карточку документа {0}", cardToBeSave.id);
            Trace.WriteLine(msg.ToString());

            // Each of these parts is read when the refDocID is built. A missing one ends the call
            // with the card already marked as saved but nothing written.
            if (cardToBeSave.kind == null)
            {
                Trace.WriteLine(@"cardToBeSave.kind == null", "package_export");
                return;
            }
            if (cardToBeSave.kind.type == null)
            {
                Trace.WriteLine(@"cardToBeSave.kind.type == null", "package_export");
                return;
            }
            if (cardToBeSave.adoption == null)
            {
                Trace.WriteLine(@"cardToBeSave.adoption == null", "package_export");
                return;
            }
            if (cardToBeSave.adoption.subject == null)
            {
                Trace.WriteLine(@"cardToBeSave.adoption.subject == null", "package_export");
                return;
            }
            if (cardToBeSave.adoption.subject.kind == null)
            {
                Trace.WriteLine(@"cardToBeSave.adoption.subject.kind == null", "package_export");
                return;
            }
            if (cardToBeSave.adoption.subject.territory == null)
            {
                Trace.WriteLine(@"cardToBeSave.adoption.subject.territory == null", "package_export");
                return;
            }

            // создать ссылку на документ
            // формат ссылки меняется в зависимости от типа документа и его НПА
            bool normal_link = true;

            // State, editions and publications are checked in that order, and the first missing
            // one stops the call. An empty edition list passes this check.
            if (cardToBeSave.state == null)
            {
                Trace.WriteLine(@"cardToBeSave.state == null", "package_export");
                return;
            }
            else if (cardToBeSave.editions == null)
            {
                Trace.WriteLine(@"cardToBeSave.editions == null", "package_export");
                return;
            }
            else if (cardToBeSave.publications == null)
            {
                Trace.WriteLine(@"cardToBeSave.publications == null", "package_export");
                return;
            }
            // For an additionInfo card (the name is compared ignoring case), every card found by
            // this card's id as source is loaded through NHibernateSession. Each is added through
            // the one-argument overload first, so those cards precede this one in the package.
            if (string.Compare(cardToBeSave.kind.type.name, "additionInfo", true) == 0)
            {
                List<Int64> ids = CardORMManager.findCardBySource(cardToBeSave.id);
                foreach (Int64 id in ids)
                {
                    Card cardForIds = CardORMManager.load(NHibernateSession, id);
                    this.addCardToPackage(cardForIds);
                }
            }

            package.refDocID refDocID = new package.refDocID();
            // This one refDocID instance is attached to the legal document block and to every
            // edition and addition block of the card.
            refDocID.adoptionDate = cardToBeSave.adoption.date;
            refDocID.adoptionKindSubject = cardToBeSave.adoption.subject.kind.name;
            refDocID.adoptionNumber = cardToBeSave.adoption.number;
            refDocID.adoptionSubject = cardToBeSave.adoption.subject.name;
            refDocID.docKind = cardToBeSave.kind.name;
            refDocID.territory = cardToBeSave.adoption.subject.territory.code;
            refDocID.registryId = cardToBeSave.registryId.ToString();

            //refDocID должен быть одинаковым, как ссылка теперь

            package.legalDocumentBlock legalDocBlock = new package.legalDocumentBlock(refDocID);
            legalDocBlock.name = cardToBeSave.name;
            // Without createTime, the date of the card's first edition is used. With no editions,
            // this index throws.
            legalDocBlock.createTime = cardToBeSave.createTime ?? cardToBeSave.editions[0].date;
            legalDocBlock.npaKindType = cardToBeSave.kind.type.name;
            // The codes mirror the import mapping: normative gives documentType1 "1", and basic
            // gives documentType2 "0".
            legalDocBlock.card.documentType1 = cardToBeSave.state.isNormative ? "1" : "0";
            legalDocBlock.card.documentType2 = cardToBeSave.isBasic ? "0" : "1";
            legalDocBlock.card.documentConform = cardToBeSave.state.conform;
            legalDocBlock.card.documentState = cardToBeSave.state.stateNpa;
            // The legal document block goes in before the editions are processed, so cards pulled
            // in through links below land after this one.
            _pkg.legalDocument.Add(legalDocBlock);
            foreach (Edition edition in cardToBeSave.editions)
            {
                if (edition == null)
                {
                    Trace.WriteLine(@"edition == null", "package_export");
                    continue;
                }
                StringBuilder tmp_msg = new StringBuilder();
                tmp_msg.AppendFormat(@"Сохраняем редакцию {0}", edition.id);
                Trace.WriteLine(tmp_msg.ToString());

                package.editionBlock editionBlock = new package.editionBlock();
                editionBlock.refDocID = refDocID;
                editionBlock.card.editionDate = edition.date;
                // Edition.MinDate is exported as DateTime.MinValue, which the import reads as no
                // effect date.
                if (edition.effectDate != Edition.MinDate)
                {
                    editionBlock.card.effectDate = edition.effectDate;
                }
                else
                {
                    editionBlock.card.effectDate = DateTime.MinValue;
                }
                // Any effect date later than 200 years before today is then written unchanged,
                // overriding the step above. An effect date from last year passes this test and is
                // copied as is. The MinValue substitution only remains for dates on or before that
                // cutoff.
                var resr = DateTime.Today;
                resr = resr.AddYears(-200);

                if (resr.CompareTo(edition.effectDate) < 0)
                {
                    editionBlock.card.effectDate = edition.effectDate;
                }


                //контент документа
                if (normal_link)
                {
                    editionBlock.content.document = edition.wordDocument;
                }
                // The signature is copied regardless of the content branch above.
                editionBlock.signature.document = edition.signature;
                foreach (Link link in edition.links)
                {
                    if (link == null)
                    {
                        Trace.WriteLine(@"link == null", "package_export");
                        continue;
                    }
                    StringBuilder link_msg = new StringBuilder();
                    link_msg.AppendFormat(@"Сохраняем линк {0}", link.id);
                    Trace.WriteLine(link_msg.ToString());

                    package.editionBlock.LinkBlock linkBlock = new package.editionBlock.LinkBlock();
                    linkBlock.description = link.description;
                    linkBlock.source = link.source;
                    // A link without a type is exported with an empty linkType.
                    linkBlock.linkType = link.type != null ? link.type.name : string.Empty;
                    editionBlock.links.Add(linkBlock);

                    // Only additionInfo links (case-insensitive) are followed. The GUID is taken
                    // from the link source and the card is looked up. That card is added unless it
                    // is not found, lacks a kind or type, or is a plain "card".
                    if (link.type == null || string.Compare(link.type.name, "additionInfo", true) != 0)
                    {
                        continue;
                    }
                    string guid = StringChecker.getGuidFromUrl(linkBlock.source);
                    Card card = CardORMManager.getDocumentFromDB(guid);
                    if (card != null)
                    {
                        if (card.kind == null || card.kind.type == null || card.kind.type.name == "card")
                        {
                            continue;
                        }
                        this.addCardToPackage(card);
                    }
                }
                // The edition block is appended only after its links have been followed, so blocks
                // of linked cards come before it. A full garbage collection is forced after each
                // edition.
                _pkg.edition.Add(editionBlock);
                GC.Collect();
            }

            // Publications without a source or a source kind are skipped with a trace message. The
            // rest become addition blocks that share the card's refDocID.
            foreach (Publication addition in cardToBeSave.publications)
            {
                if (addition == null)
                {
                    Trace.WriteLine(@"addition == null", "package_export");
                    continue;
                }
                StringBuilder tmp_msg = new StringBuilder();
                tmp_msg.AppendFormat(@"Сохраняем публикацию {0}", addition.id);
                Trace.WriteLine(tmp_msg.ToString());

                if (addition.source == null)
                {
                    Trace.WriteLine(@"addition.source == null", "package_export");
                    continue;
                }
                if (addition.source.kind == null)
                {
                    Trace.WriteLine(@"addition.source.kind == null", "package_export");
                    continue;
                }

                package.additionBlock additionBlock = new package.additionBlock();
                additionBlock.refDocID = refDocID;
                additionBlock.card.additionType = addition.source.kind.name;
                additionBlock.card.additionSource = addition.source.name;
                // The placeholder нет is written as an empty number, the reverse of the import
                // mapping.
                additionBlock.card.number = (addition.number == "нет") ? "" : addition.number;
                additionBlock.card.date = addition.date;
                _pkg.addition.Add(additionBlock);
            }
            // The last card added decides the territory code the package name is generated from.
            _filename = cardToBeSave.adoption.subject.territory.code;
        }

        /// <summary>
        /// Добавление в пакет только анонсов или редакций, или всего вместе
        /// </summary>
        /// <param name="cardToBeSave"></param>
        /// <param name="stateMode">0 - анонсы, 1 - редакции, 2 - всё вместе</param>
        public override void addCardToPackage(Card cardToBeSave, int stateMode, bool withProjectEdition)
        {
            if (this._savedCards == null)
            {
                Trace.WriteLine(@"_savedCards == null", "package_export");
                return;
            }
            if (cardToBeSave == null)
            {
                Trace.WriteLine(@"cardToBeSave == null", "package_export");
                return;
            }
            // A stateMode of 0 drops cards whose stateNpa is "проект", 1 keeps only those, and any
            // other value such as 2 keeps everything. A card with no state passes this filter and
            // is stopped by the state check below. Cards pulled in recursively go through the
            // one-argument overload, so the filter does not apply to them.
            if (stateMode == 0)
                if (cardToBeSave.state != null && cardToBeSave.state.stateNpa == "проект")
                {
                    return;
                }
            if (stateMode == 1)
                if (cardToBeSave.state != null && cardToBeSave.state.stateNpa != "проект")
                {
                    return;
                }
            // The filter runs before registration in _savedCards, so a card filtered out here can
            // still be added by a later call in another mode.
            if (_savedCards.ContainsKey(cardToBeSave.id))
            {
                return;
            }
            else
            {
                _savedCards.Add(cardToBeSave.id, cardToBeSave);
            }

            StringBuilder msg = new StringBuilder();
            msg.AppendFormat(@"Сохраняем карточку документа {0}", cardToBeSave.id);
            Trace.WriteLine(msg.ToString());

            if (cardToBeSave.kind == null)
            {
                Trace.WriteLine(@"cardToBeSave.kind == null", "package_export");
                return;
            }
            if (cardToBeSave.kind.type == null)
            {
                Trace.WriteLine(@"cardToBeSave.kind.type == null", "package_export");
                return;
            }
            if (cardToBeSave.adoption == null)
            {
                Trace.WriteLine(@"cardToBeSave.adoption == null", "package_export");
                return;
            }
            if (cardToBeSave.adoption.subject == null)
            {
                Trace.WriteLine(@"cardToBeSave.adoption.subject == null", "package_export");
                return;
            }
            if (cardToBeSave.adoption.subject.kind == null)
            {
                Trace.WriteLine(@"cardToBeSave.adoption.subject.kind == null", "package_export");
                return;
            }
            if (cardToBeSave.adoption.subject.territory == null)
            {
                Trace.WriteLine(@"cardToBeSave.adoption.subject.territory == null", "package_export");
                return;
            }

            // создать ссылку на документ
            // формат ссылки меняется в зависимости от типа документа и его НПА
            bool normal_link = true;

            if (cardToBeSave.state == null)
            {
                Trace.WriteLine(@"cardToBeSave.state == null", "package_export");
                return;
            }
            else if (cardToBeSave.editions == null)
            {
                Trace.WriteLine(@"cardToBeSave.editions == null", "package_export");
                return;
            }
            else if (cardToBeSave.publications == null)
            {
                Trace.WriteLine(@"cardToBeSave.publications == null", "package_export");
                return;
            }
            if (string.Compare(cardToBeSave.kind.type.name, "additionInfo", true) == 0)
            {
                List<Int64> ids = CardORMManager.findCardBySource(cardToBeSave.id);
                foreach (Int64 id in ids)
                {
                    Card cardForIds = CardORMManager.load(NHibernateSession, id);
                    this.addCardToPackage(cardForIds);
                }
            }

            package.refDocID refDocID = new package.refDocID();
            refDocID.adoptionDate = cardToBeSave.adoption.date;
            refDocID.adoptionKindSubject = cardToBeSave.adoption.subject.kind.name;
            refDocID.adoptionNumber = cardToBeSave.adoption.number;
            refDocID.adoptionSubject = cardToBeSave.adoption.subject.name;
            refDocID.docKind = cardToBeSave.kind.name;
            refDocID.territory = cardToBeSave.adoption.subject.territory.code;
            refDocID.registryId = cardToBeSave.registryId.ToString();

            //refDocID должен быть одинаковым, как ссылка теперь

            package.legalDocumentBlock legalDocBlock = new package.legalDocumentBlock(refDocID);
            legalDocBlock.name = cardToBeSave.name;
            legalDocBlock.createTime = cardToBeSave.createTime ?? cardToBeSave.editions[0].date;
            legalDocBlock.npaKindType = cardToBeSave.kind.type.name;
            legalDocBlock.card.documentType1 = cardToBeSave.state.isNormative ? "1" : "0";
            legalDocBlock.card.documentType2 = cardToBeSave.isBasic ? "0" : "1";
            legalDocBlock.card.documentConform = cardToBeSave.state.conform;
            legalDocBlock.card.documentState = cardToBeSave.state.stateNpa;
            _pkg.legalDocument.Add(legalDocBlock);
            foreach (Edition edition in cardToBeSave.editions)
            {
                if (edition == null)
                {
                    Trace.WriteLine(@"edition == null", "package_export");
                    continue;
                }
                StringBuilder tmp_msg = new StringBuilder();
                tmp_msg.AppendFormat(@"Сохраняем редакцию {0}", edition.id);
                Trace.WriteLine(tmp_msg.ToString());

                package.editionBlock editionBlock = new package.editionBlock();
                editionBlock.refDocID = refDocID;
                editionBlock.card.editionDate = edition.date;
                if (edition.effectDate != Edition.MinDate)
                {
                    editionBlock.card.effectDate = edition.effectDate;
                }
                else
                {
                    editionBlock.card.effectDate = DateTime.MinValue;
                }
                var resr = DateTime.Today;
                resr = resr.AddYears(-200);

                if (resr.CompareTo(edition.effectDate) < 0)
                {
                    editionBlock.card.effectDate = edition.effectDate;
                }


                //контент документа
                if (normal_link)
                {
                    editionBlock.content.document = edition.wordDocument;
                }
                editionBlock.signature.document = edition.signature;
                foreach (Link link in edition.links)
                {
                    if (link == null)
                    {
                        Trace.WriteLine(@"link == null", "package_export");
                        continue;
                    }
                    StringBuilder link_msg = new StringBuilder();
                    link_msg.AppendFormat(@"Сохраняем линк {0}", link.id);
                    Trace.WriteLine(link_msg.ToString());

                    package.editionBlock.LinkBlock linkBlock = new package.editionBlock.LinkBlock();
                    linkBlock.description = link.description;
                    linkBlock.source = link.source;
                    linkBlock.linkType = link.type != null ? link.type.name : string.Empty;
                    editionBlock.links.Add(linkBlock);

                    if (link.type == null || string.Compare(link.type.name, "additionInfo", true) != 0)
                    {
                        continue;
                    }
                    string guid = StringChecker.getGuidFromUrl(linkBlock.source);
                    Card card = CardORMManager.getDocumentFromDB(guid);
                    if (card != null)
                    {
                        if (card.kind == null || card.kind.type == null || card.kind.type.name == "card")
                        {
                            continue;
                        }
                        this.addCardToPackage(card);
                    }
                }
                _pkg.edition.Add(editionBlock);
                GC.Collect();
            }

            foreach (Publication addition in cardToBeSave.publications)
            {
                if (addition == null)
                {
                    Trace.WriteLine(@"addition == null", "package_export");
                    continue;
                }
                StringBuilder tmp_msg = new StringBuilder();
                tmp_msg.AppendFormat(@"Сохраняем публикацию {0}", addition.id);
                Trace.WriteLine(tmp_msg.ToString());

                if (addition.source == null)
                {
                    Trace.WriteLine(@"addition.source == null", "package_export");
                    continue;
                }
                if (addition.source.kind == null)
                {
                    Trace.WriteLine(@"addition.source.kind == null", "package_export");
                    continue;
                }

                package.additionBlock additionBlock = new package.additionBlock();
                additionBlock.refDocID = refDocID;
                additionBlock.card.additionType = addition.source.kind.name;
                additionBlock.card.additionSource = addition.source.name;
                additionBlock.card.number = (addition.number == "нет") ? "" : addition.number;
                additionBlock.card.date = addition.date;
                _pkg.addition.Add(additionBlock);
            }
            _filename = cardToBeSave.adoption.subject.territory.code;
        }

        /// <summary>
        /// Подготовка пакета к отправке (сериализация)
        /// </summary>
        public override string serializePackage()
        {
            // Generates the file name from _filename through PathFinder and writes _pkg as UTF-8
            // XML to the matching path. It returns the bare file name, which
            // getAllCardsFromPackage and deleteOldPackageOnHdd resolve to the same file.
            string filePath = "";
            string filename = "";
            filename = PathFinder.GeneratePackageName(_filename);
            filePath = PathFinder.createPathToXmlDocument(filename);

            // Сериализация
            System.Xml.XmlWriter writer = new System.Xml.XmlTextWriter(filePath, Encoding.UTF8);
            System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(package));
            // Whatever _pkg holds now is written. An Init with no successful add gives an empty
            // package.
            mySerializer.Serialize(writer, _pkg);
            writer.Close();
            return filename;
        }

        private package deserializePackage(string path)
        {
            using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(path))
            {
                // DTD processing is refused and no resolver is set, so a document containing a DTD
                // makes the read fail instead of being expanded.
                reader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(package));
                var pkg = (package)mySerializer.Deserialize(reader);
                reader.Close();
                return pkg;
            }
        }

        public override void deleteOldPackageOnHdd(string packageName)
        {
            // The name is resolved with the same PathFinder call used when writing.
            // FileInfo.Delete does nothing if the file is absent.
            System.IO.FileInfo oldFile = new System.IO.FileInfo(PathFinder.createPathToXmlDocument(packageName));
            oldFile.Delete();
        }
    }
}
