/*
 * A pop-up form that hosts a web browser, with a close button and setters for the browser's dock,
 * location, sizes and tab order after the designer layout. It can navigate the browser to a URI
 * and center itself on an owner form.
 */
using System;
using System.Windows.Forms;
using Arm.Form;

namespace ArmDll.UI
{
    public partial class PopUpBrowserForm : ArmForm
    {
        public PopUpBrowserForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passing DockStyle.Fill lets the browser fill the panel, and the designer location and
        /// size then no longer apply.
        /// </summary>
        public void SetBrowserDock(DockStyle dock)
        {
            webBrowser1.Dock = dock;
        }

        public void SetBrowserLocation(System.Drawing.Point point)
        {
            webBrowser1.Location = point;
        }

        public void SetBrowserMinimumSize(System.Drawing.Size size)
        {
            webBrowser1.MinimumSize = size;
        }

        public void SetBrowserSize(System.Drawing.Size size)
        {
            webBrowser1.Size = size;
        }

        public void SetBrowserTabIndex(int index)
        {
            webBrowser1.TabIndex = index;
        }

        public void LoadUrl(Uri uri)
        {
            webBrowser1.Navigate(uri);
        }

        /// <summary>
        /// The Owner is set together with CenterParent, because that start position places the form
        /// relative to its owner when it is shown.
        /// </summary>
        public void SetCenterParent(Form parent)
        {
            this.Owner = parent;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void btWbClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
