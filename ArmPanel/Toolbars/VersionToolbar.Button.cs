/*
 * Adds the one "О версии" caption button to _commandBar, which must already exist, keeps it in
 * _btnVersion and wires its Click to btnVersionClicked.
 */
using Core = Microsoft.Office.Core;

namespace ArmPanel.Toolbars
{
    internal partial class VersionToolbar
    {
        private void fillToolbar()
        {
            _btnVersion = (Core.CommandBarButton)_commandBar.Controls.Add(Core.MsoControlType.msoControlButton, missing, missing, missing, true);
            _btnVersion.Caption = "О версии";
            _btnVersion.Style = Core.MsoButtonStyle.msoButtonCaption;
            _btnVersion.Click += btnVersionClicked;
        }
    }
}
