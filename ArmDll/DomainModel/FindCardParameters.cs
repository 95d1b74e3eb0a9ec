/*
 * Carries the criteria for a card search as one unchanging object. It is built in a single
 * constructor call with territory, name, type, kind, adoption details, two date ranges, a set of
 * state values and an edition. After that it is read through getter-only properties. The
 * constructor stores every value exactly as passed, with no parsing, trimming or range checks. Any
 * rule for what an empty string or a default date means is left to the code that reads the object.
 */
using System;
using ArmDll.DomainModel;

namespace ArmDll.DomainModel
{
    /// <summary>
    ///     Параметры поиска карточек
    /// </summary>
    public class FindCardParameters
    {
        private readonly string _cardName;
        private readonly string _cardType;
        private readonly string _cardKind;
        private readonly string _cardKindType;
        private readonly string _cardAdoptionNumber;
        private readonly string _cardAdoptionSubject;
        private readonly string _cardAdoptionKindSubject;
        /// <summary>
        /// Each min/max pair is stored without comparing the two ends. DateTime cannot be null, so
        /// "no bound" can only be expressed by some agreed value such as default(DateTime).
        /// </summary>
        private readonly DateTime _cardCreateTimeMin;
        private readonly DateTime _cardCreateTimeMax;
        private readonly DateTime _cardAdoptionDateMin;
        private readonly DateTime _cardAdoptionDateMax;
        private readonly string _cardStateConform;
        private readonly string _cardStateServerProcessed;
        private readonly string _cardStateJuristicProcessing;
        private readonly string _cardStateIsNormative;
        private readonly string _cardStateIsReady;
        private readonly string _cardEdition;

        /// <summary>
        /// Unlike the neighbouring fields these two are not readonly, but within this class they
        /// are assigned only in the constructor, so an instance still never changes.
        /// </summary>
        private string _cardStateState;
        private string _cardStateWasSend;
        private readonly string _territory;

        /// <summary>
        /// All arguments are positional and most are strings, so a swapped pair still compiles.
        /// Territory comes first, and cardStateIsReady precedes cardStateIsNormative, which differs
        /// from the field declaration order.
        /// </summary>
        public FindCardParameters(string territory, string cardName, string cardType, string cardKind, string cardKindType, string cardAdoptionNumber, string cardAdoptionSubject,
                                  string cardAdoptionKindSubject, DateTime cardCreateTimeMin, DateTime cardCreateTimeMax, DateTime cardAdoptionDateMin, DateTime cardAdoptionDateMax,
                                  string cardStateConform, string cardStateState, string cardStateWasSend, string cardStateServerProcessed, string cardStateJuristicProcessing, string cardStateIsReady,
                                  string cardStateIsNormative, string cardEdition)
        {
            _territory = territory;
            _cardName = cardName;
            _cardType = cardType;
            _cardKind = cardKind;
            _cardKindType = cardKindType;
            _cardAdoptionNumber = cardAdoptionNumber;
            _cardAdoptionSubject = cardAdoptionSubject;
            _cardAdoptionKindSubject = cardAdoptionKindSubject;
            _cardCreateTimeMin = cardCreateTimeMin;
            _cardCreateTimeMax = cardCreateTimeMax;
            _cardAdoptionDateMin = cardAdoptionDateMin;
            _cardAdoptionDateMax = cardAdoptionDateMax;
            _cardStateConform = cardStateConform;
            _cardStateState = cardStateState;
            _cardStateWasSend = cardStateWasSend;
            _cardStateServerProcessed = cardStateServerProcessed;
            _cardStateJuristicProcessing = cardStateJuristicProcessing;
            _cardStateIsReady = cardStateIsReady;
            _cardStateIsNormative = cardStateIsNormative;
            _cardEdition = cardEdition;
        }

        /// <summary>
        /// Every property here only returns its stored value; none has a setter, so different
        /// criteria need a new instance.
        /// </summary>
        public string cardName
        {
            get { return _cardName; }
        }

        public string cardKindType
        {
            get { return _cardKindType; }
        }

        public string cardType
        {
            get { return _cardType; }
        }

        public string territory
        {
            get { return _territory; }
        }

        public string cardKind
        {
            get { return _cardKind; }
        }

        public string cardAdoptionNumber
        {
            get { return _cardAdoptionNumber; }
        }

        public string cardAdoptionSubject
        {
            get { return _cardAdoptionSubject; }
        }

        public string cardAdoptionKindSubject
        {
            get { return _cardAdoptionKindSubject; }
        }

        public DateTime cardCreateTimeMin
        {
            get { return _cardCreateTimeMin; }
        }

        public DateTime cardCreateTimeMax
        {
            get { return _cardCreateTimeMax; }
        }

        public DateTime cardAdoptionDateMin
        {
            get { return _cardAdoptionDateMin; }
        }

        public DateTime cardAdoptionDateMax
        {
            get { return _cardAdoptionDateMax; }
        }

        public string cardStateConform
        {
            get { return _cardStateConform; }
        }

        public string cardStateState
        {
            get { return _cardStateState; }
        }

        public string cardStateWasSend
        {
            get { return _cardStateWasSend; }
        }

        public string cardStateIsReady
        {
            get { return _cardStateIsReady; }
        }

        public string cardStateServerProcessed
        {
            get { return _cardStateServerProcessed; }
        }

        public string cardStateJuristicProcessing
        {
            get { return _cardStateJuristicProcessing; }
        }

        public string cardStateIsNormative
        {
            get { return _cardStateIsNormative; }
        }

        public string cardEdition
        {
            get { return _cardEdition; }
        }
    }
}
