/*
 * Keeps the application's settings in one lazily created instance, which reads an XML settings
 * file from the user's application-data folder the first time Instance is used. Static helpers
 * build file paths: the settings and log files live under the app-data folder, and the DLLs, L9cut
 * and help file sit beside the executable. ReadSettings deserializes a ConfigXML object, and
 * SetMembers copies across only the values that pass its checks, so bad or missing entries keep
 * the field defaults. WriteSettings serializes a ConfigXML built from this instance back to the
 * same path. Code that changes settings can notify listeners through FireConfigChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Security;

namespace Nortemex
{
	/// <summary>
	/// Singleton class containing all application settings.
	/// </summary>
	public sealed class Config
	{
		// App constants.
		public const string PROGRAM_NAME	= "Nortemex.Net";
		public const string PROGRAM_VERSION = "0.9.6";
		public const string NORTEMEX_DLL		= "Nortemex.dll";
		public const string ANTLR_DLL		= "Antlr3.Runtime.dll";
		/// <summary>
		/// File names here are joined to a folder by the Get...Path methods below.
		/// </summary>
		public const string SETTINGS_FILE	= "settings.xml";
		public const string LOG_FILE		= "level9net.log";
		public const string L9CUT_EXE		= "L9cut.exe";
		public const string HELP_FILE		= "Level9Net.chm";
		/// <summary>
		/// Capacity of the recent-files list; AddToRecentFiles creates or pads the array to this
		/// length.
		/// </summary>
		private const int MAX_RECENT_FILES	= 10;
	
		// Palettes.
		public enum Palette
		{
			UserDefined,
			Amiga,
			Spectrum
		}
		
		/// <summary>
		/// Returns the file path to the config file.
		/// </summary>
		public static string GetConfigFilePath()
		{
			// Paths are joined with a literal backslash rather than Path.Combine, so they use
			// Windows separators.
			return Config.GetAppDataPath() + @"\" + SETTINGS_FILE;
		}
		
		/// <summary>
		/// Returns the file path to the application data folder.
		/// </summary>
		public static string GetAppDataPath()
		{
			// The folder name is written literally here and matches PROGRAM_NAME.
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Nortemex.Net";
		}
		
		/// <summary>
		/// Returns the file path to the log file.
		/// </summary>
		public static string GetLogFilePath()
		{
			return Config.GetAppDataPath() + @"\" + Config.LOG_FILE;
		}
		
		/// <summary>
		/// Returns the file path to the interpreter dll.
		/// </summary>
		public static string GetLevel9DLLPath()
		{
			return Application.StartupPath + @"\" + NORTEMEX_DLL;
		}
		
		/// <summary>
		/// Returns the file path to the ANTLR dll.
		/// </summary>
		public static string GetAntlrPath()
		{
			return Application.StartupPath + @"\" + ANTLR_DLL;
		}

		/// <summary>
		/// Returns the file path to L9cut.exe.
		/// </summary>
		public static string GetL9CutPath()
		{
			return Application.StartupPath + @"\" + L9CUT_EXE;
		}
		
		/// <summary>
		/// Returns the file path to the help file.
		/// </summary>
		public static string GetHelpFilePath()
		{
			return Application.StartupPath + @"\" + HELP_FILE;
		}

		// The single instance of this class.
		private static Config instance;
		public static Config Instance
		{
			get
			{
				// The first access builds the instance, and the constructor reads the settings
				// file at that point.
				if(instance == null)
					instance = new Config();
				return instance;
			}
		}

		/// <summary>
		/// Private contructor. Creates a new config object with default
		/// or valid settings.
		/// </summary>
		private Config()
		{
			// Field initializers have already run at this point, so every setting has its default
			// before ReadSettings overwrites the ones it accepts. With no settings file, the
			// defaults stay as they are.
			if( File.Exists( GetConfigFilePath() ) )
				ReadSettings();
		}
	
		/// <summary>
		/// Returns true if the singleton instance has been created.
		/// </summary>
		public static bool IsInitialized()
		{
			// Lets callers ask whether settings exist without calling Instance, which would
			// trigger a file read.
			return !(instance == null);
		}

		/// <summary>
		/// Returns the currently selected palette from the list of palettes.
		/// </summary>
		public Color[] GetActivePalette()
		{
			// The Amiga palette is the starting value, so a paletteSelection outside the three
			// cases (for example a value cast from an int) still returns a palette.
			Color[] selectedPalette = amigaPalette;
			
			switch(paletteSelection)
			{
				case(Palette.Amiga):
					selectedPalette = amigaPalette;
					break;
					
				case(Palette.Spectrum):
					selectedPalette = spectrumPalette;
					break;
					
				case(Palette.UserDefined):
					selectedPalette = userPalette;
					break;
			}
			
			return selectedPalette;
		}
				
		/// <summary>
		/// Add a filepath to the list of recent files.
		/// </summary>
		public void AddToRecentFiles(string file)
		{
			// A list read from XML may be null or shorter than MAX_RECENT_FILES. For example,
			// three stored entries are padded with seven null slots, so the shift below always has
			// room.
			if(recentFiles == null)
				recentFiles = new String[MAX_RECENT_FILES];
			
			if(recentFiles.Length < MAX_RECENT_FILES)
				Array.Resize(ref recentFiles, MAX_RECENT_FILES);
							
				
			int index = 0;
			// Scans for an existing copy; index++ moves on even when a slot is null. A duplicate
			// sets file to null, which leaves the list unchanged rather than moving that entry to
			// the front.
			while(file != null && index < recentFiles.Length)
			{
				if(file.Equals(recentFiles[index++]))
				{
					file = null;
				}				
			}
			
			if(file != null)
			{
				// Shifts entries down one slot from the end, and the last entry drops off when the
				// list is full. Example: ["a","b",null,…] plus "c" copies b into slot 2 and a into
				// slot 1, then slot 0 becomes "c", giving ["c","a","b",null,…].
				for(int i = (recentFiles.Length-1); i > 0; i--)
				{
					if(recentFiles[i-1] != null)
						recentFiles[i] = recentFiles[i-1];
				}
				
				recentFiles[0] = file;
			}		
		}

		/// <summary>
		/// Fires the ConfigChanged event with default arguments. 
		/// </summary>
		public void FireConfigChanged()
		{
			// The event field is null when nobody has subscribed, so it is checked before
			// invoking.
			if(ConfigChanged != null)
				ConfigChanged(new ConfigChangedEventArgs());
		}

		/// <summary>
		/// Writes the current settings to an xml file using
		/// serialization.
		/// </summary>
		public void WriteSettings()
		{
			// Declared outside the try so the catch block can close a writer that was opened
			// before the failure.
			TextWriter tw = null;
			try
			{
				XmlSerializer sr = new XmlSerializer(typeof(ConfigXML));				
				tw = new StreamWriter(GetConfigFilePath());				
				sr.Serialize(tw, new ConfigXML(this));
				tw.Close();
			}
			catch(Exception e)
			{
				// Errors are logged and swallowed, so a failed save leaves the in-memory settings
				// unchanged and raises nothing to the caller.
				Logger.Log(this, "WriteSettingsXml", e);
				if(tw != null) tw.Close();
			}
		}
		
		/// <summary>
		/// Reads the settings from an XML file using serialization.
		/// </summary>
		private void ReadSettings()
		{
			FileStream fs = null;
			try
			{
				XmlSerializer sr = new XmlSerializer(typeof(ConfigXML));
				fs = new FileStream(GetConfigFilePath(), FileMode.Open);
				XmlTextReader xr = new XmlTextReader(fs);
				// With a null resolver, the reader does not fetch external DTDs or entities named
				// in the file.
				xr.XmlResolver = null;
					
				// Deserialize stuff from file.
				ConfigXML xml = (ConfigXML)sr.Deserialize(xr);
					
				// Pass the XML object back to Config.
				SetMembers(xml);
				fs.Close();
			}
			catch(Exception e)
			{
				// On any failure the defaults stay in place, except for values SetMembers had
				// already copied before the exception.
				ErrorHandler.Handle(this,"Error reading settings file - Using default configuration.",e);
				if(fs != null) fs.Close();
			}
		}

		/// <summary>
		/// Sets the members in this class from an ConfigXML object.
		/// </summary>
		private void SetMembers(ConfigXML xml)
		{
			if(xml == null) return;
			
			// Visibility settings.
			this.showStatusBar			= xml.show_status_bar;
			this.showToolbar			= xml.show_toolbar;
			this.showTitleBar			= xml.show_title_bar;
			this.showScriptPlayback		= xml.show_script_playback;
			this.showTimer				= xml.show_timer;
			
			// Script settings.
			this.scriptIncludeComments  = xml.script_include_comments;
			this.scriptOneEntryPerLine  = xml.script_one_entry_per_line;
			this.scriptInputDelay		= xml.script_input_delay;
			
			// Colour settings.
			if((xml.back_color & 0xFF000000) == 0xFF000000)
				this.backColor = Color.FromArgb(xml.back_color);
			
			// Text and input colours are also rejected when their stored int equals the
			// background's, so text is never drawn in the background colour.
			if((xml.text_color & 0xFF000000) == 0xFF000000)
				if(xml.text_color != xml.back_color)
					this.textColor = Color.FromArgb(xml.text_color);
			
			if((xml.input_color & 0xFF000000) == 0xFF000000)
				if(xml.input_color != xml.back_color)
					this.inputColor = Color.FromArgb(xml.input_color);
					
			if((xml.bar_back_color & 0xFF000000) == 0xFF000000)
				this.barBackColor = Color.FromArgb(xml.bar_back_color);
			
			if((xml.bar_text_color & 0xFF000000) == 0xFF000000)
				if(xml.bar_text_color != xml.bar_back_color)
					this.barTextColor = Color.FromArgb(xml.bar_text_color);
					
			// Scaling, sizing and font settings.
			if(BitmapFonts.Get(xml.font_type, xml.font_scaling) != null)
			{
				this.font = BitmapFonts.Get(xml.font_type, xml.font_scaling);
				this.fontScaling = xml.font_scaling;
			}		
			// Bounds come from the first and last array elements (1 to 10 here), which relies on
			// lineSpacings staying sorted in ascending order.
			if(xml.line_spacing <= lineSpacings[lineSpacings.Length-1]
				&& xml.line_spacing >= lineSpacings[0])
				this.lineSpacing = xml.line_spacing;

			// Accepted range is 1 to 4, taken from the ends of imageScalings.
			if(xml.image_scaling <= imageScalings[imageScalings.Length-1]
				&& xml.image_scaling >= imageScalings[0])
				this.imageScaling = xml.image_scaling;
			
			if(xml.recent_files != null)
				this.recentFiles = xml.recent_files;
				
			// Palette settins.
			if(xml.palette_selection >= 0 && xml.palette_selection <= (int)Palette.Spectrum)
				this.paletteSelection = (Palette)xml.palette_selection;
			
			if(xml.user_palette != null && xml.user_palette.Length > 0)
			{
				// Writes into the existing userPalette array by index, so slots beyond the stored
				// array's length keep their current colours.
				for(int i = 0; i < xml.user_palette.Length; i++)
					userPalette[i] = Color.FromArgb(xml.user_palette[i]);
			}

			// Default window sizes.
			if(xml.client_width > 0 && xml.client_height > 0)
			{			
				// A size is replaced only when both dimensions are positive; a zero or missing
				// dimension keeps the default.
				this.clientSize.Width	= xml.client_width;
				this.clientSize.Height	= xml.client_height;
			}
			if(xml.script_editor_width > 0 && xml.script_editor_height > 0)
			{			
				this.scriptEditorSize.Width	= xml.script_editor_width;
				this.scriptEditorSize.Height	= xml.script_editor_height;
			}
			if(xml.text_viewer_width > 0 && xml.text_viewer_height > 0)
			{			
				this.textViewerSize.Width	= xml.text_viewer_width;
				this.textViewerSize.Height	= xml.text_viewer_height;
			}
			if(xml.dict_viewer_width > 0 && xml.dict_viewer_height > 0)
			{			
				this.dictViewerSize.Width	= xml.dict_viewer_width;
				this.dictViewerSize.Height	= xml.dict_viewer_height;
			}
			
		}			

		#region Window and dialog.
		/// <summary>
		/// A mutable width and height pair. The size properties return the stored object itself, so
		/// callers resize windows by setting Width and Height on it, or by calling FromSize, even
		/// though the properties have no setters.
		/// </summary>
		public class WindowSize
		{
			public WindowSize(int width, int height)
			{
				this.width = width;
				this.height = height;
			}
			
			public Size ToSize()
			{
				return new Size(width, height);
			}
			
			public void FromSize(Size size)
			{
				this.width = size.Width;
				this.height = size.Height;
			}
			
			private int width;
			public int Width
			{
				get { return width; }
				set { width = value; }
			}
			
			private int height;
			public int Height
			{
				get { return height; }
				set { height = value; }
			}
		} // WindowSize.
		
		/// <summary>
		/// Default sizes, used until valid values are read from the settings file.
		/// </summary>
		private WindowSize clientSize		= new WindowSize(644, 600);
		private WindowSize scriptEditorSize	= new WindowSize(600, 440);
		private WindowSize textViewerSize	= new WindowSize(600, 440);
		private WindowSize dictViewerSize	= new WindowSize(600, 440);
			
		private bool showToolbar			= true;
		private bool showStatusBar			= true;
		private bool showTitleBar			= true;
		private bool showTimer				= true;
		private bool showScriptPlayback		= true;
		
		public WindowSize ClientSize
		{
			get { return clientSize; }
		}

		public WindowSize ScriptEditorSize
		{
			get { return scriptEditorSize; }
		}
		
		public WindowSize TextViewerSize
		{
			get { return textViewerSize; }
		}
		
		public WindowSize DictViewerSize
		{
			get { return dictViewerSize; }
		}

		public bool ShowToolbar
		{
			get { return showToolbar; }
			set { showToolbar = value; }
		}
		
		public bool ShowStatusBar
		{
			get { return showStatusBar; }
			set { showStatusBar = value; }
		}
		
		public bool ShowTitleBar
		{
			get { return showTitleBar; }
			set { showTitleBar = value; }
		}

		public bool ShowScriptPlayback
		{
			get { return showScriptPlayback; }
			set { showScriptPlayback = value; }
		}

		public bool ShowTimer
		{
			get { return showTimer; }
			set { showTimer = value; }
		}
		#endregion

		#region Palette colours.
		private Color textColor		= Color.LightGray;
		private Color inputColor	= Color.Yellow;
		private Color backColor		= Color.Black;
		private Color barTextColor	= Color.Black;
		private Color barBackColor	= Color.LightGray;
		
		/// <summary>
		/// Eight colours, defined in code and never loaded from the settings file.
		/// </summary>
		private Color[] amigaPalette =
		{
			Color.FromArgb(0x00, 0x00, 0x00),
			Color.FromArgb(0xFF, 0x00, 0x00),
			Color.FromArgb(0x30, 0xE8, 0x30),
			Color.FromArgb(0xFF, 0xFF, 0x00),
			Color.FromArgb(0x00, 0x00, 0xFF),
			Color.FromArgb(0xA0, 0x68, 0x00),
			Color.FromArgb(0x00, 0xFF, 0xFF),
			Color.FromArgb(0xFF, 0xFF, 0xFF)
		};

		private Color[] spectrumPalette =
		{
			Color.FromArgb(0x00,0x00,0x00), 
			Color.FromArgb(0x00,0x00,0xFC),
			Color.FromArgb(0x00,0xFC,0x00),
			Color.FromArgb(0x00,0xFC,0xFC),
			Color.FromArgb(0xFC,0x00,0x00),
			Color.FromArgb(0xF0,0x00,0xFC),
			Color.FromArgb(0xFC,0xFC,0x00), 
			Color.FromArgb(0xFC,0xFC,0xFC), 			
		};
		
		/// <summary>
		/// Starts with the same values as amigaPalette but is a separate array, so editing the user
		/// palette in place leaves the Amiga palette untouched.
		/// </summary>
		private Color[] userPalette =
		{
			Color.FromArgb(0x00, 0x00, 0x00),
			Color.FromArgb(0xFF, 0x00, 0x00),
			Color.FromArgb(0x30, 0xE8, 0x30),
			Color.FromArgb(0xFF, 0xFF, 0x00),
			Color.FromArgb(0x00, 0x00, 0xFF),
			Color.FromArgb(0xA0, 0x68, 0x00),
			Color.FromArgb(0x00, 0xFF, 0xFF),
			Color.FromArgb(0xFF, 0xFF, 0xFF)
		};

		/// <summary>
		/// Amiga is the default; GetActivePalette maps this value to one of the three arrays.
		/// </summary>
		private Palette paletteSelection = Palette.Amiga;
		
		public Color TextColor
		{
			get { return textColor; }
			set { textColor = value; }
		}
		
		public Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}
		
		public Color InputColor
		{
			get { return inputColor; }
			set { inputColor = value; }
		}
		
		public Color BarTextColor
		{
			get { return barTextColor; }
			set { barTextColor = value; }
		}
		
		public Color BarBackColor
		{
			get { return barBackColor; }
			set { barBackColor = value; }
		}

		public Color[] AmigaPalette
		{
			get { return amigaPalette; }
		}

		public Color[] SpectrumPalette
		{
			get { return spectrumPalette; }
		}
		
		public Color[] UserPalette
		{
			get { return userPalette; }
			set { userPalette = value; }
		}

		public Palette PaletteSelection
		{
			get { return paletteSelection; }
			set { paletteSelection = value; }
		}
		#endregion
		#region Font and scaling.
	
		/// <summary>
		/// Runs at construction, before ReadSettings, so there is a font even when the file is
		/// missing or its font is rejected.
		/// </summary>
		private BitmapFont font = BitmapFonts.Get("Atari ST", 1);
		private int fontScaling = 1;

		// The possible scaling values for image transition effects.
		private int[] imageScalings = new int[] {1, 2, 3, 4};
		/// <summary>
		/// The default of 2 lies inside the imageScalings range that SetMembers enforces.
		/// </summary>
		private int imageScaling = 2;

		// The possible spacings between lines of text.
		private int[] lineSpacings = new int[]
			{ 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
		/// <summary>
		/// The default of 1 is the lowest value in lineSpacings.
		/// </summary>
		private int lineSpacing = 1;

		public int LineSpacing
		{
			get { return lineSpacing; }
			set { lineSpacing = value; }
		}
		
		public int[] LineSpacings
		{
			get { return lineSpacings; }
		}

		public BitmapFont Font
		{
			get { return font; }
			set { font = value; }
		}

		public int FontScaling
		{
			get { return fontScaling; }
			set { fontScaling = value; }
		}
		
		public int ImageScaling
		{
			get { return imageScaling; }
			set { imageScaling = value; }
		}
		
		public int[] ImageScalings
		{
			get { return imageScalings; }
		}
		#endregion

		#region General preferences.
		private bool scriptIncludeComments	= false;
		private bool scriptOneEntryPerLine	= false;
		private int scriptInputDelay		= 2;
		/// <summary>
		/// The delay choices offered through ScriptInputDelays.
		/// </summary>
		private int[] scriptInputDelays		= new int[]
			{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

		public bool ScriptIncludeComments
		{
			get { return scriptIncludeComments; }
			set { scriptIncludeComments = value; }
		}

		public bool ScriptOneEntryPerLine
		{
			get { return scriptOneEntryPerLine; }
			set { scriptOneEntryPerLine = value; }
		}

		public int ScriptInputDelay
		{
			get { return scriptInputDelay; }
			set { scriptInputDelay = value; }
		}

		public int[] ScriptInputDelays
		{
			get { return scriptInputDelays; }
		}
	
		#endregion
	
		#region Recent files list.
	
		/// <summary>
		/// Null until it is loaded from XML or first filled by AddToRecentFiles, so RecentFiles can
		/// return null. A setter value of any length is stored as given.
		/// </summary>
		private string[] recentFiles;

		public string[] RecentFiles
		{
			get { return recentFiles; }
			set { recentFiles = value; }
		}	
	
		#endregion
	
		#region Logging.
		
		/// <summary>
		/// Static, so it can be read before Instance exists. SetMembers does not set it.
		/// </summary>
		private static bool loggingEnabled = false;
		public static bool LoggingEnabled
		{
			get { return loggingEnabled; }
			set { loggingEnabled = value; }
		}
		#endregion
		#region ConfigChanged EventHandler.
		/// <summary>
		/// Raised by FireConfigChanged; the handler receives a ConfigChangedEventArgs with default
		/// values.
		/// </summary>
		public event ConfigChangedEventHandler ConfigChanged;
		#endregion
	}

}
