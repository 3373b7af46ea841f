/*
 * Wraps one Excel instance for reading a single workbook, opened read-only. The constructor starts
 * Excel and takes its Workbooks collection. Open loads a file and makes its active sheet current.
 * Titles, Cells and IsRowEmpty then read that sheet, using the 1-based TitleRow and DataStartRow.
 * SheetName switches sheets once a workbook is open, and Dispose closes everything and quits
 * Excel.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelToWord.Common {

	/// <summary>
	/// excel 操作类
	/// </summary>
	internal class ExcelSource : IDisposable {

		/// <summary>
		/// Excel is started as soon as an instance is constructed, so every instance needs Dispose
		/// to quit it again.
		/// </summary>
		private Excel.Application app = new Excel.ApplicationClass();
		private Excel.Workbooks workBooks;
		private Excel.Workbook workBook;
		private Excel.Worksheet currentSheet;
		private string filename;

		/// <summary>
		/// Passed for optional COM parameters so that Excel applies its own defaults.
		/// </summary>
		private object missing = System.Reflection.Missing.Value;

		internal ExcelSource() {

			workBooks = app.Workbooks;
		}

		internal static ExcelSource Create() {
			return new ExcelSource();
		}

		private int titleRow = 1;

		/// <summary>
		/// 标题行,从1开始
		/// </summary>
		internal int TitleRow {
			get { return this.titleRow; }
			set {
				if (value <= 0)
					throw new IndexOutOfRangeException("title row");

				// Setting TitleRow also moves DataStartRow to the next row, so set TitleRow first.
				// For example, TitleRow 3 gives DataStartRow 4, and a later DataStartRow of 3 or
				// less throws.
				titleRow = value;
				dataStartRow = titleRow + 1;
			}
		}
		
		private int dataStartRow = 2;

		/// <summary>
		/// 数据内容起始行,从1开始
		/// </summary>
		internal int DataStartRow {
			get { return this.dataStartRow; }
			
			set {
				// Must be strictly below nothing and above the title row. With the default title
				// row 1, a value of 1 throws.
				if (value <= titleRow)
					throw new IndexOutOfRangeException("data start row");

				dataStartRow = value;
			}
		}

		/// <summary>
		/// 可用的sheets
		/// </summary>
		internal Excel.Sheets Sheets {
			get {

				if (workBook == null)
					throw new NullReferenceException("current sheet");

				return workBook.Sheets;
			}
		}

		private string sheetName = string.Empty;

		/// <summary>
		/// 当前的sheet的名字(sheet1),不能是sheet的index
		/// </summary>
		internal string SheetName {
			get { return this.sheetName; }
			set {
				// Before Open only the name is stored, and Open then overwrites it with the active
				// sheet's name, so a name set early does not pick the sheet.
				sheetName = value;
				if (workBook != null) {
					// A string key makes get_Item look the sheet up by its name.
					currentSheet = (Excel.Worksheet)workBook.Sheets.get_Item(sheetName);
				}
			}
		}
	
		/// <summary>
		/// 每一个是第titleRow行,不为空的标题的field
		/// </summary>
		internal ExcelTitle[] Titles {

			get {

				if (currentSheet == null)
					throw new NullReferenceException("current sheet");

				ArrayList ret = new ArrayList();
				// Each cell is a separate COM call, so this loop touches every column of the
				// title row.
				for (int col = 1; col <= currentSheet.Columns.Count; ++col) {
					Excel.Range range = (Excel.Range)currentSheet.Cells[titleRow, col];
					// Text is the cell's displayed text, so a title is kept only when something
					// shows; its column number travels with it for later cell reads.
					if (!string.IsNullOrEmpty(range.Text.ToString())) {
						ret.Add(new ExcelTitle(range.Text.ToString(), col));
					}
				}

				// A title row with no visible text yields an empty array, not null.
				return (ExcelTitle[])ret.ToArray(typeof(ExcelTitle));
			}
		}

		/// <summary>
		/// 所有的单元格(A1, A2, A3 ...)
		/// </summary>
		internal Excel.Range Cells {

			get {

				if (currentSheet == null)
					throw new NullReferenceException("current sheet");

				return currentSheet.Cells;
			}
		}
	
		internal void Open(string filename) {
			this.filename = filename;

			// The third argument true opens the file read-only, and the seventh true skips Excel's
			// read-only recommendation prompt.
			workBook = workBooks.Open(filename,
			                          missing,
			                          true,
			                          missing,
			                          missing,
			                          missing,
			                          true,
			                          missing,
			                          missing,
			                          missing,
			                          missing,
			                          missing,
			                          missing,
			                          missing,
			                          missing);

			// The active sheet becomes current, replacing any sheet chosen earlier.
			currentSheet = (Excel.Worksheet)workBook.ActiveSheet;
			sheetName = currentSheet.Name;

		}
	
		/// <summary>
		/// 判断当前行是否为空
		/// </summary>
		/// <param name="rowIdx">行index,start form 1</param>
		/// <returns>true ? is empty</returns>
		internal bool IsRowEmpty(int rowIdx) {

			// A value of -1 makes the overload scan every column of the sheet.
			return IsRowEmpty(rowIdx, -1);
		}

		/// <summary>
		/// 判断当前行是否为空
		/// </summary>
		/// <param name="rowIdx">行index,start form 1</param>
		/// <param name="endColIdx">结束的列,包含之前所有的列</param>
		/// <returns>true ? is empty</returns>
		internal bool IsRowEmpty(int rowIdx, int endColIdx) {

			if (currentSheet == null)
				throw new NullReferenceException("current sheet");

			int to = endColIdx;
			// Zero or less means all columns; endColIdx 5 checks columns 1 to 5 only.
			if (to <= 0) {
				to = currentSheet.Cells.Columns.Count;
			}

			for (int col = 1; col <= to; ++col) {
				Excel.Range range = (Excel.Range)currentSheet.Cells[rowIdx, col];
				if (!string.IsNullOrEmpty(range.Text.ToString())) {
					// Stops at the first cell showing text, so only a truly empty row costs a full
					// scan.
					return false;
				}
			}

			return true;
		}

		public void Dispose() {

			// Each step has its own try, so a failure still lets the later steps run. For example,
			// if Open was never called, workBook is null and this block throws, but Excel is still
			// quit.
			try {

				currentSheet = null;
				workBook.Close(false, missing, missing);
				Marshal.ReleaseComObject(workBook);

			} catch { }

			try {
				workBooks.Close();
				Marshal.ReleaseComObject(workBooks);
			} catch { }

			try {

				app.Quit();
				Marshal.ReleaseComObject(app);

			} catch {
			} finally { 
				app = null;
				workBooks = null;
				workBook = null;
			}

			// Forces collection and finalization so that COM wrappers still held by unreachable
			// objects are released as well.
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

	}

	/// <summary>
	/// 行标题
	/// </summary>
	internal class ExcelTitle {

		private int columnIdx;
		private string name = string.Empty;

		/// <summary>
		/// Name is the title's displayed text and columnIdx its 1-based column; both are fixed at
		/// construction.
		/// </summary>
		internal ExcelTitle(string name, int columnIdx) {
			this.name = name;
			this.columnIdx = columnIdx;
		}

		internal string Name {
			get { return name; }
		}

		internal int ColumnIdx {
			get { return columnIdx; }
		}
	}
}
