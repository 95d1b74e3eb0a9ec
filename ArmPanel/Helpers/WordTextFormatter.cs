/*
 * Applies named Word paragraph styles to parts of a Word document and reads the current selection.
 * The constructor stores the document and immediately runs template setup through
 * OnDocumentOpened, so that setup happens before any Format call. Errors during setup are shown in
 * a dialog rather than passed to the caller. Each Format method passes one StyleNames constant to
 * ApplyStyle.
 */
using System;
using System.Reflection;
using Microsoft.Office.Interop.Word;
using ArmPanel;
using Word = Microsoft.Office.Interop.Word;
using ArmDll.Forms;

namespace ArmPanel.Helpers
{
    internal partial class WordTextFormatter
    {
        /// <summary>
        /// Set once in the constructor and handed to ApplyTemplate during setup.
        /// </summary>
        Document currentDocument;

        private object _missing = Missing.Value;

        //конструктор
        public WordTextFormatter(Document документ)
        {
            // This assignment must come before OnDocumentOpened, because ApplyTemplate reads this
            // field.
            currentDocument = документ;
            OnDocumentOpened();
        }

        #region Справочник стилей
        /// <summary>
        /// Structural levels map to headings by depth: Part, Chapter, Head and Article use headings
        /// one to four, below the document title style.
        /// </summary>
        public static class StyleNames
        {
            public const string StyleDocumentName = "Title!Название НПА";
            public const string StylePart = "Heading 1;!Части документа";
            public const string StyleChapter = "Heading 2;!Разделы документа";
            public const string StyleHead = "Heading 3;!Главы документа";
            public const string StyleArticle = "Heading 4;!Параграфы/Статьи документа";
            public const string StyleNormal = "Normal;!Обычный текст документа";
            public const string StyleHtml = "HTML Variable;!Ссылки в документе";
            public const string StyleComment = "Comment Text;!Равноширинный текст документа";
        } 
        #endregion

        /// <summary>
        /// При открытии документа задаем стили для документа
        /// </summary>
        public void OnDocumentOpened()
        {
            // Exceptions from ApplyTemplate are caught and shown with ErrorForm, so construction
            // still returns an object even if setup failed.
            try
            {
                ApplyTemplate(currentDocument);

            }
            catch (Exception e)
            {
                ErrorForm.ShowDialog(e);
            }
        }

        #region Форматирование отдельных кусков текста
        /// <summary>
        /// Применяем стиль "Глава"
        /// </summary>
        public void FormatHeader()
        {
            ApplyStyle(StyleNames.StyleHead);
        }

        /// <summary>
        /// Применяем стиль "Название"
        /// </summary>
        public void FormatDocumentName()
        {
            ApplyStyle(StyleNames.StyleDocumentName);
        }

        /// <summary>
        /// Применяем стиль "Параграф"
        /// </summary>
        public void FormatArticle()
        {
            ApplyStyle(StyleNames.StyleArticle);
        }

        /// <summary>
        /// Применяем стиль "Раздел"
        /// </summary>
        public void FormatChapter()
        {
            ApplyStyle(StyleNames.StyleChapter);
        }

        /// <summary>
        /// Применяем стиль "Часть"
        /// </summary>
        public void FormatPart()
        {
            ApplyStyle(StyleNames.StylePart);
        }

        /// <summary>
        /// Применяем стиль "Нормальный текст"
        /// </summary>
        public void FormatNormal()
        {
            ApplyStyle(StyleNames.StyleNormal);
        }

        /// <summary>
        /// Применяем стиль "Комментарий"
        /// </summary>
        public void FormatComment()
        {
            ApplyStyle(StyleNames.StyleComment);
        }

        /// <summary>
        /// Метод для получения выделенного текста
        /// </summary>
        public string getSelectionText()
        {
            // Reads the Word application's selection, which belongs to the active window and is
            // not necessarily inside currentDocument.
            return currentDocument.Application.Selection.Text;
        } 
        #endregion
    }
}
