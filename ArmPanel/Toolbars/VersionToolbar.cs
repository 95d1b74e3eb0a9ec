/*
 * Adds a top-docked command bar to the add-in's Word application, fills it through fillToolbar,
 * and opens a version dialog when its button is clicked. The create method calls remove first, so
 * calling it again replaces the bar instead of adding a second one.
 */
using System;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;
using Core = Microsoft.Office.Core;
using ArmPanel.Forms;

namespace ArmPanel.Toolbars
{
    internal partial class VersionToolbar
    {
        Core.CommandBar _commandBar = null;
        Core.CommandBarButton _btnVersion = null;

        object missing = Type.Missing;

        public VersionToolbar()
        {
        }

        /// <summary>
        /// Кнопка "О версии"
        /// </summary>
        public void create()
        {
            remove();
            // The final argument true makes the bar temporary, so Word drops it when the
            // application closes.
            _commandBar = ((Core._CommandBars)Globals.ThisAddIn.Application.CommandBars).Add("АРММуниципал", Core.MsoBarPosition.msoBarTop, missing, true);
            _commandBar.Visible = true;
            fillToolbar();
        }

        /// <summary>
        /// Удаление кнопки "О версии"
        /// </summary>
        public void remove()
        {
            // A null field means this instance never created the bar. Deletion looks the bar up by
            // the same name that create used.
            if (_commandBar != null)
            {
                ((Core._CommandBars)Globals.ThisAddIn.Application.CommandBars)["АРММуниципал"].Delete();
                _commandBar = null;
            }
        }
        
        #region Обработчики событий
        private void btnVersionClicked(Core.CommandBarButton ctrl, ref bool cancel)
        {
            using (ArmVersionForm form = new ArmVersionForm())
            {
                if (DialogResult.OK == form.ShowDialog())
                {
                    form.Close();
                }
            }
        }
        #endregion
    }
}
