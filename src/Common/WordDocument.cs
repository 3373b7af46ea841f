/*
 * Drives one Word instance holding a single document, either created or opened. It copies the
 * document or reads it as XML, appends XML at the end, replaces text inside a range, reads the
 * style at a match, and saves. NewDocument or OpenDocument must be called first, and only once,
 * because every other member works on doc. Replace loops over the private Find, which first tries
 * Word's own search over a slightly widened range. When that fails, Find steps through character
 * offsets instead. Dispose closes the document and quits Word.
 */
using System;

using Word = Microsoft.Office.Interop.Word;

namespace ExcelToWord.Common {
	/// <summary>
	/// word 文档操作类
	/// </summary>
	internal class WordDocument : IDisposable {

		/// <summary>
		/// Word starts at construction, so Dispose must run to quit it.
		/// </summary>
		private Word.Application app = new Word.ApplicationClass();
		private Word.Document doc;

		/// <summary>
		/// Kept as an object because Bookmarks.get_Item takes its key by ref.
		/// </summary>
		private object oEndOfDoc = "\\endofdoc"; /* \endofdoc is a predefined bookmark */
		private object missing = System.Reflection.Missing.Value;

		internal static WordDocument Create() {
			return new WordDocument();
		}

		internal WordDocument() {

			doc = null;

		}

		internal void NewDocument(bool visible) {

			// An instance holds only one document; a second NewDocument or OpenDocument throws.
			if (doc != null) {
				throw new InvalidOperationException("doc exists");
			}

			app.Visible = visible;

			object oVisible = visible;
			// The fourth argument is the new document's Visible flag.
			doc = app.Documents.Add(ref missing, ref missing, ref missing, ref oVisible);

		}

		internal void OpenDocument(string filename, bool visible) {

			if (doc != null) {
				throw new InvalidOperationException("doc exists");
			}

			app.Visible = visible;

			object oFilename = filename;
			doc = app.Documents.Open(ref oFilename,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing,
			                         ref missing);

		}

		internal void CopyWholeDoc() {

			doc.Content.WholeStory();
			doc.Content.Copy();

		}

		internal string CopyWholeXml() {
			// Passing false asks for full Word XML rather than data only, in the form AddXmlLast
			// accepts.
			return doc.Content.get_XML(false);
		}

		/// <summary>
		/// Appends a copy of the XML at the end of the document, through the \endofdoc bookmark.
		/// </summary>
		internal void AddXmlLast(string xml) {

			Word.Range range = doc.Bookmarks.get_Item(ref oEndOfDoc).Range;
			range.InsertXML(xml, ref missing);

		}

		internal Word.Range GetWholeDoc() {
			// Duplicate gives a separate range, so moving its bounds leaves the document's own
			// Content range unchanged.
			return doc.Content.Duplicate;
		}

		private Word.Range Find(int startOffset, int endOffset, bool forward, string text) {

			// The search range is widened by one character on each side and clamped to the
			// document. For example, offsets 10 and 20 search from 9 to 21 when the document is
			// long enough.
			int start = Math.Max(0, startOffset - 1);
			int end = Math.Min(endOffset + 1, doc.Content.End);

			object oStartOffset = start;
			object oEndOffset = end;

			Word.Range range = doc.Range(ref oStartOffset, ref oEndOffset);

			range.Find.ClearFormatting();
			range.Find.Forward = forward;

			range.Find.Text = text;
			range.Find.Wrap = Word.WdFindWrap.wdFindStop;

			range.Find.Execute(ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing,
			                   ref missing);

			// A hit is accepted only if it lies between startOffset and the clamped end; a match
			// starting at widened position 9 is rejected and the fallback runs.
			if(range.Find.Found && startOffset <=range.Start && range.End <= end) {
				return range;
			}

			oStartOffset = startOffset;
			oEndOffset = end;
			range = doc.Range(ref oStartOffset, ref oEndOffset);

			string txt = range.Text;
			if (txt == null) {
				return null;
			}

			// This only checks whether the text occurs at all before the slower offset-by-offset
			// probe.
			int idx = forward ? txt.IndexOf(text) : txt.LastIndexOf(text);
			if (idx == -1) {
				return null;
			}

			// A forward probe starts at startOffset; a backward one starts at end minus the text
			// length. For example, end 21 and a three-character text start at 18.
			int startIdx = forward ? startOffset : (end - text.Length);

			while (startOffset <= startIdx && startIdx < end) {

				oStartOffset = startIdx;
				oEndOffset = end;

				range = doc.Range(ref oStartOffset, ref oEndOffset);

				txt = range.Text;
				if (txt != null && txt.StartsWith(text)) {

					// The candidate's End is grown one character at a time until its text equals
					// the search text exactly. If no End up to endOffset matches, the range is
					// returned as it last stood.
					for (int i = range.Start + text.Length; i <= endOffset; ++i) {

						range.End = i;
						txt = range.Text;

						if (txt == text) {
							break;
						}
					
					}
					return range;
				}

				// Moves one position forward or back and stops once the probe leaves startOffset
				// to end, then returns null.
				startIdx += (forward ? 1 : -1);
			}

			return null;
		}

		internal bool Replace(string findText, string replaceWithText, bool matchCase) {

			return Replace(doc.Content, findText, replaceWithText, matchCase);

		}

		/// <summary>
		/// Returns true in every case that does not throw, whether or not anything was replaced.
		/// The search bound is range.End, read again on each pass.
		/// </summary>
		internal bool Replace(Word.Range range, string findText, string replaceWithText, bool matchCase) {

			if (range == null) {
				throw new NullReferenceException("range");
			}

			doc.Content.Find.ClearFormatting();

			// Word makes a paragraph mark of ^p.
			replaceWithText = replaceWithText.Replace("\n", "^p");

			Word.Range find = range;
			int start = range.Start;
			while (find != null) {
				// Each pass searches on after the text just replaced, so a replacement that
				// contains findText is not found again.
				find = Find(start, range.End, true, findText);
				if (find != null) {
					// Assigning Text overwrites exactly the matched range, and its End afterwards
					// marks where the next search starts.
					find.Text = replaceWithText;
					start = find.End;
				}
			}

			return true;
		}

		/// <summary>
		/// Runs a case-insensitive, whole-word search that wraps around. On success Word moves
		/// range onto the match, so get_Style returns the style of the found text. It returns null
		/// when nothing is found.
		/// </summary>
		internal Word.Style Find(Word.Range range, string findText) {
			if (range == null) {
				throw new NullReferenceException("range");
			}

			Word.Style style = null;

			object findText1 = findText;
			object replaceWith = missing;
			object matchCase = false;
			object matchWholeWord = true;
			object matchWildcards = false;
			object matchSoundsLike = false;
			object matchAllWordForms = false;
			object forward = true;
			object format = false;
			object matchKashida = false;
			object matchDiacritics = false;
			object matchAlefHamza = false;
			object replace = Word.WdReplace.wdReplaceNone;
			object wrap = Word.WdFindWrap.wdFindContinue;

			bool found = range.Find.Execute(
				ref findText1, ref matchCase, ref matchWholeWord,
				ref matchWildcards, ref matchSoundsLike, ref matchAllWordForms,
				ref forward, ref wrap, ref format, ref replaceWith,
				ref replace, ref matchKashida, ref matchDiacritics, ref matchAlefHamza, ref matchAlefHamza);
			if (found) {
				style = (Word.Style)range.get_Style();
			}

			return style;
		}

		internal void Save() {

			// Writes back to the document's current file; use SaveAs to choose a name.
			doc.Save();
		}

		internal void SaveAs(string filename) {

			object oFilename = filename;
			doc.SaveAs(ref oFilename,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing,
			           ref missing);

		}

		public void Dispose() {

			// Close and Quit each sit in their own try, so a missing document still lets Word be
			// quit, and both fields are cleared either way.
			try {

				doc.Close(ref missing, ref missing, ref missing);

			} catch { } finally {
				doc = null;
			}

			try {

				app.Quit(ref missing, ref missing, ref missing);

			} catch { } finally {
				app = null;
			}

		}

	}

}
