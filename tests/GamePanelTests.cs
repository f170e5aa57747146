using System;
using Xunit;

namespace Nortemex.Tests
{
	public class GamePanelTests
	{
		[Fact]
		public void CommandReachesEngineAndAnswerIsShown()
		{
			// The test engine answers every command with "You said: " and the command.
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			TestProgram.Type("go north\n");
			TestProgram.WaitForInput();
			Assert.Contains("You said: go north", TestProgram.Story());
		}
	}
}
