using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Nortemex.Tests.ExitLastOrderer", "Nortemex.Tests")]

namespace Nortemex.Tests
{
	/// <summary>
	/// The program as a user runs it: one main window on its own UI thread with a message loop,
	/// shared by all tests (Interpreter's events are static, so a second window would answer the
	/// game too). The engine and L9cut are the stand-ins built beside the runner.
	/// </summary>
	public static class TestProgram
	{
		private static MainForm form;

		public static MainForm Form
		{
			get
			{
				if (form == null)
				{
					ManualResetEvent ready = new ManualResetEvent(false);
					Thread ui = new Thread(delegate()
					{
						form = new MainForm(new string[0]);
						form.Show();
						ready.Set();
						Application.Run(form);
					});
					ui.SetApartmentState(ApartmentState.STA);
					ui.IsBackground = true;
					ui.Start();
					ready.WaitOne();
				}
				return form;
			}
		}

		public static GamePanel Panel
		{
			get { return Field<GamePanel>(Form, "gamePanel"); }
		}

		public static GameText Text
		{
			get { return Field<GameText>(Panel, "gameText"); }
		}

		public static void Ui(MethodInvoker action)
		{
			Form.Invoke(action);
		}

		/// <summary>Reads a value on the UI thread.</summary>
		public static T Ui<T>(Func<T> read)
		{
			return (T) Form.Invoke(read);
		}

		public static T Field<T>(object target, string name)
		{
			return (T) target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		public static object Call(object target, string name, params object[] args)
		{
			return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}

		/// <summary>Clicks a menu item of the main window, on the UI thread.</summary>
		public static void Click(string menuItem)
		{
			Ui(delegate { Field<ToolStripMenuItem>(Form, menuItem).PerformClick(); });
		}

		public static void WaitFor(Func<bool> condition, string what)
		{
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!condition())
			{
				if (DateTime.Now > end)
					throw new TimeoutException("Waited in vain for " + what);
				Thread.Sleep(20);
			}
		}

		/// <summary>Waits until the game sleeps on an input line.</summary>
		public static void WaitForInput()
		{
			WaitFor(delegate { return GameThread.IsSleeping && Field<bool>(Panel, "waitingForInput"); }, "an input prompt");
		}

		/// <summary>Loads a game through MainForm.LoadGame and waits for its first prompt.</summary>
		public static void Load(string file)
		{
			Ui(delegate { Call(Form, "LoadGame", file); });
			WaitForInput();
		}

		/// <summary>Types keys into the game panel as the program's playback does.</summary>
		public static void Type(string keys)
		{
			WaitForInput();
			Ui(delegate { Panel.SimulateKeys(keys); });
		}

		/// <summary>All the game's text, paragraphs joined by line ends.</summary>
		public static string Story()
		{
			return Ui(delegate
			{
				string story = "";
				foreach (AttributedText paragraph in Text.Paragraphs)
					story += paragraph.ToString() + "\n";
				return story;
			});
		}

		/// <summary>
		/// Answers the next dialog with the given title while the UI thread runs it: a file dialog
		/// gets the file name and its Save or Open button, a message box its OK button, or with no
		/// file name it is closed.
		/// </summary>
		public static void AnswerDialog(string title, string fileName)
		{
			Thread answer = new Thread(delegate()
			{
				WaitFor(delegate { return FindForm(title) != null; }, "the dialog " + title);
				Ui(delegate
				{
					Form dialog = FindForm(title);
					if (fileName == null)
					{
						dialog.Close();
						return;
					}
					foreach (Control control in AllControls(dialog))
						if (control is ComboBox && ((ComboBox) control).DropDownStyle == ComboBoxStyle.DropDown)
							control.Text = fileName;
					foreach (Control control in AllControls(dialog))
						if (control is Button && (control.Text == "Save" || control.Text == "Open" || control.Text == "OK"))
							((Button) control).PerformClick();
				});
			});
			answer.IsBackground = true;
			answer.Start();
		}

		/// <summary>Drives a modal dialog that a menu item opens, then makes sure it is closed.</summary>
		public static void UseDialog(string menuItem, string title, Action<Form> action)
		{
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				try
				{
					WaitFor(delegate { return FindForm(title) != null; }, "the dialog " + title);
					Form dialog = FindForm(title);
					Ui(delegate
					{
						try
						{
							action(dialog);
						}
						catch (Exception e)
						{
							error = e;
						}
						if (dialog.Visible)
							dialog.Close();
					});
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			thread.IsBackground = true;
			thread.Start();
			Click(menuItem);
			thread.Join();
			if (error != null)
				throw new Exception(title + ": " + error.Message, error);
		}

		public static Form FindForm(string title)
		{
			return Ui(delegate
			{
				Form found = null;
				foreach (Form open in Application.OpenForms)
					if (open.Text == title && open.Visible)
						found = open;
				return found;
			});
		}

		private static List<Control> AllControls(Control parent)
		{
			List<Control> all = new List<Control>();
			foreach (Control child in parent.Controls)
			{
				all.Add(child);
				all.AddRange(AllControls(child));
			}
			return all;
		}

		/// <summary>A new folder for a test's files.</summary>
		public static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "nortemex-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		/// <summary>A game file with the given text in a new folder.</summary>
		public static string NewGame(string text)
		{
			string file = Path.Combine(NewFolder(), "game.dat");
			File.WriteAllText(file, text);
			return file;
		}
	}

	/// <summary>
	/// Runs the test class ExitTests last: leaving the program ends the shared main window.
	/// </summary>
	public class ExitLastOrderer : ITestCollectionOrderer
	{
		public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
		{
			List<ITestCollection> ordered = new List<ITestCollection>();
			List<ITestCollection> last = new List<ITestCollection>();
			foreach (ITestCollection collection in collections)
				(collection.DisplayName.Contains("ExitTests") ? last : ordered).Add(collection);
			ordered.AddRange(last);
			return ordered;
		}
	}
}
