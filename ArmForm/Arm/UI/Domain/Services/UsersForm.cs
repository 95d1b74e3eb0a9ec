/*
 * Lists users with their last activity and lets an administrator add, edit or delete them. Each
 * grid row carries its User in Tag. Add and Edit open UserForm on a User object and, on OK, pass
 * that object to UserController through run. run reloads the grid only after the action succeeds
 * and shows any exception in ErrorForm. The deleted-users view refills the grid without tags, so
 * Edit and Delete ignore those rows.
 */
using System;
using System.Windows.Forms;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.Services.ORM;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Пользователи с последней активностью; добавление, изменение, удаление, удаленные пользователи
    /// </summary>
    public partial class UsersForm : Arm.Form.ArmForm
    {
        public UsersForm()
        {
            InitializeComponent();
            fill();
        }

        /// <summary>
        /// Rebuilds the grid from scratch and makes one activity lookup per user.
        /// </summary>
        internal void fill()
        {
            dgvUsers.Rows.Clear();
            foreach (User user in new UserController().getAllUsers())
            {
                // Rows.Add returns the new row's index, which is used to attach the User to that
                // row.
                dgvUsers.Rows[dgvUsers.Rows.Add(user.login, user.fio, user.dolznost, new LogORMManager().getLastUserActivity(user.id))].Tag = user;
            }
        }

        private User selected()
        {
            // A row without a User in its Tag, such as a deleted-user row, also gives null because
            // of the as cast.
            return dgvUsers.SelectedRows.Count == 0 ? null : dgvUsers.SelectedRows[0].Tag as User;
        }

        /// <summary>
        /// If the action throws, fill is skipped and the grid keeps its previous rows.
        /// </summary>
        private void run(Action action)
        {
            try
            {
                action();
                fill();
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        internal void btnAdd_Click(object sender, EventArgs e)
        {
            // Restriction lists start empty because UserForm calls Contains on them while it
            // builds its check lists.
            User user = new User { restrictedClassificators = new System.Collections.Generic.List<string>(), restrictedTerritories = new System.Collections.Generic.List<string>() };
            using (UserForm form = new UserForm(user))
            {
                // UserForm has already written its edits into user, so saving that same object
                // stores them.
                if (form.ShowDialog(this) == DialogResult.OK) run(() => new UserController().saveUser(user));
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            User user = selected();
            if (user == null) return;
            using (UserForm form = new UserForm(user))
            {
                if (form.ShowDialog(this) == DialogResult.OK) run(() => new UserController().updateUser(user));
            }
        }

        internal void btnDelete_Click(object sender, EventArgs e)
        {
            User user = selected();
            // Deletes right away without asking, then reloads the grid through run.
            if (user != null) run(() => new UserController().deleteUser(user));
        }

        /// <summary>
        /// Replaces the list with deleted users, showing only the login and the word "удален"; the
        /// full list returns on the next successful run.
        /// </summary>
        internal void btnDeleted_Click(object sender, EventArgs e)
        {
            dgvUsers.Rows.Clear();
            foreach (User user in new LogORMManager().getDeletedUsers())
            {
                dgvUsers.Rows.Add(user.login, "", "", "удален");
            }
        }
    }
}
