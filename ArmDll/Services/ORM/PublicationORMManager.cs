/*
 * Checks whether a publication source can be removed. It finds all publications that use the given
 * subject as their source; if any exist, it rolls back and throws with a per-document summary, and
 * otherwise it commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArmDll.DomainModel;
using System.Windows.Forms;
using NHibernate;
using ArmDll.Services;
using ArmDll.Helpers;

namespace ArmDll.Services.ORM
{
    public class PublicationORMManager
    {        
        public void CheckSource(Subject sb)
        {            
            ISession session = SessionManager.getSession();
            session.BeginTransaction();

            // Ordering by card id puts each document's publications next to each other, which the
            // counting loop relies on.
            List<Publication> result = (List<Publication>)session.CreateQuery("select p from Publication as p where p.source.id=:sourceId order by p.card.id")
                .SetParameter("sourceId", sb.id).List<Publication>();

            if (result.Count > 0)
            {
                String res = "";
                int count = 0;
                long check = result[0].card.id;
                // A run of equal card ids ends when the id changes, and the last run is written at
                // the final index. For card ids 5, 5, 7 the text lists card 5 with 2 and card 7
                // with 1.
                for (int i = 0; i < result.Count; i++)
                {
                    Publication p = result[i];
                    if (check == p.card.id)
                    {
                        count++;
                    }
                    else
                    {
                        // предыдущий документ с числом его публикаций
                        Card previous = result[i - 1].card;
                        res =
                                    res + System.Environment.NewLine + previous.kind.name + " " + previous.adoption.subject.name
                                + " от " + previous.adoption.date + previous.adoption.number + " - " + count + "раз(а)";
                        count = 1;
                        check = p.card.id;
                    }
                    if (i == result.Count - 1)
                    {
                        res =
                                    res + System.Environment.NewLine + p.card.kind.name + " " + p.card.adoption.subject.name
                                + " от " + p.card.adoption.date + p.card.adoption.number + " - " + count + "раз(а)";
                    }
                }
                session.Transaction.Rollback();
                // The count in the main message is the number of publications, so a document
                // published twice adds 2; the per-document summary goes in the inner exception.
                throw new Exception("Этот источник используется в " + result.Count + " НПА. Удаление не возможно.", 
                    new Exception("Полный список НПА:" + System.Environment.NewLine + res + System.Environment.NewLine));
            }
            session.Transaction.Commit();
        }
    }
}
