using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ArmDll.Forms
{
    /// <summary>
    /// Сообщение об ошибке
    /// </summary>
    public partial class ErrorForm : Arm.Form.ArmForm
    {
        public ErrorForm(string message, string details)
        {
            InitializeComponent();
            lblMessage.Text = message;
            tbDetails.Text = details;
        }

        public static void ShowDialog(string message)
        {
            // The message is traced before the dialog opens, so it is logged even if showing the
            // form fails.
            Trace.WriteLine(message);
            using (ErrorForm form = new ErrorForm(message, ""))
            {
                form.ShowDialog();
            }
        }

        public static void ShowDialog(Exception ex)
        {
            Trace.WriteLine(ex.ToString());
            string message = ex.Message;
            // Only one level of inner exception is appended to the message. The full ToString,
            // with nested exceptions and stack, goes to the details box.
            if (ex.InnerException != null) message += Environment.NewLine + ex.InnerException.Message;
            using (ErrorForm form = new ErrorForm(message, ex.ToString()))
            {
                form.ShowDialog();
            }
        }

        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Assumes ExceptionObject is an Exception; any other object makes the cast throw.
            ShowDialog((Exception)e.ExceptionObject);
        }
    }
}
