/*
 * Fills two WinForms combo boxes: one with the publication kinds the logged-in user may see, and
 * one with the subjects of a given territory and kind. Both methods reset the box, build a
 * dictionary from domain object to display name and bind it through a BindingSource. SelectedValue
 * then yields the domain object while the name is shown. The ISession argument only lets the
 * methods be called on a session; the data comes from the ORM managers.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using ArmDll.Services;
using System.Windows.Forms;

namespace ArmDll.ISessionExtensions
{
    public static class ISessionPublicationKindExtensions
    {
        /// <summary>
        /// Заполняет combobox комбо для вида публикации и сохраняет массив видов публикации
        /// </summary>
        public static void fillPublicationTypes(this ISession session, ComboBox cbPublicationType)
        {
            // The data source is cleared first because WinForms does not allow Items to be changed
            // while a data source is bound.
            cbPublicationType.DataSource = null;
            cbPublicationType.Items.Clear();

            // если один из 4 видов публикаций ограничен, то в комбо его не заполняем

            Dictionary<Kind, String> tmp = new Dictionary<Kind, String>();

            User user = Session.CurrentSession.loggedUser;

            IList<Kind> kinds = new KindORMManager().getPublicationKindSubject();
            bool isFound = false;
            foreach (Kind k in kinds)
            {
                isFound = false;
                // A kind is dropped when its numeric id, as a string, equals any entry in the
                // user's restricted list; for example, restricted entry 3 hides the kind with id
                // 3.
                foreach (string id in user.restrictedClassificators)
                {
                    if (id == k.id.ToString())
                    {
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    // Dictionary.Add throws on a duplicate key, and Kind.Equals treats two kinds
                    // with the same type and name as one, so such a pair would stop the fill.
                    tmp.Add(k, k.name);
                }
            }

            cbPublicationType.DataSource = new BindingSource(tmp, null);
            cbPublicationType.DisplayMember = "Value";
            cbPublicationType.ValueMember = "Key";

            if (cbPublicationType.Items.Count > 0)
            {
                cbPublicationType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Заполняет combobox для источника публикации и сохраняет массив субъектов
        /// </summary>
        public static void fillPublicationSubj(this ISession session, ComboBox cbPublicationSource, Territory terr, Kind k)
        {
            cbPublicationSource.DataSource = null;
            cbPublicationSource.Items.Clear();

            // Without a named territory the box is only hidden, and its contents stay empty.
            if (terr == null || string.IsNullOrEmpty(terr.name))
            {
                cbPublicationSource.Visible = false;
            }
            else
            {
                Dictionary<Subject, String> tmp = new Dictionary<Subject, String>();
                ArmDll.Services.ORM.SubjectORMManager ssorm = new SubjectORMManager();

               IList<Subject> subjects= ssorm.findByTerritoryAndKind(terr, k);
                foreach (Subject sb in subjects)
                {
                    //make special checking for returned subjects in ISessionPublicationKindExtensions
                    // because arm want to get SourceTerr and only owner territory 
                    if (sb.kind.id == k.id)
                    {
                        tmp.Add(sb, sb.name);
                    }
                }
                // When no subject matches, the box is left empty with no data source and no
                // selection.
                if (tmp.Count > 0)
                {
                    cbPublicationSource.DataSource = new BindingSource(tmp, null);
                    cbPublicationSource.DisplayMember = "Value";
                    cbPublicationSource.ValueMember = "Key";
                    cbPublicationSource.SelectedIndex = 0;
                }
            }
        }
    }
}
