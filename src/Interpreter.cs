/*
 * Connects a native game interpreter library to managed code: the static constructor registers
 * fourteen callbacks, and each one turns a native request (printing, line input, key reads, save
 * and load, file switching, drawing) into a static event for the host. Printed characters build up
 * in outputBuffer until os_flush sends them out through OsFlush and clears the buffer. Commands
 * queued by AddInputRequest replace the typed line on the next os_input, and currentCommand then
 * tags the next flush with that command. Handlers for the Os events must be attached before
 * RunGame, because most callbacks raise their event without checking for subscribers.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Nortemex
{
	public class Interpreter
	{
		#region Fields

		/// <summary>
		/// In Dictionary mode, once the buffer holds at least this many characters, os_printchar
		/// flushes it at the next space, so a long word list reaches OsFlush in several pieces.
		/// </summary>
		private const int DICTIONARY_FLUSH = 256;

		/// <summary>
		/// Holding the delegates in a static array keeps them reachable for the life of the type,
		/// so the garbage collector cannot reclaim them while the native side holds their function
		/// pointers. The static constructor casts them by index 0 to 13, so reordering this array
		/// breaks registration.
		/// </summary>
		private static unsafe Delegate[] callbacks = new Delegate[]
			{
				new OS_PRINTCHAR(os_printchar),
				new OS_INPUT(os_input),
				new OS_READCHAR(os_readchar),
				new OS_FLUSH(os_flush),
				new OS_SAVE_FILE(os_save_file),
				new OS_LOAD_FILE(os_load_file),
				new OS_GET_GAME_FILE(os_get_game_file),
				new OS_SET_FILENUMBER(os_set_filenumber),
				new OS_GRAPHICS(os_graphics),
				new OS_CLEARGRAPHICS(os_cleargraphics),
				new OS_SETCOLOUR(os_setcolour),
				new OS_DRAWLINE(os_drawline),
				new OS_FILL(os_fill),
				new OS_SHOW_BITMAP(os_show_bitmap)
			};

		// This array is parallel to the enum Commands
		private static string[] commands = new String[]
			{
				"#save",
				"#restore",
				"#quit",
				"#cheat",
				"#dictionary"
			};

		/// <summary>
		/// Set by os_input when a queued command is answered, read by os_printchar and os_flush,
		/// and reset to None after every flush that is not skipped.
		/// </summary>
		private static Commands currentCommand = Commands.None;

		/// <summary>
		/// FIFO of Commands values: AddInputRequest appends and os_input consumes from index 0.
		/// </summary>
		private static ArrayList inputRequests = new ArrayList();
		private static StringBuilder outputBuffer = new StringBuilder();

		/// <summary>
		/// Written only by SetGameFile.
		/// </summary>
		private static string gameFilePath;
		private static string gameTitle;

		#endregion

		#region Private structs in C

		/// <summary>
		/// Mirrors a native struct in field order. The palette is marshalled as an inline array of
		/// 96 bytes rather than as a pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class L9BITMAP
		{
			public Int16 width;
			public Int16 height;
			public IntPtr bitmap;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)] 
			public byte[] palette;
			public Int16 npalette;
		}
		#endregion

		#region DLL Imports

		[DllImport("Nortemex.dll")]
		private static extern bool L9_LoadGame(string filename, string picname);

		[DllImport("Nortemex.dll")] 
		private static extern bool L9_RunGame();

		[DllImport("Nortemex.dll")]
		private static extern void L9_StopGame();

		[DllImport("Nortemex.dll")] 
		private static extern void L9_RestoreGame(string inFile);

		[DllImport("Nortemex.dll")] 
		private static extern void L9_FreeMemory();

		[DllImport("Nortemex.dll")] 
		private static extern void L9_GetPictureSize(ref int width, ref int height);

		[DllImport("Nortemex.dll")] 
		private static extern bool L9_RunGraphics();

		[DllImport("Nortemex.dll")]
		private static extern bool L9_DetectBitmaps(string path);

		[DllImport("Nortemex.dll")]
		private static extern IntPtr L9_DecodeBitmap(int n);

		/// <summary>
		/// Takes the callbacks in a fixed positional order and is called once, from the static
		/// constructor.
		/// </summary>
		[DllImport("Nortemex.dll")]
		private static extern void L9_SetCallbackFunctions(OS_PRINTCHAR os_printchar, OS_INPUT os_input,
			OS_READCHAR os_readchar, OS_FLUSH os_flush, OS_SAVE_FILE os_save_file, OS_LOAD_FILE os_load_file,
			OS_GET_GAME_FILE os_get_game_file, OS_SET_FILENUMBER os_set_filenumber, OS_GRAPHICS os_graphics,
			OS_CLEARGRAPHICS os_cleargraphics, OS_SETCOLOUR os_setcolour, OS_DRAWLINE os_drawline, OS_FILL os_fill,
			OS_SHOW_BITMAP os_show_bitmap);

		#endregion

		#region Delegates

		private delegate void OS_PRINTCHAR(char c);

		/// <summary>
		/// ibuff is a native buffer of size bytes that receives the zero-terminated input line.
		/// </summary>
		private unsafe delegate bool OS_INPUT(byte* ibuff, int size);

		private delegate byte OS_READCHAR(int millis);

		private delegate void OS_FLUSH();

		private unsafe delegate bool OS_SAVE_FILE(byte* Ptr, int Bytes);

		/// <summary>
		/// Up to Max bytes are written into Ptr, and the number actually written goes back through
		/// Bytes.
		/// </summary>
		private unsafe delegate bool OS_LOAD_FILE(byte* Ptr, int* Bytes, int Max);

		/// <summary>
		/// NewName holds a zero-terminated file name, and the callback may overwrite it in place.
		/// </summary>
		private unsafe delegate bool OS_GET_GAME_FILE(byte* NewName, int Size);

		private unsafe delegate void OS_SET_FILENUMBER(byte* NewName, int Size, int n);

		private delegate void OS_GRAPHICS(int mode);

		private delegate void OS_CLEARGRAPHICS();

		private delegate void OS_SETCOLOUR(int colour, int index);

		private delegate void OS_DRAWLINE(int x1, int y1, int x2, int y2, byte colour1, byte colour2);

		private delegate void OS_FILL(int x, int y, byte colour1, byte colour2);

		private delegate void OS_SHOW_BITMAP(int pic, int x, int y);

		#endregion

		#region Events

		#region OsFlush

		/// <summary>
		/// Handlers receive the buffered text plus the command, if any, that produced it.
		/// </summary>
		public static event OsFlushEventHandler OsFlush;

		#endregion

		#region OsInput

		/// <summary>
		/// The handler must put the player's line in Input.
		/// </summary>
		public static event OsInputEventHandler OsInput;

		#endregion

		#region OsReadchar

		/// <summary>
		/// The handler sets Character, or leaves it at 0 for no key.
		/// </summary>
		public static event OsReadcharEventHandler OsReadchar;

		#endregion
		
		#region OsSaveFile

		public static event OsSaveFileEventHandler OsSaveFile;

		#endregion

		#region OsLoadFile

		/// <summary>
		/// The handler supplies Bytes and Success.
		/// </summary>
		public static event OsLoadFileEventHandler OsLoadFile;

		#endregion

		#region OsGetGameFile

		/// <summary>
		/// The handler may replace Filename and must set Success for the new name to be adopted.
		/// </summary>
		public static event OsGetGameFileEventHandler OsGetGameFile;

		#endregion
		
		#region OsGraphics

		public static event OsGraphicsEventHandler OsGraphics;

		#endregion

		#region OsClearGraphics

		public static event OsClearGraphicsEventHandler OsClearGraphics;

		#endregion

		#region OsDrawLine

		public static event OsDrawLineEventHandler OsDrawLine;

		#endregion

		#region OsFill

		public static event OsFillEventHandler OsFill;

		#endregion

		#region OsSetColour

		public static event OsSetColourEventHandler OsSetColour;

		#endregion

		#region OsShowBitmap

		public static event OsShowBitmapEventHandler OsShowBitmap;

		#endregion

		#region NewGameFile

		public static event NewGameFileEventHandler NewGameFile;

		#endregion

		#region GameFileError

		public static event GameFileErrorEventHandler GameFileError;

		#endregion

		#region InputFinished

		/// <summary>
		/// Optional: os_input raises it only when handlers are attached, after every OsInput.
		/// </summary>
		public static event InputFinishedEventHandler InputFinished;

		#endregion

		#endregion

		#region Enums

		// Must be parallel to the string[] commands.
		public enum Commands
        {
			/// <summary>
			/// Save through Dictionary are indexes into commands, so Cheat = 3 selects "#cheat".
			/// None marks the absence of a pending command.
			/// </summary>
			None = -1, Save = 0, Restore = 1, Quit = 2, Cheat = 3, Dictionary = 4
        }

		#endregion

		#region Constructor

		/// <summary>
		/// Runs before the first access to any Interpreter member, so the callbacks are registered
		/// before LoadGame or RunGame reach native code.
		/// </summary>
		static Interpreter()
		{
			L9_SetCallbackFunctions((OS_PRINTCHAR)callbacks[0], (OS_INPUT)callbacks[1],
				(OS_READCHAR)callbacks[2], (OS_FLUSH)callbacks[3], (OS_SAVE_FILE)callbacks[4],
				(OS_LOAD_FILE)callbacks[5], (OS_GET_GAME_FILE)callbacks[6], (OS_SET_FILENUMBER)callbacks[7],
				(OS_GRAPHICS)callbacks[8], (OS_CLEARGRAPHICS)callbacks[9], (OS_SETCOLOUR)callbacks[10],
				(OS_DRAWLINE)callbacks[11], (OS_FILL)callbacks[12], (OS_SHOW_BITMAP)callbacks[13]);
		}

		#endregion

		#region Callbacks (DLL)

		/// <summary>
		/// Outside Dictionary mode characters only accumulate here. Example: in Dictionary mode
		/// with 259 buffered characters, appending a space makes 260, so all 260 go out and the
		/// buffer restarts empty. currentCommand stays Dictionary, unlike after os_flush.
		/// </summary>
		public static void os_printchar(char c)
		{
			outputBuffer.Append(c);
			
			if (currentCommand == Commands.Dictionary)
				if (outputBuffer.Length >= DICTIONARY_FLUSH && c == ' ')
				{
					OsFlushEventArgs args = new OsFlushEventArgs(outputBuffer.ToString());
					args.Command = currentCommand;
					OsFlush(args);
					outputBuffer.Remove(0, outputBuffer.Length);
				}
		}

		/// <summary>
		/// Order matters: OsInput runs first, then InputFinished sees the handler's text, then any
		/// queued command replaces that text. The check comes after OsInput because that handler
		/// itself may queue a request. Example: with [Save, Quit] queued, this call returns "#save"
		/// and sets currentCommand to Save, and the next call returns "#quit". It always reports
		/// success to the native side.
		/// </summary>
		public static unsafe bool os_input(byte* ibuff, int size)
		{
			Logger.Log(typeof(Interpreter), "os_input: Start");
			OsInputEventArgs args = new OsInputEventArgs();

			OsInput(args);

			// In the first input after a command may have been
			// responded, we have to fire an InputFinished event.
			if (InputFinished != null)
				InputFinished(new InputFinishedEventArgs(args.Input));

			// In some games (Railway) there are more than one input
			// requests after a previous response. The check about the 
			// input request must be before setting the return value,
			// because it is possible that a new input request was added
			// in the event handler for ordinary input.
			if (inputRequests.Count > 0)
			{
				// Relies on commands being parallel to the Commands enum.
				args.Input = commands[(int)inputRequests[0]];
				currentCommand = (Interpreter.Commands)inputRequests[0];
				inputRequests.RemoveAt(0);
			}
				
			Logger.Log(typeof(Interpreter), "os_input: '" + args.Input + "'");
			StringToBytes(args.Input, ibuff, size);

			return true;
		}

		/// <summary>
		/// Reuses the single readcharArgs instance. Character is cleared first so a handler that
		/// sets nothing yields 0 instead of the previous key.
		/// </summary>
		public static byte os_readchar(int millis)
		{
			readcharArgs.Character = 0;
			readcharArgs.Millis = millis;

			OsReadchar(readcharArgs);

			if (readcharArgs.Character != 0)
				Logger.Log(typeof(Interpreter), "os_readchar: '" + readcharArgs.Character + "'");

			return readcharArgs.Character;
		}

		/// <summary>
		/// An empty buffer is skipped except in Dictionary mode. There the flush always fires and
		/// appends "\0", which marks it apart from the chunks os_printchar sends, since those carry
		/// no terminator. Resetting currentCommand afterwards means the tag applies to one flush
		/// only.
		/// </summary>
		public static void os_flush()
		{
			if (outputBuffer.Length == 0 && currentCommand != Commands.Dictionary)
				return;

			Logger.Log(typeof(Interpreter), "os_flush: '" + (outputBuffer.ToString().Replace("\r", @"\r")) + "'");

			OsFlushEventArgs args;

			if (currentCommand != Commands.Dictionary)
				args = new OsFlushEventArgs(outputBuffer.ToString());
			else
			{
				outputBuffer.Append("\0");
				args = new OsFlushEventArgs(outputBuffer.ToString());
			}

			args.Command = currentCommand;
			OsFlush(args);


			outputBuffer.Remove(0, outputBuffer.Length);

			currentCommand = Commands.None;
		}

		/// <summary>
		/// Copies the native bytes into a managed array before raising the event. The result is the
		/// handler's Success, which is false unless the handler sets it.
		/// </summary>
		public static unsafe bool os_save_file(byte* Ptr, int Bytes)
		{
			Logger.Log(typeof(Interpreter), "os_save_file");

			byte[] bytes = new byte[Bytes];
			for (int i = 0; i < Bytes; i++)
				bytes[i] = *(Ptr + i);

			OsSaveFileEventArgs args = new OsSaveFileEventArgs(bytes);

			OsSaveFile(args);

			return args.Success;
		}

		/// <summary>
		/// Example with Max = 1000: a 1200-byte array writes nothing, sets the count to 0 and
		/// returns false, while an 800-byte array is copied and sets the count to 800. A null array
		/// reports 0 bytes but still returns the handler's Success.
		/// </summary>
		public static unsafe bool os_load_file(byte* Ptr, int* Bytes, int Max)
		{
			Logger.Log(typeof(Interpreter), "os_load_file");

			OsLoadFileEventArgs args = new OsLoadFileEventArgs(Max);

			OsLoadFile(args);

			if (args.Bytes != null && args.Bytes.Length > Max)
			{
				*Bytes = 0;
				return false;
			}

			if (args.Bytes != null)
			{
				for (int i = 0; i < args.Bytes.Length; i++)
					*(Ptr + i) = args.Bytes[i];

				*Bytes = args.Bytes.Length;
			}
			else
				*Bytes = 0;

			return args.Success;
		}

		/// <summary>
		/// The handler's Filename is written back to the native buffer whether or not it succeeds.
		/// Only success records it through SetGameFile, which raises NewGameFile.
		/// </summary>
		public static unsafe bool os_get_game_file(byte* NewName, int Size)
		{
			string filename = BytesToString(NewName, Size);

			OsGetGameFileEventArgs args = new OsGetGameFileEventArgs(filename);

			OsGetGameFile(args);

			Logger.Log(typeof (Interpreter), "os_get_game_file: " + args.Filename);

			StringToBytes(args.Filename, NewName, Size);

			if (args.Success)
				SetGameFile(args.Filename);

			return args.Success;
		}

		/// <summary>
		/// Scans backwards from the end of the name for the last digit and replaces it with the
		/// digit for n. Example: "disk11.dat" with n = 2 becomes "disk12.dat". The name goes back
		/// to the native buffer and is recorded only when that file exists, otherwise the buffer is
		/// left unchanged.
		/// </summary>
		public static unsafe void os_set_filenumber(byte* NewName, int Size, int n)
		{
			StringBuilder sb = new StringBuilder(BytesToString(NewName, Size));
			int i = sb.Length;

			do
				--i;
			while (!char.IsDigit(sb[i]) && i > 0);

			// The index and count limit the replacement to the one character at i, so other copies
			// of the same digit stay as they are. 48 + n gives the character code of the digit n.
			sb.Replace(sb[i], (char) (48 + n), i, 1);

			string s = sb.ToString();

			if (File.Exists(s))
			{
				StringToBytes(s, NewName, Size);
				SetGameFile(s);
			}

			Logger.Log(typeof(Interpreter), "os_set_filenumber: '" + s + "', n: " + n);
		}

		/// <summary>
		/// The drawing callbacks below pass their arguments to the event unchanged.
		/// </summary>
		public static void os_graphics(int mode)
		{
			Logger.Log(typeof (Interpreter), "os_graphics: " + mode);
			OsGraphics(new OsGraphicsEventArgs(mode));
		}

		public static void os_cleargraphics()
		{
			Logger.Log(typeof(Interpreter), "os_cleargraphics");
			OsClearGraphics(new OsClearGraphicsEventArgs());
		}

		public static void os_setcolour(int colour, int index)
		{
			OsSetColour(new OsSetColourEventArgs(colour, index));
		}

		public static void os_drawline(int x1, int y1, int x2, int y2, byte colour1, byte colour2)
		{
			OsDrawLine(new OsDrawLineEventArgs(x1, y1, x2, y2, colour1, colour2));
		}

		public static void os_fill(int x, int y, byte colour1, byte colour2)
		{
			OsFill(new OsFillEventArgs(x, y, colour1, colour2));
		}

		public static void os_show_bitmap(int pic, int x, int y)
		{
			Logger.Log(typeof(Interpreter), "os_show_bitmap: " + pic + ", x: " + x + ", y: " + y);

			OsShowBitmap(new OsShowBitmapEventArgs(pic, x, y));
		}

		#endregion

		#region Methods

		public static string GameFilePath
		{
			get { return gameFilePath; }
		}

		public static string GameTitle
		{
			get { return gameTitle; }
		}

		/// <summary>
		/// On failure GameFileError is raised and os_flush then delivers any text the native side
		/// buffered during the attempt.
		/// </summary>
		public static bool LoadGame(string filename, string picname)
		{
			Logger.Log(typeof(Interpreter), "LoadGame: " + filename);

			bool loaded = L9_LoadGame(filename, picname);

			if (loaded)
				SetGameFile(filename);
			else
			{
				GameFileError(new GameFileErrorEventArgs());
				os_flush();
			}

			return loaded;
		}

		/// <summary>
		/// Returns the native result. The native library drives the callbacks above while the game
		/// runs.
		/// </summary>
		public static bool RunGame()
		{
			return L9_RunGame();
		}

		public static void StopGame()
		{
			L9_StopGame();
		}

		public static void RestoreGame(string inFile)
		{
			L9_RestoreGame(inFile);
		}

		public static void FreeMemory()
		{
			L9_FreeMemory();
		}

		/// <summary>
		/// The native side fills width and height through the references.
		/// </summary>
		public static void GetPictureSize(ref int width, ref int height)
		{
			L9_GetPictureSize(ref width, ref height);
		}

		public static bool RunGraphics()
		{
			return L9_RunGraphics();
		}

		public static bool DetectBitmaps(string path)
		{
			return L9_DetectBitmaps(path);
		}

		public static IntPtr DecodeBitmap(int n)
		{
			return L9_DecodeBitmap(n);
		}

        /// <summary>
        /// Every command must be sent before the game waits for the next input. The native dll sends
        /// an input request to ReadLine, after it has asked user input. Thus any command arrives
        /// too late. This function stores the input request in a list and the next input request 
        /// (or the next user input) returns this command.
        /// </summary>
		public static void AddInputRequest(Commands command)
		{
			Logger.Log(typeof(Interpreter), "AddInputRequest: " + command);

			// Appending keeps the commands in order, and each later os_input answers one of them.
			inputRequests.Add(command);
		}

		/// <summary>
		/// Called from LoadGame, os_get_game_file and os_set_filenumber. Path and title are updated
		/// before NewGameFile is raised, so handlers read the new values through GameFilePath and
		/// GameTitle.
		/// </summary>
		public static void SetGameFile(string filePath)
		{
			gameFilePath = filePath;
			gameTitle = L9Cut.GetGameTitle(filePath);

			NewGameFile(new NewGameFileEventArgs());
		}

		/// <summary>
		/// Stops at the first zero byte or after size bytes and maps each byte to the char with the
		/// same code.
		/// </summary>
		private static unsafe string BytesToString(byte* source, int size)
		{
			StringBuilder sb = new StringBuilder();

			for (int i = 0; *(source + i) != 0 && i < (size); ++i)
				sb.Append(Convert.ToChar(*(source + i)));

			return sb.ToString();
		}

		/// <summary>
		/// Writes nothing when source is null or longer than max, otherwise copies at most max - 1
		/// characters and ends with a zero byte. Example with max = 8: "north" fills indexes 0 to 4
		/// with the terminator at 5, and an 8-character string keeps its first 7 characters, loses
		/// the last and puts the terminator at 7. Convert.ToByte throws OverflowException for
		/// characters above 255.
		/// </summary>
		private static unsafe void StringToBytes(string source, byte* target, int max)
		{
			if (source == null || source.Length > max)
				return;

			int i = 0;

			for (; i < source.Length && i < (max - 1); ++i)
				*(target + i) = Convert.ToByte(source[i]);

			*(target + i) = 0;
		}

		#endregion

		#region Temp fields for callback functions

		/// <summary>
		/// Shared by every os_readchar call, so its values change on each call.
		/// </summary>
		private static OsReadcharEventArgs readcharArgs = new OsReadcharEventArgs(0);

		#endregion
	}

	#region OsFlushEventArgs

	/// <summary>
	/// Command stays None unless os_flush or os_printchar sets it.
	/// </summary>
	public class OsFlushEventArgs : EventArgs
	{
		private string text;
		private Interpreter.Commands command = Interpreter.Commands.None;

		public OsFlushEventArgs(string text)
		{
			this.text = text;
		}

		public Interpreter.Commands Command
		{
			get { return command; }
			set { command = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}
	}

	#endregion

	#region OsInputEventArgs

	/// <summary>
	/// Input starts null. If the handler leaves it null and no command is queued, StringToBytes
	/// writes nothing to the native buffer.
	/// </summary>
	public class OsInputEventArgs : EventArgs
	{
		private string input;

		public string Input
		{
			get { return input; }
			set { input = value; }
		}
	}

	#endregion

	#region OsReadcharEventArgs

	public class OsReadcharEventArgs : EventArgs
	{
		private byte character;
		private int millis;

		public OsReadcharEventArgs(int millis)
		{
			this.millis = millis;
		}

		public byte Character
		{
			get { return character; }
			set { character = value; }
		}

		public int Millis
		{
			get { return millis; }
			set { millis = value; }
		}
	}

	#endregion

	#region OsSaveFileEventArgs
	
	public class OsSaveFileEventArgs : EventArgs
	{
		private byte[] bytes;
		private bool success;

		public OsSaveFileEventArgs(byte[] bytes)
		{
			this.bytes = bytes;
		}

		public byte[] Bytes
		{
			get { return bytes; }
			set { bytes = value; }
		}

		public bool Success
		{
			get { return success; }
			set { success = value; }
		}
	}

	#endregion

	#region OsLoadFileEventArgs

	/// <summary>
	/// MaxBytes is the native buffer capacity, and os_load_file rejects a longer Bytes array.
	/// </summary>
	public class OsLoadFileEventArgs : EventArgs
	{
		private byte[] bytes;
		private int maxBytes;
		private bool success;

		public OsLoadFileEventArgs(int maxBytes)
		{
			this.maxBytes = maxBytes;
		}

		public byte[] Bytes
		{
			get { return bytes; }
			set { bytes = value; }
		}

		public bool Success
		{
			get { return success; }
			set { success = value; }
		}

		public int MaxBytes
		{
			get { return maxBytes; }
			set { maxBytes = value; }
		}
	}

	#endregion

	#region OsGetGameFileEventArgs

	/// <summary>
	/// Filename starts as the name read from the native buffer.
	/// </summary>
	public class OsGetGameFileEventArgs : EventArgs
	{
		private string filename;
		private bool success;

		public OsGetGameFileEventArgs(string filename)
		{
			this.filename = filename;
		}

		public string Filename
		{
			get { return filename; }
			set { filename = value; }
		}

		public bool Success
		{
			get { return success; }
			set { success = value; }
		}
	}

	#endregion

	#region NewGameFileEventArgs

	public class NewGameFileEventArgs : EventArgs
	{
		public NewGameFileEventArgs()
		{
		}
	}

	#endregion

	#region OsGraphicsEventArgs

	public class OsGraphicsEventArgs : EventArgs
	{
		private int mode;

		public OsGraphicsEventArgs(int mode)
		{
			this.mode = mode;
		}

		public int Mode
		{
			get { return mode; }
			set { mode = value; }
		}
	}

	#endregion

	#region InputFinishedEventArgs

	/// <summary>
	/// Input holds the handler's line before any queued command replaces it.
	/// </summary>
	public class InputFinishedEventArgs : EventArgs
	{
		private string input;

		public InputFinishedEventArgs(string input)
		{
			this.input = input;
		}

		public string Input
		{
			get { return input; }
			set { input = value; }
		}
	}

	#endregion

	#region GameFileErrorEventArgs

	public class GameFileErrorEventArgs : EventArgs
	{
		public GameFileErrorEventArgs()
		{
		}
	}

	#endregion

	#region OsClearGraphicsEventArgs

	public class OsClearGraphicsEventArgs : EventArgs
	{
		public OsClearGraphicsEventArgs()
		{
		}
	}

	#endregion

	#region OsSetColourEventArgs

	public class OsSetColourEventArgs : EventArgs
	{
		private int colour;
		private int index;

		public OsSetColourEventArgs(int colour, int index)
		{
			this.colour = colour;
			this.index = index;
		}

		public int Colour
		{
			get { return colour; }
			set { colour = value; }
		}

		public int Index
		{
			get { return index; }
			set { index = value; }
		}
	}

	#endregion

	#region OsDrawLineEventArgs

	public class OsDrawLineEventArgs : EventArgs
	{
		private int x1;
		private int y1;
		private int x2;
		private int y2;
		private byte colour1;
		private byte colour2;

		public OsDrawLineEventArgs(int x1, int y1, int x2, int y2, byte colour1, byte colour2)
		{
			this.x1 = x1;
			this.y1 = y1;
			this.x2 = x2;
			this.y2 = y2;
			this.colour1 = colour1;
			this.colour2 = colour2;
		}

		public int X1
		{
			get { return x1; }
			set { x1 = value; }
		}

		public int Y1
		{
			get { return y1; }
			set { y1 = value; }
		}

		public int X2
		{
			get { return x2; }
			set { x2 = value; }
		}

		public int Y2
		{
			get { return y2; }
			set { y2 = value; }
		}

		public byte Colour1
		{
			get { return colour1; }
			set { colour1 = value; }
		}

		public byte Colour2
		{
			get { return colour2; }
			set { colour2 = value; }
		}
	}

	#endregion

	#region OsFillEventArgs

	public class OsFillEventArgs : EventArgs
	{
		private int x;
		private int y;
		private byte colour1;
		private byte colour2;

		public OsFillEventArgs(int x, int y, byte colour1, byte colour2)
		{
			this.x = x;
			this.y = y;
			this.colour1 = colour1;
			this.colour2 = colour2;
		}

		public int X
		{
			get { return x; }
			set { x = value; }
		}

		public int Y
		{
			get { return y; }
			set { y = value; }
		}

		public byte Colour1
		{
			get { return colour1; }
			set { colour1 = value; }
		}

		public byte Colour2
		{
			get { return colour2; }
			set { colour2 = value; }
		}
	}

	#endregion

	#region OsShowBitmapEventArgs

	/// <summary>
	/// The constructor's pic parameter is exposed as Number.
	/// </summary>
	public class OsShowBitmapEventArgs : EventArgs
	{
		private int number;
		private int x;
		private int y;

		public OsShowBitmapEventArgs(int pic, int x, int y)
		{
			this.number = pic;
			this.x = x;
			this.y = y;
		}

		public int Number
		{
			get { return number; }
			set { number = value; }
		}

		public int X
		{
			get { return x; }
			set { x = value; }
		}

		public int Y
		{
			get { return y; }
			set { y = value; }
		}
	}

	#endregion
}
