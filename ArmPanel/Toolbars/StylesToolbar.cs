/*
 * Builds one command bar of seven buttons, each applying one WordTextFormatter method to the
 * document that is active when the button is clicked. Each button's icon is looked up by name
 * through WordImageCreator, and a NotImplementedException there leaves the button with only its
 * caption. Calling create() again deletes the earlier bar first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ArmPanel.Helpers;
using Core = Microsoft.Office.Core;

namespace ArmPanel.Toolbars
{
    /// <summary>
    /// Панель стилей НПА: применяет стили WordTextFormatter к выделенному тексту
    /// </summary>
    internal class StylesToolbar
    {
        Core.CommandBar _commandBar = null;
        object missing = Type.Missing;
        // кнопки держатся здесь: иначе сборщик мусора освобождает их вместе с обработчиками
        List<Core.CommandBarButton> _buttons = new List<Core.CommandBarButton>();

        public void create()
        {
            if (_commandBar != null) _commandBar.Delete();
            _commandBar = ((Core._CommandBars)Globals.ThisAddIn.Application.CommandBars).Add("АРМ Муниципал: стили", Core.MsoBarPosition.msoBarTop, missing, true);
            addButton("Название", "formatDocName", f => f.FormatDocumentName());
            addButton("Часть", "formatPartOfDoc", f => f.FormatPart());
            addButton("Раздел", "formatSection", f => f.FormatChapter());
            addButton("Глава", "formatDocChapter", f => f.FormatHeader());
            addButton("Статья", "formatArticle", f => f.FormatArticle());
            addButton("Обычный текст", "formatTextParagraf", f => f.FormatNormal());
            addButton("Равноширинный", "formatProportional", f => f.FormatComment());
            _commandBar.Visible = true;
        }

        private void addButton(string caption, string image, Action<WordTextFormatter> format)
        {
            Core.CommandBarButton button = (Core.CommandBarButton)_commandBar.Controls.Add(Core.MsoControlType.msoControlButton, missing, missing, missing, true);
            _buttons.Add(button);
            button.Caption = caption;
            button.Style = Core.MsoButtonStyle.msoButtonIconAndCaption;
            // Only NotImplementedException is caught; any other exception from getImage propagates
            // out of create().
            try
            {
                button.Picture = WordImageCreator.getImage(image);
            }
            catch (NotImplementedException ex)
            {
                // mono: no ActiveX pictures, the button keeps its caption
                Trace.WriteLine(ex.Message);
            }
            // A new formatter is built on each click over the document active at that moment, so
            // the buttons follow whichever document is active rather than one fixed at create().
            button.Click += (Core.CommandBarButton ctrl, ref bool cancel) => format(new WordTextFormatter(Globals.ThisAddIn.Application.ActiveDocument));
        }
    }
}
