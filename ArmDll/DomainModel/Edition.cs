using System;
using System.Collections.Generic;
using System.IO;

namespace ArmDll.DomainModel
{
    /// <summary>
    /// Редакция документа. Редакции сравниваются по дате, по убыванию.
    /// </summary>
    public class Edition : IComparable<Edition>
    {
        /// <summary>
        /// Минимальная дата (datetime SQL Server), означает "дата не задана"
        /// </summary>
        public static readonly DateTime MinDate = new DateTime(1753, 1, 1);

        private long _id;
        private DateTime _date;
        /// <summary>
        /// effectDate starts at MinDate, which means "not set".
        /// </summary>
        private DateTime _effectDate = MinDate;
        private byte[] _wordDocument;
        private byte[] _signature;
        private string _fileExt;
        private Card _card;
        private bool _isEdited;
        private IList<Link> _links = new List<Link>();

        public Edition()
        {
        }

        /// <summary>
        /// Creates a date-only edition, which Card.getEdition uses as a search key.
        /// </summary>
        public Edition(DateTime editionDate)
        {
            _date = editionDate;
        }

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        public DateTime date
        {
            get { return _date; }
            set { _date = value; }
        }

        public DateTime effectDate
        {
            get { return _effectDate; }
            set { _effectDate = value; }
        }

        public byte[] wordDocument
        {
            get { return _wordDocument; }
            set { _wordDocument = value; }
        }

        public byte[] signature
        {
            get { return _signature; }
            set { _signature = value; }
        }

        public string fileExt
        {
            get { return _fileExt; }
            set { _fileExt = value; }
        }

        public Card card
        {
            get { return _card; }
            set { _card = value; }
        }

        /// <summary>
        /// Редакция изменена в этом сеансе (не хранится в БД)
        /// </summary>
        public bool isEdited
        {
            get { return _isEdited; }
            set { _isEdited = value; }
        }

        public IList<Link> links
        {
            get { return _links; }
        }

        public void WriteDocumentBody(byte[] document)
        {
            _wordDocument = document;
        }

        /// <summary>
        /// Заполняет документ редакции содержимым файла
        /// </summary>
        public void SetupDataFromFilename(string fileName)
        {
            // The whole file is read into memory, and file errors propagate to the caller.
            WriteDocumentBody(File.ReadAllBytes(fileName));
        }

        /// <summary>
        /// Only the date is compared, and the operands are reversed so that a later date sorts
        /// first. The same date gives 0, which Card treats as a duplicate.
        /// </summary>
        public int CompareTo(Edition other)
        {
            return other._date.CompareTo(_date);
        }
    }
}
