using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Nortemex.Tests
{
	/// <summary>
	/// Drives a loaded game through the main window and its panel. Private state is read by field
	/// name, and the panel fields are read on the UI thread.
	/// </summary>
	public class GameJobTests
	{
		/// <summary>
		/// The title shown with no game. A loaded game adds " - " and a name taken from its file
		/// name.
		/// </summary>
		private const string TITLE = "Nortemex.Net 0.9.6";

		/// <summary>The lines the panel shows.</summary>
		private static string Shown()
		{
			return TestProgram.Ui(delegate
			{
				string shown = "";
				// Screen lines are padded with spaces and NULs. Trimming them lets the asserts
				// compare only the text.
				foreach (AttributedText line in TestProgram.Field<List<AttributedText>>(TestProgram.Panel, "output"))
					shown += line.ToString().TrimEnd(' ', '\0') + "\n";
				return shown;
			});
		}

		private static bool Waiting(string what)
		{
			// Both are required: the panel flag alone can be set before the game thread has
			// actually gone to sleep.
			return GameThread.IsSleeping && TestProgram.Field<bool>(TestProgram.Panel, what);
		}

		/// <summary>The colour of the panel's picture at a point, once the picture is there.</summary>
		private static Color Pixel(int x, int y)
		{
			// The picture is set asynchronously, after the command that asks for it.
			TestProgram.WaitFor(delegate { return TestProgram.Field<Bitmap>(TestProgram.Panel, "picture") != null; }, "a picture");
			return TestProgram.Ui(delegate { return TestProgram.Field<Bitmap>(TestProgram.Panel, "picture").GetPixel(x, y); });
		}

		/// <summary>The text of a shown viewer window, which is hidden again.</summary>
		private static string ViewerText(string title, string part)
		{
			string text = "";
			// Polls until the viewer exists and its first control holds the expected part. Until
			// then the text stays empty.
			TestProgram.WaitFor(delegate
			{
				Form viewer = TestProgram.FindForm(title);
				if (viewer != null)
					TestProgram.Ui(delegate { text = viewer.Controls[0].Text; });
				return text.Contains(part);
			}, title);
			TestProgram.Ui(delegate { TestProgram.FindForm(title).Hide(); });
			return text;
		}

		private static void KeyDown(params Keys[] keys)
		{
			TestProgram.Ui(delegate
			{
				foreach (Keys key in keys)
					TestProgram.Call(TestProgram.Panel, "GamePanelKeyDown", TestProgram.Panel, new KeyEventArgs(key));
			});
		}

		private static string Title()
		{
			return TestProgram.Ui(delegate { return TestProgram.Form.Text; });
		}

		private static bool Enabled(string menuItem)
		{
			return TestProgram.Ui(delegate { return TestProgram.Field<ToolStripMenuItem>(TestProgram.Form, menuItem).Enabled; });
		}

		[Fact]
		public void OnlyOutputLongerThanThePanelWaitsForAKey()
		{
			List<bool> moreLines = new List<bool>();
			InputModeEventHandler watch = delegate(InputModeEventArgs e) { moreLines.Add(e.MoreLines); };
			BitmapFont font = Config.Instance.Font;
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			TestProgram.Panel.InputMode += watch;
			try
			{
				// A big font leaves some 8 lines of 26 columns: short answers fit, the long one does not.
				TestProgram.Ui(delegate { Config.Instance.Font = BitmapFonts.Get("Atari ST", 3); Config.Instance.FireConfigChanged(); });
				// Each short answer fits the panel, so it must end in an input wait and never in a
				// page wait.
				for (int i = 0; i < 4; i++)
				{
					TestProgram.Type("wait\n");
					TestProgram.WaitFor(delegate { return Waiting("waitingForPage") || Waiting("waitingForInput"); }, "a wait");
					Assert.False(TestProgram.Field<bool>(TestProgram.Panel, "waitingForPage"), "A short answer waits for a key.");
				}
				Assert.DoesNotContain(true, moreLines);

				// 31 "look " plus "end" is 158 characters, just under the 160-character input cap.
				// The echo "> " plus that, and the "You said: " answer, each take about 7 lines of
				// 26 columns, well over 8.
				TestProgram.Type(String.Concat(Enumerable.Repeat("look ", 31)) + "end\n");
				TestProgram.WaitFor(delegate { return Waiting("waitingForPage"); }, "a page wait");
				Assert.Contains(true, moreLines);
				string page = Shown();
				Assert.StartsWith("> look look", page);
				// The first page must not already show the next prompt.
				Assert.DoesNotContain("\n>\n", page);
				TestProgram.WaitFor(delegate
				{
					// Space is pressed only while a page wait is pending, so each poll advances at
					// most one page. The loop ends once an input wait appears.
					TestProgram.Ui(delegate { if (Waiting("waitingForPage")) TestProgram.Panel.SimulateKey(' '); });
					return Waiting("waitingForInput");
				}, "the rest and a prompt");
				Assert.EndsWith("look end\n>\n", Shown());
			}
			finally
			{
				TestProgram.Panel.InputMode -= watch;
				TestProgram.Ui(delegate { Config.Instance.Font = font; Config.Instance.FireConfigChanged(); });
			}
		}

		[Fact]
		public void PagingMovesOnWhenAPictureLeavesOneLine()
		{
			string game = TestProgram.NewGame("A small cave.");
			// A picture 300 high leaves room for only one text line. Paging must still move on
			// rather than wait forever.
			File.WriteAllText(Path.ChangeExtension(game, "pic"), "size 160 300\npicture 1\ncolour 0 0\n");
			TestProgram.Load(game);
			TestProgram.Type("picture 1\n");
			TestProgram.WaitFor(delegate { return TestProgram.Field<Bitmap>(TestProgram.Panel, "picture") != null; }, "a picture");
			TestProgram.Type("go north\n");
			TestProgram.WaitFor(delegate
			{
				TestProgram.Ui(delegate { if (Waiting("waitingForPage")) TestProgram.Panel.SimulateKey(' '); });
				return Waiting("waitingForInput");
			}, "a prompt after the pages");
		}

		[Fact]
		public void CaretKeysEditTheInputAndUpRecallsTheLastCommand()
		{
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			TestProgram.Type("xgo nrth");
			// Three Lefts put the caret before "rth", so "o" makes "north". Home and Delete then
			// remove the leading "x", and End returns to the end.
			KeyDown(Keys.Left, Keys.Left, Keys.Left);
			TestProgram.Ui(delegate { TestProgram.Panel.SimulateKeys("o"); });
			KeyDown(Keys.Home, Keys.Delete, Keys.End);
			TestProgram.Ui(delegate { TestProgram.Panel.SimulateKeys("ward\n"); });
			TestProgram.WaitForInput();
			Assert.Contains("You said: go northward\n", TestProgram.Story());

			KeyDown(Keys.Up);
			TestProgram.Type("\n");
			TestProgram.WaitForInput();
			// Each command shows "go northward" twice, once in the echo and once in the answer.
			// Two commands give 4, which proves Up recalled it.
			Assert.Equal(4, TestProgram.Story().Split(new string[] { "go northward\n" }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void KeyCommandGetsTheKeyPressed()
		{
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			TestProgram.Type("key\n");
			TestProgram.WaitFor(delegate
			{
				// The key is sent only once the panel is waiting for a single character.
				TestProgram.Ui(delegate { if (TestProgram.Field<bool>(TestProgram.Panel, "waitingForCharacter")) TestProgram.Panel.SimulateKey('q'); });
				return TestProgram.Story().Contains("You pressed: q");
			}, "the key");
			TestProgram.WaitForInput();
		}

		[Fact]
		public void DictionaryListsTheWordsInTheViewerOnly()
		{
			TestProgram.Load(TestProgram.NewGame("Zorbulon quaffs glimmerstone."));
			TestProgram.Click("menuItemDictionary");
			string words = ViewerText("Dictionary", "glimmerstone");
			Assert.Contains("zorbulon quaffs glimmerstone", words);
			TestProgram.WaitForInput();
			// The word list goes to the viewer only, never into the story.
			Assert.DoesNotContain("zorbulon", TestProgram.Story());
		}

		[Fact]
		public void ScrollbackShowsTextAndInput()
		{
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			TestProgram.Type("open the hatch\n");
			TestProgram.WaitForInput();
			TestProgram.Click("menuItemScrollback");
			string text = ViewerText("Scrollback", "You said: open the hatch");
			// 13 bytes is the length of "A small cave.".
			Assert.Contains("Game file: game.dat (13 bytes)\n> open the hatch\nYou said: open the hatch\n> ", text);
		}

		[Fact]
		public void LineDrawnPictureIsDrawnInThePalette()
		{
			string game = TestProgram.NewGame("A small cave.");
			File.WriteAllText(Path.ChangeExtension(game, "pic"),
				"size 160 10\npicture 1\ncolour 0 0\ncolour 1 4\ncolour 2 2\nline 80 0 80 9 1 0\nfill 10 5 2 0\n");
			TestProgram.Load(game);
			TestProgram.Type("picture 1\n");
			Color[] palette = Config.Instance.GetActivePalette();
			int scale = Config.Instance.ImageScaling;
			// Horizontal picture coordinates are drawn twice as wide as vertical ones. The fill at
			// (10,5) uses pen 2 and shows palette[2]. The line at x 80 uses pen 1, mapped to
			// palette[4]. An untouched point keeps pen 0, palette[0].
			Assert.Equal(palette[2].ToArgb(), Pixel(10 * 2 * scale, 5 * scale).ToArgb());
			Assert.Equal(palette[4].ToArgb(), Pixel(80 * 2 * scale, 5 * scale).ToArgb());
			Assert.Equal(palette[0].ToArgb(), Pixel(150 * 2 * scale, 9 * scale).ToArgb());
			TestProgram.WaitForInput();
		}

		[Fact]
		public void BitmapGameShowsTheTitlePictureThenThePicture()
		{
			string game = TestProgram.NewGame("A small cave.");
			// 0.pgm is the title picture, 1.pgm is picture 1.
			File.WriteAllBytes(Path.Combine(Path.GetDirectoryName(game), "0.pgm"), Pgm(64));
			File.WriteAllBytes(Path.Combine(Path.GetDirectoryName(game), "1.pgm"), Pgm(200));
			TestProgram.Load(game);
			TestProgram.Type("picture 1\n");
			// The first picture seen is the title picture. Picture 1 replaces it later, so the
			// wait polls for its grey.
			Assert.Equal(Color.FromArgb(65, 65, 65).ToArgb(), Pixel(0, 0).ToArgb());
			TestProgram.WaitFor(delegate { return Pixel(0, 0).ToArgb() == Color.FromArgb(205, 205, 205).ToArgb(); }, "picture 1");
			TestProgram.WaitForInput();
		}

		/// <summary>A 4 x 2 grey PGM of one grey.</summary>
		private static byte[] Pgm(byte grey)
		{
			// A binary PGM header: format P5, 4 by 2 pixels, maximum value 255. The 8 raw grey
			// bytes follow.
			List<byte> pgm = new List<byte>(System.Text.Encoding.ASCII.GetBytes("P5\n4 2\n255\n"));
			for (int i = 0; i < 8; i++)
				pgm.Add(grey);
			return pgm.ToArray();
		}

		[Fact]
		public void GameLoadsItsOtherPartsAndTheTitleFollows()
		{
			string folder = TestProgram.NewFolder();
			string part1 = Path.Combine(folder, "game1.dat");
			string part2 = Path.Combine(folder, "game2.dat");
			string other = Path.Combine(folder, "other.dat");
			File.WriteAllText(part1, "Part one.");
			File.WriteAllText(part2, "Part two.");
			File.WriteAllText(other, "Another game.");
			TestProgram.Load(part1);
			// The title is built from the file name: game1.dat gives "Game1".
			Assert.Equal(TITLE + " - Game1", Title());

			TestProgram.Type("part 2\n");
			TestProgram.WaitFor(delegate { return TestProgram.Story().Contains("Game file: game2.dat"); }, "part 2");
			Assert.Equal(TITLE + " - Game2", Title());
			Assert.Equal(part2, Interpreter.GameFilePath);

			TestProgram.WaitForInput();
			// The dialog answer is queued before the command that opens the dialog, because the
			// dialog blocks until it is answered.
			TestProgram.AnswerDialog("Load game...", other);
			TestProgram.Type("newgame\n");
			TestProgram.WaitFor(delegate { return TestProgram.Story().Contains("Game file: other.dat"); }, "the other game");
			Assert.Equal(TITLE + " - Other", Title());
			Assert.Equal(other, Interpreter.GameFilePath);
			TestProgram.WaitForInput();
		}

		[Fact]
		public void ScreenshotIsAPngOfThePanel()
		{
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			string png = Path.Combine(TestProgram.NewFolder(), "shot.png");
			// Queued before the click, because the save dialog is modal.
			TestProgram.AnswerDialog("Save screenshot", png);
			TestProgram.Click("menuItemSaveScreenshot");
			using (Bitmap shot = new Bitmap(png))
				Assert.Equal(TestProgram.Panel.ClientSize, shot.Size);
		}

		[Fact]
		public void FailedLoadResetsTheTitleAndAGoodLoadSetsIt()
		{
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			string missing = Path.Combine(TestProgram.NewFolder(), "missing.dat");
			// Called directly with a path that does not exist, to reach the failure path.
			TestProgram.Ui(delegate { TestProgram.Call(TestProgram.Form, "LoadGame", missing); });
			Assert.Equal(TITLE, Title());
			Assert.False(Enabled("menuItemReloadCurrentGame"));
			Assert.False(Enabled("menuItemSaveScreenshot"));
			Assert.Contains("Cannot open game file", TestProgram.Story());

			TestProgram.Load(TestProgram.NewGame("A small cave."));
			Assert.Equal(TITLE + " - Game", Title());
			Assert.True(Enabled("menuItemReloadCurrentGame"));
			Assert.True(Enabled("menuItemSaveScreenshot"));
		}
	}
}
