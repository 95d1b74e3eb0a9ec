/*
 * Fills a grid with one row per publication and keeps the Publication object in each row's Tag.
 * The grid is cleared first, so a null list leaves it empty.
 */
using System.Collections.Generic;
using NHibernate;
using ArmDll.DomainModel;
using System.Windows.Forms;

namespace ArmDll.ISessionExtensions
{
    public static class ISessionPublicationExtensions
    {
        public static void fillPublications(this ISession session, IList<Publication> publications, DataGridView dgv)
        {
            dgv.Rows.Clear();

            if (publications == null)
            {
                return;
            }

            foreach (Publication p in publications)
            {
                // Values go in as id, source kind, source, short date and number. The kind is null
                // when the publication has no source.
                int rowq = dgv.Rows.Add(new object[] { p.id, p.source == null ? null : p.source.kind, p.source, p.date.ToShortDateString(), p.number });
                dgv.Rows[rowq].Tag = p;
            }
        }

        public static void fillPublications(this ISession session, Card _card, DataGridView dgv)
        {
            session.fillPublications(_card.publications, dgv);
        }

    }
}
