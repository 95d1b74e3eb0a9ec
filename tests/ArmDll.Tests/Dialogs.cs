using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ArmDll.Tests
{
    /// <summary>
    /// Closes the modal dialogs an action opens, as a user pressing OK would, and returns their texts.
    /// </summary>
    static class Dialogs
    {
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, Action<Form> fill = null, Func<Form, bool> handle = null)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks on the UI thread. The modal loop of ShowDialog keeps pumping
            // messages, so the ticks run while the action is blocked inside it.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // only the topmost modal window can be answered, as for a user
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => !f.InvokeRequired && f.Modal && f.Visible);
                if (form == null) return;
                // The text is recorded before handle and fill, so every dialog seen is listed.
                texts.Add(string.Join(" ", form.Controls.OfType<Control>().Where(c => c is Label || c is TextBox).Select(c => c.Text)));
                // When handle returns true, the form is left open for the handler to close itself.
                if (handle != null && handle(form)) return;
                fill?.Invoke(form);
                form.DialogResult = answer;
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }
    }
}
