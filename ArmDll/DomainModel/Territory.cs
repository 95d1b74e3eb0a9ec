/*
 * Territory entity with an id, a name, a code and its list of subjects. Two territories are equal
 * when id, name and code match, the hash uses id alone, and the territory prints as its name.
 */
using System;
using System.Collections.Generic;
using Iesi.Collections.Generic;

namespace ArmDll.DomainModel
{
    public class Territory
    {
        private Int64 _id;
        private string _name;
        private string _code;

        private IList<Subject> _subjects = new List<Subject>();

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

        public string name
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

        public string code
        {
            get
            {
                return this._code;
            }
            set
            {
                this._code = value;
            }
        }

        public IList<Subject> subjects
        {
            get
            {
                return this._subjects;
            }
            set
            {
                this._subjects = value;
            }
        }

        /// <summary>
        /// Id, name and code must all match. Equal territories therefore share an id and a hash
        /// code.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Territory)
            {
                Territory t = (Territory)obj;
                if (this.id == t.id && this.name == t.name && this.code == t.code)
                    return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.id.GetHashCode();
        }

        public override string ToString()
        {
            // Returns null when no name has been set.
            return _name;
        }
    }
}
