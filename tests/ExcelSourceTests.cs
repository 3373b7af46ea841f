/*
 * Drives ExcelSource against workbooks that Files.Workbook writes to disk. The tests cover opening
 * a file, the sheet chosen on open, reading titles from the title row and testing rows for
 * emptiness.
 */
using System;
using ExcelToWord.Common;
using Xunit;

namespace ExcelToWord.Tests {

	/// <summary>
	/// What Select Excel and Start read through ExcelSource.
	/// </summary>
	public class ExcelSourceTests {

		[Fact]
		public void OpenGivesTheSheetsAndStartsOnTheActiveOne() {
			string path = Files.Workbook("sheets.xlsx", new[] { new object[] { "a" } }, new[] { new object[] { "b" } });
			using (ExcelSource excel = ExcelSource.Create()) {
				excel.Open(path);
				// Excel's Sheets collection is 1-based, so index 1 is the first sheet. With the
				// default title row 1, the test expects the second sheet to be selected after Open
				// and its cell "b" to be the first title.
				Assert.Equal(2, excel.Sheets.Count);
				Assert.Equal("Sheet1", ((Microsoft.Office.Interop.Excel.Worksheet)excel.Sheets[1]).Name);
				Assert.Equal("Sheet2", excel.SheetName);
				Assert.Equal("b", excel.Titles[0].Name);
			}
		}

		[Fact]
		public void TitleAndDataRowsKeepTheirLimits() {
			using (ExcelSource excel = ExcelSource.Create()) {
				// Row 0 is refused. Setting the title row to 3 moves the data start to 4, and the
				// data start may not sit on the title row.
				Assert.Throws<IndexOutOfRangeException>(() => excel.TitleRow = 0);
				excel.TitleRow = 3;
				Assert.Equal(4, excel.DataStartRow);
				Assert.Throws<IndexOutOfRangeException>(() => excel.DataStartRow = 3);
			}
		}

		[Fact]
		public void TitlesSkipEmptyColumnsAndReachTheLastOne() {
			string path = Files.Workbook("titles.xlsx", new[] {
				new object[] { "x" },
				new object[] { "Name", "", "Amount" },
				new object[] { "", "", "", "beyond" },
			});
			using (ClosedXML.Excel.XLWorkbook book = new ClosedXML.Excel.XLWorkbook(path)) {
				// Column 16384 is the last column an .xlsx sheet holds, so titles must be read to
				// the sheet's edge.
				book.Worksheet(1).Cell(2, 16384).Value = "Last";
				book.Save();
			}
			using (ExcelSource excel = ExcelSource.Create()) {
				excel.Open(path);
				excel.TitleRow = 2;
				ExcelTitle[] titles = excel.Titles;
				Assert.Equal(new[] { "Name", "Amount", "Last" }, Array.ConvertAll(titles, title => title.Name));
				Assert.Equal(new[] { 1, 3, 16384 }, Array.ConvertAll(titles, title => title.ColumnIdx));
				// Row 3 holds only "beyond", in column 4. A limit of 3 columns treats it as empty,
				// and row 4 has no cells at all.
				Assert.False(excel.IsRowEmpty(3));
				Assert.True(excel.IsRowEmpty(3, 3));
				Assert.True(excel.IsRowEmpty(4));
			}
		}
	}
}
