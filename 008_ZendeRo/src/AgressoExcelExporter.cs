/*
 * Writes budget export lines into an .xlsx workbook through the Open XML SDK, one worksheet row
 * per line starting at row 24. ExportToExcel builds a new workbook and fills each row through
 * CreateCellsForExportLine. ExportToExcelFromTemplate instead copies a prepared template and
 * writes only the account into column C of rows already present there.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using ZendeRo.Models;
using Cell = DocumentFormat.OpenXml.Spreadsheet.Cell;
using Sheets = DocumentFormat.OpenXml.Spreadsheet.Sheets;
using Worksheet = DocumentFormat.OpenXml.Spreadsheet.Worksheet;

namespace ZendeRo
{
    public class AgressoExcelExporter
    {
        /// <summary>
        /// Creates the package at filePath and registers one sheet, Postback, pointing at the new
        /// worksheet part. It then appends one Row per line with an explicit index, so rows 1 to 23
        /// stay empty.
        /// </summary>
        public static void ExportToExcel(IEnumerable<BudgetMessageExportLine> exportLines, string filePath)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(filePath, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();

                WorksheetPart workSheetPart = workbookPart.AddNewPart<WorksheetPart>();
                workSheetPart.Worksheet = new Worksheet();

                Sheets sheets = workbookPart.Workbook.
                    AppendChild<Sheets>(new Sheets());

                Sheet sheet = new Sheet()
                {
                    Id = workbookPart.GetIdOfPart(workSheetPart),
                    SheetId = 1,
                    Name = "Postback"
                };
                sheets.Append(sheet);

                // The workbook is saved once its sheet list is complete. The worksheet data is
                // saved separately at the end, before the using block disposes the package.
                workbookPart.Workbook.Save();

                SheetData passData = workSheetPart.Worksheet.AppendChild<SheetData>(new SheetData());


                // Row 24 is the first data row, the same start the template path uses.
                uint cellRow = 24;
                foreach (BudgetMessageExportLine exportLine in exportLines)
                {
                    Row cellRow1 = new Row { RowIndex = cellRow };
                    cellRow1.Append(CreateCellsForExportLine(exportLine, cellRow));
                    passData.AppendChild(cellRow1);
                    cellRow++;
                }
        
                workSheetPart.Worksheet.Save();
            }
        }

        public static void ExportToExcelFromTemplate(IEnumerable<BudgetMessageExportLine> exportLines, string filePath)
        {
            // The template postback.xlsx lies in the program folder, as the program's help files do.
            string templatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "postback.xlsx");
            // File.Copy without overwrite throws if filePath already exists, so the target must
            // not exist yet.
            File.Copy(templatePath, filePath);
            using (var document = SpreadsheetDocument.Open(filePath, true))
            {
                Worksheet workSheet = document.WorkbookPart.WorksheetParts.FirstOrDefault().Worksheet;
                SheetData sheetData = workSheet.Descendants<SheetData>().First();

                uint counter = 24;
                foreach (var line in exportLines)
                {
                    // First throws when the template lacks a row or a C cell at the current index.
                    // The template's prepared rows therefore cap the line count: with rows 24 to
                    // 50 present, at most 27 lines fit.
                    Row row = sheetData.Elements<Row>().Where(r => r.RowIndex == counter).First();
                    Cell cell = row.Elements<Cell>().Where(c => c.CellReference.Value == string.Format("C{0}", counter)).First();
                    // Only the account is written, and the cell keeps its data type from the
                    // template.
                    cell.CellValue = new CellValue(line.Account.ToString());
                    counter++;
                }
              

                workSheet.Save();
                document.Close();
            }
        }

        private static List<Cell> CreateCellsForExportLine(BudgetMessageExportLine line, uint cellRow)
        {
            List<Cell> cells = new List<Cell>();
            cells.Add(new Cell()
            {
                CellReference = new StringValue(string.Format("C{0}", cellRow)),
                CellValue = new CellValue(line.Account?.ToString()),
                DataType = CellValues.Number
            });
            // Department, object, project, work order and activity follow the account cell in
            // order; the text fields are typed as strings.
            cells.Add(new Cell()
            {
                CellValue = new CellValue(line.ResponsibleDepartment),
                DataType = CellValues.String
            });
            cells.Add(new Cell()
            {
                CellValue = new CellValue(line.Object),
                DataType = CellValues.String
            });
            cells.Add(new Cell()
            {
                CellValue = new CellValue(line.Project?.ToString()),
                DataType = CellValues.Number
            });
            cells.Add(new Cell()
            {
                CellValue = new CellValue(line.WorkOrderCode),
                DataType = CellValues.String
            });
            cells.Add(new Cell()
            {
                CellValue = new CellValue(line.Activity),
                DataType = CellValues.String
            });
            // The invariant culture keeps a point as decimal separator on any locale, so 1234.5 is
            // written as "1234.5", not "1234,5".
            for (int i = 0; i < line.MonthCosts.Length; i++)
            {
                if (i == 0)
                    cells.Add(new Cell()
                    {
                        CellReference = new StringValue(string.Format("K{0}", cellRow)),
                        CellValue = new CellValue(line.MonthCosts[i].ToString(CultureInfo.InvariantCulture)),
                        DataType = CellValues.Number
                    });
                else
                {
                    cells.Add(new Cell()
                    {
                        CellValue = new CellValue(line.MonthCosts[i].ToString(CultureInfo.InvariantCulture)),
                        DataType = CellValues.Number
                    });
                }
            }

            return cells;
        }
    }
}
