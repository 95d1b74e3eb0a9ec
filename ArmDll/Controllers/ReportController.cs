/*
 * Creates a stored, signed handover act for a set of cards. createReport saves an empty Report,
 * loads each card, links it to that report and collects one text line per card. print then renders
 * those lines into a Word document numbered with the report id and saves it. The saved file's
 * bytes are signed with both certificates, and the bytes and the signature are stored on the
 * report. If any step throws, a report that was already saved is deleted by id and the error is
 * rethrown wrapped. The two certificates given to the constructor supply the names and positions
 * printed in the act, as well as the signing keys.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using ArmDll.DomainModel;
using Microsoft.Office.Interop.Word;
using ArmDll.Services.DigitalFingerprinting;
using ArmDll.Services.Converter;
using Arm.WordCommon;
using ArmDll.Services.ORM;

namespace ArmDll.Controllers
{
    public class ReportController
    {
        /// <summary>
        /// ЭЦП отправителя
        /// </summary>
        private X509Certificate2 _sender;

        /// <summary>
        /// ЭЦП получателя
        /// </summary>
        private X509Certificate2 _recipient;

        public ReportController(X509Certificate2 sender, X509Certificate2 recipient)
        {
            _sender = sender;
            _recipient = recipient;
        }

        private ReportORMManager _rOrmMgr = new ReportORMManager();
        private CardORMManager _cOrmMgr = new CardORMManager();

        /// <summary>
        /// The order matters: the report is saved first so its id can be printed as the act number
        /// and checked during rollback. The final update stores the cards, the document and the
        /// signature.
        /// </summary>
        public void createReport(List<long> cards)
        {
            Report report = new Report();
            try
            {
                report.senderName = DigitalFingerprintingManager.получитьИмяИзПодписи(_sender);
                report.recipientName = DigitalFingerprintingManager.получитьИмяИзПодписи(_recipient);
                report.date = DateTime.Now;
                _rOrmMgr.save(report);
                Card card;
                List<string> printCards = new List<string>();
                string territoryCode = "";
                foreach (var id in cards)
                {
                    card = _cOrmMgr.load(id);
                    // The territory is taken from the first card only, formatted as "code (name)";
                    // territories of later cards are not checked.
                    if (String.IsNullOrEmpty(territoryCode))
                    {
                        territoryCode = card.adoption.subject.territory.code + " (" + card.adoption.subject.territory.name + ")";
                    }
                    printCards.Add(" Экспертное заключение №:" + card.adoption.number + " от: " + card.adoption.date.ToShortDateString());
                    report.cards.Add(card);
                    // Both sides of the link are set before the final update.
                    card.report = report;
                }
                var filepath = print(printCards, report.id.ToString(), territoryCode);
                // The bytes are read back from the path print returned, so the signature and the
                // stored document cover the same file.
                byte[] file = Converter.LoadBytesFromFile(filepath);
                X509Certificate2[] certificates = new X509Certificate2[] { _sender, _recipient };
                var signature = DigitalFingerprintingManager.SignMsg(file, certificates);
                report.wordDocument = file;
                report.signature = signature;
                _rOrmMgr.update(report);
            }
            catch (Exception ex)
            {
                // An id of 0 means save did not complete, so there is nothing to delete. The new
                // exception keeps the message and carries the original as InnerException.
                if (report.id != 0)
                {
                    _rOrmMgr.delete(report.id);
                }
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lays out the act: title, territory line, number and date, a numbered list of card lines,
        /// then sender and recipient. Word is left visible, and the method returns the path
        /// WordManager.saveCurDoc gives for the session's file extension.
        /// </summary>
        private string print(List<string> cards, string number, string territoryCode)
        {
            Microsoft.Office.Interop.Word.Application winword = new Microsoft.Office.Interop.Word.ApplicationClass();
            winword.Visible = true;
            object missing = System.Type.Missing;
            object pattern = false;
            object documentType = WdNewDocumentType.wdNewBlankDocument;
            object visible = true;
            // открытие или создание документа
            // если шаблон не задан, создать новый документ
            Document doc = winword.Documents.Add(ref missing, ref pattern, ref documentType, ref visible);

            // создание заголовка
            doc.Paragraphs.Last.Range.Font.Size = 20;
            doc.Paragraphs.Last.Range.Font.Name = "Times New Roman";
            doc.Paragraphs.Last.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
            doc.Paragraphs.Last.Range.Text = "АКТ";

            doc.Paragraphs.Add(ref missing);
            doc.Paragraphs.Last.Range.Font.Size = 18;
            doc.Paragraphs.Last.Range.Text = "приема-передачи экспертных заключений";
            doc.Paragraphs.Add(ref missing);
            doc.Paragraphs.Last.Range.Font.Size = 14;
            doc.Paragraphs.Last.Range.Text = "ВКМО " + territoryCode;
            
            doc.Paragraphs.Add(ref missing);
            doc.Paragraphs.Add(ref missing);
            Table hTable;
            Range hRange;
            // создание номера и даты
            object DefaultTableBehavior = WdDefaultTableBehavior.wdWord9TableBehavior;
            object AutoFitBehavior = WdAutoFitBehavior.wdAutoFitFixed;
            // A borderless 1×2 table puts the number on the left and the date on the right. This
            // date is taken at print time, separately from report.date, so the two can differ.
            hTable = doc.Tables.Add(doc.Paragraphs.Last.Range, 1, 2, ref DefaultTableBehavior, ref AutoFitBehavior);
            hTable.Borders.Enable = 0;

            doc.Paragraphs.Add(ref missing);
            hRange = hTable.Cell(1, 1).Range;
            hRange.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
            hRange.Text = "№: " + number;
            hRange = hTable.Cell(1, 2).Range;
            hRange.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
            hRange.Text = "Дата: " + DateTime.Now.ToShortDateString();
            doc.Paragraphs.Last.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
            // списки 
            ListTemplate listTemplate = doc.ListTemplates.Add(ref missing, ref missing);
            doc.Paragraphs.Last.Range.ListFormat.ApplyListTemplate(listTemplate, ref pattern, ref missing, ref missing);
            foreach (var card in cards)
            {
                doc.Paragraphs.Last.Range.Text = card;
                doc.Paragraphs.Add(ref missing);
            }
            
            doc.Paragraphs.Last.Range.ListFormat.RemoveNumbers(ref missing);
            doc.Paragraphs.Add(ref missing);

            // подпись
            hTable = doc.Tables.Add(doc.Paragraphs.Last.Range, 1, 2, ref DefaultTableBehavior, ref AutoFitBehavior);
            hTable.Borders.Enable = 0;

            doc.Paragraphs.Add(ref missing);
            hRange = hTable.Cell(1, 1).Range;
            hRange.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
            hRange.Text = "Передал: " + DigitalFingerprintingManager.получитьИмяИзПодписи(_sender) + " " + DigitalFingerprintingManager.получитьДолжностьИзПодписи(_sender);
            hRange = hTable.Cell(1, 2).Range;
            hRange.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
            hRange.Text = "Получил: " + DigitalFingerprintingManager.получитьИмяИзПодписи(_recipient) + " " + DigitalFingerprintingManager.получитьДолжностьИзПодписи(_recipient);
            // создание колонтитула
            foreach (Microsoft.Office.Interop.Word.Section section in doc.Sections)
            {
                section.Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Font.ColorIndex = WdColorIndex.wdDarkRed;
                section.Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Font.Size = 10;
                section.Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Text = "Документ подписан электронно-цифровой подписью";
            }
            winword.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekCurrentPageHeader;
            winword.ActiveWindow.ActivePane.View.SeekView = WdSeekView.wdSeekMainDocument;
            // The returned path is what createReport reads the document bytes from before signing.
            return WordManager.saveCurDoc(doc, Session.CurrentSession.programmSettings.fileExt);
        }
    }
}
