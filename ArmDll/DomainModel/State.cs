/*
 * Status record of a card: three text fields, flags for sent, server-processed, normative, deleted
 * and ready, an id, and a back-reference to the card that Card's constructor sets. Equals and
 * GetHashCode work on a subset of these values, so two states with different ids can still compare
 * equal.
 */
using System;

namespace ArmDll.DomainModel
{
    public class State
    {
        private Int64 _id;
        private Card _card; 

        private string _conform;
        private string _stateNpa;
        private string _juristicProcessing;

        private bool _wasSend;
        private bool _serverProcessed;
        private bool _isNormative;
        private bool _deleted;
        private bool _isReady;

        /// <summary>
        /// A new state starts as not sent, not server-processed and normative; deleted and isReady
        /// keep their default of false.
        /// </summary>
        public State()
        {
            this._wasSend = false;
            this._serverProcessed = false;
            this._isNormative = true;
        }

        public Int64 id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        public string conform
        {
            get
            {
                return this._conform;
            }
            set
            {
                this._conform = value;
            }
        }

        public string stateNpa
        {
            get
            {
                return this._stateNpa;
            }
            set
            {
                this._stateNpa = value;
            }
        }

        public bool wasSend
        {
            get
            {
                return this._wasSend;
            }
            set
            {
                this._wasSend = value;
            }
        }

        public bool serverProcessed
        {
            get
            {
                return this._serverProcessed;
            }
            set
            {
                this._serverProcessed = value;
            }
        }

        public string juristicProcessing
        {
            get
            {
                return this._juristicProcessing;
            }
            set
            {
                this._juristicProcessing = value;
            }
        }

        public bool isNormative
        {
            get
            {
                return this._isNormative;
            }
            set
            {
                this._isNormative = value;
            }
        }

        public bool deleted
        {
            get
            {
                return this._deleted;
            }
            set
            {
                this._deleted = value;
            }
        }

        public bool isReady
        {
            get
            {
                return this._isReady;
            }
            set
            {
                this._isReady = value;
            }
        }

        public Card card
        {
            get
            {
                return this._card;
            }
            set
            {
                this._card = value;
            }
        }

        /// <summary>
        /// Only conform, isNormative, juristicProcessing, serverProcessed, stateNpa and wasSend are
        /// compared. Two states that differ only in id, card, deleted or isReady are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is State)
            {
                State s = (State)obj;
                if (s.conform == conform && s.isNormative == isNormative && s.juristicProcessing == juristicProcessing && s.serverProcessed == serverProcessed && s.stateNpa == stateNpa && s.wasSend == wasSend)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The hash joins conform and stateNpa with ";". Both fields are part of Equals, so equal
        /// states hash alike. A null string joins as empty: null and "x" give ";x".
        /// </summary>
        public override int GetHashCode()
        {
            return (conform + ";" + stateNpa).GetHashCode();
        }
    }
}
