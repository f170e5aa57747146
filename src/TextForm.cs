using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nortemex
{
	/// <summary>
	/// A read-only text window, used for the scrollback and the dictionary viewer. Closing it by
	/// the user only hides it, so that one instance can be shown again.
	/// </summary>
	public class TextForm : Form
	{
		private RichTextBox richTextBox;
		private Config.WindowSize windowSize;

		/// <summary>
		/// Creates the window.
		/// </summary>
		/// <param name="wordWrap">True to wrap lines at the window's edge</param>
		/// <param name="windowSize">The stored client size, written back when the window closes</param>
		public TextForm(bool wordWrap, Config.WindowSize windowSize)
		{
			this.windowSize = windowSize;

			this.richTextBox = new RichTextBox();
			this.richTextBox.Dock = DockStyle.Fill;
			this.richTextBox.ReadOnly = true;
			this.richTextBox.BackColor = SystemColors.Window;
			this.richTextBox.WordWrap = wordWrap;
			this.richTextBox.Font = new Font(FontFamily.GenericMonospace, 9.75F);

			this.Controls.Add(this.richTextBox);
			this.ClientSize = windowSize.ToSize();
			this.StartPosition = FormStartPosition.CenterScreen;
			this.FormClosing += new FormClosingEventHandler(this.TextFormFormClosing);
		}

		/// <summary>
		/// Appends text in the given colour; the game's carriage returns become line ends.
		/// </summary>
		public void AppendText(string text, Color color)
		{
			this.richTextBox.SelectionStart = this.richTextBox.TextLength;
			this.richTextBox.SelectionLength = 0;
			this.richTextBox.SelectionColor = color;
			this.richTextBox.AppendText(text.Replace('\r', '\n'));
		}

		/// <summary>
		/// Moves the caret and scrolls it into view.
		/// </summary>
		public void SetCaretPosition(int position)
		{
			this.richTextBox.SelectionStart = Math.Max(position, 0);
			this.richTextBox.SelectionLength = 0;
			this.richTextBox.ScrollToCaret();
		}

		public int GetTextLength()
		{
			return this.richTextBox.TextLength;
		}

		public void Clear()
		{
			this.richTextBox.Clear();
		}

		private void TextFormFormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.WindowState == FormWindowState.Normal)
				this.windowSize.FromSize(this.ClientSize);

			// Closed by the user, the window is hidden instead, so it can be shown again.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
			}
		}
	}
}
