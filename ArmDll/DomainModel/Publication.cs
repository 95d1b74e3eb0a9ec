/*
 * Represents a publication record with an id, number, date, source subject and owning card, all
 * freely settable. Equality looks at id, number, source and date but not card. The hash uses only
 * id, so objects that compare equal always hash alike.
 */
using System;

namespace ArmDll.DomainModel
{
    public class Publication
    {
        private string _number;
        private DateTime _date;
        private long _id;
        private Subject _source;
        private Card _card;

        public Publication()
        {
        }

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        public Card card
        {
            get { return _card; }
            set { _card = value; }
        }

        public DateTime date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string number
        {
            get { return _number; }
            set { _number = value; }
        }

        public Subject source
        {
            get { return _source; }
            set { _source = value; }
        }
        public override bool Equals(object obj)
        {
            if (obj is Publication)
            {
                var pub = (Publication)obj;
                // The kind test only matters when both sources are non-null, and pub.source ==
                // source then applies Subject's == operator. Dates are compared by their ToString
                // text, so differences below that text's precision are ignored.
                return (pub._id == _id && (pub.source == null || source == null || pub.source.kind == source.kind) && pub.number == number && pub.source == source && pub.date.ToString() == date.ToString());
            }
            return false;
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

    }
}
