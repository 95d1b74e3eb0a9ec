/*
 * Wraps a Word automation Application to open, create, close and save documents, and keeps two
 * static maps that tie an open Document to an edition id and an edition id to a card id.
 * Document-switching methods first close the active document without saving, so at most one
 * document is expected to be open through this class. The static save helpers write a document to
 * a temporary path, copy that file and hand back the copy's path. GetCurrentCardId builds on
 * GetCurrentEditionId, and both use 0 for "nothing found".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArmDll.Helpers;
using Microsoft.Office.Interop.Word;
using ArmDll.DomainModel;
using System.Text;

namespace Arm.WordCommon
{
    public class WordManager
    {
		/// <summary>
		/// Becomes null after quitWord, so the instance must not be used after quitting.
		/// </summary>
		protected Microsoft.Office.Interop.Word.Application _application;
		public ArmDll.DomainModel.Card CurrentCard { get; set; }

		public ArmDll.DomainModel.Edition CurrentEdition { get; set; }

		/// <summary>
		/// Static, so every WordManager instance shares it; keys are Document COM objects, so a
		/// lookup works only with the same object that was stored.
		/// </summary>
		private static Dictionary<Document, int> mapEditions = new Dictionary<Document, int>();

		/// <summary>
		/// Returns the live dictionary itself, so callers register documents by adding entries to
		/// it directly.
		/// </summary>
		public static Dictionary<Microsoft.Office.Interop.Word.Document, int> Document_to_EditionId
		{
			get { return WordManager.mapEditions; }
		}


		/// <summary>
		/// Static and shared the same way, mapping an edition id to its card id.
		/// </summary>
		private static Dictionary<int, int> mapCards = new Dictionary<int, int>();

		public static Dictionary<int, int> EditionId_to_CardId
		{
			get { return WordManager.mapCards; }
		}

		public WordManager(Microsoft.Office.Interop.Word.Application application)
		{
			this._application = application;
		}

		public int DocumentsCount
		{
			get { return _application.Application.Documents.Count; }
		}



		public void createNewDoc()
		{
			// Any unsaved changes in the current document are discarded before the new blank one
			// is added.
			closeAltiveDocument();
			// Missing.Value makes Word use its own default for each optional COM argument.
			object missing = System.Reflection.Missing.Value;
			_application.Documents.Add(ref missing, ref missing, ref missing, ref missing);
		}

		public void quitWord()
		{
			object missing = System.Reflection.Missing.Value;
			object saveChanges = false;
			// Quits without saving any open document, then drops the reference so no later call
			// reuses the dead COM object.
			_application.Quit(ref saveChanges, ref missing, ref missing);
			_application = null;
		}

		public void closeAltiveDocument()
		{
			object missing = System.Reflection.Missing.Value;
			object saveChanges = false;
			// Without this check, reading ActiveDocument with no document open would fail, so with
			// zero documents nothing happens.
			if (_application.Documents.Count != 0)
			{
				_application.ActiveDocument.Close(ref saveChanges, ref missing, ref missing);
			}
		}

		public void openExistingDocument(string путь_к_документу)
		{
			// The previous document is closed unsaved first, so the newly opened file becomes the
			// active one.
			this.closeAltiveDocument();
			object missing = System.Reflection.Missing.Value;
			object fileName = путь_к_документу;
			_application.Documents.Open(ref fileName,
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

		/// <summary>
		/// Saves the document to a fresh temporary file in the given format and returns the path of
		/// a copy of that file, not of the file Word just wrote.
		/// </summary>
		public static string saveCurDoc(Document doc, string format)
		{
			PathFinder.CleanupDocuments();
			string путь_к_документу =
				сохранить_текущийДокумент_в_временныйФайл(doc, format);
			return клонироватьДокумент(путь_к_документу);
		}
		public static string клонироватьДокумент(string путь_к_документу)
		{
			FileInfo fi = new FileInfo(путь_к_документу);
			int длина_разширения_с_точкой = fi.Extension.Length;
			// Puts "Copy" between the name and the extension, e.g. C:\tmp\a.docx becomes
			// C:\tmp\aCopy.docx; with no extension, Extension is empty and "Copy" is simply
			// appended.
			string путьККлону =
				путь_к_документу.Substring(0, путь_к_документу.Length - длина_разширения_с_точкой)
				+
				"Copy" + fi.Extension;
			// Overwrites an existing copy with the same name.
			fi.CopyTo(путьККлону, true);
			return путьККлону;
		}

		public static void exportToHtml(Document wordDocument, string fullName)
		{
			object fileName = fullName;
			// Filtered HTML is the only format this method writes.
			object fileFormat = WdSaveFormat.wdFormatFilteredHTML;

			object LockComments = System.Reflection.Missing.Value;
			object AddToRecentFiles = System.Reflection.Missing.Value;
			object Password = System.Reflection.Missing.Value;
			object WritePassword = System.Reflection.Missing.Value;
			object ReadOnlyRecommended = System.Reflection.Missing.Value;
			object EmbedTrueTypeFonts = System.Reflection.Missing.Value;
			object SaveNativePictureFormat = System.Reflection.Missing.Value;
			object SaveFormsData = System.Reflection.Missing.Value;
			object SaveAsAOCELetter = System.Reflection.Missing.Value;
			object Encoding = System.Reflection.Missing.Value;
			object InsertLineBreaks = System.Reflection.Missing.Value;
			object AllowSubstitutions = System.Reflection.Missing.Value;
			object LineEnding = System.Reflection.Missing.Value;
			object AddBiDiMarks = System.Reflection.Missing.Value;
			try
			{
				wordDocument.SaveAs(ref fileName,
					ref fileFormat,
					ref LockComments,
					ref Password,
					ref AddToRecentFiles,
					ref WritePassword,
					ref ReadOnlyRecommended,
					ref EmbedTrueTypeFonts,
					ref SaveNativePictureFormat,
					ref SaveFormsData,
					ref SaveAsAOCELetter,
					ref Encoding,
					ref InsertLineBreaks,
					ref AllowSubstitutions,
					ref LineEnding,
					ref AddBiDiMarks
					);
			}
			catch (Exception err)
			{
				// Any failure from SaveAs is rethrown as ApplicationException whose message names
				// the target file and format, with the original exception kept as the inner one.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat("fileName = {0}, ", fileName.ToString());
				sb.AppendFormat("fileFormat = {0}, ", fileFormat.ToString());

				throw new ApplicationException(sb.ToString(), err);
			}
		}

		public static string CheckName(string Name)
		{
			// Replace works on non-overlapping pairs, so a long run of spaces needs several
			// passes: "a   b " becomes "a  b ", then "a b ", and Trim gives "a b".
			while (Name.Contains("  "))
				Name = Name.Replace("  ", " ");
			Name = Name.Trim();
			return Name;
		}

		public static string сохранить_текущийДокумент_в_временныйФайл(Document wordDocument, string format)
		{
			string путь_к_документу = PathFinder.createPathToTmpDocument();
			string path = Path.GetDirectoryName(путь_к_документу);
			// Fails early with a readable message when the temporary directory is absent, rather
			// than letting SaveAs fail.
			if (!Directory.Exists(path))
			{
				throw new System.ApplicationException(
					"Временная директория '" + path + "' не существует. " +
					"Предлагаем вам создать её в руками проводнике (explorer).");
			}


			object fileName = путь_к_документу;
			object fileFormat = WdSaveFormat.wdFormatDocument;
			// Only the exact string ".docx" selects the XML format; any other value, null
			// included, keeps the binary .doc format.
			switch (format)
			{
				case ".docx":
					fileFormat = WdSaveFormat.wdFormatXMLDocument;
					break;
			}

			object LockComments = System.Reflection.Missing.Value;
			object AddToRecentFiles = System.Reflection.Missing.Value;
			object Password = System.Reflection.Missing.Value;
			object WritePassword = System.Reflection.Missing.Value;
			object ReadOnlyRecommended = System.Reflection.Missing.Value;
			object EmbedTrueTypeFonts = System.Reflection.Missing.Value;
			object SaveNativePictureFormat = System.Reflection.Missing.Value;
			object SaveFormsData = System.Reflection.Missing.Value;
			object SaveAsAOCELetter = System.Reflection.Missing.Value;
			object Encoding = System.Reflection.Missing.Value;
			object InsertLineBreaks = System.Reflection.Missing.Value;
			object AllowSubstitutions = System.Reflection.Missing.Value;
			object LineEnding = System.Reflection.Missing.Value;
			object AddBiDiMarks = System.Reflection.Missing.Value;
			try
			{
				wordDocument.SaveAs(ref fileName,
					ref fileFormat,
					ref LockComments,
					ref Password,
					ref AddToRecentFiles,
					ref WritePassword,
					ref ReadOnlyRecommended,
					ref EmbedTrueTypeFonts,
					ref SaveNativePictureFormat,
					ref SaveFormsData,
					ref SaveAsAOCELetter,
					ref Encoding,
					ref InsertLineBreaks,
					ref AllowSubstitutions,
					ref LineEnding,
					ref AddBiDiMarks);
			}
			catch (Exception err)
			{
				StringBuilder sb = new System.Text.StringBuilder();
				sb.AppendFormat("fileName = {0}, ", fileName.ToString());
				sb.AppendFormat("fileFormat = {0}, ", fileFormat.ToString());

				throw new ApplicationException(sb.ToString(), err);
			}

			// Returns the path Word saved to, which saveCurDoc then copies.
			return путь_к_документу;
		}

		public int GetCurrentEditionId()
		{
			System.Diagnostics.Trace.WriteLine("GetCurrentEditionId start", "edition/card");
			// With no open documents, reading ActiveDocument would fail, so 0 is returned first.
			if (this._application.Documents.Count == 0)
			{
				System.Diagnostics.Trace.WriteLine("no documents", "edition/card");
				return 0;
			}
			Document activeDocument = this._application.ActiveDocument;
			if (activeDocument == null)
			{
				System.Diagnostics.Trace.WriteLine("ActiveDocument == null", "edition/card");
				return 0;
			}

			// A document that was never registered in the shared map counts as having no edition.
			if (!WordManager.Document_to_EditionId.ContainsKey(activeDocument))
			{
				System.Diagnostics.Trace.WriteLine("no map for document", "edition/card");
				return 0;
			}
			int editionId = WordManager.Document_to_EditionId[activeDocument];
			// A stored id of 0 is treated the same as no mapping.
			if (editionId == 0)
			{
				System.Diagnostics.Trace.WriteLine("no edition for document", "edition/card");
				return 0;
			}
			System.Diagnostics.Trace.WriteLine("GetCurrentEditionId success", "edition/card");
			return editionId;
		}

		public int GetCurrentCardId()
		{
			System.Diagnostics.Trace.WriteLine("GetCurrentCardId start", "edition/card");
			int currentEditionId = this.GetCurrentEditionId();
			// The edition id may be 0 here when no edition was found, and it is looked up like any
			// other key.
			if (!WordManager.EditionId_to_CardId.ContainsKey(currentEditionId))
			{
				System.Diagnostics.Trace.WriteLine("no card for edition", "edition/card");
				return 0;
			}
			int cardId = WordManager.EditionId_to_CardId[currentEditionId];
			// As with editions, a mapped card id of 0 means no card, so callers only need to test
			// for 0.
			if (cardId == 0)
			{
				System.Diagnostics.Trace.WriteLine("no card for document", "edition/card");
				return 0;
			}
			System.Diagnostics.Trace.WriteLine("GetCurrentCardId success", "edition/card");
			return cardId;
		}
	}
}
