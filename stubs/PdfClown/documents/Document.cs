// Replacement for PDF Clown's org.pdfclown.documents (no registry serves PDF Clown): hands on to PDFsharp.
using PdfSharp.Pdf;

namespace org.pdfclown.documents
{
    public sealed class Document
    {
        public enum PageModeEnum
        {
            /// <summary>The viewer opens with the bookmarks (outlines) shown.</summary>
            Bookmarks
        }

        internal Document(PdfDocument pdfDocument)
        {
            PdfDocument = pdfDocument;
            Pages = new Pages(pdfDocument);
            Bookmarks = new interaction.navigation.document.Bookmarks(pdfDocument);
        }

        internal PdfDocument PdfDocument { get; }

        public Pages Pages { get; }

        public interaction.navigation.document.Bookmarks Bookmarks { get; }

        public PageModeEnum PageMode
        {
            set { PdfDocument.PageMode = PdfPageMode.UseOutlines; }
        }
    }

    /// <summary>The document's pages, indexed from 0.</summary>
    public sealed class Pages
    {
        readonly PdfDocument pdfDocument;

        internal Pages(PdfDocument pdfDocument) { this.pdfDocument = pdfDocument; }

        public Page this[int index]
        {
            get { return new Page(pdfDocument.Pages[index]); }
        }
    }

    public sealed class Page
    {
        internal Page(PdfPage pdfPage) { PdfPage = pdfPage; }

        internal PdfPage PdfPage { get; }
    }
}
