/*
 * Stores, loads, deletes and searches Report objects through NHibernate. Every method opens a
 * transaction on the session returned by SessionManager.getSession and commits it before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArmDll.DomainModel;
using NHibernate;
using System.Windows.Forms;
using ArmDll.Exceptions;

namespace ArmDll.Services.ORM
{
    public class ReportORMManager
    {
        public void save(Report report)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            session.Save(report);
            session.Transaction.Commit();
        }

        public void update(Report report)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            // Merge copies the detached report's state onto the session's instance, and that
            // instance is then passed to Update.
            session.Update(session.Merge(report));
            session.Transaction.Commit();
        }

        public Report load(long reportId)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            // Load can return a proxy without reading the row, so a missing id may fail only when
            // a property is first read.
            Report report = session.Load<Report>(reportId);
            session.Transaction.Commit();
            return report;
        }
        public void delete(long reportId)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();

            Report report = session.Load<Report>(reportId);
            session.Delete(report);
            session.Transaction.Commit();
        }

        public List<long> findReports(string number, string sender, string recipient, DateTime startDate, DateTime endDate)
        {
            ISession session = SessionManager.getSession();
            session.BeginTransaction();
            // The query is native SQL with the dates written into its text, the start date at
            // 00:00:00 and the end date at 23:59:59, so 1 to 3 March covers all three days.
            string queryString = "select r.id from Report as r where r.date >= '"+ startDate.ToString("yyyyMMdd 00:00:00")+ "' and r.date <= '"+ endDate.ToString("yyyyMMdd 23:59:59") + "'";
            // Each filter is added only for a non-empty argument and matched as a substring, since
            // the value is wrapped in % on both sides; the same checks decide which parameters are
            // set below. Ids come back newest first.
            if(number !="")
                queryString = queryString + " and r.id like :number";
            if(sender!="")
                queryString = queryString + " and r.senderName like :sender";
            if(recipient!="")
                queryString = queryString + " and r.recipientName like :recipient";
              queryString = queryString + " order by r.id desc";
            ISQLQuery query = session.CreateSQLQuery(queryString);
            if(number !="")
                query.SetString("number", "%" + number + "%");
            if(sender!="")
                query.SetString("sender", "%" + sender + "%");
            if(recipient!="")
                query.SetString("recipient", "%" + recipient + "%");
            IList<long> ls = query.List<long>();
            session.Transaction.Commit();
            return (List<long>)ls;
        }
    }
}
