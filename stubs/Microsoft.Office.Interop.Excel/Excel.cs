// Stand-in for Excel's automation library (Microsoft.Office.Interop.Excel): Excel can't run here,
// so the members ExcelToWord calls read .xlsx workbooks through ClosedXML, read-only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel {

	public class Application {
		public Workbooks Workbooks { get; } = new Workbooks();

		public void Quit() {
			Workbooks.Close();
		}
	}

	public class ApplicationClass : Application {
	}

	/// <summary>
	/// The open workbooks.
	/// </summary>
	public class Workbooks {
		private readonly List<Workbook> open = new List<Workbook>();

		/// <summary>
		/// Opens a workbook read-only; the file is never written.
		/// </summary>
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
		                     object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
		                     object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad) {
			using (FileStream stream = new FileStream(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
				Workbook book = new Workbook(new XLWorkbook(stream));
				open.Add(book);
				return book;
			}
		}

		public void Close() {
			foreach (Workbook book in open) {
				book.Close(null, null, null);
			}
			open.Clear();
		}
	}

	public class Workbook {
		private readonly XLWorkbook book;

		internal Workbook(XLWorkbook book) {
			this.book = book;
			Sheets = new Sheets(book);
		}

		public Sheets Sheets { get; }

		/// <summary>
		/// The sheet active when the file was saved, else the first.
		/// </summary>
		public object ActiveSheet {
			get { return new Worksheet(book.Worksheets.FirstOrDefault(sheet => sheet.TabActive) ?? book.Worksheet(1)); }
		}

		public void Close(object SaveChanges, object Filename, object RouteWorkbook) {
			book.Dispose();
		}
	}

	/// <summary>
	/// The sheets of a workbook, by 1-based number or by name.
	/// </summary>
	public class Sheets {
		private readonly XLWorkbook book;

		internal Sheets(XLWorkbook book) {
			this.book = book;
		}

		public int Count {
			get { return book.Worksheets.Count; }
		}

		[IndexerName("_Default")]
		public object this[object Index] {
			get { return get_Item(Index); }
		}

		public object get_Item(object Index) {
			string name = Index as string;
			return new Worksheet(name != null ? book.Worksheet(name) : book.Worksheet(Convert.ToInt32(Index)));
		}
	}

	public class Worksheet {
		private readonly IXLWorksheet sheet;

		internal Worksheet(IXLWorksheet sheet) {
			this.sheet = sheet;
		}

		public string Name {
			get { return sheet.Name; }
		}

		/// <summary>
		/// Every cell of the sheet's grid.
		/// </summary>
		public Range Cells {
			get { return new Range(sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, null); }
		}

		public Range Columns {
			get { return Cells.Columns; }
		}
	}

	/// <summary>
	/// A block of cells; Count counts its cells, or its columns or rows when it came from Columns or Rows.
	/// </summary>
	public class Range {
		private readonly IXLWorksheet sheet;
		private readonly int row, column, rows, columns;
		private readonly int? count;

		internal Range(IXLWorksheet sheet, int row, int column, int rows, int columns, int? count) {
			this.sheet = sheet;
			this.row = row;
			this.column = column;
			this.rows = rows;
			this.columns = columns;
			this.count = count;
		}

		/// <summary>
		/// The cell at a 1-based row and column of this range.
		/// </summary>
		public object this[object RowIndex, object ColumnIndex] {
			get { return new Range(sheet, row + Convert.ToInt32(RowIndex) - 1, column + Convert.ToInt32(ColumnIndex) - 1, 1, 1, null); }
		}

		/// <summary>
		/// The first cell's text as the sheet displays it, with its number or date format.
		/// </summary>
		public object Text {
			get { return sheet.Cell(row, column).GetFormattedString(); }
		}

		public Range Columns {
			get { return new Range(sheet, row, column, rows, columns, columns); }
		}

		public Range Rows {
			get { return new Range(sheet, row, column, rows, columns, rows); }
		}

		public int Count {
			get { return count ?? checked(rows * columns); }
		}
	}
}
