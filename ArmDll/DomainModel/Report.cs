/*
 * Holds a report record mapped by NHibernate: an id, the Word document and signature as byte
 * arrays, sender and recipient names, a date and the cards it covers. ReportORMManager saves,
 * loads, deletes and searches these objects.
 */
using System;
using System.Collections.Generic;

namespace ArmDll.DomainModel
{
    public class Report
    {
        private long _id;
        private byte[] _wordDocument;
        private byte[] _signature;
        private string _recipientName;
        private string _senderName;
        private DateTime _date;
        /// <summary>
        /// Starts as an empty list so cards can be added to a new report without a null check.
        /// </summary>
        private IList<Card> _cards = new List<Card>();

        /// <summary>
        /// Members are virtual so NHibernate can hand out lazy proxies, as session.Load does.
        /// </summary>
        public virtual long id
        {
            get { return _id; }
            set { _id = value; }
        }

        public virtual byte[] wordDocument
        {
            get { return _wordDocument; }
            set { _wordDocument = value; }
        }

        public virtual byte[] signature
        {
            get { return _signature; }
            set { _signature = value; }
        }

        public virtual DateTime date
        {
            get { return _date; }
            set { _date = value; }
        }

        public virtual string recipientName
        {
            get { return _recipientName; }
            set { _recipientName = value; }
        }

        public virtual string senderName
        {
            get { return _senderName; }
            set { _senderName = value; }
        }

        public virtual IList<Card> cards
        {
            get { return _cards; }
            set { _cards = value; }
        }
    }
}
