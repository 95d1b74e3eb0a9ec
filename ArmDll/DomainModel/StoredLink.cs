/*
 * Holds one stored link record, with an id, link id, owning user id, link text and text. Equality
 * and hashing look only at the link id and user id, so two records for the same link and user
 * match in sets or dictionaries even when their id or texts differ.
 */
namespace ArmDll.DomainModel
{
    public class StoredLink
    {

#region fields

        private int _id;
        private string _linkId;
        private int _userId;
        private string _linkText;
        private string _text;

#endregion
#region properties
        public int id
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

        public string linkId
        {
            get
            {
                return _linkId;
            }
            set
            {
                _linkId = value;
            }
        
        }

        public int userId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        
        }

        public string linkText
        {
            get
            {
                return _linkText;
            }
            set
            {
                _linkText = value;
            }
        }
        
        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }
        #endregion
#region methods
        public override bool Equals(object obj)
        {
            // Any object that is not a StoredLink, null included, falls through to false.
            if (obj is StoredLink)
            {
                StoredLink anotherLink = (StoredLink)obj;
                // String == compares values, so separate but equal linkId strings still match.
                if (
                    (anotherLink._linkId == this._linkId)
                    &&
                    (anotherLink._userId == this._userId)
                    ) return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Joins the same two fields that Equals compares, so equal links always hash alike;
            // for example linkId "a" with userId 5 hashes the string "a;5", and a null linkId
            // gives ";5".
            return (this._linkId + ";" + this._userId).GetHashCode();
        }
        #endregion
    }
}
