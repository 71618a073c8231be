// Replacement for PDF Clown's org.pdfclown.documents.interaction.navigation.document (no registry serves
// PDF Clown): a bookmark is a PDFsharp outline at its page.
using PdfSharp.Pdf;

namespace org.pdfclown.documents.interaction.navigation.document
{
    /// <summary>The document's outline.</summary>
    public sealed class Bookmarks
    {
        readonly PdfDocument pdfDocument;

        internal Bookmarks(PdfDocument pdfDocument) { this.pdfDocument = pdfDocument; }

        public void Add(Bookmark bookmark)
        {
            pdfDocument.Outlines.Add(bookmark.Title, bookmark.Destination.Page.PdfPage);
        }
    }

    public sealed class Bookmark
    {
        public Bookmark(documents.Document context, string title, LocalDestination destination)
        {
            Title = title;
            Destination = destination;
        }

        internal string Title { get; }

        internal LocalDestination Destination { get; }
    }

    /// <summary>A destination inside the document: a page.</summary>
    public sealed class LocalDestination
    {
        public LocalDestination(Page page) { Page = page; }

        internal Page Page { get; }
    }
}
