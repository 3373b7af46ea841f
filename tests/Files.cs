using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelToWord.Tests {

	/// <summary>
	/// Makes the workbooks and documents the tests read, in a folder of their own.
	/// </summary>
	internal static class Files {

		internal static string Path(string name) {
			string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ExcelToWordTests");
			Directory.CreateDirectory(folder);
			string path = System.IO.Path.Combine(folder, name);
			File.Delete(path);
			return path;
		}

		/// <summary>
		/// A workbook whose sheets each take rows of cells, from row 1; the last sheet is active.
		/// </summary>
		internal static string Workbook(string name, params object[][][] sheets) {
			string path = Path(name);
			using (XLWorkbook book = new XLWorkbook()) {
				for (int i = 0; i < sheets.Length; ++i) {
					IXLWorksheet sheet = book.AddWorksheet("Sheet" + (i + 1));
					for (int row = 0; row < sheets[i].Length; ++row) {
						for (int col = 0; col < sheets[i][row].Length; ++col) {
							sheet.Cell(row + 1, col + 1).Value = XLCellValue.FromObject(sheets[i][row][col]);
						}
					}
					sheet.SetTabActive();
				}
				book.SaveAs(path);
			}
			return path;
		}

		/// <summary>
		/// A document of one paragraph a line, each run of a line given apart.
		/// </summary>
		internal static string Document(string name, params string[][] lines) {
			string path = Path(name);
			using (WordprocessingDocument doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document)) {
				doc.AddMainDocumentPart().Document = new W.Document(new W.Body(
					lines.Select(runs => new W.Paragraph(runs.Select(run => new W.Run(new W.Text(run)))))));
			}
			return path;
		}

		internal static string[] Paragraphs(string path) {
			using (WordprocessingDocument doc = WordprocessingDocument.Open(path, false)) {
				return doc.MainDocumentPart.Document.Body.Descendants<W.Paragraph>().Select(p => p.InnerText).ToArray();
			}
		}
	}
}
