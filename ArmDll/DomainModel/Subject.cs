/*
 * Describes a subject by its kind, territory and name, with the adoptions and publications linked
 * to it; both lists start empty, not null.
 */
using System;
using System.Collections.Generic;

namespace ArmDll.DomainModel
{
    public class Subject
    {
        long _id;
        Kind _kind;
        Territory _territory;
        string _name;

        public long id { get { return _id; } set { _id = value; } }
        public Kind kind { get { return _kind; } set { _kind = value; } }
        public Territory territory { get { return _territory; } set { _territory = value; } }
        public string name { get { return _name; } set { _name = value; } }
        public IList<Adoption> adoptions { get { return _adoptions; } set { _adoptions = value; } }
        public IList<Publication> publications { get { return _publications; } set { _publications = value; } }

        IList<Adoption> _adoptions = new List<Adoption>();
        IList<Publication> _publications = new List<Publication>();
       
        /// <summary>
        /// Two subjects are equal when their id, kind and name match. A subject whose kind is null
        /// throws NullReferenceException here when compared with another Subject.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is Subject)
            {
                Subject s = (Subject)obj;
                return id == s.id && kind.Equals(s.kind) && name == s.name;
            }

            return false;
        }

        /// <summary>
        /// Hashing only id stays consistent with Equals, because subjects that Equals treats as
        /// equal always share the same id.
        /// </summary>
        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
