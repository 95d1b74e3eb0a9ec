/*
 * Edits one User in a modal dialog. The constructor copies the user's text fields into the text
 * boxes and checks each right, territory and classificator whose code or id string is already in
 * the user's lists. OK writes every field back into the same User object, replacing its three
 * lists with whatever is checked, and sets DialogResult to OK. Cancel leaves the object untouched.
 */
using System;
using System.Collections.Generic;
using ArmDll;
using ArmDll.DomainModel;
using ArmDll.Services.ORM;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Пользователь: учетные данные, права (коды, которые читает AccessCheck), ограничения на территории и классификаторы
    /// </summary>
    public partial class UserForm : Arm.Form.ArmForm
    {
        /// <summary>
        /// Коды прав пользователя admin первой БД; s - настройки системы (AccessCheck.settings)
        /// </summary>
        private static readonly string[] Rights = AccessCheck.parseSemicolonSeparatedList("cd;ca;dd;ed;ld;s;ud;va;l;rd;eds;").ToArray();
        /// <summary>
        /// The caller's own instance, changed in place on OK, so the caller reads the edits from
        /// the object it passed in.
        /// </summary>
        private readonly User _user;

        public UserForm(User user)
        {
            InitializeComponent();
            _user = user;
            tbLogin.Text = user.login;
            tbPassword.Text = user.password;
            tbFio.Text = user.fio;
            tbDolznost.Text = user.dolznost;
            // Only codes listed in Rights get a box, so any other code in credentional is dropped
            // when OK rebuilds the list from the checked boxes.
            foreach (string right in Rights) clbRights.Items.Add(right, user.credentional.Contains(right));
            // Restrictions are stored as id strings, so the numeric territory id is turned into a
            // string before it is looked up; for example id 42 matches "42".
            foreach (Territory territory in new TerritoryORMManager().getTerritories())
                clbTerritories.Items.Add(new Item(territory.id, territory.name), user.restrictedTerritories.Contains(territory.id.ToString()));
            foreach (Kind kind in new KindORMManager().getPublicationKindSubject())
                clbClassificators.Items.Add(new Item(kind.id, kind.name), user.restrictedClassificators.Contains(kind.id.ToString()));
        }

        /// <summary>
        /// List entry that pairs an id with the name shown to the user.
        /// </summary>
        private class Item
        {
            /// <summary>
            /// Kept as a string so it compares directly with the string ids in the user's
            /// restriction lists.
            /// </summary>
            public readonly string id, name;

            public Item(long id, string name)
            {
                this.id = id.ToString();
                this.name = name;
            }

            /// <summary>
            /// CheckedListBox shows an item by its ToString, so only the name appears on screen.
            /// </summary>
            public override string ToString()
            {
                return name;
            }
        }

        /// <summary>
        /// Gives an empty list when nothing is checked; the ids follow list order.
        /// </summary>
        private static List<string> checkedIds(System.Windows.Forms.CheckedListBox list)
        {
            List<string> ids = new List<string>();
            foreach (Item item in list.CheckedItems) ids.Add(item.id);
            return ids;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _user.login = tbLogin.Text;
            _user.password = tbPassword.Text;
            _user.fio = tbFio.Text;
            _user.dolznost = tbDolznost.Text;
            List<string> rights = new List<string>();
            // The order follows Rights, not the order of the user's previous codes.
            foreach (string right in clbRights.CheckedItems) rights.Add(right);
            _user.credentional = rights;
            _user.restrictedTerritories = checkedIds(clbTerritories);
            _user.restrictedClassificators = checkedIds(clbClassificators);
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
