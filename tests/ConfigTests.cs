using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Nortemex.Tests
{
	public class ConfigTests
	{
		[Fact]
		public void RecentFilesListKeepsItsRules()
		{
			Config config = Config.Instance;
			// Config.Instance is shared by all tests, so the list is put back in the finally
			// block.
			string[] saved = config.RecentFiles;
			try
			{
				// The list always has ten slots, newest first, padded with null.
				string[] expected = { "c", "a", "b", null, null, null, null, null, null, null };
				config.RecentFiles = new string[] { "a", "b" };
				config.AddToRecentFiles("c");
				Assert.Equal(expected, config.RecentFiles);
				// Adding a name already listed leaves the list unchanged.
				config.AddToRecentFiles("a");
				Assert.Equal(expected, config.RecentFiles);
				// Eight more names make eleven, so "b" drops off: f7 to f0, then "c", then "a" at
				// index 9.
				for (int i = 0; i < 8; i++)
					config.AddToRecentFiles("f" + i);
				Assert.Equal("a", config.RecentFiles[9]);
				// "g" pushes "a" off the end, which leaves "c" last.
				config.AddToRecentFiles("g");
				Assert.Equal(10, config.RecentFiles.Length);
				Assert.Equal("g", config.RecentFiles[0]);
				Assert.Equal("c", config.RecentFiles[9]);
			}
			finally
			{
				config.RecentFiles = saved;
			}
		}

		[Fact]
		public void RecentFileAndReloadLoadTheirGame()
		{
			string first = TestProgram.NewGame("A small cave.");
			TestProgram.Load(first);
			TestProgram.Load(TestProgram.NewGame("A big hall."));
			ToolStripItemCollection items = TestProgram.Field<ToolStripMenuItem>(TestProgram.Form, "menuItemRecentFiles").DropDownItems;
			TestProgram.Ui(delegate
			{
				// The menu lists the newest game first, the earlier one after it.
				Assert.Equal(Interpreter.GameFilePath, items[0].Text);
				Assert.Equal(first, items[1].Text);
				items[1].PerformClick();
			});
			TestProgram.WaitForInput();
			Assert.Equal(first, Interpreter.GameFilePath);

			TestProgram.Type("go north\n");
			TestProgram.WaitForInput();
			Assert.Contains("You said: go north", TestProgram.Story());
			TestProgram.Click("menuItemReloadCurrentGame");
			TestProgram.WaitForInput();
			Assert.Equal(first, Interpreter.GameFilePath);
			// Reloading restarts the game, so earlier answers are gone from the story.
			Assert.DoesNotContain("You said", TestProgram.Story());
		}

		[Fact]
		public void ViewItemsShowAndHideTheirParts()
		{
			TestProgram.Load(TestProgram.NewGame("A small cave."));
			TestProgram.Type("look\n");
			TestProgram.WaitForInput();
			MainForm form = TestProgram.Form;
			Size size = Size.Empty;
			// A panel 80 pixels high lays out two lines between both bars, three with one of them.
			TestProgram.Ui(delegate { size = form.ClientSize; form.ClientSize = new Size(size.Width, size.Height - TestProgram.Panel.ClientSize.Height + 80); });
			try
			{
				// The new size takes effect through layout, so the test waits for it.
				TestProgram.WaitFor(delegate { return TestProgram.Panel.ClientSize.Height == 80; }, "the panel's new size");
				Toggle("menuItemToolBar", delegate { return Config.Instance.ShowToolbar; }, delegate { return TestProgram.Field<Control>(form, "mainFormToolBar").Visible ? 1 : 0; });
				Toggle("menuItemPlayback", delegate { return Config.Instance.ShowScriptPlayback; }, delegate { return TestProgram.Field<Control>(form, "mainFormPlayback").Visible ? 1 : 0; });
				Toggle("menuItemTitleBar", delegate { return Config.Instance.ShowTitleBar; }, TextLines);
				Toggle("menuItemStatusBar", delegate { return Config.Instance.ShowStatusBar; }, TextLines);
				// The timer has no flag of its own on screen, so the ink in the status bar is what
				// changes.
				Toggle("menuItemTimer", delegate { return Config.Instance.ShowTimer; }, StatusBarInk);
			}
			finally
			{
				TestProgram.Ui(delegate { form.ClientSize = size; });
			}
		}

		/// <summary>Clicks the item twice: it hides the part and clears its flag, then restores both.</summary>
		private static void Toggle(string item, Func<bool> flag, Func<int> part)
		{
			int shown = TestProgram.Ui(part);
			TestProgram.Click(item);
			// The item name is passed as the message, so a failure names the menu item.
			TestProgram.Ui(delegate { Assert.False(flag(), item); Assert.NotEqual(shown, part()); });
			TestProgram.Click(item);
			TestProgram.Ui(delegate { Assert.True(flag(), item); Assert.Equal(shown, part()); });
		}

		private static int TextLines()
		{
			// Reads the panel's private output list: one entry per line laid out.
			return TestProgram.Field<List<AttributedText>>(TestProgram.Panel, "output").Count;
		}

		/// <summary>The pixels of the status bar, as the panel draws it, not in the bar colour.</summary>
		private static int StatusBarInk()
		{
			Size size = TestProgram.Panel.ClientSize;
			int ink = 0;
			using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
			{
				using (Graphics gfx = Graphics.FromImage(bitmap))
					TestProgram.Call(TestProgram.Panel, "Draw", gfx);
				// Scans the lowest font-height rows of the bar, which hold most of the timer's
				// glyphs.
				for (int y = size.Height - Config.Instance.Font.Height; y < size.Height; y++)
					for (int x = 0; x < size.Width; x++)
						if (bitmap.GetPixel(x, y).ToArgb() != Config.Instance.BarBackColor.ToArgb())
							ink++;
			}
			return ink;
		}

		[Fact]
		public void FullscreenHidesTheFrameAndComesBack()
		{
			MainForm form = TestProgram.Form;
			Size size = Size.Empty;
			bool menu = true, toolbar = true;
			FormBorderStyle border = FormBorderStyle.Sizable;
			TestProgram.Ui(delegate { size = form.ClientSize; });
			TestProgram.Click("menuItemFullscreen");
			// The frame parts are read while fullscreen and only asserted after the second click,
			// so a failing assert cannot leave the window fullscreen.
			TestProgram.Ui(delegate
			{
				menu = TestProgram.Field<MenuStrip>(form, "menuStrip").Visible;
				toolbar = TestProgram.Field<Control>(form, "mainFormToolBar").Visible;
				border = form.FormBorderStyle;
			});
			// Maximising needs a window manager, which the test display lacks.
			TestProgram.Click("menuItemFullscreen");
			Assert.False(menu);
			Assert.False(toolbar);
			Assert.Equal(FormBorderStyle.None, border);
			TestProgram.Ui(delegate
			{
				Assert.True(TestProgram.Field<MenuStrip>(form, "menuStrip").Visible);
				Assert.True(TestProgram.Field<Control>(form, "mainFormToolBar").Visible);
				Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
				// Leaving fullscreen restores the client size from before.
				Assert.Equal(size, form.ClientSize);
			});
		}

		[Fact]
		public void SettingsOkAppliesThePaletteToThePictureAndCancelDrops()
		{
			string game = TestProgram.NewGame("A small cave.");
			// The picture file sits beside the game, with the same name and extension "pic".
			File.WriteAllText(Path.ChangeExtension(game, "pic"), "size 8 4\npicture 1\ncolour 0 1\n");
			TestProgram.Load(game);
			TestProgram.Type("picture 1\n");
			object graphics = TestProgram.Field<object>(TestProgram.Panel, "gameGraphics");
			// The test waits until the drawing thread has ended, so the pixel read does not race
			// the drawing.
			TestProgram.WaitFor(delegate { return TestProgram.Field<Bitmap>(TestProgram.Panel, "picture") != null && TestProgram.Field<Thread>(graphics, "drawingThread") == null; }, "the picture");
			Assert.Equal(Config.Palette.Amiga, Config.Instance.PaletteSelection);
			Assert.Equal(Config.Instance.AmigaPalette[1].ToArgb(), PictureColour());

			int changes = 0;
			ConfigChangedEventHandler count = delegate { changes++; };
			Config.Instance.ConfigChanged += count;
			try
			{
				TestProgram.UseDialog("menuItemSettings", "Settings", delegate(Form dialog)
				{
					TestProgram.Field<RadioButton>(dialog, "radioButtonSpectrumPalette").Checked = true;
					TestProgram.Field<Button>(dialog, "buttonOK").PerformClick();
				});
				Assert.Equal(Config.Palette.Spectrum, Config.Instance.PaletteSelection);
				// OK fires ConfigChanged exactly once and redraws the picture in the new palette.
				Assert.Equal(1, changes);
				Assert.Equal(Config.Instance.SpectrumPalette[1].ToArgb(), PictureColour());

				TestProgram.UseDialog("menuItemSettings", "Settings", delegate(Form dialog)
				{
					TestProgram.Field<RadioButton>(dialog, "radioButtonAmigaPalette").Checked = true;
					TestProgram.Field<Button>(dialog, "buttonCancel").PerformClick();
				});
				Assert.Equal(Config.Palette.Spectrum, Config.Instance.PaletteSelection);
				// Cancel changes neither the palette nor fires an event.
				Assert.Equal(1, changes);
			}
			finally
			{
				Config.Instance.ConfigChanged -= count;
				Config.Instance.PaletteSelection = Config.Palette.Amiga;
				// The palette is restored and the event fired on the UI thread, so later tests see
				// the picture redrawn.
				TestProgram.Ui(delegate { Config.Instance.FireConfigChanged(); });
			}
		}

		private static int PictureColour()
		{
			return TestProgram.Ui(delegate { return TestProgram.Field<Bitmap>(TestProgram.Panel, "picture").GetPixel(0, 0).ToArgb(); });
		}

		[Fact]
		public void EveryFontTypeAndScalingHasItsGlyphBitmap()
		{
			foreach (string type in BitmapFonts.FontTypes)
				foreach (int scaling in BitmapFonts.FontScalings)
				{
					BitmapFont font = BitmapFonts.Get(type, scaling);
					Assert.True(font != null, type + " x" + scaling);
					// All 128 glyphs sit side by side in a single row.
					Assert.Equal(128 * font.Width, font.Bitmap.Width);
					Assert.Equal(font.Height, font.Bitmap.Height);
					Assert.Equal(PixelFormat.Format8bppIndexed, font.Bitmap.PixelFormat);
					// A font made from the same type and size without a bitmap has an equal hash
					// code.
					Assert.Equal(font.GetHashCode(), new BitmapFont(type, font.Size, null).GetHashCode());
				}
		}

		[Fact]
		public void PreviewPanelSplitsItsTextIntoParagraphs()
		{
			TestProgram.Ui(delegate
			{
				using (BitmapFontPanel panel = new BitmapFontPanel())
				{
					// The trailing "> " is a paragraph of its own, which makes three.
					panel.Text = "Title\r\nYou are in a cave.\r\n> ";
					Assert.Equal(3, panel.Paragraphs.Count);
					Assert.Equal("You are in a cave.", panel.Paragraphs[1].ToString());
					panel.Paragraphs = new List<AttributedText> { new AttributedText("A"), new AttributedText("B") };
					// Setting the paragraphs writes each back followed by CRLF.
					Assert.Equal("A\r\nB\r\n", panel.Text);
				}
			});
		}

		[Fact]
		public void ToolbarClicksOnlyTheButtonPressedAndReleasedOn()
		{
			TestProgram.Ui(delegate
			{
				using (SimpleToolBar toolbar = new SimpleToolBar())
				{
					SimpleToolBarButton first = new SimpleToolBarButton(new Bitmap(16, 16), "first");
					SimpleToolBarButton second = new SimpleToolBarButton(new Bitmap(16, 16), "second");
					toolbar.AddButton(first);
					toolbar.AddButton(second);
					List<SimpleToolBarButton> clicked = new List<SimpleToolBarButton>();
					toolbar.ButtonClicked += delegate(object sender, ToolbarButtonClickedEventArgs e) { clicked.Add(e.Button); };
					// first spans x 6 to 27, second 34 to 55
					Mouse(toolbar, "OnMouseDown", 10);
					// Pressed on the first button and released on the second, which clicks
					// neither.
					Mouse(toolbar, "OnMouseMove", 40);
					Mouse(toolbar, "OnMouseUp", 40);
					Assert.Empty(clicked);
					Mouse(toolbar, "OnMouseDown", 40);
					Mouse(toolbar, "OnMouseUp", 40);
					Assert.Equal(new SimpleToolBarButton[] { second }, clicked);
				}
			});
		}

		private static void Mouse(SimpleToolBar toolbar, string handler, int x)
		{
			// y 15 lies within the buttons.
			TestProgram.Call(toolbar, handler, new MouseEventArgs(MouseButtons.Left, 1, x, 15, 0));
		}

		[Fact]
		public void HelpFileStandsWhereHelpOpensIt()
		{
			Assert.True(File.Exists(Config.GetHelpFilePath()));
		}

		[Fact]
		public void AboutShowsVersionAndSplash()
		{
			TestProgram.UseDialog("menuItemAbout", "About", delegate(Form dialog)
			{
				Assert.Equal("Version 0.9.6", TestProgram.Field<Label>(dialog, "labelVersion").Text);
				Assert.NotNull(TestProgram.Field<Label>(dialog, "labelSplash").Image);
			});
		}

		[Fact]
		public void LoggingWritesTheInterpreterLines()
		{
			// Main creates the application data folder before the window starts.
			Directory.CreateDirectory(Config.GetAppDataPath());
			string game = TestProgram.NewGame("A small cave.");
			Config.LoggingEnabled = true;
			try
			{
				TestProgram.Load(game);
			}
			finally
			{
				// Logging is switched off even when loading fails, so later tests do not write the
				// log.
				Config.LoggingEnabled = false;
			}
			// Opened with FileShare.ReadWrite, since the logger may still hold the file open for
			// writing.
			using (StreamReader log = new StreamReader(new FileStream(Config.GetLogFilePath(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				Assert.Contains("LoadGame: " + game, log.ReadToEnd());
		}
	}
}
