/*
 * Models a named type with an id and lists of Kind and Link items. Equality and hashing use only
 * the name, so two instances with different ids but the same name are equal.
 */
using System.Collections.Generic;

namespace ArmDll.DomainModel
{
    public class Type
    {
        private long _id;
        private string _name;
        /// <summary>
        /// Both lists start empty rather than null, but the setters accept any list, including
        /// null.
        /// </summary>
        private IList<Kind> _kinds = new List<Kind>();
        private IList<Link> _links = new List<Link>();

        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public IList<Kind> kinds
        {
            get { return _kinds; }
            set { _kinds = value; }
        }

        public IList<Link> links
        {
            get { return _links; }
            set { _links = value; }
        }

        public override bool Equals(object obj)
        {
            if (obj is Type)
            {
                var type = (Type)obj;
                return (name == type.name);
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A null name hashes to 0, which matches Equals, where two null names compare equal.
            return name == null ? 0 : name.GetHashCode();
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
