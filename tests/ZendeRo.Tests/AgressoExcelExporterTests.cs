/*
 * Checks the Excel export of budget lines: one row per line, starting at row 24 of a sheet named
 * "Postback". Six dimension cells start at column C, and twelve month cells follow from column K.
 * A second test builds the template with the exporter itself and places it in the program folder.
 * It then checks that the template export takes that file and writes the new line over its first
 * cell.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xunit;
using ZendeRo.Models;

namespace ZendeRo.Tests
{
    public class AgressoExcelExporterTests
    {
        [Fact]
        public void ExportWritesOneRowPerLineFromRow24()
        {
            var first = new BudgetMessageExportLine { Account = 4010, ResponsibleDepartment = "110", Object = "7", Project = 55, WorkOrderCode = "900", Activity = "3" };
            // Month 1 and month 12 are set so that the first and last month cells can be checked
            // by position.
            first.MonthCosts[0] = 1.5m;
            first.MonthCosts[11] = 12m;
            // A line with only Account set must still give a full row, which is checked at row 25.
            var second = new BudgetMessageExportLine { Account = 4020 };
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            try
            {
                AgressoExcelExporter.ExportToExcel(new[] { first, second }, path);

                using (var doc = SpreadsheetDocument.Open(path, false))
                {
                    Assert.Equal("Postback", doc.WorkbookPart.Workbook.Descendants<Sheet>().Single().Name.Value);
                    var rows = doc.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Row>().ToList();
                    Assert.Equal(new uint[] { 24, 25 }, rows.Select(r => r.RowIndex.Value));
                    var cells = rows[0].Elements<Cell>().ToList();
                    // The count of 18 is made of the six dimension cells plus twelve month cells.
                    Assert.Equal(18, cells.Count);
                    Assert.Equal(new[] { "4010", "110", "7", "55", "900", "3", "1.5" }, cells.Take(7).Select(c => c.CellValue.Text));
                    Assert.Equal("C24", cells[0].CellReference.Value);
                    Assert.Equal("K24", cells[6].CellReference.Value);
                    Assert.Equal("12", cells[17].CellValue.Text);
                    Assert.Equal("4020", rows[1].Elements<Cell>().First().CellValue.Text);
                    Assert.Equal("C25", rows[1].Elements<Cell>().First().CellReference.Value);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TemplateExportFillsTheTemplateFromTheProgramFolder()
        {
            string template = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "postback.xlsx");
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xlsx");
            // The template is made by ExportToExcel itself, so that postback.xlsx exists where
            // ExportToExcelFromTemplate looks for it.
            AgressoExcelExporter.ExportToExcel(new[] { new BudgetMessageExportLine { Account = 1 } }, template);
            try
            {
                AgressoExcelExporter.ExportToExcelFromTemplate(new[] { new BudgetMessageExportLine { Account = 4010 } }, path);

                using (var doc = SpreadsheetDocument.Open(path, false))
                    Assert.Equal("4010", doc.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<Cell>().First().CellValue.Text);
            }
            finally
            {
                File.Delete(template);
                File.Delete(path);
            }
        }
    }
}
