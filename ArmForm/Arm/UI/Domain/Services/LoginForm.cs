/*
 * Login dialog prefilled with the last logged user's login and password. On OK the pair is looked
 * up. A found user is kept in user and the dialog closes with OK. Any exception keeps the dialog
 * open and shows its message.
 */
using System;
using System.Windows.Forms;
using ArmDll.Controllers;
using ArmDll.DomainModel;
using ArmDll.Forms;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Вход в программу
    /// </summary>
    public partial class LoginForm : Arm.Form.ArmForm
    {
        internal User user;

        public LoginForm(User lastLoggedUser)
        {
            InitializeComponent();
            tbLogin.Text = lastLoggedUser.login;
            tbPassword.Text = lastLoggedUser.password;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                user = new UserController().getUserByLoginAndPassword(tbLogin.Text, tbPassword.Text);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ValidationForm.ShowDialog(ex.Message);
            }
        }
    }
}
