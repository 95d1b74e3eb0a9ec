/*
 * Fills a territory ComboBox with code-to-name pairs, bound through a BindingSource over a
 * Dictionary. An extra territory may be added, an "all" entry appears when the box's Tag is set,
 * and then come the territories the logged-in user may view. The extra territory's code is
 * selected first if present; if not, the settings territory; if not, the first item. The public
 * fill methods clear the DataSource and Items before calling fillTerritoriesInternal.
 */
using System.Collections.Generic;
using NHibernate;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;
using System.Windows.Forms;
using ArmDll.Forms;

namespace ArmDll.ISessionExtensions
{
    public static class ISessionTerritoryExtensions
    {
        public static void fillTerritoriesInternal(ComboBox cbTerritory, Territory additionalTerritory) 
        {
            // Keys are territory codes, so codes must be non-null and unique. Dictionary.Add
            // throws on a duplicate key, for example a second territory with the same code, or a
            // code of "all" when the Tag is set.
            var territories = new Dictionary<string, string>();

            User u = Session.CurrentSession.loggedUser;

            if (additionalTerritory != null)
            {
                // The extra territory is added even if the user has no right to view it.
                territories.Add(additionalTerritory.code, additionalTerritory.name);               
            }
            
                var tm = new TerritoryORMManager();

                var list = tm.getTerritories();

                if (list.Count == 0)
                { 
                    ErrorForm.ShowDialog("Нет территорий. Укажите территории в настройках программы");
                }
                else
                {
                    // A non-null Tag adds the "all" entry; fillTerritoriesEx sets the Tag to
                    // "find".
                    if (cbTerritory.Tag != null) territories.Add("all", "Все");

                    foreach (var territory in list)
                    {
                        if (AccessCheck.hasRightViewObject(u, territory))
                        {
                            //если территория, заданная в additionalTerritory уже есть в списке доступных, пропустим её
                            if (additionalTerritory != null && territory.id == additionalTerritory.id)
                            {
                                continue;
                            }

                            territories.Add(territory.code, territory.name);
                        }
                    }

                    cbTerritory.DataSource = new BindingSource(territories, null);

                    cbTerritory.DisplayMember = "Value";
                    cbTerritory.ValueMember = "Key";
                }


            // With no territories, no DataSource is bound, and the callers have already cleared
            // Items, so the box is hidden.
            if (cbTerritory.Items.Count == 0)
            {
                cbTerritory.Visible = false;
                return;
            }
            
            cbTerritory.Visible = true;
            // Clearing the selection means the checks below find null unless one of the loops
            // makes a match.
            cbTerritory.SelectedIndex = -1;
            
            foreach (KeyValuePair<string, string> item in territories)
            {
                if (additionalTerritory != null && item.Key == additionalTerritory.code)
                {
                    // SelectedItem takes the KeyValuePair itself. Its value equality matches the
                    // bound item with the same key and name.
                    cbTerritory.SelectedItem = item;
                    break;
                }
            }

            if (cbTerritory.SelectedItem == null)
            { 
                foreach (KeyValuePair<string, string> item in territories)
                {
                    if (item.Key == Session.CurrentSession.programmSettings.territory)
                    {
                        cbTerritory.SelectedItem = item;
                        break;
                    }            
                }
            }

            if (cbTerritory.SelectedItem == null)
            {
                cbTerritory.SelectedIndex = 0;
            }
        }


        public static int GetIndexOf(Territory territory,  ComboBox cb)
        {
            // The cast assumes the items are the KeyValuePair<string, string> entries that
            // fillTerritoriesInternal binds. The method returns -1 when no code matches.
            for (int x = 0; x < cb.Items.Count; x++)
            {
                if (((KeyValuePair<string, string>)cb.Items[x]).Key == territory.code)
                {
                    return x;
                }
            }
            return -1;
        }
         

        public static void fillTerritories(ComboBox cbTerritory)
        {          
            // The DataSource must be cleared before Items.Clear, because WinForms will not change
            // Items while a DataSource is set.
            cbTerritory.DataSource = null;
            cbTerritory.Items.Clear();
            fillTerritoriesInternal(cbTerritory, null);
        }

        public static void fillTerritories(ComboBox cbTerritory, Territory additionalTerritory)
        {
            cbTerritory.DataSource = null;
            cbTerritory.Items.Clear();
            fillTerritoriesInternal(cbTerritory, additionalTerritory);
        }

        public static void fillTerritoriesEx(ComboBox cbTerritory)
        {
            cbTerritory.DataSource = null;
            cbTerritory.Items.Clear();
            // Any non-null Tag adds the "all" entry. The Tag stays set, so later fillTerritories
            // calls on the same box also add it.
            cbTerritory.Tag = "find";
            fillTerritoriesInternal(cbTerritory, null);
        }

    }
}
