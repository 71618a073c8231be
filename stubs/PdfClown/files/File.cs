// Replacement for PDF Clown's org.pdfclown.files (no registry serves PDF Clown): hands on to PDFsharp.
using System;
using PdfSharp.Pdf.IO;

namespace org.pdfclown.files
{
    public enum SerializationModeEnum
    {
        Standard
    }

    /// <summary>A PDF file opened for change.</summary>
    public sealed class File : IDisposable
    {
        readonly documents.Document document;

        public File(string path)
        {
            document = new documents.Document(PdfReader.Open(path, PdfDocumentOpenMode.Modify));
        }

        public documents.Document Document { get { return document; } }

        /// <summary>
        /// Ignores mode, unlike PDF Clown, which saves by it.
        /// </summary>
        public void Save(string path, SerializationModeEnum mode)
        {
            document.PdfDocument.Save(path);
        }

        public void Dispose()
        {
            document.PdfDocument.Dispose();
        }
    }
}
