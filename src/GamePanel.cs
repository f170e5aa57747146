using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

namespace Nortemex
{
	/// <summary>
	/// Shows the game: the story text in the bitmap font, the picture above it, a title bar and a
	/// status bar, and takes the player's keys. It joins the interpreter's callbacks, which run on
	/// the game thread, to the display on the UI thread; the game thread sleeps while a page or an
	/// input line is waited for and the key handler wakes it.
	/// </summary>
	public class GamePanel : Panel
	{
		#region Fields

		/// <summary>
		/// Padding around the text inside a bar; a bar is the font height plus this on top and
		/// bottom.
		/// </summary>
		private const int BAR_XY_SPACING = 2;

		private const int TEXT_X_SPACING = 2;

		private const int TEXT_Y_SPACING = 2;

		private GameText gameText = new GameText();

		private GameGraphics gameGraphics = new GameGraphics();

		private BitmapFontRenderer textRenderer = new BitmapFontRenderer();

		private BitmapFontRenderer titleRenderer = new BitmapFontRenderer();

		private BitmapFontRenderer statusRenderer = new BitmapFontRenderer();

		/// <summary>
		/// The lines on screen, as laid out by GameText.GetOutput.
		/// </summary>
		private List<AttributedText> output;

		private Bitmap picture;

		private bool moreLines;

		private bool waitingForPage;

		private bool waitingForInput;

		private bool waitingForCharacter;

		private string input;

		private byte character;

		private DateTime gameStart = DateTime.Now;

		private System.Windows.Forms.Timer clockTimer = new System.Windows.Forms.Timer();

		#endregion

		#region Events

		public event InputModeEventHandler InputMode;

		#endregion

		#region Constructor

		public GamePanel()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, true);
			this.TabStop = true;

			Interpreter.OsFlush += new OsFlushEventHandler(InterpreterOsFlush);
			Interpreter.OsInput += new OsInputEventHandler(InterpreterOsInput);
			Interpreter.OsReadchar += new OsReadcharEventHandler(InterpreterOsReadchar);
			Interpreter.NewGameFile += new NewGameFileEventHandler(InterpreterNewGameFile);

			gameGraphics.PictureCreated += new PictureCreatedEventHandler(GameGraphicsPictureCreated);
			gameGraphics.GraphicsOff += new GraphicsOffEventHandler(GameGraphicsGraphicsOff);

			Config.Instance.ConfigChanged += new ConfigChangedEventHandler(ConfigChanged);

			this.KeyPress += new KeyPressEventHandler(GamePanelKeyPress);
			this.KeyDown += new KeyEventHandler(GamePanelKeyDown);

			clockTimer.Interval = 1000;
			clockTimer.Tick += new EventHandler(ClockTimerTick);
			clockTimer.Start();
		}

		#endregion

		#region Interpreter event handlers

		private void InterpreterOsFlush(OsFlushEventArgs e)
		{
			// A dictionary listing belongs to the dictionary viewer.
			if (e.Command == Interpreter.Commands.Dictionary)
				return;

			if (this.InvokeRequired)
			{
				if (!GameThread.StopRequest)
					this.Invoke(new OsFlushEventHandler(InterpreterOsFlush), new object[] { e });
				return;
			}

			gameText.Append(e.Text);
			UpdateOutput();
		}

		/// <summary>
		/// Runs on the game thread: shows the text page by page, then waits for an input line.
		/// </summary>
		private void InterpreterOsInput(OsInputEventArgs e)
		{
			RunOnUIThread(new MethodInvoker(UpdateOutput));

			while (moreLines)
			{
				waitingForPage = true;
				OnInputMode(false, true);
				WaitForKeys();

				if (GameThread.StopRequest)
					return;

				RunOnUIThread(new MethodInvoker(UpdateOutput));
			}

			RunOnUIThread(new MethodInvoker(SetInputPosition));

			waitingForInput = true;
			OnInputMode(true, false);
			WaitForKeys();

			// A stop ends the wait with no input.
			if (GameThread.StopRequest)
				return;

			e.Input = input;
			OnInputMode(false, false);
		}

		/// <summary>
		/// Runs on the game thread: waits at most e.Millis for a key.
		/// </summary>
		private void InterpreterOsReadchar(OsReadcharEventArgs e)
		{
			character = 0;
			waitingForCharacter = true;

			for (int waited = 0; waitingForCharacter && waited < e.Millis && !GameThread.StopRequest; waited += 10)
				Thread.Sleep(10);

			waitingForCharacter = false;
			e.Character = character;
		}

		private void InterpreterNewGameFile(NewGameFileEventArgs e)
		{
			if (this.InvokeRequired)
			{
				if (!GameThread.StopRequest)
					this.Invoke(new NewGameFileEventHandler(InterpreterNewGameFile), new object[] { e });
				return;
			}

			gameText.Clear();
			picture = null;
			gameStart = DateTime.Now;
			UpdateOutput();
		}

		private void GameGraphicsPictureCreated(PictureCreatedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				if (!GameThread.StopRequest)
					this.Invoke(new PictureCreatedEventHandler(GameGraphicsPictureCreated), new object[] { e });
				return;
			}

			picture = e.Picture;
			UpdateOutput();
		}

		private void GameGraphicsGraphicsOff(GraphicsOffEventArgs e)
		{
			if (this.InvokeRequired)
			{
				if (!GameThread.StopRequest)
					this.Invoke(new GraphicsOffEventHandler(GameGraphicsGraphicsOff), new object[] { e });
				return;
			}

			picture = null;
			UpdateOutput();
		}

		private void ConfigChanged(ConfigChangedEventArgs e)
		{
			this.ForeColor = Config.Instance.TextColor;
			this.BackColor = Config.Instance.BackColor;
			UpdateOutput();
		}

		private void ClockTimerTick(object sender, EventArgs e)
		{
			if (Config.Instance.ShowStatusBar && Config.Instance.ShowTimer)
				Invalidate();
		}

		#endregion

		#region Keyboard

		private void GamePanelKeyPress(object sender, KeyPressEventArgs e)
		{
			HandleKey(e.KeyChar);
			e.Handled = true;
		}

		private void GamePanelKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.Delete:
				case Keys.Up:
				case Keys.Down:
					break;
				default:
					return;
			}

			e.Handled = true;

			// These keys make no character, so they page on here.
			if (waitingForPage)
			{
				NextPage();
				return;
			}

			if (!waitingForInput)
				return;

			switch (e.KeyCode)
			{
				case Keys.Left:
					gameText.CaretLeft();
					break;
				case Keys.Right:
					gameText.CaretRight();
					break;
				case Keys.Home:
					gameText.CaretHome();
					break;
				case Keys.End:
					gameText.CaretEnd();
					break;
				case Keys.Delete:
					gameText.CaretDelete();
					break;
				case Keys.Up:
					gameText.HistoryUp();
					break;
				case Keys.Down:
					gameText.HistoryDown();
					break;
			}
			UpdateOutput();
		}

		/// <summary>
		/// The arrow keys go to the panel rather than moving the focus.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>
		/// Typed and simulated characters take this one path. Keys count only while the game waits
		/// for them.
		/// </summary>
		private void HandleKey(char c)
		{
			if (waitingForCharacter)
			{
				character = (byte) c;
				waitingForCharacter = false;
				return;
			}

			if (waitingForPage)
			{
				NextPage();
				return;
			}

			if (!waitingForInput)
				return;

			if (c == '\r' || c == '\n')
			{
				input = gameText.GetInput();
				waitingForInput = false;
				GameThread.Resume();
			}
			else if (c == '\b')
				gameText.CaretBack();
			else if (c >= ' ' && c < 127)
				gameText.CaretIns(c);

			UpdateOutput();
		}

		private void NextPage()
		{
			gameText.SetTextOffset();
			waitingForPage = false;
			GameThread.Resume();
		}

		/// <summary>
		/// Sleeps the game thread until the key handler has ended the wait, or a stop is requested.
		/// </summary>
		private void WaitForKeys()
		{
			while ((waitingForPage || waitingForInput) && !GameThread.StopRequest)
				GameThread.Sleep();

			waitingForPage = false;
			waitingForInput = false;
		}

		#endregion

		#region Methods

		public void ShowScrollback()
		{
			gameText.ShowScrollback(this);
		}

		public void SimulateKey(char c)
		{
			HandleKey(c);
		}

		public void SimulateKeys(string keys)
		{
			for (int i = 0; i < keys.Length; i++)
				HandleKey(keys[i]);
		}

		/// <summary>
		/// Writes what the panel shows to a PNG file.
		/// </summary>
		public void SaveScreenshot()
		{
			string filename = FileUtils.SFDPngFiles("Save screenshot");
			if (filename == null)
				return;

			try
			{
				Bitmap bitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
				Graphics gfx = Graphics.FromImage(bitmap);
				Draw(gfx);
				gfx.Dispose();
				bitmap.Save(filename, ImageFormat.Png);
				bitmap.Dispose();
			}
			catch (Exception exception)
			{
				ErrorHandler.Handle(this, "Error writing screenshot file.", exception);
			}
		}

		private void OnInputMode(bool active, bool moreLines)
		{
			if (InputMode != null)
				InputMode(new InputModeEventArgs(active, moreLines));
		}

		private void RunOnUIThread(MethodInvoker method)
		{
			if (this.InvokeRequired)
			{
				if (!GameThread.StopRequest)
					this.Invoke(method);
			}
			else
				method();
		}

		/// <summary>
		/// Sets the input position; the next answer is paged from the input line on.
		/// </summary>
		private void SetInputPosition()
		{
			gameText.SetInputPosition();
			UpdateOutput();
			gameText.SetTextOffset();
		}

		/// <summary>
		/// Lays out the text for the lines and columns that fit between the bars and below the
		/// picture, and notes whether more lines wait.
		/// </summary>
		private void UpdateOutput()
		{
			BitmapFont font = Config.Instance.Font;
			int barHeight = font.Height + 2 * BAR_XY_SPACING;
			int height = ClientSize.Height - 2 * TEXT_Y_SPACING;

			if (Config.Instance.ShowTitleBar)
				height -= barHeight;
			if (Config.Instance.ShowStatusBar)
				height -= barHeight;
			if (picture != null)
				height -= picture.Height;

			// A page goes on from its last line, so it holds two lines at least.
			int lines = Math.Max(height / (font.Height + Config.Instance.LineSpacing), 2);
			int columns = Math.Max((ClientSize.Width - 2 * TEXT_X_SPACING) / font.Width, 1);
			int changeOffset;

			output = gameText.GetOutput(lines, columns, out moreLines, out changeOffset);
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateOutput();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Draw(e.Graphics);
		}

		/// <summary>
		/// Draws the title bar, the picture, the text and the status bar.
		/// </summary>
		private void Draw(Graphics gfx)
		{
			BitmapFont font = Config.Instance.Font;
			int barHeight = font.Height + 2 * BAR_XY_SPACING;
			int width = ClientSize.Width;
			int vPos = 0;
			Bitmap bitmap;

			gfx.InterpolationMode = InterpolationMode.NearestNeighbor;
			gfx.Clear(this.BackColor);

			if (Config.Instance.ShowTitleBar)
			{
				gfx.FillRectangle(new SolidBrush(Config.Instance.BarBackColor), 0, 0, width, barHeight);
				bitmap = titleRenderer.RenderText(Interpreter.GameTitle, font, Config.Instance.BarBackColor, Config.Instance.BarTextColor);
				if (bitmap != null)
					gfx.DrawImageUnscaled(bitmap, TEXT_X_SPACING, BAR_XY_SPACING);
				vPos = barHeight;
			}

			if (picture != null)
			{
				gfx.DrawImageUnscaled(picture, (width - picture.Width) / 2, vPos);
				vPos += picture.Height;
			}

			bitmap = textRenderer.RenderText(output, font, Config.Instance.LineSpacing, 0, this.BackColor, this.ForeColor, Config.Instance.InputColor);
			if (bitmap != null)
				gfx.DrawImageUnscaled(bitmap, TEXT_X_SPACING, vPos + TEXT_Y_SPACING);

			if (Config.Instance.ShowStatusBar)
			{
				int top = ClientSize.Height - barHeight;
				gfx.FillRectangle(new SolidBrush(Config.Instance.BarBackColor), 0, top, width, barHeight);
				if (Config.Instance.ShowTimer)
				{
					TimeSpan played = DateTime.Now - gameStart;
					string time = String.Format("{0:00}:{1:00}:{2:00}", (int) played.TotalHours, played.Minutes, played.Seconds);
					bitmap = statusRenderer.RenderText(time, font, Config.Instance.BarBackColor, Config.Instance.BarTextColor);
					gfx.DrawImageUnscaled(bitmap, TEXT_X_SPACING, top + BAR_XY_SPACING);
				}
			}
		}

		#endregion
	}

	#region InputModeEventArgs

	/// <summary>
	/// Tells whether the game waits for an input line (Active) or for a key to show more lines
	/// (MoreLines); both false when a wait has ended.
	/// </summary>
	public class InputModeEventArgs : EventArgs
	{
		private bool active;
		private bool moreLines;
		private DateTime timestamp = DateTime.Now;

		public InputModeEventArgs(bool active, bool moreLines)
		{
			this.active = active;
			this.moreLines = moreLines;
		}

		public bool Active
		{
			get { return active; }
			set { active = value; }
		}

		public bool MoreLines
		{
			get { return moreLines; }
			set { moreLines = value; }
		}

		public DateTime Timestamp
		{
			get { return timestamp; }
		}
	}

	#endregion
}
