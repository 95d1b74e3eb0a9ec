/*
 * Collects a date range, the checked users and the checked logged actions, and passes them to
 * LogController.createReport. Both lists start with every item checked. On return the dialog
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using ArmDll.Controllers;
using ArmDll.DomainModel;

namespace Arm.UI.Domain.Services
{
    /// <summary>
    /// Отчет о действиях пользователей за период (документ Word)
    /// </summary>
    public partial class ActivityReportForm : Arm.Form.ArmForm
    {
        public ActivityReportForm()
        {
            InitializeComponent();
            clbUsers.DisplayMember = "login";
            foreach (User user in new UserController().getAllUsers()) clbUsers.Items.Add(user, true);
            clbActions.DisplayMember = "Value";
            // Each action array supplies items 2 and 3 as its label. The array itself is kept as
            // the pair's Key, so btnOk_Click can pass it back unchanged.
            foreach (string[] target in new LogController().getTargetWsActions())
                clbActions.Items.Add(new KeyValuePair<string[], string>(target, target[2] + ": " + target[3]), true);
        }

        internal void btnOk_Click(object sender, EventArgs e)
        {
            List<User> users = new List<User>();
            foreach (User user in clbUsers.CheckedItems) users.Add(user);
            List<string[]> targets = new List<string[]>();
            foreach (KeyValuePair<string[], string> target in clbActions.CheckedItems) targets.Add(target.Key);
            // Date drops the time part of both pickers.
            new LogController().createReport(dtpFrom.Value.Date, dtpTo.Value.Date, users, targets);
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
