/*
 * Thin wrappers that call the session extension methods getType and findType from
 * ArmDll.ISessionExtensions in their own transaction on the SessionManager session and return the
 * result.
 */
using System;
using ArmDll.DomainModel;
using ArmDll.ISessionExtensions;

namespace ArmDll.Services.ORM
{
    public class TypeORMManager
    {
        public ArmDll.DomainModel.Type getType(long Id)
        {
            var session = SessionManager.getSession();
            session.BeginTransaction();
            ArmDll.DomainModel.Type type = session.getType(Id);
            session.Transaction.Commit();
            return type;
        }

        public ArmDll.DomainModel.Type findType(string name)
        {
            var session = SessionManager.getSession();
            session.BeginTransaction();
            ArmDll.DomainModel.Type type = session.findType(name);
            session.Transaction.Commit();
            return type;
        }
    }
}
