using Microsoft.Office.Interop.Word;

namespace ArmPanel.Helpers
{
    internal partial class WordTextFormatter
    {
        /// <summary>
        /// ApplyTemplate checks and adds styles in this order.
        /// </summary>
        private static readonly string[] _styles = { StyleNames.StyleDocumentName, StyleNames.StylePart, StyleNames.StyleChapter, StyleNames.StyleHead,
            StyleNames.StyleArticle, StyleNames.StyleNormal, StyleNames.StyleHtml, StyleNames.StyleComment };

        /// <summary>
        /// Имя стиля в Word из пары "Имя;!описание"
        /// </summary>
        private static string wordName(string style)
        {
            // The Word name is the part before '!', with any trailing ';' removed: "Heading
            // 1;!Части документа" gives "Heading 1", and "Title!Название НПА" gives "Title".
            return style.Split('!')[0].TrimEnd(';');
        }

        /// <summary>
        /// Шаблон НПА: в документе есть все стили StyleNames
        /// </summary>
        public void ApplyTemplate(Document document)
        {
            foreach (string style in _styles)
            {
                try
                {
                    // An unknown style name throws instead of giving null, so the catch lets the
                    // loop go on to add that style.
                    if (document.Styles[wordName(style)] != null) continue;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // в Word нет стиля с таким именем
                }
                // Any missing style is added as a paragraph style.
                object type = WdStyleType.wdStyleTypeParagraph;
                document.Styles.Add(wordName(style), ref type);
            }
        }

        /// <summary>
        /// Стиль для выделенного текста
        /// </summary>
        public void ApplyStyle(string style)
        {
            object name = wordName(style);
            currentDocument.Application.Selection.Range.set_Style(ref name);
        }
    }
}
