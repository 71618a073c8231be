/*
 * Adds bookmarks to a PDF's outline, one per title given on the command line after the file path,
 * and sets the document to open with its bookmarks panel shown. The result is saved to a ".tmp"
 * file beside the input, which is then copied over the input and deleted. Any exception prints its
 * message to standard error and sets exit code 1.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ConsoleApplication1
{
    class Program
    {
        static void Main(string[] args)
        {
            // With no path given, the program ends quietly with exit code 0.
            if (args.Length < 1)
            {
                return;
            }

            try
            {
                // 1. Open the PDF file.
                using org.pdfclown.files.File file = new org.pdfclown.files.File(args[0]);

                // 2. Get the PDF document.
                org.pdfclown.documents.Document document = file.Document;

                // 3. Get the PDF document's page collection.
                org.pdfclown.documents.Pages pages = document.Pages;

                // 4. Get the PDF document's outline.
                org.pdfclown.documents.interaction.navigation.document.Bookmarks outline = document.Bookmarks;

                document.PageMode = org.pdfclown.documents.Document.PageModeEnum.Bookmarks;

                // Argument i titles page i, so args[1] bookmarks the first page (index 0) and
                // args[3] the third.
                for (int bookmarkId = 1; bookmarkId < args.Length; bookmarkId++)
                {
                    var currentPage = pages[bookmarkId - 1];
                    org.pdfclown.documents.interaction.navigation.document.Bookmark bookmark = new org.pdfclown.documents.interaction.navigation.document.Bookmark(document, args[bookmarkId], new org.pdfclown.documents.interaction.navigation.document.LocalDestination(currentPage));
                    outline.Add(bookmark);
                }

                // 8. Serialize the PDF file!
                file.Save(args[0] + ".tmp", org.pdfclown.files.SerializationModeEnum.Standard);
            }
            catch(Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                Environment.ExitCode = 1;
                return;
            }
            // This runs after the using declaration has disposed the file at the end of the try
            // block, so the input is no longer held open when it is overwritten.
            System.IO.FileInfo info = new FileInfo(args[0] + ".tmp");
            if (info.Exists)
            {
                info.CopyTo(args[0], true);
                info.Delete();
            }
        }

    }
}
