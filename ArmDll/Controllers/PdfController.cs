/*
 * Attaches a PDF read from a file to a card, or removes one, working only on the card's pdfs list.
 * A new PDF has no signature and is stamped with the current time.
 */
using System;
using ArmDll.DomainModel;
using ArmDll.Services.Converter;


namespace ArmDll.Controllers
{
    /// <summary>
    /// Контроллер для обаботки pdf, связанной с карточкой.
    /// </summary>
    public class PdfController
    {
        public static void UploadPdfFromFile(Card _card, string selectedFilename)
        {
            PDF pdf = new PDF();
            pdf.card = _card;
            pdf.pdfDocument = Converter.LoadBytesFromFile(selectedFilename);
            pdf.signature = null;
            pdf.date = DateTime.Now;

            // A new PDF is appended and then the entry at index 0 is removed. A card with one PDF
            // therefore ends up with only the new one; an empty card just gains it.
            if (_card.pdfs.Count == 0)
            {
                _card.pdfs.Add(pdf);
            }
            else
            {
                _card.pdfs.Add(pdf);
                _card.pdfs.RemoveAt(0);
            }

    
        }

        public static void DeletePdf(Card _card)
        {
            PDF pdf = new PDF();
            pdf.card = _card;

            // Only the first PDF is removed. An empty list is left unchanged.
            if (_card.pdfs.Count > 0)
            {

                _card.pdfs.RemoveAt(0);
                 
            }
        }
 
    }
}
