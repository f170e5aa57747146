/*
 * Turns the interpreter's drawing requests into bitmaps and raises PictureCreated for each
 * finished image, or GraphicsOff when graphics are switched off. Line-drawn pictures are built in
 * a one-byte-per-pixel buffer by interpreter callbacks for lines, fills and colours. Once the game
 * waits for input, a background thread calls Interpreter.RunGraphics and then renders that buffer.
 * In bitmap mode the interpreter decodes numbered bitmaps on request. Both paths go through
 * ScaleBitmap, and a configuration change re-renders the current picture.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Nortemex
{
	/// <summary>
	/// Carries a finished, scaled picture to PictureCreated subscribers.
	/// </summary>
	public class PictureCreatedEventArgs : EventArgs
	{
		private Bitmap picture;
		public PictureCreatedEventArgs(Bitmap picture)
		{
			this.picture = picture;
		}

		public Bitmap Picture
		{
			get { return picture; }
			set { picture = value; }
		}
	}

	public class GraphicsOffEventArgs : EventArgs
	{
	}

	public class GameGraphics
	{
		public event PictureCreatedEventHandler PictureCreated;
		public event GraphicsOffEventHandler GraphicsOff;

		/// <summary>
		/// InterpreterOsGraphics compares e.Mode with these values cast to int, so their order
		/// matters: 0 none, 1 line drawn, 2 bitmap.
		/// </summary>
		public enum GraphicsMode { None, LineDrawn, Bitmap };

		private GraphicsMode graphicsMode;

		/// <summary>
		/// Non-null while a drawing thread runs; the thread clears the field itself as it ends.
		/// </summary>
		private Thread drawingThread;
		private bool threadStopSignal;
		/// <summary>
		/// Row-major pixels holding logical colours that index palette, reallocated when line-drawn
		/// mode starts.
		/// </summary>
		private byte[] pixels = new byte[0];
		private int[] palette = new int[8];
		private Size pictureSize;
		/// <summary>
		/// Whether bitmap 0 is shown as a title on entering bitmap mode; cleared once shown.
		/// </summary>
		private bool showTitle;
		private bool bitmapsDetected;
		/// <summary>
		/// The last bitmap shown, kept for redraws after a configuration change; -1 means none yet.
		/// </summary>
		private int bitmapNumber = -1;

		/// <summary>
		/// All later work is driven by these subscriptions to the interpreter's static events,
		/// application exit and configuration changes.
		/// </summary>
		public GameGraphics()
		{
			Interpreter.NewGameFile += new NewGameFileEventHandler(InterpreterNewGameFile);

			Interpreter.OsInput += new OsInputEventHandler(InterpreterOsInput);
			Interpreter.OsReadchar += new OsReadcharEventHandler(InterpreterOsReadchar);
			Interpreter.OsGraphics += new OsGraphicsEventHandler(InterpreterOsGraphics);
			Interpreter.OsClearGraphics += new OsClearGraphicsEventHandler(InterpreterOsClearGraphics);
			Interpreter.OsDrawLine += new OsDrawLineEventHandler(InterpreterOsDrawLine);
			Interpreter.OsFill += new OsFillEventHandler(InterpreterOsFill);
			Interpreter.OsSetColour += new OsSetColourEventHandler(InterpreterOsSetColour);
			Interpreter.OsShowBitmap += new OsShowBitmapEventHandler(InterpreterOsShowBitmap);

			Application.ApplicationExit += new EventHandler(ApplicationExit);
			Config.Instance.ConfigChanged += new ConfigChangedEventHandler(ConfigChanged);
		}

		/**********************************************************************/
		private void InterpreterOsInput(OsInputEventArgs e)
		{
			// Drawing starts only when the game waits for a line or a key, and only if no thread
			// is already running.
			if (graphicsMode == GraphicsMode.LineDrawn && drawingThread == null)
			{
				StartDrawingThread();
			}
		}

		/**********************************************************************/
		private void InterpreterOsReadchar(OsReadcharEventArgs e)
		{
			if (graphicsMode == GraphicsMode.LineDrawn && drawingThread == null)
			{
				StartDrawingThread();
			}
		}

		/**********************************************************************/
		private void InterpreterOsGraphics(OsGraphicsEventArgs e)
		{
			if (e.Mode == (int)GraphicsMode.LineDrawn)
			{
				graphicsMode = GraphicsMode.LineDrawn;

				int width = 0;
				int height = 0;
				Interpreter.GetPictureSize(ref width, ref height);
				pictureSize = new Size(width, height);
				// The buffer matches the interpreter's picture size, so entering this mode
				// discards any earlier picture.
				pixels = new byte[width * height];
			}
			else if (e.Mode == (int)GraphicsMode.Bitmap)
			{
				graphicsMode = GraphicsMode.Bitmap;

				// The title is published, held for three seconds on the calling thread, then not
				// shown again for this game file.
				if (showTitle)
				{
					Bitmap picture = CreateBitmapImage(0);
					if (picture != null)
					{
						PictureCreated(new PictureCreatedEventArgs(picture));
						Thread.Sleep(3000);
						showTitle = false;
					}
				}
			}
			else
			{
				graphicsMode = GraphicsMode.None;
				GraphicsOff(new GraphicsOffEventArgs());
			}
		}

		/**********************************************************************/
		private void InterpreterOsClearGraphics(OsClearGraphicsEventArgs e)
		{
			// The thread is stopped first so nothing writes pixels while the buffer is cleared.
			if (graphicsMode == GraphicsMode.LineDrawn)
			{
				if (drawingThread != null)
				{
					StopDrawingThread();
				}

				Array.Clear(pixels, 0, pixels.Length);
			}
		}

		/**********************************************************************/
		private void InterpreterOsSetColour(OsSetColourEventArgs e)
		{
			// e.Colour picks one of the eight logical colours and e.Index its configured palette
			// entry; for example Colour 2 with Index 5 renders pixels of value 2 as
			// configPalette[5].
			palette[e.Colour] = e.Index;
		}

		/**********************************************************************/
		private void InterpreterOsDrawLine(OsDrawLineEventArgs e)
		{
			DrawLineIf(e.X1, e.Y1, e.X2, e.Y2, e.Colour1, e.Colour2);
		}

		/**********************************************************************/
		private void InterpreterOsFill(OsFillEventArgs e)
		{
			FloodFillIf(e.X, e.Y, e.Colour1, e.Colour2);
		}

		/**********************************************************************/
		private void InterpreterOsShowBitmap(OsShowBitmapEventArgs e)
		{
			if (!bitmapsDetected)
			{
				return;
			}

			Bitmap picture = CreateBitmapImage(e.Number);
			if (picture != null)
			{
				PictureCreated(new PictureCreatedEventArgs(picture));
				bitmapNumber = e.Number;
			}
		}

		/**********************************************************************/
		private void InterpreterNewGameFile(NewGameFileEventArgs e)
		{
			string gameFile = Interpreter.GameFilePath;
			string gamePath = System.IO.Path.GetDirectoryName(gameFile) + "\\";

			if (Interpreter.DetectBitmaps(gamePath))
			{
				string gameFileName = System.IO.Path.GetFileNameWithoutExtension(gameFile);
				if (gameFileName != null)
				{
					char lastChar = gameFileName[gameFileName.Length - 1];
					// For example GAME and GAME1 give true, and GAME2 gives false.
					showTitle = !Char.IsDigit(lastChar) || (lastChar == '1');
				}
				bitmapsDetected = true;
				bitmapNumber = -1;
			}
			else
			{
				showTitle = false;
				bitmapsDetected = false;
			}

			graphicsMode = GraphicsMode.None;
		}

		/**********************************************************************/
		private void ApplicationExit(object sender, EventArgs e)
		{
			if (drawingThread != null)
			{
				StopDrawingThread();
			}
		}

		/**********************************************************************/
		private void ConfigChanged(ConfigChangedEventArgs e)
		{
			// While a thread is drawing, the picture is not rendered here, because the thread
			// renders it when it finishes.
			if (graphicsMode == GraphicsMode.LineDrawn && drawingThread == null)
			{
				Bitmap picture = CreateLineDrawnImage();
				PictureCreated(new PictureCreatedEventArgs(picture));
			}
			else if (graphicsMode == GraphicsMode.Bitmap && bitmapNumber >= 0)
			{
				Bitmap picture = CreateBitmapImage(bitmapNumber);
				PictureCreated(new PictureCreatedEventArgs(picture));
			}
		}

		/**********************************************************************/
		private void DrawingThreadProc()
		{
			bool drawn = false;

			// Sleep(0) yields the processor between RunGraphics calls.
			while (!threadStopSignal && Interpreter.RunGraphics())
			{
				drawn = true;
				Thread.Sleep(0);
			}

			// A picture is published only if RunGraphics returned true at least once.
			if (drawn)
			{
				Bitmap picture = CreateLineDrawnImage();
				PictureCreated(new PictureCreatedEventArgs(picture));
			}

			// Clearing the field lets the null checks elsewhere start a new thread, and resetting
			// the signal readies the next run.
			drawingThread = null;
			threadStopSignal = false;
		}

		/**********************************************************************/
		private void StartDrawingThread()
		{
			if (drawingThread == null)
			{
				drawingThread = new Thread(new ThreadStart(DrawingThreadProc));
				drawingThread.Start();
			}
		}

		/**********************************************************************/
		private void StopDrawingThread()
		{
			// Read once: the drawing thread clears the field as it ends.
			Thread thread = drawingThread;
			if (thread != null)
			{
				threadStopSignal = true;
				thread.Join();
			}
		}

		/**********************************************************************/
		private unsafe Bitmap CreateBitmapImage(int number)
		{
			IntPtr lpl9bmp = Interpreter.DecodeBitmap(number);

			if (lpl9bmp == IntPtr.Zero)
			{
				return null;
			}

			Interpreter.L9BITMAP l9bmp = new Interpreter.L9BITMAP();
			// Copies the native L9BITMAP header into a managed object to read size, palette and
			// the pixel pointer.
			Marshal.PtrToStructure(lpl9bmp, l9bmp);

			Bitmap bitmap = ScaleBitmap((byte*)l9bmp.bitmap.ToPointer(), l9bmp.width, l9bmp.height);
			if (bitmap == null)
			{
				return null;
			}

			ColorPalette palette = bitmap.Palette;
			int j = 0;
			// The palette holds npalette RGB triples; npalette 2 reads bytes 0-2 and 3-5 into
			// entries 0 and 1.
			for (int i = 0; i < l9bmp.npalette * 3; i += 3)
			{
				palette.Entries[j++] = Color.FromArgb(l9bmp.palette[i + 0], l9bmp.palette[i + 1], l9bmp.palette[i + 2]);
			}
			bitmap.Palette = palette;

			return bitmap;
		}

		/**********************************************************************/
		private unsafe Bitmap CreateLineDrawnImage()
		{
			Bitmap bitmap = null;
			fixed (byte* p = pixels)
			{
				bitmap = ScaleBitmap(p, pictureSize.Width, pictureSize.Height);
			}

			if (bitmap == null)
			{
				return null;
			}

			ColorPalette bitmapPalette = bitmap.Palette;
			Color[] configPalette = Config.Instance.GetActivePalette();
			// Only the first eight entries are set, so pixel value v renders as
			// configPalette[palette[v]].
			for (int i = 0; i < this.palette.Length; i++)
			{
				bitmapPalette.Entries[i] = configPalette[this.palette[i]];
			}
			bitmap.Palette = bitmapPalette;
			return bitmap;
		}

		/**********************************************************************/
		private unsafe Bitmap ScaleBitmap(byte* data, int width, int height)
		{
			int scale = Config.Instance.ImageScaling;
			int colScale = scale;

			// Line-drawn pictures 160 pixels wide are also doubled horizontally; width 160, height
			// 128 and scaling 2 give 640 by 256.
			if (graphicsMode == GraphicsMode.LineDrawn && width == 160)
			{
				colScale *= 2;
			}

			int scaledWidth = width * colScale;
			int scaledHeight = height * scale;
			Bitmap bitmap = new Bitmap(scaledWidth, scaledHeight, PixelFormat.Format8bppIndexed);
			if (bitmap == null)
			{
				return null;
			}

			BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, scaledWidth, scaledHeight), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);

			int h, i, j;
			// Each 8bpp row is padded to a multiple of four bytes; a scaled width of 161 gives a
			// pad of 3.
			int scanLinePad = scaledWidth % 4 > 0 ? 4 - scaledWidth % 4 : 0;

			byte* ps = data;
			byte* pd = (byte*)bitmapData.Scan0.ToPointer();
			int* ips = (int*)ps;
			int* ipd = (int*)pd;

			// Unscaled rows are copied four bytes at a time, then the width % 4 trailing bytes one
			// by one, then the pad is skipped.
			if (colScale == 1 && scale == 1)
			{
				/* Shortcut for quick copy */
				for (h = 0; h < height; h++)
				{
					ips = (int*)ps;
					ipd = (int*)pd;
					for (j = 0; j < width >> 2; j++)
					{
						*ipd++ = *ips++;
					}
					ps += j << 2;
					pd += j << 2;

					if (scanLinePad > 0)
					{
						for (j = 0; j < width % 4; j++)
						{
							*pd++ = *ps++;
						}
					}
					pd += scanLinePad;
				}
			}
			else
			{
				// scaleMap gives the source column for each destination column; with colScale 2 it
				// reads 0,0,1,1,2,2 and so on.
				int[] scaleMap = new int[scaledWidth];
				int m = 0;

				for (i = 0; i < width; i++)
				{
					for (j = 0; j < colScale; j++)
					{
						scaleMap[m++] = i;
					}
				}

				int ipdlen = scaledWidth + scanLinePad;

				for (h = 0; h < height; h++)
				{
					// ips marks the row just written. That padded row, ipdlen bytes copied as
					// ints, is then repeated scale - 1 times below it for vertical scaling, and pd
					// resumes after the last copy.
					ips = (int*)(pd);
					for (i = 0; i < scaledWidth; i++)
					{
						*pd++ = ps[scaleMap[i]];
					}
					ipd = (int*)(pd + scanLinePad);
					for (i = 0; i < scale - 1; i++)
					{
						for (m = 0; m < ipdlen >> 2; m++)
						{
							*ipd++ = ips[m];
						}
					}
					ps += width;
					pd = (byte*)ipd;
				}
			}

			bitmap.UnlockBits(bitmapData);

			return bitmap;
		}

		/**********************************************************************/
		private void DrawLineIf(int x1, int y1, int x2, int y2, byte colour1, byte colour2)
		{
			/* This method is based on the Bresenham line algorithm */

			if (colour1 == colour2)
			{
				// Only pixels equal to colour2 are repainted colour1, so equal colours would
				// change nothing.
				return;
			}

			int width = pictureSize.Width;
			int height = pictureSize.Height;

			int dx, dy, dxpdy, dypdx, dymdx, y, loc;

			// Steep lines step once per row and shallow lines once per column. The endpoints are
			// swapped with XOR so the loop always counts upward.
			if (Math.Abs(x2 - x1) < Math.Abs(y2 - y1))
			{
				if (y1 > y2)
				{
					x1 ^= x2; x2 ^= x1; x1 ^= x2; y1 ^= y2; y2 ^= y1; y1 ^= y2;
				}
				y = (x2 > x1) ? 1 : -1;
				dy = y2 - y1;
				dx = Math.Abs(x2 - x1);
				dxpdy = dx << 1;
				dypdx = dxpdy - dy;
				// Shift binds looser than minus, so this is 2(dx - dy); dy 4 and dx 2 give a
				// starting error of 0 and steps of +4 and -4.
				dymdx = dx - dy << 1;

				do
				{
					// Points outside the picture are skipped but the line still advances, which
					// clips it.
					if (x1 >= 0 && y1 >= 0 && x1 < width && y1 < height)
					{
						loc = y1 * width + x1;
						if (pixels[loc] == colour2)
						{
							pixels[loc] = colour1;
						}
					}
					y1++;
					if (dypdx > 0)
					{
						x1 += y;
						dypdx += dymdx;
					}
					else
					{
						dypdx += dxpdy;
					}
				} while (y1 <= y2);

				return;
			}
			else
			{
				if (x1 > x2)
				{
					x1 ^= x2; x2 ^= x1; x1 ^= x2; y1 ^= y2; y2 ^= y1; y1 ^= y2;
				}
				y = (y2 > y1) ? 1 : -1;
				dx = x2 - x1;
				dy = Math.Abs(y2 - y1);
				dypdx = dy << 1;
				dxpdy = dypdx - dx;
				dymdx = dy - dx << 1;

				do
				{
					if (x1 >= 0 && y1 >= 0 && x1 < width && y1 < height)
					{
						loc = y1 * width + x1;
						if (pixels[loc] == colour2)
						{
							pixels[loc] = colour1;
						}
					}
					x1++;
					if (dxpdy > 0)
					{
						y1 += y;
						dxpdy += dymdx;
					}
					else
					{
						dxpdy += dypdx;
					}
				} while (x1 <= x2);
			}
		}

		/**********************************************************************/
		private void FloodFillIf(int x, int y, byte colour1, byte colour2)
		{
			int width = pictureSize.Width;
			int height = pictureSize.Height;

			// A seed outside the picture, or not of colour2, fills nothing.
			if ((x < 0) || (y < 0) || (x >= width) || (y >= height) || pixels[y * width + x] != colour2)
			{
				return;
			}

			// An explicit stack of (x, y) pairs replaces recursion; sp indexes the top entry, and
			// -1 means empty.
			int[,] stack = new int[width * height, 2];
			int sp = 0;

			stack[0, 0] = x;
			stack[0, 1] = y;

			do
			{
				int i = stack[sp, 0];
				int j = stack[sp, 1];

				int loc = j * width + i;
				sp--;

				// A pixel can be pushed more than once before it is filled, so it is checked again
				// when popped.
				if (pixels[loc] == colour2)
				{
					pixels[loc] = colour1;

					if (j + 1 < height && pixels[loc + width] != colour1)
					{
						sp++;
						stack[sp, 0] = i;
						stack[sp, 1] = j + 1;
					}

					if (j - 1 >= 0 && pixels[loc - width] != colour1)
					{
						sp++;
						stack[sp, 0] = i;
						stack[sp, 1] = j - 1;
					}

					if (i + 1 < width && pixels[loc + 1] != colour1)
					{
						sp++;
						stack[sp, 0] = i + 1;
						stack[sp, 1] = j;
					}

					if (i - 1 >= 0 && pixels[loc - 1] != colour1)
					{
						sp++;
						stack[sp, 0] = i - 1;
						stack[sp, 1] = j;
					}
				}
			} while (sp >= 0);
		}
	}
}
