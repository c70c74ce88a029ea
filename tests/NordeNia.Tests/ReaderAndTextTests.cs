/*
 * Tests cCSVReader's quote handling and end of input, and cJTApplicationText's resource lookup,
 * key fallback, placeholder filling and culture switching.
 */
using System.IO;
using System.Text;
using NordeNia;
using Xunit;

namespace NordeNia.Tests
{
    public class ReaderAndTextTests
    {
        private static cCSVReader Reader(string s_text)
        {
            // The bytes are written and read as UTF-8, so the text comes back unchanged.
            return new cCSVReader(new MemoryStream(Encoding.UTF8.GetBytes(s_text)), Encoding.UTF8);
        }

        [Fact]
        public void CsvReaderSplitsQuotedFieldsAndStopsAtEnd()
        {
            // The quoted field holds the separator and doubled quotes. A trailing ";" adds a final
            // empty field, so ";;" yields three empties, and null marks the end of input.
            using (cCSVReader csv = Reader("Tag;\"12;5 \"\"x\"\"\";\n;;\n"))
            {
                csv.Separator = ';';
                Assert.Equal(new[] { "Tag", "12;5 \"x\"", "" }, csv.GetCSVLine());
                Assert.Equal(new[] { "", "", "" }, csv.GetCSVLine());
                Assert.Null(csv.GetCSVLine());
            }
        }

        [Fact]
        public void CsvReaderRejectsAnOpenQuote()
        {
            using (cCSVReader csv = Reader("a,\"b\nc\n"))
            {
                Assert.Throws<CSVReaderException>(() => csv.GetCSVLine());
            }
        }

        [Fact]
        public void ApplicationTextComesFromItsResourceOrFallsBackToItsKey()
        {
            new cJTApplicationText();
            Assert.Equal("Lisensen er ikke gyldig.", cJTApplicationText.GetJTText("NOTVALIDLICENSE"));
            Assert.Equal("NO_SUCH_TEXT", cJTApplicationText.GetJTText("NO_SUCH_TEXT"));
            // #1 and #2 take the first and second extra argument in turn.
            Assert.Equal("ORDER 5 of 7", JTRes.cJTApplicationTextRes.GetUserMessage("ORDER #1 of #2", "5", "7"));
            // Switching the culture is expected to change the date format the resource class
            // reports.
            cJTApplicationText.SetCulture("de");
            Assert.Equal("dd.MM.yyyy", JTRes.cJTApplicationTextRes.LangDateFormat);
        }
    }
}
