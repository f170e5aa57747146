using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nortemex
{
	/// <summary>
	/// Holds the story as paragraphs split on carriage returns, tracks where player input starts
	/// and where the caret sits within the last paragraph, keeps a bounded command history and
	/// mirrors everything to a scrollback window.
	/// </summary>
	public class GameText
	{
		private List<AttributedText> paragraphs = new List<AttributedText>();
		private List<AttributedText> output = new List<AttributedText>();

		/// <summary>
		/// Origin of the first line shown on the current screen, advanced by SetTextOffset when the
		/// player pages on.
		/// </summary>
		private TextPosition offsetPos = new TextPosition();
		private TextPosition caretPos = new TextPosition();
		/// <summary>
		/// Input always lives in the paragraph at inputPos.Paragraph, from inputPos.Column up to
		/// the trailing caret space.
		/// </summary>
		private TextPosition inputPos = new TextPosition();

		private List<string> commandHistory = new List<string>();
		private int commandHistoryPos = 0;
		private const int MAX_COMMANDS_HISTORY = 100;

		private const int MAX_LENGTH_INPUT = 160;

		private TextForm scrollbackView;


		public GameText()
		{
			scrollbackView = new TextForm(false, Config.Instance.TextViewerSize);
			scrollbackView.Text = "Scrollback";
		}


		/// <summary>
		/// Appends the specified text to the paragraph buffer
		/// </summary>
		/// <param name="text">The text to append</param>
		public void Append(string text)
		{
			if (text == null || text.Length == 0)
				return;

			// A leading carriage return yields an empty first token, so text starting with one
			// always opens a new paragraph. For "a\rb" with existing paragraphs, "a" extends the
			// last one and "b" starts a new one.
			string[] toks = text.Split('\r');
			for (int i = 0; i < toks.Length; i++)
			{
				if (paragraphs.Count > 0 && i == 0)
					paragraphs[paragraphs.Count - 1].Append(toks[i]);
				else
					paragraphs.Add(new AttributedText(toks[i]));
			}

			// Copy to scrollback view
			if (!scrollbackView.IsDisposed)
			{
				scrollbackView.AppendText(text, SystemColors.WindowText);
				// Keeps the scrollback scrolled to the newest text.
				scrollbackView.SetCaretPosition(scrollbackView.GetTextLength() - 1);
			}
		}

		public List<AttributedText> GetOutput(int lines, int columns, out bool moreLines, out int changeOffset)
		{
			// Asks for one line more than fits; getting it back means text remains past this
			// screen, so only the first page is kept and moreLines is set.
			List<AttributedText> newOutput = TextUtils.SplitParagraphs(paragraphs, lines + 1, columns, offsetPos, true);
			if (newOutput.Count > lines)
			{
				moreLines = true;
				newOutput = newOutput.GetRange(0, lines);
			}
			else
			{
				moreLines = false;
				// Everything fits, so the layout is redone without the offset, showing the tail of
				// the text.
				newOutput = TextUtils.SplitParagraphs(paragraphs, lines, columns, false);
			}

			// Work out the point of bifurcation
			changeOffset = 0;
			// changeOffset ends as the last index still equal to the previous output, or 0 if none
			// match or the first line differs.
			for (int i = 0; i < newOutput.Count && i < output.Count; i++)
			{
				if (!newOutput[i].Equals(output[i]))
					break;

				changeOffset = i;
			}

			output = newOutput;

			return newOutput;
		}

		/// <summary>
		///	Sets the text offset for the current screen.
		/// </summary>
		public void SetTextOffset()
		{
			if (output != null && output.Count > 0)
				offsetPos = output[output.Count - 1].Origin;
		}

		/// <summary>
		/// Sets the position for player input
		/// </summary>
		public void SetInputPosition()
		{
			int paragraph = paragraphs.Count - 1;

			// Only moves when a new paragraph has appeared, so repeated calls for the same prompt
			// append just one caret space.
			if (paragraphs.Count == 0 || inputPos.Paragraph == paragraph)
				return;

			inputPos.Paragraph = paragraph;
			inputPos.Column = paragraphs[paragraph].GetLength();

			// Add space for caret
			paragraphs[paragraph].Append(" ");
			// Marks where input text begins so the renderer can style it.
			paragraphs[paragraph].AddAttribute(AttributedText.ATTR_INPUT_START, inputPos.Column);

			ClearCaretInParagraphs();
			caretPos.Copy(inputPos);
			SetCaretInParagraphs();
		}

		/// <summary>
		/// Gets the player input.
		/// </summary>
		/// <returns>The player input</returns>
		public string GetInput()
		{
			if (paragraphs.Count == 0)
				return null;

			ClearCaretInParagraphs();

			// Trim trailing spaces
			AttributedText paragraph = paragraphs[inputPos.Paragraph];
			// The caret space is trimmed along with any trailing spaces the player typed, so
			// endPos is the last real character.
			paragraph.TrimEnd();
			int endPos = paragraph.GetLength() - 1;
			paragraph.AddAttribute(AttributedText.ATTR_INPUT_END, endPos);

			// Get input attributed text
			AttributedText inputAttText = paragraph.GetRange(inputPos.Column, endPos);

			// Add command to history
			if (inputAttText != null)
			{
				// Drops the oldest command so the history never holds more than
				// MAX_COMMANDS_HISTORY entries.
				if (commandHistory.Count == MAX_COMMANDS_HISTORY)
					commandHistory.RemoveAt(0);

				commandHistory.Add(inputAttText.ToString());
				// Points one past the newest entry, so the first HistoryUp recalls the most recent
				// command.
				commandHistoryPos = commandHistory.Count;

				// Copy input to scrollback view
				scrollbackView.AppendText(inputAttText.ToString(), SystemColors.HotTrack);
				scrollbackView.SetCaretPosition(scrollbackView.GetTextLength() - 1);
			}

			return (inputAttText != null) ? inputAttText.ToString() : "";
		}


		/// <summary>
		/// Inserts the character at the current caret position
		/// </summary>
		/// <param name="character"></param>
		public void CaretIns(char character)
		{
			CaretIns(character.ToString());
		}

		/// <summary>
		/// Inserts the supplied text at the current caret position
		/// </summary>
		/// <param name="text">The text to insert</param>
		public void CaretIns(string text)
		{
			if (paragraphs.Count == 0 || text == null || text.Length == 0)
				return;

			AttributedText paragraph = paragraphs[inputPos.Paragraph];
			// Current input length, not counting the trailing caret space.
			int length = paragraph.GetLength() - inputPos.Column - 1;
			int addChars = 0;

			// Input is capped at MAX_LENGTH_INPUT characters. With 150 already typed and 20
			// pasted, only the first 10 are inserted; at the cap nothing is added.
			if (length + text.Length <= MAX_LENGTH_INPUT)
			{
				addChars = text.Length;
				paragraph.Insert(text, caretPos.Column);
			}
			else if (length < MAX_LENGTH_INPUT)
			{
				addChars = MAX_LENGTH_INPUT - length;
				paragraph.Insert(text.Substring(0, addChars), caretPos.Column);
			}

			ClearCaretInParagraphs();
			caretPos.Column += addChars;
			SetCaretInParagraphs();
		}

		/// <summary>
		/// Moves the caret to home position
		/// </summary>
		public void CaretHome()
		{
			if (paragraphs.Count == 0)
				return;

			ClearCaretInParagraphs();
			caretPos.Column = inputPos.Column;
			SetCaretInParagraphs();
		}

		/// <summary>
		/// Moves the caret to end position
		/// </summary>
		public void CaretEnd()
		{
			if (paragraphs.Count == 0)
				return;

			ClearCaretInParagraphs();
			AttributedText paragraph = paragraphs[caretPos.Paragraph];
			// The last column is the caret space, just past the final typed character.
			caretPos.Column = paragraph.GetLength() - 1;
			SetCaretInParagraphs();
		}

		/// <summary>
		/// Moves the caret right one position
		/// </summary>
		public void CaretRight()
		{
			if (paragraphs.Count == 0)
				return;

			ClearCaretInParagraphs();
			AttributedText paragraph = paragraphs[caretPos.Paragraph];

			// Move right a position
			if (caretPos.Column < paragraph.GetLength() - 1)
				caretPos.Column++;

			SetCaretInParagraphs();
		}

		/// <summary>
		/// Moves the caret left one position
		/// </summary>
		public void CaretLeft()
		{
			if (paragraphs.Count == 0)
				return;

			ClearCaretInParagraphs();

			// Move left a position
			if (caretPos.Column > inputPos.Column)
				caretPos.Column--;

			SetCaretInParagraphs();
		}

		/// <summary>
		/// Deletes character at the current caret position
		/// </summary>
		public void CaretDelete()
		{
			if (paragraphs.Count == 0)
				return;

			AttributedText paragraph = paragraphs[caretPos.Paragraph];

			// The trailing caret space is never deleted.
			if (caretPos.Column < paragraph.GetLength() - 1)
			{
				paragraph.RemoveRange(caretPos.Column, caretPos.Column);
				SetCaretInParagraphs();
			}
		}

		/// <summary>
		/// Deletes character at the caret position less one
		/// </summary>
		public void CaretBack()
		{
			if (paragraphs.Count == 0)
				return;

			if (caretPos.Column > inputPos.Column)
			{
				AttributedText paragraph = paragraphs[caretPos.Paragraph];

				// The caret attribute must be cleared at its old column before the column changes,
				// or a stale caret mark would remain.
				ClearCaretInParagraphs();
				caretPos.Column--;
				paragraph.RemoveRange(caretPos.Column, caretPos.Column);
				SetCaretInParagraphs();
			}
		}

		/// <summary>
		/// Hides the current caret
		/// </summary>
		public void HideCaret()
		{
			ClearCaretInParagraphs();
		}

		/// <summary>
		/// Shows the current caret
		/// </summary>
		public void ShowCaret()
		{
			SetCaretInParagraphs();
		}

		/// <summary>
		/// Moves through history list up
		/// </summary>
		public void HistoryUp()
		{
			if (commandHistoryPos > 0)
			{
				commandHistoryPos--;
				RecallCommand();
			}
		}

		/// <summary>
		/// Moves down through history list 
		/// </summary>
		public void HistoryDown()
		{
			// Stops at the newest entry; pressing down there leaves the current text as it is.
			if (commandHistoryPos < commandHistory.Count - 1)
			{
				commandHistoryPos++;
				RecallCommand();
			}
		}

		private void RecallCommand()
		{
			if (paragraphs.Count == 0)
				return;

			// Clear current input text
			AttributedText paragraph = paragraphs[inputPos.Paragraph];
			// Removes the input and its caret space, leaving the prompt as it was before
			// SetInputPosition.
			paragraph.RemoveRange(inputPos.Column, paragraph.GetLength() - 1);

			// Reset input position to caret
			inputPos.Clear();
			SetInputPosition();

			// Insert command
			CaretIns(commandHistory[commandHistoryPos]);
		}

		/// <summary>
		/// Clears the caret attribute in its existing position
		/// </summary>
		private void ClearCaretInParagraphs()
		{
			// Guards against an index left over after Clear or before any text has arrived.
			if (caretPos.Paragraph >= paragraphs.Count)
				return;

			paragraphs[caretPos.Paragraph].RemoveAttribute(AttributedText.ATTR_INPUT_CARET, caretPos.Column);
		}

		/// <summary>
		/// Sets the caret attribute at its supplied position
		/// </summary>
		private void SetCaretInParagraphs()
		{
			if (caretPos.Paragraph >= paragraphs.Count)
				return;

			paragraphs[caretPos.Paragraph].AddAttribute(AttributedText.ATTR_INPUT_CARET, caretPos.Column);
		}


		/// <summary>
		/// Shows scrollback view
		/// </summary>
		/// <param name="parent">Parent window</param>
		public void ShowScrollback(IWin32Window parent)
		{
			scrollbackView.BringToFront();
			scrollbackView.Show();
		}

		/// <summary>
		/// Clears the text ready for a restart
		/// </summary>
		public void Clear()
		{
			paragraphs.Clear();
			output.Clear();

			offsetPos.Clear();
			inputPos.Clear();
			caretPos.Clear();

			commandHistory.Clear();
			scrollbackView.Clear();
			commandHistoryPos = 0;
		}

		/// <summary>
		/// The number of paragraphs contained in the memory buffer
		/// </summary>
		/// <returns>The number of memory buffered paragraphs</returns>
		public int GetParagraphCount()
		{
			return paragraphs.Count;
		}

		public int GetOutputLinesCount()
		{
			return output.Count;
		}

		public List<AttributedText> Paragraphs
		{
			get { return paragraphs; }
		}
	}
}
