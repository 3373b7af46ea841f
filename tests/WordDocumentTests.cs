/*
 * Checks WordDocument on .docx files: it holds one document per instance, its replacement does not
 * act on its own output, and Find returns the style of the text it finds.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using ExcelToWord.Common;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace ExcelToWord.Tests {

	public class WordDocumentTests {

		[Fact]
		public void ASecondDocumentIsRefused() {
			using (WordDocument doc = WordDocument.Create()) {
				doc.NewDocument(false);
				// Once a document exists, both a second NewDocument and an OpenDocument throw
				// InvalidOperationException.
				Assert.Throws<InvalidOperationException>(() => doc.NewDocument(false));
				Assert.Throws<InvalidOperationException>(() => doc.OpenDocument(Files.Document("second.docx"), false));
			}
		}

		[Fact]
		public void AValueHoldingItsOwnKeyIsReplacedOnce() {
			string path = Files.Document("own.docx", new[] { "{@Name} and {@Name}" });
			using (WordDocument doc = WordDocument.Create()) {
				doc.OpenDocument(path, false);
				// The value contains the key, so each of the two matches is replaced once and the
				// result is not searched again.
				doc.Replace("{@Name}", "<{@Name}>", false);
				doc.Save();
			}
			Assert.Equal(new[] { "<{@Name}> and <{@Name}>" }, Files.Paragraphs(path));
		}

		[Fact]
		public void FindGivesTheStyleOfTheFoundText() {
			string path = Files.Path("styled.docx");
			// The file is built with Open XML directly, so the second paragraph carries the style
			// id Heading1.
			using (WordprocessingDocument file = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document)) {
				file.AddMainDocumentPart().Document = new W.Document(new W.Body(
					new W.Paragraph(new W.Run(new W.Text("Plain"))),
					new W.Paragraph(new W.ParagraphProperties(new W.ParagraphStyleId { Val = "Heading1" }), new W.Run(new W.Text("Title")))));
			}
			using (WordDocument doc = WordDocument.Create()) {
				doc.OpenDocument(path, false);
				Assert.Equal("Heading1", doc.Find(doc.GetWholeDoc(), "Title").NameLocal);
			}
		}
	}
}
