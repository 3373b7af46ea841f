// Stand-in for Word's automation library (Microsoft.Office.Interop.Word): Word can't run here, so
// the members ExcelToWord calls edit .docx documents in memory through DocumentFormat.OpenXml.
// The story's text is each paragraph's text followed by \r; positions are offsets into it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Microsoft.Office.Interop.Word {

	public enum WdFindWrap { wdFindStop = 0, wdFindContinue = 1 }

	public enum WdReplace { wdReplaceNone = 0 }

	public class Style {
		internal Style(string nameLocal) {
			NameLocal = nameLocal;
		}

		/// <summary>
		/// The style's id in the document, such as Heading1.
		/// </summary>
		public string NameLocal { get; }
	}

	public class Application {
		public Application() {
			Documents = new Documents(this);
		}

		/// <summary>
		/// While visible, closing a changed document asks where to save it.
		/// </summary>
		public bool Visible { get; set; }

		public Documents Documents { get; }

		/// <summary>
		/// Each document is closed by its own caller, so nothing is left to do.
		/// </summary>
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) {
		}
	}

	public class ApplicationClass : Application {
	}

	public class Documents {
		private readonly Application app;

		internal Documents(Application app) {
			this.app = app;
		}

		/// <summary>
		/// A new blank document of one empty paragraph.
		/// </summary>
		public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible) {
			MemoryStream stream = new MemoryStream();
			WordprocessingDocument package = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document);
			package.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.Paragraph()));
			return new Document(app, package, stream, null);
		}

		/// <summary>
		/// Reads a .docx into memory; the file is written only by Save.
		/// </summary>
		public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
		                     ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
		                     ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
		                     ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform) {
			string path = (string)FileName;
			MemoryStream stream = new MemoryStream();
			byte[] bytes = File.ReadAllBytes(path);
			stream.Write(bytes, 0, bytes.Length);
			return new Document(app, WordprocessingDocument.Open(stream, true), stream, path);
		}
	}

	public class Document {
		private readonly Application app;
		private readonly WordprocessingDocument package;
		private readonly MemoryStream stream;
		private readonly List<WeakReference<Range>> ranges = new List<WeakReference<Range>>();
		private string path;
		private bool changed;

		internal Document(Application app, WordprocessingDocument package, MemoryStream stream, string path) {
			this.app = app;
			this.package = package;
			this.stream = stream;
			this.path = path;
		}

		private W.Body Body {
			get { return package.MainDocumentPart.Document.Body; }
		}

		internal string Story {
			get { return string.Concat(Body.Descendants<W.Paragraph>().Select(paragraph => TextOf(paragraph) + "\r")); }
		}

		public Range Content {
			get { return new Range(this, 0, Story.Length); }
		}

		public Bookmarks Bookmarks {
			get { return new Bookmarks(this); }
		}

		public Range Range(ref object Start, ref object End) {
			int length = Story.Length;
			int start = Math.Min(Math.Max(Convert.ToInt32(Start), 0), length);
			return new Range(this, start, Math.Min(Math.Max(Convert.ToInt32(End), start), length));
		}

		/// <summary>
		/// Writes the document back to the file it was opened from, or last saved as.
		/// </summary>
		public void Save() {
			Write(path);
		}

		public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
		                   ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended,
		                   ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData,
		                   ref object SaveAsAOCELetter, ref object Encoding, ref object InsertLineBreaks,
		                   ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks) {
			Write((string)FileName);
		}

		/// <summary>
		/// Closes the document. Changes not saved are asked for while the application is visible
		/// (Cancel discards them) and dropped otherwise.
		/// </summary>
		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) {
			if (changed && app.Visible) {
				using (SaveFileDialog dialog = new SaveFileDialog()) {
					dialog.Filter = "Word Document (*.docx)|*.docx";
					if (dialog.ShowDialog() == DialogResult.OK) {
						Write(dialog.FileName);
					}
				}
			}
			package.Dispose();
		}

		private void Write(string file) {
			package.Save();
			File.WriteAllBytes(file, stream.ToArray());
			path = file;
			changed = false;
		}

		/// <summary>
		/// The style of the paragraph that holds a position, by its id; Normal where it sets none.
		/// </summary>
		internal Style StyleAt(int position) {
			foreach (W.Paragraph paragraph in Body.Descendants<W.Paragraph>()) {
				position -= TextOf(paragraph).Length + 1;
				if (position < 0) {
					return new Style(paragraph.ParagraphProperties?.ParagraphStyleId?.Val?.Value ?? "Normal");
				}
			}
			return null;
		}

		internal void Track(Range range) {
			ranges.Add(new WeakReference<Range>(range));
		}

		private static string TextOf(OpenXmlElement element) {
			return string.Concat(element.Descendants<W.Text>().Select(text => text.Text));
		}

		/// <summary>
		/// The length a body element takes in the story.
		/// </summary>
		private static int LengthOf(OpenXmlElement block) {
			return block.Descendants<W.Paragraph>().Concat(block is W.Paragraph ? new[] { (W.Paragraph)block } : new W.Paragraph[0])
				.Sum(paragraph => TextOf(paragraph).Length + 1);
		}

		private IEnumerable<OpenXmlElement> Blocks {
			get { return Body.ChildElements.Where(block => !(block is W.SectionProperties)); }
		}

		/// <summary>
		/// The paragraphs and tables that [start, end) covers, as the XML of a body.
		/// </summary>
		internal string GetXml(int start, int end) {
			W.Body copy = new W.Body();
			int position = 0;
			foreach (OpenXmlElement block in Blocks) {
				int length = LengthOf(block);
				if (position < end && start < position + length) {
					copy.Append(block.CloneNode(true));
				}
				position += length;
			}
			return copy.OuterXml;
		}

		/// <summary>
		/// Inserts the blocks of a body's XML before the block at start, or at the end of the body.
		/// </summary>
		internal void InsertXml(int start, string xml) {
			OpenXmlElement before = Body.LastChild as W.SectionProperties;
			int position = 0;
			foreach (OpenXmlElement block in Blocks) {
				position += LengthOf(block);
				if (start < position) {
					before = block;
					break;
				}
			}
			foreach (OpenXmlElement block in new W.Body(xml).ChildElements) {
				if (before != null) {
					before.InsertBeforeSelf(block.CloneNode(true));
				} else {
					Body.Append(block.CloneNode(true));
				}
			}
			changed = true;
		}

		/// <summary>
		/// Replaces the characters of a range inside one paragraph with text in the formatting of
		/// the run where the range starts; ^p ends a paragraph. The range then covers the new text
		/// and every other range moves with the edit.
		/// </summary>
		internal void SetText(Range range, string text) {
			int start = range.Start, end = range.End, position = 0;
			W.Text first = null;
			int firstAt = 0;
			foreach (W.Paragraph paragraph in Body.Descendants<W.Paragraph>()) {
				foreach (W.Text part in paragraph.Descendants<W.Text>()) {
					int length = part.Text.Length;
					if (position <= start && (start < position + length || first == null && start == position + length)) {
						first = part;
						firstAt = position;
					}
					int from = Math.Max(start, position), to = Math.Min(end, position + length);
					if (from < to) {
						part.Text = part.Text.Remove(from - position, to - from);
					}
					position += length;
				}
				position++;
			}
			if (first == null) {
				throw new InvalidOperationException("no text at the range");
			}

			string[] pieces = text.Split(new[] { "^p" }, StringSplitOptions.None);
			first.Text = first.Text.Insert(start - firstAt, string.Concat(pieces));
			first.Space = SpaceProcessingModeValues.Preserve;
			int at = start - firstAt + string.Concat(pieces).Length;
			for (int i = pieces.Length - 1; i > 0; --i) {
				at -= pieces[i].Length;
				Split(first, at);
			}

			int delta = string.Concat(pieces).Length + pieces.Length - 1 - (end - start);
			ranges.RemoveAll(reference => !reference.TryGetTarget(out Range _));
			foreach (WeakReference<Range> reference in ranges) {
				if (reference.TryGetTarget(out Range other)) {
					other.Start = other.Start > start ? Math.Max(start, other.Start + delta) : other.Start;
					other.End = other.End > start ? Math.Max(start, other.End + delta) : other.End;
				}
			}
			range.End = end + delta;
			changed = true;
		}

		/// <summary>
		/// Ends the paragraph of a text after index characters, moving what follows into a new
		/// paragraph after it.
		/// </summary>
		private static void Split(W.Text text, int index) {
			OpenXmlElement run = text.Parent;
			W.Paragraph paragraph = text.Ancestors<W.Paragraph>().First();
			W.Paragraph next = new W.Paragraph();
			if (paragraph.ParagraphProperties != null) {
				next.Append(paragraph.ParagraphProperties.CloneNode(true));
			}
			W.Run tail = new W.Run();
			if (run.GetFirstChild<W.RunProperties>() != null) {
				tail.Append(run.GetFirstChild<W.RunProperties>().CloneNode(true));
			}
			tail.Append(new W.Text(text.Text.Substring(index)) { Space = SpaceProcessingModeValues.Preserve });
			foreach (OpenXmlElement element in text.ElementsAfter().ToList()) {
				element.Remove();
				tail.Append(element);
			}
			text.Text = text.Text.Substring(0, index);
			next.Append(tail);
			OpenXmlElement top = run;
			while (top.Parent != paragraph) {
				top = top.Parent;
			}
			foreach (OpenXmlElement element in top.ElementsAfter().ToList()) {
				element.Remove();
				next.Append(element);
			}
			paragraph.InsertAfterSelf(next);
		}
	}

	/// <summary>
	/// The document's bookmarks; only Word's predefined \endofdoc is known.
	/// </summary>
	public class Bookmarks {
		private readonly Document document;

		internal Bookmarks(Document document) {
			this.document = document;
		}

		public Bookmark get_Item(ref object Index) {
			if (!"\\endofdoc".Equals(Index as string, StringComparison.OrdinalIgnoreCase)) {
				throw new ArgumentException("no bookmark " + Index);
			}
			int end = document.Story.Length;
			return new Bookmark(new Range(document, end, end));
		}
	}

	public class Bookmark {
		internal Bookmark(Range range) {
			Range = range;
		}

		public Range Range { get; }
	}

	/// <summary>
	/// A span [Start, End) of the story.
	/// </summary>
	public class Range {
		private readonly Document document;
		private Find find;

		internal Range(Document document, int start, int end) {
			this.document = document;
			Start = start;
			End = end;
			document.Track(this);
		}

		public int Start { get; set; }

		public int End { get; set; }

		public string Text {
			get { return document.Story.Substring(Start, End - Start); }
			set { document.SetText(this, value); }
		}

		public Find Find {
			get { return find ?? (find = new Find(this)); }
		}

		/// <summary>
		/// The style of the paragraph where the range starts.
		/// </summary>
		public object get_Style() {
			return document.StyleAt(Start);
		}

		public Range Duplicate {
			get { return new Range(document, Start, End); }
		}

		public void WholeStory() {
			Start = 0;
			End = document.Story.Length;
		}

		public void Copy() {
			Clipboard.SetText(Text);
		}

		public string get_XML(bool DataOnly) {
			return document.GetXml(Start, End);
		}

		public void InsertXML(string XML, ref object Transform) {
			document.InsertXml(Start, XML);
		}
	}

	/// <summary>
	/// Finds text inside its range, not matching case.
	/// </summary>
	public class Find {
		private readonly Range range;

		internal Find(Range range) {
			this.range = range;
		}

		public bool Forward { get; set; } = true;

		public string Text { get; set; }

		public WdFindWrap Wrap { get; set; }

		public bool Found { get; private set; }

		/// <summary>
		/// No formatting criteria are kept, so there are none to clear.
		/// </summary>
		public void ClearFormatting() {
		}

		/// <summary>
		/// Looks for FindText, or Text when it is missing; on a match the range becomes the match.
		/// </summary>
		public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
		                    ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap,
		                    ref object Format, ref object ReplaceWith, ref object Replace, ref object MatchKashida,
		                    ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl) {
			string what = FindText as string ?? Text;
			string text = range.Text;
			int at = (Forward as bool? ?? this.Forward)
				? text.IndexOf(what, StringComparison.OrdinalIgnoreCase)
				: text.LastIndexOf(what, StringComparison.OrdinalIgnoreCase);
			Found = at >= 0;
			if (Found) {
				range.Start += at;
				range.End = range.Start + what.Length;
			}
			return Found;
		}
	}
}
