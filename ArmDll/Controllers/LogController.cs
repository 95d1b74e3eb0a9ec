/*
 * Builds a Word report of logged user actions over a date range through Word interop.
 * getTargetWsActions supplies rows of {target type code, action code, target label, action label}
 * that callers can pass to createReport as its targets. For each user, createReport writes a
 * header, queries the log once per target/action pair, and for each pair that has entries writes a
 * heading and a numbered list of them. All output goes through the shared _doc field, which
 * createReport sets before any helper runs. Every helper writes into the document's last paragraph
 * and then appends a new one, so the helpers depend on being called in the order createReport
 * uses.
 */
using System;
using System.Collections.Generic;
using ArmDll.Services.ORM;
using ArmDll.DomainModel;
using Microsoft.Office.Interop.Word;
using Arm.WordCommon;

namespace ArmDll.Controllers
{
    public class LogController
    {
        /// <summary>
        /// Passed by ref to interop calls in place of optional arguments that are left out.
        /// </summary>
        private object _missing = System.Type.Missing;
        /// <summary>
        /// Boxed false passed by ref, as the NewTemplate flag of Documents.Add and as
        /// ContinuePreviousList in ApplyListTemplate, so every list restarts its numbering.
        /// </summary>
        private object _falseObject = false;
        /// <summary>
        /// The document being built; createReport assigns it and the private helpers write into it.
        /// </summary>
        private Microsoft.Office.Interop.Word.Document _doc;

        private CardORMManager _cardOrmMgr = new CardORMManager();
        private UserORMManager _userOrmMgr = new UserORMManager();
        private TerritoryORMManager _terrOrmMgr = new TerritoryORMManager();
        /// <summary>
        /// Supplies the log entries queried for each user and target/action pair.
        /// </summary>
        private LogORMManager _logOrmMgr = new LogORMManager();

        /// <summary>
        /// Returns 13 pairs: 7 for cards, 3 for users and 3 for territories. Index [0] holds the
        /// type code and [1] the action code, both from Log, and createReport uses these two.
        /// Indices [2] and [3] hold Russian display labels. Callers may pass a subset of this list
        /// to createReport.
        /// </summary>
        public List<string[]> getTargetWsActions()
        {
            List<string[]> targets = new List<string[]>();
            // документы
            targets.Add(new string[] { Log.TargetTypes.card(), Log.Actions.create(), "Документ", "Создание" });
            targets.Add(new string[] { Log.TargetTypes.card(), Log.Actions.edit(), "Документ", "Редактирование" });
            targets.Add(new string[] { Log.TargetTypes.card(), Log.Actions.delete(), "Документ", "Удаление" });
            targets.Add(new string[] { Log.TargetTypes.card(), Log.Actions.putOnTrash(), "Документ", "Удаление в корзину" });
            targets.Add(new string[] { Log.TargetTypes.card(), Log.Actions.restoreFromTrash(), "Документ", "Восстановление из корзины" });
            targets.Add(new string[] { Log.TargetTypes.card(), Log.Actions.upload(), "Документ", "Выгрузка" });
            targets.Add(new string[] { Log.TargetTypes.card(), Log.Actions.load(), "Документ", "Загрузка" });
            // пользователи
            targets.Add(new string[] { Log.TargetTypes.user(), Log.Actions.create(), "Пользователь", "Создание" });
            targets.Add(new string[] { Log.TargetTypes.user(), Log.Actions.edit(), "Пользователь", "Редактирование" });
            targets.Add(new string[] { Log.TargetTypes.user(), Log.Actions.delete(), "Пользователь", "Удаление" });
            // муниципалитеты
            targets.Add(new string[] { Log.TargetTypes.territory(), Log.Actions.create(), "Муниципалитет", "Создание" });
            targets.Add(new string[] { Log.TargetTypes.territory(), Log.Actions.edit(), "Муниципалитет", "Редактирование" });
            targets.Add(new string[] { Log.TargetTypes.territory(), Log.Actions.delete(), "Муниципалитет", "Удаление" });

            // A new list is built on each call, so callers can change it freely.
            return targets;
        }

        /// <summary>
        /// Краткий отчет
        /// </summary>
        /// <param name="startDate">Начальная дата</param>
        /// <param name="endDate">Конечная дата</param>
        /// <param name="users">Список юзеров</param>
        /// <param name="targets">Список со списком формата {"TargetType","TargetAction", "Document", "Создание"}</param>
        public void createReport(DateTime startDate, DateTime endDate, List<User> users, List<string[]> targets)
        {
            // Starts a new visible Word instance; the report is left open in it and is neither
            // saved nor closed here.
            Microsoft.Office.Interop.Word.Application winword = new Microsoft.Office.Interop.Word.ApplicationClass();
            winword.Visible = true;
            // открыть или создать файл
            // создать новый если название шаблона не указано
            _doc = winword.Documents.Add(ref _missing, ref _falseObject, WdNewDocumentType.wdNewBlankDocument, true);

            // создание заголовка
            _doc.Paragraphs.Last.Range.Font.Size = 20;
            // These settings go on the only paragraph of the blank document. Paragraphs added
            // later start with the previous paragraph's formatting, so later lines change only the
            // size.
            _doc.Paragraphs.Last.Range.Font.Name = "Times New Roman";
            _doc.Paragraphs.Last.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            _doc.Paragraphs.Last.Range.Text = "ОТЧЕТ";

            _doc.Paragraphs.Add(ref _missing);
            _doc.Paragraphs.Last.Range.Font.Size = 18;
            _doc.Paragraphs.Last.Range.Text = "о действиях пользователей";
            _doc.Paragraphs.Add(ref _missing);
            _doc.Paragraphs.Last.Range.Font.Size = 14;
            // ToShortDateString formats using the current culture.
            _doc.Paragraphs.Last.Range.Text = "за период с " + startDate.ToShortDateString() + " по " + endDate.ToShortDateString();

            // Two empty paragraphs separate the title from the user blocks. The second becomes the
            // paragraph that addUserHeaderBlock writes into.
            _doc.Paragraphs.Add(ref _missing);
            _doc.Paragraphs.Add(ref _missing);
            // блоки юзеров и документов с действиями
            System.Collections.IList logs;
            string cardMsg;
            string userMsg;
            string territoryMsg;
            // Every user gets a header, even one with no entries for any target. An empty users
            // list produces only the title.
            foreach (var u in users)
            {
                addUserHeaderBlock(u);
                foreach (var t in targets)
                {
                    // Makes one query per user and target pair. For example, 3 users with all 13
                    // targets make 39 calls.
                    logs = _logOrmMgr.getUserLogs(startDate, endDate, t[0], t[1], u.id);
                    // если есть записи с действием
                    if (logs.Count != 0)
                    {
                        // The type code decides which block helper runs, and the action code picks
                        // its heading. An action that matches none of the checks leaves the
                        // heading empty, but the block is still written.
                        if (t[0] == Log.TargetTypes.card())
                        {
                            cardMsg = "";
                            if (t[1] == Log.Actions.create())
                            {
                                cardMsg = "Создал документы:";
                            }
                            if (t[1] == Log.Actions.edit())
                            {
                                cardMsg = "Отредактировал документы:";
                            }
                            if (t[1] == Log.Actions.delete())
                            {
                                cardMsg = "Удалил документы:";
                            }
                            if (t[1] == Log.Actions.putOnTrash())
                            {
                                cardMsg = "Поместил документы в корзину:";
                            }
                            if (t[1] == Log.Actions.restoreFromTrash())
                            {
                                cardMsg = "Восстановил документы из корзины:";
                            }
                            if (t[1] == Log.Actions.upload())
                            {
                                cardMsg = "Выгрузил документы:";
                            }
                            if (t[1] == Log.Actions.load())
                            {
                                cardMsg = "Загрузил документы:";
                            }
                            // The card, user and territory helpers have identical bodies; the
                            // branch only changes the heading text.
                            addCardBlock(logs, cardMsg);
                        }
                        if (t[0] == Log.TargetTypes.user())
                        {
                            userMsg = "";
                            if (t[1] == Log.Actions.create())
                            {
                                userMsg = "Создал пользователя:";
                            }
                            if (t[1] == Log.Actions.edit())
                            {
                                userMsg = "Изменил пользователя:";
                            }
                            if (t[1] == Log.Actions.delete())
                            {
                                userMsg = "Удалил пользователя:";
                            }
                            addUserBlock(logs, userMsg);
                        }
                        if (t[0] == Log.TargetTypes.territory())
                        {
                            territoryMsg = "";
                            if (t[1] == Log.Actions.create())
                            {
                                territoryMsg = "Создал муниципалитет:";
                            }
                            if (t[1] == Log.Actions.edit())
                            {
                                territoryMsg = "Изменил муниципалитет:";
                            }
                            if (t[1] == Log.Actions.delete())
                            {
                                territoryMsg = "Удалил муниципалитет:";
                            }
                            addTerritoryBlock(logs, territoryMsg);
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Writes a right-aligned, bold, italic 14pt line made of position, name and login,
        /// skipping the parts that equal "". For example, dolznost "Engineer", fio "A. B." and
        /// login "user1" give "Engineer, A. B. (user1)". With both of the first two empty, the line
        /// is "(user1)".
        /// </summary>
        private void addUserHeaderBlock(User u)
        {
            _doc.Paragraphs.Last.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
            _doc.Paragraphs.Last.Range.Font.Size = 14;
            _doc.Paragraphs.Last.Range.Font.Bold = 1;
            _doc.Paragraphs.Last.Range.Font.Italic = 1;

            string userMsg = "";
            if (u.dolznost != "")
            {
                userMsg = userMsg + u.dolznost + ", ";
            }
            if (u.fio != "")
            {
                userMsg = userMsg + u.fio + " ";
            }
            userMsg = userMsg + "(" + u.login + ")";
            _doc.Paragraphs.Last.Range.Text = userMsg;

            // After adding the next paragraph, resets alignment, bold and italic so that the
            // action blocks below do not inherit the header style.
            _doc.Paragraphs.Add(ref _missing);
            _doc.Paragraphs.Last.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
            _doc.Paragraphs.Last.Range.Font.Bold = 0;
            _doc.Paragraphs.Last.Range.Font.Italic = 0;
        }

        /// <summary>
        /// Writes one "date description" paragraph per entry inside the numbered list that
        /// addActionHeader starts. The loop leaves an empty numbered paragraph at the end, and
        /// addActionEnd removes its number. Each element is cast to Log, so any other element type
        /// throws InvalidCastException.
        /// </summary>
        private void addCardBlock(System.Collections.IList logs, string text)
        {
            addActionHeader(text);
            foreach (Log l in logs)
            {
                _doc.Paragraphs.Last.Range.Text = l.date + " " + l.description;
                _doc.Paragraphs.Add(ref _missing);
            }
            addActionEnd();
        }

        /// <summary>
        /// Same layout as addCardBlock, used for entries about users.
        /// </summary>
        private void addUserBlock(System.Collections.IList logs,string text)
        {
            addActionHeader(text);
            foreach (Log l in logs)
            {
                _doc.Paragraphs.Last.Range.Text = l.date + " " + l.description;
                _doc.Paragraphs.Add(ref _missing);
            }
            addActionEnd();
        }

        /// <summary>
        /// Same layout as addCardBlock, used for entries about territories.
        /// </summary>
        private void addTerritoryBlock(System.Collections.IList logs, string text)
        {
            addActionHeader(text);
            foreach (Log l in logs)
            {
                _doc.Paragraphs.Last.Range.Text = l.date + " " + l.description;
                _doc.Paragraphs.Add(ref _missing);
            }
            addActionEnd();
        }

        /// <summary>
        /// Writes the heading at 14pt, then adds two paragraphs so a blank line follows it. The
        /// last paragraph is set to 12pt and given a newly added list template, with
        /// ContinuePreviousList false so each block numbers from 1. Each call adds another template
        /// to the document.
        /// </summary>
        private void addActionHeader(string text)
        {
            _doc.Paragraphs.Last.Range.Text = text;
            _doc.Paragraphs.Last.Range.Font.Size = 14;
            _doc.Paragraphs.Add(ref _missing);
            _doc.Paragraphs.Add(ref _missing);
            _doc.Paragraphs.Last.Range.Font.Size = 12;
            ListTemplate listTemplate = _doc.ListTemplates.Add(ref _missing, ref _missing);
            _doc.Paragraphs.Last.Range.ListFormat.ApplyListTemplate(listTemplate, ref _falseObject, ref _missing, ref _missing);
        }

        /// <summary>
        /// Removes numbering from the empty trailing paragraph and appends another, so the next
        /// heading or user header starts on an unnumbered line.
        /// </summary>
        private void addActionEnd()
        {
            _doc.Paragraphs.Last.Range.ListFormat.RemoveNumbers(ref _missing);
            _doc.Paragraphs.Add(ref _missing);
        }
    }
}
