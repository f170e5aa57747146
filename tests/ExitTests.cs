using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Xunit;

namespace Nortemex.Tests
{
	/// <summary>Runs last: leaving the program ends the shared main window.</summary>
	public class ExitTests
	{
		[Fact]
		public void ExitStopsTheGameAndWritesTheSettingsANewStartReads()
		{
			// Main creates the application data folder before the window starts.
			Directory.CreateDirectory(Config.GetAppDataPath());
			File.Delete(Config.GetConfigFilePath());
			string game = TestProgram.NewGame("A small cave.");
			TestProgram.Load(game);
			TestProgram.Ui(delegate { TestProgram.Form.ClientSize = new Size(520, 410); });
			TestProgram.Click("menuItemTimer");
			// In fullscreen the size from before it is written.
			TestProgram.Click("menuItemFullscreen");

			TestProgram.Click("menuItemExit");
			TestProgram.WaitFor(delegate { return !GameThread.IsRunning && Written(Config.GetConfigFilePath()); }, "the settings file");

			ConstructorInfo start = typeof(Config).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			Config config = (Config) start.Invoke(null);
			Assert.Equal(new Size(520, 410), config.ClientSize.ToSize());
			Assert.False(config.ShowTimer);
			Assert.Equal(game, config.RecentFiles[0]);
		}

		private static bool Written(string file)
		{
			try
			{
				return File.ReadAllText(file).TrimEnd().EndsWith("</ConfigXML>");
			}
			catch (IOException)
			{
				return false;
			}
		}
	}
}
