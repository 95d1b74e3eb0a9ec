using System;
using System.Collections.Generic;
using System.Linq;
using ArmDll.Services.ORM;
using NHibernate;
using NHibernate.Linq;

namespace ArmDatabase
{
    /// <summary>
    /// Запросы LINQ к БД. Работает через сессию NHibernate, открытую на той же строке соединения
    /// (ServerListController.getServerConnection), что и остальная программа.
    /// </summary>
    public class ArmMunicipalDataContext
    {
        private readonly ISession _session;

        // NHibernate's LINQ provider holds its session weakly: the latest stays referenced here
        // while a query built from this context runs
        private static ISession _lastSession;

        public ArmMunicipalDataContext(string connectionString)
        {
            // Every context takes its session from SessionManager, and the static field is
            // overwritten by the newest context.
            _session = _lastSession = SessionManager.getSession();
        }

        public IQueryable<Card> Cards
        {
            // This is a deferred NHibernate LINQ query that runs against the session only when
            // enumerated.
            get { return _session.Query<Card>(); }
        }

        public IEnumerable<T> ExecuteQuery<T>(string query)
        {
            // Raw SQL is sent as given, and the full result is read with List before returning. T
            // must match the shape of each returned row.
            return _session.CreateSQLQuery(query).List<T>();
        }
    }

    /// <summary>
    /// Members are virtual so NHibernate can build lazy-loading proxies for these entities.
    /// </summary>
    public class Card
    {
        public virtual long id { get; set; }
        public virtual string name { get; set; }
        public virtual Guid? registryId { get; set; }
        public virtual Kind Kind { get; set; }
        public virtual Adoption Adoption { get; set; }
        public virtual State State { get; set; }
    }

    public class Kind
    {
        public virtual long id { get; set; }
        public virtual string name { get; set; }
        public virtual Type Type { get; set; }
    }

    /// <summary>
    /// Inside this namespace, Type refers to this class, not System.Type.
    /// </summary>
    public class Type
    {
        public virtual long id { get; set; }
        public virtual string name { get; set; }
    }

    public class Adoption
    {
        public virtual long id { get; set; }
        public virtual string number { get; set; }
        public virtual DateTime date { get; set; }
        public virtual Subject Subject { get; set; }
    }

    public class Subject
    {
        public virtual long id { get; set; }
        public virtual string name { get; set; }
    }

    public class State
    {
        public virtual long id { get; set; }
        public virtual string conform { get; set; }
        public virtual string state1 { get; set; }
        public virtual bool wasSend { get; set; }
        public virtual bool serverProcessed { get; set; }
        public virtual string juristicProcessing { get; set; }
        public virtual bool isNormative { get; set; }
        public virtual bool deleted { get; set; }
        public virtual bool isReady { get; set; }
    }
}
