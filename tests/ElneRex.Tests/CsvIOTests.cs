/*
 * Checks the CsvIO reader and writer: parsing quoted commas, blank lines, line breaks and doubled
 * quotes; writing a record with every field quoted and reading it back unchanged; and writing null
 * fields as empty quoted fields.
 */
using System.IO;
using ACT.Utilities.CsvIO;
using Xunit;

namespace ElneRex.Tests
{
    public class CsvIOTests
    {
        [Fact]
        public void ReadsRecordsAsMainFormDoes()
        {
            // The input holds a quoted comma, a blank line, a quoted line break and doubled
            // quotes; the asserts expect the blank line to yield no record, so only two records
            // come out.
            var text = "a,\"b,c\",1\n\n\"x\ny\",\"say \"\"hi\"\"\",2\n";
            using (var reader = new CsvReader(new StringReader(text), false, Delimiter.Comma,
                QuotationMark.Double))
            {
                // With RemoveEscapeDoubleQuotes false the doubled quotes stay doubled in the
                // token, as the second record's middle value shows, and the quoted line break is
                // expected back as Environment.NewLine.
                reader.RemoveEscapeDoubleQuotes = false;
                var records = reader.ReadAllRecords();

                Assert.Equal(2, records.Length);
                Assert.Equal(new[] { "a", "b,c", "1" }, records[0].GetAllTokens());
                Assert.Equal(new[] { "x" + System.Environment.NewLine + "y", "say \"\"hi\"\"", "2" },
                    records[1].GetAllTokens());
            }
        }

        [Fact]
        public void WritesQuotedAndEscapedRecordsThatReadBack()
        {
            var tokens = new[] { "say \"hi\"", "b,c", "" };
            var writer = new StringWriter();
            using (var csvWriter = new CsvWriter(writer))
            {
                csvWriter.WriteRecords(new[] { new CsvRecord(Delimiter.Comma, QuotationMark.Double, tokens) });
            }

            // Every field, even the empty one, is expected in quotes with inner quotes doubled,
            // and the record ends with Environment.NewLine.
            Assert.Equal("\"say \"\"hi\"\"\",\"b,c\",\"\"" + System.Environment.NewLine, writer.ToString());
            using (var reader = new CsvReader(new StringReader(writer.ToString())))
            {
                Assert.Equal(tokens, reader.ReadRecord().GetAllTokens());
            }
        }

        [Fact]
        public void NullFieldsAreWrittenAsEmpty()
        {
            var record = new CsvRecord(Delimiter.Comma, QuotationMark.Double, new[] { "a", "b" });
            // Inserting at 0 shifts "a" and "b" to indexes 1 and 2, so the next line replaces "b",
            // leaving null, "a", null.
            record.Insert(0, null);
            record[2] = null;

            Assert.Equal("\"\",\"a\",\"\"", record.ToString());
        }
    }
}
