using System;
using ExcelToWord.Common;
using Xunit;

namespace ExcelToWord.Tests {

	public class WordDocumentTests {

		[Fact]
		public void ASecondDocumentIsRefused() {
			using (WordDocument doc = WordDocument.Create()) {
				doc.NewDocument(false);
				Assert.Throws<InvalidOperationException>(() => doc.NewDocument(false));
				Assert.Throws<InvalidOperationException>(() => doc.OpenDocument(Files.Document("second.docx"), false));
			}
		}

		[Fact]
		public void AValueHoldingItsOwnKeyIsReplacedOnce() {
			string path = Files.Document("own.docx", new[] { "{@Name} and {@Name}" });
			using (WordDocument doc = WordDocument.Create()) {
				doc.OpenDocument(path, false);
				doc.Replace("{@Name}", "<{@Name}>", false);
				doc.Save();
			}
			Assert.Equal(new[] { "<{@Name}> and <{@Name}>" }, Files.Paragraphs(path));
		}
	}
}
