/*
 * Domain entity pairing a PDF document's bytes and signature with a card, an id and a date.
 * Equality rests on id and date, and Dispose releases the two byte arrays.
 */
using System;

namespace ArmDll.DomainModel
{
    public class PDF : IDisposable
    {
        long _id; Card _card; byte[] _pdfDocument; byte[] _signature; DateTime _date;

        public PDF()
        {
        }
        public PDF(DateTime insertDate)
        {
            _date = insertDate;
        }
        public virtual DateTime date
        {
            get { return _date; }
            set { _date = value; }
        }

        public virtual byte[] pdfDocument
        {
            get { return _pdfDocument; }
            set { _pdfDocument = value; }
        }

        public virtual byte[] signature
        {
            get { return _signature; }
            set { _signature = value; }
        }

        public virtual Card card
        {
            get { return _card; }
            set { _card = value; }
        }
        public virtual long id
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
        public override bool Equals(object obj)
        {
            if (obj is PDF)
            {
                PDF pdf = (PDF)obj;
                // Dates are compared through their default ToString text, so two values that
                // format alike count as equal even if they differ below that precision, for
                // example in milliseconds.
                return ((id == pdf._id) && (date.ToString() == pdf.date.ToString()) ? true : false);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the id alone, which stays consistent with Equals because equal objects always
            // share an id.
            return _id.GetHashCode();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing true, the references to the document and signature bytes are cleared; no
        /// other resources are held here, so the false path does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _pdfDocument = null;
                _signature = null;
            }
        }
        #endregion
    }
}
