using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Nortemex.Tests
{
	public class ScriptTests
	{
		/// <summary>
		/// One shared instance for all tests, so each test first empties it or replaces its
		/// entries.
		/// </summary>
		private static Script S
		{
			get { return Script.Instance; }
		}

		/// <summary>Empties the shared script and adds entries "input" or "input [comment]".</summary>
		private static void NewScript(params string[] entries)
		{
			S.Clear();
			foreach (string entry in entries)
			{
				string[] parts = entry.Split('[');
				// Text inside brackets is the comment. With no bracket the comment is null.
				S.AddEntry(new ScriptEntry(parts[0].Trim(), parts.Length > 1 ? parts[1].TrimEnd(']') : null));
			}
		}

		/// <summary>Loads a script on the UI thread, closing the error message Load may show.</summary>
		private static void LoadScript(string file)
		{
			// BeginInvoke, because Load may show a modal error box. A synchronous call would block
			// this thread until that box closed.
			IAsyncResult loading = TestProgram.Form.BeginInvoke(new MethodInvoker(delegate { S.Load(file); }));
			TestProgram.WaitFor(delegate { return loading.IsCompleted || TestProgram.FindForm("Error") != null; }, "the load");
			if (!loading.IsCompleted)
				TestProgram.AnswerDialog("Error", null);
			TestProgram.Form.EndInvoke(loading);
		}

		private static string Inputs()
		{
			string inputs = "";
			for (int i = 0; i < S.GetEntriesCount(); i++)
				inputs += S.GetEntryAt(i).Input + "|" + S.GetEntryAt(i).Comment + ";";
			return inputs;
		}

		[Theory]
		[InlineData(false, false)]
		[InlineData(false, true)]
		[InlineData(true, false)]
		[InlineData(true, true)]
		public void CreatedScriptIsLoadedBack(bool oneEntryPerLine, bool includeComments)
		{
			NewScript("look", "#save", "take lamp [it is dark here]", "open the heavy wooden door [the key is needed]",
				"examine the strange carvings on the wall", "light lamp", "go north");
			S.Title = "A walk through the cave";
			S.Comment = "Takes the lamp, opens the door and reads the carvings before it goes on to the north";
			string expected = Inputs();
			if (!includeComments)
				expected = expected.Replace("it is dark here", "").Replace("the key is needed", "");
			string text = S.Create(includeComments, oneEntryPerLine);
			// the comment and the wrapped entries run over 80 columns, so line ends fall inside items
			Assert.True(text.Split('\n').Length > (oneEntryPerLine ? 9 : 4), text);
			string file = Path.Combine(TestProgram.NewFolder(), "walk.txt");
			File.WriteAllText(file, text);

			S.Clear();
			LoadScript(file);
			Assert.Empty(S.Errors);
			Assert.Equal("A walk through the cave", S.Title);
			Assert.Equal("Takes the lamp, opens the door and reads the carvings before it goes on to the north", S.Comment);
			Assert.Equal(expected, Inputs());
		}

		[Fact]
		public void UnclosedBracketIsReportedWithItsLine()
		{
			string file = Path.Combine(TestProgram.NewFolder(), "bad.txt");
			File.WriteAllText(file, "#title: Bad;\r\n\r\nlook;\r\ntake lamp [dark;\r\ngo north;\r\n");
			S.Clear();
			LoadScript(file);
			Assert.Equal(4, S.Errors[0].Line);
			Assert.Equal("look|;", Inputs());
		}

		[Fact]
		public void MissingFileIsReportedAndChangesAreSignalledAfterIt()
		{
			NewScript("look");
			// A failed load keeps the entries that were there.
			LoadScript(Path.Combine(TestProgram.NewFolder(), "missing.txt"));
			Assert.Equal("look|;", Inputs());
			int changes = 0;
			ScriptChangedEventHandler count = delegate(ScriptChangedEventArgs e) { changes++; };
			S.ScriptChanged += count;
			try
			{
				S.AddEntry(new ScriptEntry("wait", null));
			}
			finally
			{
				S.ScriptChanged -= count;
			}
			// Exactly one change event per edit, even after the failed load.
			Assert.Equal(1, changes);
		}

		[Fact]
		public void TypedCommandsAreRecorded()
		{
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			NewScript();
			S.StartRecording();
			try
			{
				TestProgram.Type("look\n");
				TestProgram.Type("take lamp\n");
				TestProgram.WaitForInput();
			}
			finally
			{
				S.StopRecording();
			}
			Assert.Equal("look|;take lamp|;", Inputs());
		}

		[Fact]
		public void PlaybackPanelTypesEntriesAndStopsAtPauseAndEnd()
		{
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			NewScript("wave wand", "ring bell", "read sign");
			// A pause on the first entry interrupts playback after it; the second click resumes.
			S.SetPauseAt(0);
			DomainUpDown delay = TestProgram.Field<DomainUpDown>(TestProgram.Form, "domainUpDownInputDelay");
			TextBox status = TestProgram.Field<TextBox>(TestProgram.Form, "textBoxScriptStatus");
			Button play = TestProgram.Field<Button>(TestProgram.Form, "buttonPlaybackPlay");
			int oldDelay = 0;
			// A zero delay so playback types without waiting between entries.
			TestProgram.Ui(delegate { oldDelay = delay.SelectedIndex; delay.SelectedItem = 0; });
			try
			{
				TestProgram.Ui(delegate { play.PerformClick(); });
				TestProgram.WaitFor(delegate { return status.Text.EndsWith("Playback interrupted"); }, "the pause");
				Assert.True(S.IsPlaying);

				TestProgram.Ui(delegate { play.PerformClick(); });
				TestProgram.WaitFor(delegate { return status.Text == "Playback stopped"; }, "the end");
				Assert.False(S.IsPlaying);
				string story = TestProgram.Story();
				int wand = story.IndexOf("You said: wave wand"), bell = story.IndexOf("You said: ring bell");
				Assert.True(0 <= wand && wand < bell && bell < story.IndexOf("You said: read sign"), story);
				// Resuming does not type the paused entry again.
				Assert.Equal(wand, story.LastIndexOf("You said: wave wand"));
			}
			finally
			{
				S.StopPlayback();
				TestProgram.Ui(delegate { delay.SelectedIndex = oldDelay; });
			}
		}

		[Fact]
		public void EntriesAreInsertedAndRemovedOnlyWithinBounds()
		{
			NewScript();
			Assert.True(S.InsertEntry(0));
			// Insert accepts indexes 0 through the count, here 1.
			Assert.False(S.InsertEntry(2));
			Assert.False(S.InsertEntry(-1));
			Assert.True(S.InsertEntry(1));
			// Remove needs an index below the count.
			Assert.False(S.RemoveEntry(2));
			Assert.False(S.RemoveEntry(-1));
			Assert.True(S.RemoveEntry(1));
			Assert.Equal(1, S.GetEntriesCount());
		}

		[Fact]
		public void PlaybackRunsFromStartToEndMarkWithPauses()
		{
			NewScript("a", "b", "", "d", "e", "f");
			S.StartIndex = 1;
			S.EndIndex = 4;
			S.SetPauseAt(3);
			S.StartPlayback();
			string played = "";
			string input;
			bool pause;
			for (int pos; (pos = S.GetNextInput(out input, out pause)) >= 0; )
				played += pos + input + (pause ? "!" : "") + " ";
			// Start and end marks are inclusive. The empty entry at 2 is skipped, and the pause
			// shows on "d". Numbers are entry indexes.
			Assert.Equal("1b 3d! 4e ", played);
			Assert.False(S.IsPlaying);

			// removing the marks gives the whole script again, without the pause
			S.RemoveControlMark(1);
			S.RemoveControlMark(4);
			S.RemoveControlMark(3);
			Assert.Equal(0, S.StartIndex);
			Assert.Equal(5, S.EndIndex);
			Assert.False(S.GetEntryAt(3).Pause);

			// an end mark left behind the last entry by removals plays to the end
			NewScript("a", "b", "c", "d");
			// After two removals only 2 entries are left, so end mark 2 lies past the last one.
			S.EndIndex = 2;
			S.RemoveEntry(0);
			S.RemoveEntry(0);
			S.StartPlayback();
			played = "";
			for (int pos; (pos = S.GetNextInput(out input, out pause)) >= 0; )
				played += pos + input + " ";
			Assert.Equal("0c 1d ", played);
			Assert.False(S.IsPlaying);
		}

		[Fact]
		public void FindTextWrapsAroundInBothDirections()
		{
			NewScript("take key", "look [dark room]", "go north", "Take lamp");
			// The search starts at the given index, includes it, wraps around, ignores case and
			// also matches comments. It returns -1 when nothing matches.
			Assert.Equal(3, S.FindText("take", 1, false));
			Assert.Equal(0, S.FindText("key", 2, false));
			Assert.Equal(3, S.FindText("lamp", 0, true));
			Assert.Equal(1, S.FindText("DARK", 0, true));
			Assert.Equal(2, S.FindText("north", 2, true));
			Assert.Equal(-1, S.FindText("south", 1, false));
		}

		[Fact]
		public void EditingIsRefusedWhilePlaying()
		{
			NewScript("look", "go north");
			string file = Path.Combine(TestProgram.NewFolder(), "s.txt");
			File.WriteAllText(file, "wait;");
			S.StartPlayback();
			try
			{
				Assert.False(S.AddEntry(new ScriptEntry("x", null)));
				Assert.False(S.InsertEntry(0));
				Assert.False(S.RemoveEntry(0));
				Assert.False(S.SetInputAt(0, "x"));
				Assert.False(S.SetCommentAt(0, "x"));
				Assert.False(S.SetPauseAt(0));
				Assert.False(S.RemoveControlMark(0));
				Assert.False(S.Clear());
				Assert.False(S.Load(file));
				Assert.False(S.StartRecording());
				// The mark setters are ignored during playback, as the asserts after StopPlayback
				// show.
				S.StartIndex = 1;
				S.EndIndex = 0;
			}
			finally
			{
				S.StopPlayback();
			}
			Assert.Equal(0, S.StartIndex);
			Assert.Equal(1, S.EndIndex);
			Assert.Equal("look|;go north|;", Inputs());
		}

		[Theory]
		[InlineData(false, false, "look; take lamp;\r\n")]
		[InlineData(true, false, "look; take lamp [dark];\r\n")]
		[InlineData(false, true, "look;\r\ntake lamp;\r\n")]
		[InlineData(true, true, "look;\r\ntake lamp [dark];\r\n")]
		public void CreateWritesTheLayout(bool includeComments, bool oneEntryPerLine, string entries)
		{
			NewScript("look", "take lamp [dark]");
			// The inserted empty entry is left out of the created text.
			S.InsertEntry(1);
			Assert.Equal(entries, S.Create(includeComments, oneEntryPerLine));
			S.Title = "Cave";
			S.Comment = "Short";
			// The title and comment come first, then a blank line, then the entries.
			Assert.Equal("#title: Cave;\r\n#comment: Short;\r\n\r\n" + entries, S.Create(includeComments, oneEntryPerLine));
		}

		[Fact]
		public void EditorSavesAndLoadsTheScript()
		{
			NewScript("look", "take lamp [dark]");
			// This menu item opens the script editor.
			TestProgram.Click("menuItemScriptRecording");
			ScriptForm editor = (ScriptForm) TestProgram.FindForm("Script Editor");
			DataGridView grid = TestProgram.Field<DataGridView>(editor, "dataGridViewScript");
			string file = Path.Combine(TestProgram.NewFolder(), "editor.txt");
			try
			{
				TestProgram.AnswerDialog("Save script...", file);
				EditorClick(editor, "menuItemSave");
				EditorClick(editor, "menuItemClear");
				Assert.Equal(0, S.GetEntriesCount());
				TestProgram.AnswerDialog("Load script...", file);
				EditorClick(editor, "menuItemLoad");
				string rows = "";
				TestProgram.Ui(delegate
				{
					foreach (DataGridViewRow row in grid.Rows)
						rows += row.Cells["Input"].Value + ";";
				});
				// The grid's Input column holds the input without the comment.
				Assert.Equal("look;take lamp;", rows);
			}
			finally
			{
				EditorClick(editor, "menuItemClose");
			}
		}

		private static void EditorClick(ScriptForm editor, string menuItem)
		{
			TestProgram.Ui(delegate { TestProgram.Field<ToolStripMenuItem>(editor, menuItem).PerformClick(); });
		}
	}
}
