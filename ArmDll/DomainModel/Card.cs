/*
 * Card entity: kind, name, adoption, state, report, and lists of publications, editions and PDFs.
 * The constructor gives each card a new registry GUID and creates a State and an Adoption that
 * point back to it. Editions are kept sorted by Edition's default comparison: addEdition re-sorts
 * after every insert, and the duplicate check and the date lookup use binary search on that sorted
 * list. Equality uses id, name and isBasic, and the hash uses id alone.
 */
using System;
using System.Collections.Generic;
using Iesi.Collections.Generic;

namespace ArmDll.DomainModel
{
    public class Card : IDisposable
    {
        private Kind _kind;
        private string _name;
        private bool _isBasic;
        private Adoption _adoption;
        private DomainModel.State _state;
        private Int64 _id;
        private Guid _registryId;
        private System.Nullable<DateTime> _createTime;
        private Report _report;
        

        private IList<Publication> _publications = new List<Publication>();
        
        private IList<Edition> _editions = new List<Edition>();

        
        private IList<PDF> _pdfs = new List<PDF>();

        /// <summary>
        /// The cast works only while _editions holds a List&lt;Edition&gt;, as the field
        /// initializer sets it. Any other IList implementation makes this throw
        /// InvalidCastException.
        /// </summary>
        private List<Edition> bringEditionsToListType()
        {
            return (List<Edition>)_editions;
        }

        /// <summary>
        /// Убедимся, что редакция на эту дату еще не существует
        /// </summary>
        /// <param name="edition"></param>
        public void checkEditionIsExistsWithTheSameDate(Edition edition)
        {
            // BinarySearch returns a non-negative index only when an element equal under the
            // default comparer is found. The answer is reliable only because addEdition keeps the
            // list sorted.
            if (bringEditionsToListType().BinarySearch(edition) > -1)
                throw new Exception("Редакция на этот день уже существует");
        }


        /// <summary>
        /// Добавляем редакцию в специальный лист, упорядоченный по убыванию.
        /// При этом предварительно проверяем, что редакции с такой датой еще не существует.
        /// </summary>
        /// <param name="edition"></param>
         public void addEdition(Edition edition)
        {
            checkEditionIsExistsWithTheSameDate(edition);
            _editions.Add(edition);
            // Re-sorting after every Add keeps the order that the checks in
            // checkEditionIsExistsWithTheSameDate and getEdition depend on.
            bringEditionsToListType().Sort();
        }

        public Edition getEdition(DateTime editionDate)
        {
            // Searches with a probe Edition built from the date alone. A negative index means no
            // match and is returned as null.
            int editionIndex = bringEditionsToListType().BinarySearch(new Edition(editionDate));
            return editionIndex < 0 ? null : _editions[editionIndex];
        }

        public Card()
        {
            // Each new card gets a fresh GUID, and the State and Adoption it owns are linked back
            // to this card.
            this._registryId = Guid.NewGuid();
            this._state = new State();
            this._adoption = new Adoption();
            this._state.card = this;
            this._adoption.card = this;
        }

        public virtual Guid registryId
        {
            get
            {
                return _registryId;
            }
            set
            {
                _registryId = value;
            }
        }

        public Report report
        {
            get { return _report; }
            set { _report = value; }
        }

        public virtual Int64 id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public virtual State state
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        public IList<PDF> pdfs
        {
            get
            {
                return _pdfs;
            }
        }

        public IList<Edition> editions
        {
            get
            {
                return _editions;
            }
        }

        public IList<Publication> publications
        {
            get
            {
                return this._publications;
            }
        }

        public Adoption adoption
        {
            get
            {
                return this._adoption;
            }
            set
            {
                this._adoption = value;
            }
        }

        public System.Nullable<DateTime> createTime
        {
            get
            {
                return this._createTime;
            }
            set
            {
                this._createTime = value;
            }
        }

        public bool isBasic
        {
            get
            {
                return this._isBasic;
            }

            set
            {
                this._isBasic = value;
            }
        }

        public virtual string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public virtual Kind kind
        {
            get
            {
                return this._kind;
            }
            set
            {
                this._kind = value;
            }
        }

        /// <summary>
        /// Cards are equal when id, name and isBasic match. Equal cards share an id, so they also
        /// get the same hash code.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is Card)
            {
                Card c = (Card)obj;
                if (c._id == this._id && c.name == this.name && c.isBasic == this.isBasic)
                    return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this._id.GetHashCode();
        }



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
}
