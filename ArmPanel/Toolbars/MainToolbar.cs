/*
 * Builds two Word command bars for the current card. The first has four caption buttons: card
 * form, add edition, save card and link to a legal act. The second has one button per edition of
 * manager.CurrentCard, oldest first. create() must run before updateEditionsBtns(), which fills
 * _editionsBar, and saving a card rebuilds those edition buttons. Opening an edition records
 * document-to-edition and edition-to-card ids in the static maps of Arm.WordCommon.WordManager,
 * and each handler shows its failures in ErrorForm instead of letting them reach Word.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArmDll.DataHandlers;
using ArmDll.DomainModel;
using ArmDll.Forms;
using ArmDll.Services.Converter;
using ArmPanel.Forms;
using Core = Microsoft.Office.Core;

namespace ArmPanel.Toolbars
{
    /// <summary>
    /// Панель документа: карточка, добавить редакцию, сохранить карточку, ссылка на НПА; и панель редакций карточки
    /// </summary>
    internal class MainToolbar
    {
        Core.CommandBar _commandBar = null;
        Core.CommandBar _editionsBar = null;
        /// <summary>
        /// Type.Missing, passed for each optional COM argument left to Word's default.
        /// </summary>
        object missing = System.Type.Missing;
        // кнопки держатся здесь: иначе сборщик мусора освобождает их вместе с обработчиками
        List<Core.CommandBarButton> _buttons = new List<Core.CommandBarButton>();

        private static ArmWordManager manager
        {
            get { return Globals.ThisAddIn.WordManager; }
        }

        private static Core._CommandBars commandBars
        {
            get { return (Core._CommandBars)Globals.ThisAddIn.Application.CommandBars; }
        }

        public void create()
        {
            // Deleting any earlier pair first lets create() be called again without leaving
            // duplicate bars.
            remove();
            _commandBar = commandBars.Add("АРМ Муниципал: документ", Core.MsoBarPosition.msoBarTop, missing, true);
            addButton(_commandBar, "Карточка документа", cardClicked);
            // The method group is bound here, so this button calls addEditionSelected on the
            // manager instance current when create() runs, not the one current at click time.
            addButton(_commandBar, "Добавить редакцию", manager.addEditionSelected);
            addButton(_commandBar, "Сохранить карточку", saveClicked);
            addButton(_commandBar, "Ссылка на НПА", linkClicked);
            _commandBar.Visible = true;
            _editionsBar = commandBars.Add("АРМ Муниципал: редакции", Core.MsoBarPosition.msoBarTop, missing, true);
            _editionsBar.Visible = true;
            // Runs last because it fills _editionsBar, which only exists from the line above; it
            // also needs manager.CurrentCard to be set.
            updateEditionsBtns();
        }

        private void remove()
        {
            // Both bars are set together in create(), so a null _commandBar means nothing has been
            // built yet; the fields are not cleared afterwards, and create() reassigns them.
            if (_commandBar == null) return;
            _commandBar.Delete();
            _editionsBar.Delete();
        }

        private Core.CommandBarButton addButton(Core.CommandBar bar, string caption, Core._CommandBarButtonEvents_ClickEventHandler click)
        {
            // Temporary is true, so Office drops the button when Word closes; the control is
            // appended after any existing ones.
            Core.CommandBarButton button = (Core.CommandBarButton)bar.Controls.Add(Core.MsoControlType.msoControlButton, missing, missing, missing, true);
            _buttons.Add(button);
            button.Caption = caption;
            button.Style = Core.MsoButtonStyle.msoButtonCaption;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Кнопки редакций карточки: открывают редакцию в Word
        /// </summary>
        public void updateEditionsBtns()
        {
            // A snapshot list is walked so that deleting controls does not change the collection
            // being enumerated.
            foreach (Core.CommandBarControl control in _editionsBar.Controls.Cast<Core.CommandBarControl>().ToList()) control.Delete(true);
            foreach (Edition edition in manager.CurrentCard.editions.OrderBy(e => e.date))
            {
                // Each lambda captures its own local, so a button opens the edition it was made
                // for, whichever C# rules scope the foreach variable.
                Edition shown = edition;
                addButton(_editionsBar, "Редакция от " + edition.date.ToShortDateString(), (Core.CommandBarButton ctrl, ref bool cancel) => openEdition(shown));
            }
        }

        private void openEdition(Edition edition)
        {
            try
            {
                // The edition's stored bytes are written to a file with its extension and that
                // file is opened; if this throws, CurrentEdition and the id maps stay as they
                // were.
                manager.openExistingDocument(Converter.CreateFileFromBytes(edition.wordDocument, edition.fileExt));
                manager.CurrentEdition = edition;
                // Keyed by the active document, so this relies on the file just opened being the
                // active one.
                Arm.WordCommon.WordManager.Document_to_EditionId[Globals.ThisAddIn.Application.ActiveDocument] = (int)edition.id;
                Arm.WordCommon.WordManager.EditionId_to_CardId[(int)edition.id] = (int)manager.CurrentCard.id;
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        private void cardClicked(Core.CommandBarButton ctrl, ref bool cancel)
        {
            try
            {
                CardForm.CreateNewForm(manager.CurrentCard).ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        private void saveClicked(Core.CommandBarButton ctrl, ref bool cancel)
        {
            try
            {
                Card card = manager.CurrentCard;
                // A card that fails the check is not saved, and the edition buttons are left
                // unchanged.
                if (!new NPACardChecker().checkCardIsFilledRight(card)) return;
                manager.save(card);
                // Rebuilds the edition buttons from the saved card before confirming.
                updateEditionsBtns();
                MessageBox.Show("Карточка сохранена");
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Ссылка на найденный местный НПА: гиперссылка в документе и ссылка редакции
        /// </summary>
        private void linkClicked(Core.CommandBarButton ctrl, ref bool cancel)
        {
            try
            {
                AddLinkForm form = new AddLinkForm("card");
                if (form.ShowDialog() != DialogResult.OK) return;
                // These are object locals because Hyperlinks.Add takes them by ref; the screen tip
                // and the shown text are both the form's tag, while SubAddress and Target stay
                // missing.
                object address = form.federalRegisterHyperLink, tip = form.tag, text = form.tag, none = missing;
                Globals.ThisAddIn.Application.ActiveDocument.Hyperlinks.Add(Globals.ThisAddIn.Application.Selection.Range, ref address, ref none, ref tip, ref text, ref none);
                // With no edition open, the hyperlink stays in the document but no link record is
                // kept.
                if (manager.CurrentEdition == null) return;
                // The link gets its back reference to the edition before it joins that edition's
                // links.
                form.link.edition = manager.CurrentEdition;
                manager.CurrentEdition.links.Add(form.link);
            }
            catch (Exception ex)
            {
                ErrorForm.ShowDialog(ex);
            }
        }
    }
}
