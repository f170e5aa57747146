using System;
using System.IO;
using Xunit;

namespace Nortemex.Tests
{
	public class SavePositionTests
	{
		[Fact]
		public void SavedPositionIsRestoredThroughTheFileMenu()
		{
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			TestProgram.Type("go north\n");
			string saved = Path.Combine(TestProgram.NewFolder(), "cave.sav");

			TestProgram.WaitForInput();
			// Queued before the click, because the file dialog is modal.
			TestProgram.AnswerDialog("Save current position...", saved);
			TestProgram.Click("menuItemSavePos");
			TestProgram.WaitFor(delegate { return TestProgram.Story().Contains("Saved."); }, "Saved.");
			Assert.True(File.Exists(saved));

			TestProgram.Type("go south\n");
			TestProgram.WaitForInput();
			TestProgram.AnswerDialog("Restore saved position...", saved);
			TestProgram.Click("menuItemRestorePos");
			TestProgram.WaitFor(delegate { return TestProgram.Story().Contains("Restored 1 moves, last \"go north\"."); }, "the restore");

			// Saved over a longer file, the position leaves none of the old file's bytes.
			string old = Path.Combine(TestProgram.NewFolder(), "old.sav");
			File.WriteAllText(old, new string('x', 500));
			TestProgram.WaitForInput();
			TestProgram.AnswerDialog("Save current position...", old);
			// Saving onto an existing file also brings up a dialog titled "Save".
			TestProgram.AnswerDialog("Save", "");
			TestProgram.Click("menuItemSavePos");
			// Three parts mean "Saved." now appears twice.
			TestProgram.WaitFor(delegate { return TestProgram.Story().Split(new string[] { "Saved." }, StringSplitOptions.None).Length == 3; }, "the second save");
			// Equal bytes prove the old file was cut to the new length.
			Assert.Equal(File.ReadAllBytes(saved), File.ReadAllBytes(old));
		}
	}
}
