// Stand-in for the PDF document class of the paid PDF library (namespace Syncfusion.Pdf) that the
// wiring diagram saves. The document is a PDFsharp document.
namespace Syncfusion.Pdf
{
    /// <summary>A PDF document made by the converter: it can be saved and closed.</summary>
    public class PdfDocument
    {
        /// <summary>The document; null once closed.</summary>
        private PdfSharp.Pdf.PdfDocument document;

        internal PdfDocument(PdfSharp.Pdf.PdfDocument document)
        {
            this.document = document;
        }

        /// <summary>Writes the document to the file, replacing it.</summary>
        public void Save(string path)
        {
            this.document.Save(path);
        }

        /// <summary>Releases the document.</summary>
        public void Close()
        {
            if (this.document != null)
            {
                this.document.Dispose();
                this.document = null;
            }
        }
    }
}
