/*
 * Adds ISession extension methods that fill a WinForms grid with editions, one row per edition,
 * keeping the Edition object in each row's Tag.
 */
using System.Collections.Generic;
using NHibernate;
using ArmDll.DomainModel;

namespace ArmDll.ISessionExtensions
{
    public static class ISessionEditionExtensions
    {
        /// <summary>
        /// Заполнение DataGridView редакциями.
        /// </summary>
        public static void fillEditions(this ISession session, IList<Edition> editions, System.Windows.Forms.DataGridView dgv)
        {
            // The grid is cleared first, so a null list leaves it empty rather than showing the
            // previous rows.
            dgv.Rows.Clear();
            if (editions == null)
                return;
            foreach (Edition ed in editions)
            {
                int wordLen = 0;
                if (ed.wordDocument != null)
                {
                    wordLen = ed.wordDocument.Length;
                }
                int signLen = 0;
                if (ed.signature != null)
                {
                    signLen = ed.signature.Length;
                }
                // Column order is id, date, effect date, Word document size, file extension,
                // signature size; a missing document or signature shows as 0.
                int row = dgv.Rows.Add(new object[] { ed.id, ed.date.ToShortDateString(), ed.effectDate.ToShortDateString(), wordLen, ed.fileExt, signLen });
                dgv.Rows[row].Tag = ed;
            }
        }

        public static void fillEditions(this ISession session, Card _card, System.Windows.Forms.DataGridView dgv)
        {
            fillEditions(session, _card.editions, dgv);
        }
    }
}
