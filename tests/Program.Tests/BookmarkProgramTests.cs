/*
 * Each test writes a fresh three-page PDF into its own temporary folder and runs the
 * ConsoleApplication1 program on it by reflection. It then reopens the file to check the bookmarks
 * written, or checks that a failing run left the file unchanged. Dispose deletes the folder.
 */
using System;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Program.Tests
{
    public class BookmarkProgramTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly string path;

        public BookmarkProgramTests()
        {
            Directory.CreateDirectory(folder);
            path = Path.Combine(folder, "book.pdf");
            using (var doc = new PdfDocument())
            {
                for (int i = 0; i < 3; i++)
                    doc.AddPage();
                doc.Save(path);
            }
        }

        public void Dispose() { Directory.Delete(folder, true); }

        static void Run(params string[] args)
        {
            // The arguments are wrapped in an object array so that the whole string array reaches
            // the entry point as its single parameter.
            System.Reflection.Assembly.Load("ConsoleApplication1").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void AddsOneBookmarkPerTitleAtPagesInTurn()
        {
            // Two titles for three pages: the titles land on pages 1 and 2 in turn, and page 3
            // gets no bookmark.
            Run(path, "Introduction", "Chapter 1");

            using (var doc = PdfReader.Open(path, PdfDocumentOpenMode.Import))
            {
                Assert.Equal(PdfPageMode.UseOutlines, doc.PageMode);
                Assert.Equal(2, doc.Outlines.Count);
                Assert.Equal("Introduction", doc.Outlines[0].Title);
                Assert.Equal("Chapter 1", doc.Outlines[1].Title);
                Assert.Same(doc.Pages[0], doc.Outlines[0].DestinationPage);
                Assert.Same(doc.Pages[1], doc.Outlines[1].DestinationPage);
            }
        }

        [Fact]
        public void MoreTitlesThanPagesLeavesTheFileUnchangedAndFails()
        {
            byte[] before = File.ReadAllBytes(path);

            try
            {
                Run(path, "1", "2", "3", "4");
                Assert.Equal(1, Environment.ExitCode);
            }
            finally
            {
                // Environment.ExitCode belongs to the whole test process, so it is set back to 0
                // even when the assertion above fails.
                Environment.ExitCode = 0;
            }

            Assert.Equal(before, File.ReadAllBytes(path));
        }
    }
}
