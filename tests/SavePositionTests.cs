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
			TestProgram.AnswerDialog("Save current position...", saved);
			TestProgram.Click("menuItemSavePos");
			TestProgram.WaitFor(delegate { return TestProgram.Story().Contains("Saved."); }, "Saved.");
			Assert.True(File.Exists(saved));

			TestProgram.Type("go south\n");
			TestProgram.WaitForInput();
			TestProgram.AnswerDialog("Restore saved position...", saved);
			TestProgram.Click("menuItemRestorePos");
			TestProgram.WaitFor(delegate { return TestProgram.Story().Contains("Restored 1 moves, last \"go north\"."); }, "the restore");
		}
	}
}
