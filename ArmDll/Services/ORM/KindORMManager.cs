using System.Collections.Generic;
using ArmDll.DomainModel;
using NHibernate;

namespace ArmDll.Services.ORM
{
    public class KindORMManager
    {
        /// <summary>
        /// Returns the first matching kind, or null when none matches. The query has no order by,
        /// so with several matches the database decides which one comes first.
        /// </summary>
        public Kind findKind(string name, string typeName)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            IList<Kind> kinds = s.CreateQuery("select kind from Kind as kind where kind.name = :name and kind.type.name = :typeName")
                .SetString("name", name)
                .SetString("typeName", typeName)
                .List<Kind>();
            s.Transaction.Commit();
            return kinds.Count > 0 ? kinds[0] : null;
        }

        public void saveKind(Kind kind)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            s.Save(kind);
            s.Transaction.Commit();
        }

        public List<Kind> getKindsByType(string typeName)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            // The cast throws if the IList returned is not a List<Kind>. No match gives an empty
            // list, not null.
            List<Kind> kinds = (List<Kind>)s.CreateQuery("select kind from Kind as kind where kind.type.name = :typeName order by kind.id")
                .SetString("typeName", typeName)
                .List<Kind>();
            s.Transaction.Commit();
            return kinds;
        }

        /// <summary>
        /// Виды источников опубликования
        /// </summary>
        public IList<Kind> getPublicationKindSubject()
        {
            return getKindsByType("publicationSubject");
        }

        /// <summary>
        /// Matches by name alone, across all kind types. Returns 0 when no kind has this name.
        /// </summary>
        public static long findKindId(string kindName)
        {
            ISession s = SessionManager.getSession();
            s.BeginTransaction();
            IList<long> ids = s.CreateQuery("select kind.id from Kind as kind where kind.name = :name")
                .SetString("name", kindName)
                .List<long>();
            s.Transaction.Commit();
            return ids.Count > 0 ? ids[0] : 0;
        }
    }
}
