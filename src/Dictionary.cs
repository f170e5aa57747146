using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Nortemex
{
	/// <summary>
	/// Singleton dictionary viewer. Asks the game for its word list and shows the listing, which
	/// Interpreter passes on in chunks, the last one ending in '\0'.
	/// </summary>
	public sealed class Dictionary
	{
		private static Dictionary instance;

		private StringBuilder words = new StringBuilder();
		private Control owner;
		private TextForm viewer;

		public static Dictionary Instance
		{
			get
			{
				if (instance == null)
					instance = new Dictionary();
				return instance;
			}
		}

		private Dictionary()
		{
			Interpreter.OsFlush += new OsFlushEventHandler(InterpreterOsFlush);
		}

		/// <summary>
		/// Queues the request for the word list, which goes out with the next input line; the
		/// list is shown when it has arrived.
		/// </summary>
		/// <param name="owner">The main window, owner of the viewer</param>
		public void Show(IWin32Window owner)
		{
			this.owner = (Control) owner;
			Interpreter.AddInputRequest(Interpreter.Commands.Dictionary);
		}

		private void InterpreterOsFlush(OsFlushEventArgs e)
		{
			if (e.Command != Interpreter.Commands.Dictionary)
				return;

			words.Append(e.Text);

			if (e.Text.EndsWith("\0"))
			{
				string text = words.ToString().TrimEnd('\0');
				words.Remove(0, words.Length);

				if (owner != null && owner.InvokeRequired)
				{
					if (!GameThread.StopRequest)
						owner.Invoke(new ShowWordsHandler(ShowWords), new object[] { text });
				}
				else
					ShowWords(text);
			}
		}

		private delegate void ShowWordsHandler(string text);

		private void ShowWords(string text)
		{
			if (viewer == null || viewer.IsDisposed)
			{
				viewer = new TextForm(true, Config.Instance.DictViewerSize);
				viewer.Text = "Dictionary";
				viewer.Owner = owner as Form;
			}

			viewer.Clear();
			viewer.AppendText(text.Trim(), SystemColors.WindowText);
			viewer.SetCaretPosition(0);
			viewer.Show();
			viewer.BringToFront();
		}
	}
}
