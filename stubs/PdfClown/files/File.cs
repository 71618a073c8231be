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
            Cloner = new Cloner(this);
        }

        public documents.Document Document { get { return document; } }

        public Cloner Cloner { get; }

        public void Save(string path, SerializationModeEnum mode)
        {
            document.PdfDocument.Save(path);
        }

        public void Dispose()
        {
            document.PdfDocument.Dispose();
        }
    }

    /// <summary>Copies objects into its context file.</summary>
    public sealed class Cloner
    {
        internal Cloner(File context) { Context = context; }

        public File Context { get; }
    }
}
