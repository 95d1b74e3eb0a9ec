/*
 * ISession lookups for the Type entity. getType loads by id through NHibernate's Load, which may
 * return a proxy instead of querying at once. findType runs an HQL query on the name and returns
 * the first match, or null when none is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;

namespace ArmDll.ISessionExtensions
{
    public static class ISessionTypeExtensions
    {
        public static ArmDll.DomainModel.Type getType(this ISession s, Int64 Id)
        {
            ArmDll.DomainModel.Type type = s.Load<ArmDll.DomainModel.Type>(Id);
            return type;
        }

        public static ArmDll.DomainModel.Type findType(this ISession s, string name)
        {
            List<ArmDll.DomainModel.Type> types = (List<ArmDll.DomainModel.Type>)s.CreateQuery("select type from Type as type where type.name = :name").SetString("name", name).List<ArmDll.DomainModel.Type>();
            // Only the first row is used; any other types with the same name are ignored.
            foreach (ArmDll.DomainModel.Type type in types)
            {
                return type;
            }
            return null;
        }
    }
}
