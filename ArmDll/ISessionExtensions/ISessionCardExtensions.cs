/*
 * Chooses the adoption subject for a card from a territory. It uses the territory's code, or the
 * territory from program settings when none is given (in that case it traces the current stack).
 * The first subject found for that code becomes the card's subject; otherwise the card gets a new
 * empty Subject tied to the given territory.
 */
using System.Linq;
using System.Text;
using NHibernate;
using ArmDll.DomainModel;
using System.Diagnostics;
using ArmDll.Services.ORM;

namespace ArmDll.ISessionExtensions
{
    public static class ISessionCardExtensions
    {
        public static void SetFirstSubjectOfTerritory(Card c, Territory t)
        {
            string terrCode = null;
            if (t == null)
            {
                var str = new System.Text.StringBuilder();
                str.AppendFormat("Территория не задана, или не найдена"); str.AppendLine();
                str.Append(ArmDiag.DiagInfo.GetCurrentStack());
                Trace.WriteLine(str.ToString());
                terrCode = Session.CurrentSession.programmSettings.territory;

            }
            else
            {
                terrCode = t.code;
            }
            var list = new SubjectORMManager().findCardSubjects(terrCode);

            if (list == null)
            {
                var str = new System.Text.StringBuilder();
                str.AppendFormat("Нет субъектов для территории {0}", terrCode);
                Trace.WriteLine(str.ToString());
            }

            // When no subjects are found, the new Subject gets t. If t was null, that territory
            // stays null even though the code came from the settings.
            if (list != null && list.Count > 0)
            {
                c.adoption.subject = list[0];
            }
            else
            {             
                c.adoption.subject = new Subject();
                c.adoption.subject.territory = t;
            }
        }

    }
}
