/*
 * Wraps the WinForms open and save file dialogs in one-call helpers that pair a caller's title
 * with a fixed filter. Each public method forwards to a private helper that builds the dialog,
 * shows it modally, disposes it and returns the chosen path. The helper returns null when the user
 * cancels or closes the dialog.
 */
using System.Windows.Forms;

namespace Nortemex
{
	public class FileUtils
	{
		/// <summary>
		/// Filters alternate description and pattern, separated by '|'. The first pair is selected
		/// by default, so the data and game filters open on All Files while the others open on
		/// their own type.
		/// </summary>
		private const string FILTER_DATA_FILES = "All Files (*.*)|*.*|Level 9 Data Files (*.dat)|*.dat";
		private const string FILTER_GAME_FILES = "All Files (*.*)|*.*|Level 9 Game Files (*.dat; *.sna)|*.dat; *.sna";
		private const string FILTER_SAVED_GAME_FILES = "Saved Game Files (*.sav)|*.sav|All Files (*.*)|*.*";
		private const string FILTER_TXT_FILES = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
		private const string FILTER_PNG_FILES = "PNG Files (*.png)|*.png|All Files (*.*)|*.*";

		/**********************************************************************/
		public static string OFDGameFiles(string title)
		{
			return GetOpenFile(title, FILTER_GAME_FILES);
		}

		/**********************************************************************/
		public static string OFDSavedGameFiles(string title)
		{
			return GetOpenFile(title, FILTER_SAVED_GAME_FILES);
		}

		/**********************************************************************/
		public static string OFDTextFiles(string title)
		{
			return GetOpenFile(title, FILTER_TXT_FILES);
		}

		/**********************************************************************/
		public static string OFDDataFiles(string title)
		{
			return GetOpenFile(title, FILTER_DATA_FILES);
		}

		/**********************************************************************/
		public static string SFDSavedGameFiles(string title)
		{
			return GetSaveFile(title, FILTER_SAVED_GAME_FILES);
		}

		/**********************************************************************/
		public static string SFDDataFiles(string title)
		{
			return GetSaveFile(title, FILTER_DATA_FILES);
		}

		/**********************************************************************/
		public static string SFDTextFiles(string title)
		{
			return GetSaveFile(title, FILTER_TXT_FILES);
		}

		/**********************************************************************/
		public static string SFDPngFiles(string title)
		{
			return GetSaveFile(title, FILTER_PNG_FILES);
		}

		/**********************************************************************/
		private static string GetOpenFile(string title, string filter)
		{
			string fileName = null;
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Title = title;
			dialog.Filter = filter;
			// The dialog refuses names of files that do not exist, so a returned path named an
			// existing file when it was chosen.
			dialog.CheckFileExists = true;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				fileName = dialog.FileName;
			}
			dialog.Dispose();
			return fileName;
		}

		/**********************************************************************/
		private static string GetSaveFile(string title, string filter)
		{
			string fileName = null;
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Title = title;
			dialog.Filter = filter;
			// The user is asked before an existing file is replaced; declining keeps the dialog
			// open instead of returning.
			dialog.OverwritePrompt = true;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				fileName = dialog.FileName;
			}
			dialog.Dispose();
			return fileName;
		}
	}
}
