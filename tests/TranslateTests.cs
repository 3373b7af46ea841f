/*
 * Runs the Start job through MainForm by filling its controls by name, clicking start and reading
 * the Word output's paragraphs back. The job runs once into a new file and once more into the same
 * file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using ExcelToWord.UI;
using Xunit;

namespace ExcelToWord.Tests {

	/// <summary>
	/// The Start job, through the main window as the program shows it.
	/// </summary>
	public class TranslateTests {

		private static T Control<T>(Form form, string name) where T : Control {
			return (T)form.Controls.Find(name, true).Single();
		}

		private static void Start(MainForm form, string output) {
			ListBox log = Control<ListBox>(form, "logListBox");
			log.Items.Clear();
			Control<TextBox>(form, "outputTextBox").Text = output;
			Control<Button>(form, "startBtn").PerformClick();
			// DoEvents lets queued window messages run while the test holds the UI thread, so the
			// log can receive its end line within 60 seconds.
			DateTime until = DateTime.Now.AddSeconds(60);
			while (!log.Items.Contains("End translating") && DateTime.Now < until) {
				Application.DoEvents();
			}
			Assert.Equal("End translating", log.Items[log.Items.Count - 1]);
			Assert.True(Control<Button>(form, "startBtn").Enabled);
		}

		[Fact]
		public void StartWritesOneFilledCopyPerRowAndAppendsToAnExistingOutput() {
			// Row 2 holds the titles. The single empty row 6 is passed over, but the two empty
			// rows 8 and 9 end the data, so "Ignored" never reaches the output.
			string excel = Files.Workbook("rows.xlsx", new[] {
				new object[] { "People" },
				new object[] { "Name", "Amount", "Date" },
				new object[] { "Ann", 1234.5, new DateTime(2024, 3, 1) },
				new object[] { "Bob\nSmith", 2, new DateTime(2024, 3, 2) },
				new object[] { "Cy {@Name}", 3, new DateTime(2024, 3, 3) },
				new object[0],
				new object[] { "Di", 4, new DateTime(2024, 3, 4) },
				new object[0],
				new object[0],
				new object[] { "Ignored", 5, new DateTime(2024, 3, 5) },
			});
			using (XLWorkbook book = new XLWorkbook(excel)) {
				book.Worksheet(1).Column(2).Style.NumberFormat.Format = "#,##0.00";
				book.Worksheet(1).Column(3).Style.NumberFormat.Format = "yyyy-mm-dd";
				book.Save();
			}
			// The first paragraph splits the key across two pieces, "{@Na" and "me}", yet it is
			// still replaced as one key.
			string template = Files.Document("template.docx", new[] { "Dear {@Na", "me}," }, new[] { "You owe {@Amount} since {@Date}." });
			string output = Files.Path("output.docx");

			using (MainForm form = new MainForm()) {
				form.Show();
				Control<TextBox>(form, "excelTextBox").Text = excel;
				Control<TextBox>(form, "templateTextBox").Text = template;
				Control<NumericUpDown>(form, "titleRoxIdxBtn").Value = 2;
				ComboBox sheets = Control<ComboBox>(form, "sheetsComboBox");
				sheets.Items.Add("Sheet1");
				sheets.SelectedIndex = 0;

				Start(form, output);
				// Values come out as Excel displays them, so 1234.5 under #,##0.00 becomes
				// 1,234.50. The newline in Bob's name splits the paragraph, and the key inside
				// Cy's name stays as text.
				string[] copies = {
					"Dear Ann,", "You owe 1,234.50 since 2024-03-01.",
					"Dear Bob", "Smith,", "You owe 2.00 since 2024-03-02.",
					"Dear Cy {@Name},", "You owe 3.00 since 2024-03-03.",
					"Dear Di,", "You owe 4.00 since 2024-03-04.",
				};
				Assert.Equal(new[] { "" }.Concat(copies), Files.Paragraphs(output));
				// The count of 5 covers rows 3 to 7, empty row 6 included, although only four
				// copies are written.
				Assert.Contains("Processed 5 rows", Control<ListBox>(form, "logListBox").Items.Cast<string>());

				Start(form, output);
				// The second run appends four more copies after the first, with no further leading
				// empty paragraph.
				Assert.Equal(new[] { "" }.Concat(copies).Concat(copies), Files.Paragraphs(output));
			}
		}
	}
}
