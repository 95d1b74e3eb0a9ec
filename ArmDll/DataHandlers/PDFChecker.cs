/*
 * Validates PDF content by rejecting an empty byte array and showing a validation dialog with the
 * reason.
 */
using ArmDll.DomainModel;
using ArmDll.Forms;

namespace ArmDll.DataHandlers
{
    public class PDFChecker
    {
        
        /// <summary>
        /// Only a zero length fails here; a null array throws instead of returning false.
        /// </summary>
        public bool checkOnEmptyDocument(byte[] documentArray)
        {
            if (documentArray.Length == 0)
            {
                ValidationForm.ShowDialog("Документ пуст");                
                return false;
            }
            else 
                return true;
        }

        public bool checkPDF( PDF pdf)
        {
            return checkOnEmptyDocument(pdf.pdfDocument);
        }

    }
}
