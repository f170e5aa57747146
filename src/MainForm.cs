using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Nortemex
{
  /// <summary>
  /// Main window and UI logic for the Nortemex.Net adventure game emulator.
  /// Handles menus, toolbar, script playback, and coordination of the
  /// interpreter thread with the display panel.
  /// </summary>
  public class MainForm : Form
  {
    #region Members

    /// <summary>Command-line flag to enable file logging.</summary>
    private const string COMMAND_LINE_LOGGING    = "-logging";

    /// <summary>Base title bar text shown when no game is loaded.</summary>
    private const string TITLE_BAR_TEXT          = Config.PROGRAM_NAME + " " + Config.PROGRAM_VERSION;

    // -- Toolbar buttons --

    /// <summary>Toolbar button for loading a game file.</summary>
    private SimpleToolBarButton toolbarButtonLoadGame;

    /// <summary>Toolbar button for saving the current position.</summary>
    private SimpleToolBarButton toolbarButtonSavePos;

    /// <summary>Toolbar button for restoring a saved position.</summary>
    private SimpleToolBarButton toolbarButtonRestorePos;

    /// <summary>Toolbar button for showing the scrollback window.</summary>
    private SimpleToolBarButton toolbarButtonScrollback;

    /// <summary>Toolbar button for toggling fullscreen mode.</summary>
    private SimpleToolBarButton toolbarButtonFullscreen;

    /// <summary>Toolbar button for opening the settings dialog.</summary>
    private SimpleToolBarButton toolbarButtonSettings;

    /// <summary>Toolbar button for opening the dictionary viewer.</summary>
    private SimpleToolBarButton toolbarButtonDictionary;

    /// <summary>Toolbar button for opening the L9Cut dialog.</summary>
    private SimpleToolBarButton toolbarButtonL9Cut;

    /// <summary>Toolbar button for opening the script recording/editing form.</summary>
    private SimpleToolBarButton toolbarButtonScripts;

    /// <summary>Stores the pre-fullscreen window size so it can be restored.</summary>
    private Size prevSize;

    /// <summary>The script recording/editing form instance, if open.</summary>
    private ScriptForm scriptForm;

    /// <summary>Current input mode state, updated each time the game requests input.</summary>
    private InputModeEventArgs inputModeArgs;

    /// <summary>Timestamp of the last script input mode event, used to detect stalled input.</summary>
    private DateTime scriptInputModeEventTs;

    #endregion

    #region Designer Members

    private System.ComponentModel.IContainer components;
    private ToolStripMenuItem menuItemSaveScreenshot;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem menuItemReloadCurrentGame;
    private ToolStripMenuItem menuItemExtras;
    private TextBox textBoxScriptStatus;
    private Label labelScriptStatus;
    private Label labelInputDelaySeconds;
    private DomainUpDown domainUpDownInputDelay;
    private Label labelScriptInputDelay;
    private Label labelScriptPlayback;
    private Button buttonPlaybackPlay;
    private Button buttonPlaybackStop;
    private Panel mainFormPlayback;
    private ToolStripMenuItem menuItemPlayback;
    private ToolStripMenuItem menuItemTimer;
    private ToolStripMenuItem menuItemFile;
    private ToolStripMenuItem menuItemLoadGame;
    private ToolStripMenuItem menuItemSavePos;
    private ToolStripMenuItem menuItemRestorePos;
    private ToolStripMenuItem menuItemRecentFiles;
    private ToolStripMenuItem menuItemExit;
    private ToolStripMenuItem menuItemView;
    private ToolStripMenuItem menuItemFullscreen;
    private ToolStripMenuItem menuItemScrollback;
    private ToolStripMenuItem menuItemDictionary;
    private ToolStripMenuItem menuItemL9Cut;
    private ToolStripMenuItem menuItemSettings;
    private ToolStripMenuItem menuItemToolBar;
    private ToolStripMenuItem menuItemTitleBar;
    private ToolStripMenuItem menuItemStatusBar;
    private ToolStripMenuItem menuItemScriptRecording;
    private ToolStripMenuItem menuItemHelp;
    private ToolStripMenuItem menuItemL9netHelp;
    private ToolStripMenuItem menuItemAbout;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripSeparator toolStripSeparator4;
    private MenuStrip menuStrip;
    private SimpleToolBar mainFormToolBar;
    private GamePanel gamePanel;

    /// <summary>Script timer used to pace input delays during script playback.</summary>
    private Timer scriptTimer = new Timer();

    #endregion

    #region Constructor

    /// <summary>
    /// Constructs the main form, wires up all event handlers, loads stock
    /// images, configures the toolbar and menu, restores persisted settings,
    /// and optionally loads a game file from the command line.
    /// </summary>
    /// <param name="args">Command-line arguments; the last non-flag argument is taken as a game filename to auto-load.</param>
    public MainForm(string[] args)
    {
      InitializeComponent();

      // Both the Exit item and closing the window end in Application.Exit, so on either path the
      // settings are written through this handler.
      Application.ApplicationExit   += new EventHandler(ApplicationExit);

      Interpreter.NewGameFile       += new NewGameFileEventHandler(InterpreterNewGameFile);
      Interpreter.GameFileError     += new GameFileErrorEventHandler(InterpreterGameFileError);
      Interpreter.OsSaveFile        += new OsSaveFileEventHandler(InterpreterOsSaveFile);
      Interpreter.OsLoadFile        += new OsLoadFileEventHandler(InterpreterOsLoadFile);
      Interpreter.OsGetGameFile     += new OsGetGameFileEventHandler(InterpreterOsGetGameFile);

      gamePanel.InputMode           += new InputModeEventHandler(GamePanelInputMode);

      Script.Instance.ScriptChanged += new ScriptChangedEventHandler(ScriptChanged);

      // Load stock images into menu items
      menuItemLoadGame.Image        = Images.Get(Images.Stock.Open_16x16);
      menuItemSavePos.Image         = Images.Get(Images.Stock.Savepos_16x16);
      menuItemRestorePos.Image      = Images.Get(Images.Stock.Restore_16x16);
      menuItemExit.Image            = Images.Get(Images.Stock.Exit_16x16);
      menuItemFullscreen.Image      = Images.Get(Images.Stock.Fullscreen_16x16);
      menuItemScrollback.Image      = Images.Get(Images.Stock.Scrollback_16x16);
      menuItemDictionary.Image      = Images.Get(Images.Stock.Dictionary_16x16);
      menuItemL9Cut.Image           = Images.Get(Images.Stock.L9cut_16x16);
      menuItemSettings.Image        = Images.Get(Images.Stock.Settings_16x16);
      menuItemScriptRecording.Image = Images.Get(Images.Stock.Scripts_16x16);
      menuItemL9netHelp.Image       = Images.Get(Images.Stock.Help_16x16);
      menuItemAbout.Image           = Images.Get(Images.Stock.About_16x16);

      // Create toolbar buttons mirroring the menu items
      toolbarButtonLoadGame   = new SimpleToolBarButton(menuItemLoadGame.Image,   menuItemLoadGame.Text);
      toolbarButtonSavePos    = new SimpleToolBarButton(menuItemSavePos.Image,    menuItemSavePos.Text);
      toolbarButtonRestorePos = new SimpleToolBarButton(menuItemRestorePos.Image, menuItemRestorePos.Text);
      toolbarButtonScrollback = new SimpleToolBarButton(menuItemScrollback.Image, menuItemScrollback.Text);
      toolbarButtonFullscreen = new SimpleToolBarButton(menuItemFullscreen.Image, menuItemFullscreen.Text);
      toolbarButtonSettings   = new SimpleToolBarButton(menuItemSettings.Image,   menuItemSettings.Text);
      toolbarButtonDictionary = new SimpleToolBarButton(menuItemDictionary.Image, menuItemDictionary.Text);
      toolbarButtonL9Cut      = new SimpleToolBarButton(menuItemL9Cut.Image,      menuItemL9Cut.Text);
      toolbarButtonScripts    = new SimpleToolBarButton(menuItemScriptRecording.Image, menuItemScriptRecording.Text);

      // Assemble the toolbar layout with separators between logical groups
      mainFormToolBar.AddButton(toolbarButtonLoadGame);
      mainFormToolBar.AddButton(SimpleToolBarButton.Separator);
      mainFormToolBar.AddButton(toolbarButtonSavePos);
      mainFormToolBar.AddButton(toolbarButtonRestorePos);
      mainFormToolBar.AddButton(SimpleToolBarButton.Separator);
      mainFormToolBar.AddButton(toolbarButtonDictionary);
      mainFormToolBar.AddButton(toolbarButtonScripts);
      mainFormToolBar.AddButton(toolbarButtonL9Cut);
      mainFormToolBar.AddButton(toolbarButtonSettings);
      mainFormToolBar.AddButton(SimpleToolBarButton.Separator);
      mainFormToolBar.AddButton(toolbarButtonScrollback);
      mainFormToolBar.AddButton(toolbarButtonFullscreen);

      // Script playback panel button images
      buttonPlaybackPlay.Image = Images.Get(Images.Stock.Play_16x16);
      buttonPlaybackStop.Image = Images.Get(Images.Stock.Stop_16x16);

      // Populate the input delay domain-up-down from configured values
      int[] scriptInputDelays = Config.Instance.ScriptInputDelays;
      // Items are added from last to first, so the configured order appears reversed in the
      // control. The up arrow moves towards the last configured value.
      for (int index = scriptInputDelays.Length - 1; index >= 0; --index)
        domainUpDownInputDelay.Items.Add(scriptInputDelays[index]);

      // Setting SelectedItem raises SelectedItemChanged, whose handler is wired in
      // InitializeComponent. This also writes the value back to config and sets the timer
      // interval.
      domainUpDownInputDelay.SelectedItem = Config.Instance.ScriptInputDelay;

      // Restore colours and visibility flags from persisted config
      gamePanel.ForeColor           = Config.Instance.TextColor;
      gamePanel.BackColor           = Config.Instance.BackColor;

      menuItemToolBar.Checked       = Config.Instance.ShowToolbar;
      menuItemStatusBar.Checked     = Config.Instance.ShowStatusBar;
      menuItemTitleBar.Checked      = Config.Instance.ShowTitleBar;
      menuItemPlayback.Checked      = Config.Instance.ShowScriptPlayback;
      menuItemTimer.Checked         = Config.Instance.ShowTimer;

      mainFormToolBar.Visible       = Config.Instance.ShowToolbar;
      mainFormPlayback.Visible      = Config.Instance.ShowScriptPlayback;

      // Restore the saved window size
      this.ClientSize = this.prevSize = Config.Instance.ClientSize.ToSize();
      this.Text = MainForm.TITLE_BAR_TEXT;

      UpdateRecentFiles();

      // Configure the script playback timer
      scriptTimer.Tick += new EventHandler(ScriptTimerTick);
      SetScriptTimerInterval();

      // Disable game-specific menu items until a game is loaded
      menuItemReloadCurrentGame.Enabled = false;
      menuItemSaveScreenshot.Enabled    = false;

      // Start with input mode inactive (no game running yet)
      // Running the handler once with an inactive state disables save, restore, dictionary and the
      // playback buttons. It also leaves inputModeArgs non-null before any game runs.
      this.GamePanelInputMode(new InputModeEventArgs(false, false));

      // Check for a game filename passed as a command-line argument
      if (args.Length > 0)
      {
        String filename = null;
        // Every argument except the exact, case-sensitive "-logging" flag is taken as a filename.
        // When several are given, the last one wins.
        for (int i = 0; i < args.Length; ++i)
        {
          if (MainForm.COMMAND_LINE_LOGGING.Equals(args[i]))
          {
            Config.LoggingEnabled = true;
          }
          else
          {
            filename = args[i];
          }
        }
        // An empty argument loads nothing.
        if (filename != null && filename.Length > 0)
        {
          this.LoadGame(filename);
        }
      }
    }

    #endregion

    #region Application Event Handlers

    /// <summary>
    /// Handles the application exit event. Stops any running game thread,
    /// saves the current window size, and persists all settings to disk.
    /// </summary>
    private void ApplicationExit(object sender, EventArgs e)
    {
      // Join waits for the interpreter thread to end before the settings are written.
      if (GameThread.IsRunning)
      {
        GameThread.Stop();
        GameThread.Join();
      }

      // The menu strip is hidden only in fullscreen. In that case the maximised size is not
      // stored; prevSize from before fullscreen is stored instead.
      if (!this.menuStrip.Visible)
      {
        Config.Instance.ClientSize.FromSize(prevSize);
      }
      else
      {
        Config.Instance.ClientSize.FromSize(this.ClientSize);
      }

      Config.Instance.WriteSettings();
    }

    /// <summary>
    /// Handles the Exit menu item click. Closes the application.
    /// </summary>
    private void MenuItemExitClick(object sender, EventArgs e)
    {
      Application.Exit();
    }

    /// <summary>
    /// Handles the Load Game menu item click. Shows a file-open dialog for
    /// game files and loads the selected game if the user confirms.
    /// </summary>
    private void MenuItemLoadGameClick(object sender, EventArgs e)
    {
      string filename = FileUtils.OFDGameFiles(menuItemLoadGame.Text);
      if (filename != null)
      {
        this.LoadGame(filename);
      }
    }

    /// <summary>
    /// Handles the About menu item click. Shows the About dialog.
    /// </summary>
    private void MenuItemAboutClick(object sender, EventArgs e)
    {
      AboutForm aboutForm = new AboutForm();
      aboutForm.ShowDialog(this);
    }

    /// <summary>
    /// Handles the Scrollback menu item click. Shows the scrollback buffer window.
    /// </summary>
    private void MenuItemScrollbackClick(object sender, EventArgs e)
    {
      gamePanel.ShowScrollback();
    }

    /// <summary>
    /// Handles the Save Position menu item click. Queues a save operation in
    /// the input pipeline so the game will prompt for a save file on the next
    /// read cycle, then simulates a newline to advance the game past its prompt.
    /// </summary>
    private void MenuItemSavePosClick(object sender, EventArgs e)
    {
      // Queued first so the request is already pending when the simulated newline reaches the
      // game.
      Interpreter.AddInputRequest(Interpreter.Commands.Save);
      gamePanel.SimulateKey('\n');
    }

    /// <summary>
    /// Handles the Restore Saved Position menu item click. Queues a restore
    /// operation then sends a newline keystroke to advance the game prompt.
    /// </summary>
    private void MenuItemRestorePosClick(object sender, EventArgs e)
    {
      Interpreter.AddInputRequest(Interpreter.Commands.Restore);
      // As for saving, the newline goes to the game panel directly: SendKeys delivers no
      // newline under Mono.
      gamePanel.SimulateKey('\n');
    }

    /// <summary>
    /// Handles the Toolbar menu item click. Toggles the visibility of the
    /// toolbar panel and saves the new preference to config.
    /// </summary>
    private void MenuItemToolBarClick(object sender, EventArgs e)
    {
      if (menuItemToolBar.Checked)
      {
        mainFormToolBar.Visible = false;
        menuItemToolBar.Checked = false;
        Config.Instance.ShowToolbar = false;
      }
      else
      {
        mainFormToolBar.Visible = true;
        menuItemToolBar.Checked = true;
        Config.Instance.ShowToolbar = true;
      }
    }

    /// <summary>
    /// Handles the Script Playback menu item click. Toggles the visibility of
    /// the script playback panel and saves the new preference to config.
    /// </summary>
    private void MenuItemPlaybackClick(object sender, EventArgs e)
    {
      if (menuItemPlayback.Checked)
      {
        mainFormPlayback.Visible = false;
        menuItemPlayback.Checked = false;
        Config.Instance.ShowScriptPlayback = false;
      }
      else
      {
        mainFormPlayback.Visible = true;
        menuItemPlayback.Checked = true;
        Config.Instance.ShowScriptPlayback = true;
      }
    }

    /// <summary>
    /// Handles the Title Bar menu item click. Toggles the title bar display
    /// preference and fires a config-changed event to apply it immediately.
    /// </summary>
    private void MenuItemTitleBarClick(object sender, EventArgs e)
    {
      if (menuItemTitleBar.Checked)
      {
        menuItemTitleBar.Checked = false;
        Config.Instance.ShowTitleBar = false;
      }
      else
      {
        menuItemTitleBar.Checked = true;
        Config.Instance.ShowTitleBar = true;
      }
      // These settings are not applied here; listeners of the config-changed event apply them. The
      // toolbar and playback panel, by contrast, are shown or hidden directly.
      Config.Instance.FireConfigChanged();
    }

    /// <summary>
    /// Handles the Timer menu item click. Toggles the elapsed-time display
    /// preference and fires a config-changed event to apply it immediately.
    /// </summary>
    private void MenuItemTimerClick(object sender, EventArgs e)
    {
      if (menuItemTimer.Checked)
      {
        menuItemTimer.Checked = false;
        Config.Instance.ShowTimer = false;
      }
      else
      {
        menuItemTimer.Checked = true;
        Config.Instance.ShowTimer = true;
      }
      Config.Instance.FireConfigChanged();
    }

    /// <summary>
    /// Handles the Status Bar menu item click. Toggles the status bar panel
    /// visibility preference and fires a config-changed event.
    /// </summary>
    private void MenuItemStatusBarClick(object sender, EventArgs e)
    {
      if (menuItemStatusBar.Checked)
      {
        menuItemStatusBar.Checked = false;
        Config.Instance.ShowStatusBar = false;
      }
      else
      {
        menuItemStatusBar.Checked = true;
        Config.Instance.ShowStatusBar = true;
      }
      Config.Instance.FireConfigChanged();
    }

    /// <summary>
    /// Handles the L9Cut menu item click. Shows the L9Cut dialog.
    /// </summary>
    private void MenuItemL9CutClick(object sender, EventArgs e)
    {
      L9CutForm l9CutForm = new L9CutForm();
      l9CutForm.ShowDialog(this);
    }

    /// <summary>
    /// Handles the Dictionary menu item click. Opens the dictionary viewer
    /// for the currently loaded game.
    /// </summary>
    private void MenuItemDictionaryClick(object sender, EventArgs e)
    {
      Dictionary.Instance.Show(this);
      // The newline that sends the queued request, as for saving.
      gamePanel.SimulateKey('\n');
    }

    /// <summary>
    /// Handles the Fullscreen menu item click. Toggles between fullscreen and
    /// windowed modes. Entering fullscreen hides the menu and toolbar, removes
    /// borders, and maximises the window. Exiting restores the previous size.
    /// </summary>
    private void MenuItemFullscreenClick(object sender, EventArgs e)
    {
      // Layout is suspended so the border, state and visibility changes are laid out once, at
      // ResumeLayout.
      this.SuspendLayout();

      if (this.menuStrip.Visible)
      {
        // Entering fullscreen
        if (this.WindowState == FormWindowState.Maximized)
        {
          this.WindowState = FormWindowState.Normal;
        }

        prevSize = this.ClientSize;
        gamePanel.BorderStyle    = BorderStyle.None;
        this.FormBorderStyle     = FormBorderStyle.None;
        this.WindowState         = FormWindowState.Maximized;
        mainFormToolBar.Visible  = false;
        this.menuStrip.Visible   = false;
        this.TopLevel            = true;
      }
      else
      {
        // Exiting fullscreen
        gamePanel.BorderStyle    = BorderStyle.Fixed3D;
        // Entering fullscreen hides the toolbar regardless of the setting, so its visibility comes
        // back from config rather than being forced on. The playback panel is left as it was in
        // both directions.
        mainFormToolBar.Visible  = Config.Instance.ShowToolbar;
        this.menuStrip.Visible   = true;
        this.FormBorderStyle     = FormBorderStyle.Sizable;
        this.WindowState         = FormWindowState.Normal;
        this.ClientSize          = prevSize;
      }

      this.ResumeLayout();
    }

    /// <summary>
    /// Handles the Settings menu item click. Opens the configuration dialog.
    /// </summary>
    private void MenuItemSettingsClick(object sender, EventArgs e)
    {
      ConfigForm configForm = new ConfigForm();
      configForm.ShowDialog(this);
    }

    /// <summary>
    /// Handles the Script Editor menu item click. Opens the script recording
    /// form, creating a new instance if the previous one has been disposed.
    /// </summary>
    private void MenuItemScriptRecordingClick(object sender, EventArgs e)
    {
      // A closed modeless form is disposed, and showing it again would throw, so a fresh one is
      // created.
      if (scriptForm == null || scriptForm.IsDisposed)
        scriptForm = new ScriptForm();

      scriptForm.BringToFront();
      scriptForm.Show();
    }

    /// <summary>
    /// Handles toolbar button clicks by dispatching to the corresponding menu
    /// item handler based on which toolbar button was pressed.
    /// </summary>
    private void MainFormToolBarButtonClicked(object sender, ToolbarButtonClickedEventArgs e)
    {
      if (e.Button == toolbarButtonLoadGame)
      {
        this.MenuItemLoadGameClick(sender, e);
      }
      else if (e.Button == toolbarButtonScrollback)
      {
        this.MenuItemScrollbackClick(sender, e);
      }
      else if (e.Button == toolbarButtonDictionary)
      {
        this.MenuItemDictionaryClick(sender, e);
      }
      else if (e.Button == toolbarButtonSettings)
      {
        this.MenuItemSettingsClick(sender, e);
      }
      else if (e.Button == toolbarButtonRestorePos)
      {
        this.MenuItemRestorePosClick(sender, e);
      }
      else if (e.Button == toolbarButtonFullscreen)
      {
        this.MenuItemFullscreenClick(sender, e);
      }
      else if (e.Button == toolbarButtonSavePos)
      {
        this.MenuItemSavePosClick(sender, e);
      }
      else if (e.Button == toolbarButtonL9Cut)
      {
        this.MenuItemL9CutClick(sender, e);
      }
      else if (e.Button == toolbarButtonScripts)
      {
        this.MenuItemScriptRecordingClick(sender, e);
      }
    }

    /// <summary>
    /// Handles a click on a recent-files sub-menu item. Loads the game file
    /// whose path matches the clicked menu item's text.
    /// </summary>
    private void MenuItemRecentFileClick(object sender, EventArgs e)
    {
      ToolStripMenuItem recentFileMenuItem = (ToolStripMenuItem) sender;
      // The item text is the full path stored by UpdateRecentFiles, so it also serves as the file
      // to load.
      this.LoadGame(recentFileMenuItem.Text);
    }

    /// <summary>
    /// Handles the Reload Current Game menu item click. Reloads the game from
    /// the path stored in the interpreter's current game file state.
    /// </summary>
    private void MenuItemReloadCurrentGameClick(object sender, EventArgs e)
    {
      // This item is enabled only between a NewGameFile event and a GameFileError event.
      this.LoadGame(Interpreter.GameFilePath);
    }

    /// <summary>
    /// Handles the Save Screenshot menu item click. Delegates screenshot
    /// capture to the game panel.
    /// </summary>
    private void MenuItemSaveScreenshotClick(object sender, EventArgs e)
    {
      gamePanel.SaveScreenshot();
    }

    /// <summary>
    /// Handles the Nortemex.Net Help menu item click. Opens the help file
    /// with its associated application.
    /// </summary>
    private void MenuItemL9netHelpClick(object sender, EventArgs e)
    {
      try
      {
        // Any failure to open the help file is ignored without a message. Mono opens no
        // document itself, so there the desktop's opener gets the path, with '/' separators.
        if (Environment.OSVersion.Platform == PlatformID.Unix)
          System.Diagnostics.Process.Start("xdg-open", "\"" + Config.GetHelpFilePath().Replace('\\', '/') + "\"");
        else
          System.Diagnostics.Process.Start(Config.GetHelpFilePath());
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Handles the game panel drag-drop event. If the dropped item is a file,
    /// loads it as a game file.
    /// </summary>
    private void GamePanelDragDrop(object sender, DragEventArgs e)
    {
      // Only the first dropped file is loaded; the rest are ignored.
      string[] files = (string[]) e.Data.GetData(DataFormats.FileDrop);
      if (files != null && files.Length > 0)
      {
        this.LoadGame(files[0]);
      }
    }

    /// <summary>
    /// Handles the game panel drag-enter event. Accepts the drag operation as
    /// a copy only if the data contains file drop data.
    /// </summary>
    private void GamePanelDragEnter(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        e.Effect = DragDropEffects.Copy;
      }
      else
      {
        e.Effect = DragDropEffects.None;
      }
    }

    /// <summary>
    /// Handles the main form closed event by shutting down the message loop,
    /// which causes the application to exit.
    /// </summary>
    private void MainFormFormClosed(object sender, FormClosedEventArgs e)
    {
      // Application.Exit raises ApplicationExit, where the game thread is stopped and the settings
      // are saved.
      Application.Exit();
    }

    /// <summary>
    /// Handles the main form activated event by returning focus to the game
    /// panel so keyboard input is captured correctly.
    /// </summary>
    private void MainFormActivated(object sender, EventArgs e)
    {
      this.gamePanel.Focus();
    }

    /// <summary>
    /// Handles clicks on the game panel by returning focus to it.
    /// </summary>
    private void GamePanelClick(object sender, EventArgs e)
    {
      this.gamePanel.Focus();
    }

    /// <summary>
    /// Handles input delay selection changes. Updates the config and reschedules
    /// the script playback timer with the newly selected interval.
    /// </summary>
    private void DomainUpDownInputDelaySelectedItemChanged(object sender, EventArgs e)
    {
      Config.Instance.ScriptInputDelay = (int) domainUpDownInputDelay.SelectedItem;
      SetScriptTimerInterval();
    }

    /// <summary>
    /// Handles the play/pause button click in the script playback panel. Toggles
    /// script playback: starts a new playback if none is running, pauses the
    /// timer if playback is active, or resumes if previously paused.
    /// </summary>
    private void ButtonPlaybackPlayClick(object sender, EventArgs e)
    {
      // Focus goes back to the game panel so keystrokes after the click reach the game, not the
      // button.
      gamePanel.Focus();

      Image imagePause = Images.Get(Images.Stock.Pause_16x16);
      Image imagePlay  = Images.Get(Images.Stock.Play_16x16);

      if (Script.Instance.IsPlaying)
      {
        // The paused state is read from the button icon. The comparison only matches if Images.Get
        // returns the same Image object for a stock id each time, since Image compares by
        // reference.
        if (buttonPlaybackPlay.Image.Equals(imagePlay))
        {
          // Resume paused playback
          buttonPlaybackPlay.Image = imagePause;
          scriptTimer.Start();
        }
        else
        {
          // Interrupt active playback and show play icon
          textBoxScriptStatus.Text = Script.Instance.PlaybackPos + ": Playback interrupted";
          buttonPlaybackPlay.Image = imagePlay;
          scriptTimer.Stop();
        }
      }
      else
      {
        // Start fresh playback from the beginning
        Script.Instance.StartPlayback();
        textBoxScriptStatus.Text = "Playback started";
        buttonPlaybackPlay.Image = imagePause;
        scriptTimer.Start();
      }
    }

    /// <summary>
    /// Handles the stop button click in the script playback panel. Stops
    /// playback, halts the timer, and returns focus to the game panel.
    /// </summary>
    private void ButtonPlaybackStopClick(object sender, EventArgs e)
    {
      Script.Instance.StopPlayback();
      scriptTimer.Stop();
      textBoxScriptStatus.Text = "Playback stopped";
      gamePanel.Focus();
    }

    /// <summary>
    /// Handles domain-up-down focus. Immediately moves focus back to the game
    /// panel so the numeric control does not capture keystrokes meant for the
    /// game.
    /// </summary>
    private void DomainUpDownInputDelayEnter(object sender, EventArgs e)
    {
      gamePanel.Focus();
    }

    /// <summary>
    /// Handles focus events on the script status text box by moving focus back
    /// to the game panel, preventing the status display from capturing keystrokes.
    /// </summary>
    private void TextBoxScriptStatusEnter(object sender, EventArgs e)
    {
      gamePanel.Focus();
    }

    /// <summary>
    /// Timer tick handler for script playback. Fires at the configured input
    /// delay interval. If the game is waiting for input and there are script
    /// entries remaining, automatically injects the next recorded input line.
    /// Stops the timer and resets playback when all script entries are consumed.
    /// </summary>
    private void ScriptTimerTick(object sender, EventArgs e)
    {
      // Playback waits while a recording runs, while the game thread is busy, and while the game
      // has asked for nothing new. An event without MoreLines whose timestamp equals
      // scriptInputModeEventTs has already been answered, so the same prompt never gets a second
      // line. An inactive event without MoreLines has nothing to answer.
      bool done =
        Script.Instance.IsRecording ||
        !GameThread.IsSleeping ||
        (inputModeArgs != null &&
         !inputModeArgs.MoreLines &&
         inputModeArgs.Timestamp.Equals(scriptInputModeEventTs)) ||
        (inputModeArgs != null &&
         !inputModeArgs.Active &&
         !inputModeArgs.MoreLines);

      if (done)
        return;

      // Marks this input mode event as answered. The timestamp test above covers only events
      // without MoreLines, so a continue prompt gets another 'x' on each tick until a new event
      // replaces it.
      scriptInputModeEventTs = inputModeArgs.Timestamp;

      if (inputModeArgs.MoreLines)
      {
        // Game has more output; send 'x' to advance past a pause/continue prompt
        gamePanel.SimulateKey('x');
        return;
      }

      // Retrieve the next scripted input line
      string inputLine = null;
      bool stopPlayback = false;
      int scriptPos = Script.Instance.GetNextInput(out inputLine, out stopPlayback);

      // A negative position means the script has no more input.
      if (scriptPos >= 0)
      {
        // Show progress and inject the next input line
        textBoxScriptStatus.Text = scriptPos + ": " + inputLine;
        // The newline submits the line as if it had been typed.
        gamePanel.SimulateKeys(inputLine + '\n');
        if (stopPlayback)
        {
          // The branch taken depends on the current icon. With the pause icon, which is set when
          // playback starts or resumes, this takes the interrupt branch: the timer stops, the icon
          // turns to play, and the interrupt message replaces the status text shown above. The
          // script stays in playing state, so the next click resumes. The handler never reads its
          // EventArgs, so null is passed.
          this.ButtonPlaybackPlayClick(buttonPlaybackPlay, null);
        }
      }
      else
      {
        // No more script entries; stop the timer and reset state
        textBoxScriptStatus.Text = "Playback stopped";
        scriptTimer.Stop();
        // Cleared so the first event of the next playback cannot match a timestamp left over from
        // this run.
        scriptInputModeEventTs = DateTime.MinValue;
      }
    }

    /// <summary>
    /// Handles script-changed events fired by the Script singleton. Enables
    /// playback controls if a game is waiting for input, a non-empty script
    /// is loaded and no recording is in progress, otherwise disables them.
    /// Marshals the call to the UI thread if necessary.
    /// </summary>
    private void ScriptChanged(ScriptChangedEventArgs e)
    {
      if (!this.InvokeRequired)
      {
        // Playback controls need an active input request, a non-empty script and no recording in
        // progress. Unlike GamePanelInputMode, this path also disables them whenever the
        // conditions fail.
        if (null != inputModeArgs && inputModeArgs.Active && 0 < Script.Instance.GetEntriesCount() && !Script.Instance.IsRecording)
        {
          buttonPlaybackPlay.Enabled = true;
          buttonPlaybackStop.Enabled = true;
        }
        else
        {
          buttonPlaybackPlay.Enabled = false;
          buttonPlaybackStop.Enabled = false;
        }
        // Any script change resets the icon to play. A later click on a script that is still
        // playing therefore takes the resume branch.
        buttonPlaybackPlay.Image = Images.Get(Images.Stock.Play_16x16);
      }
      else
      {
        // The UI thread calls GameThread.Stop and then blocks in GameThread.Join. A blocking
        // Invoke from the game thread at that point would never return, so calls made after a stop
        // request are dropped.
        if (!GameThread.StopRequest)
        {
          this.Invoke(new ScriptChangedEventHandler(ScriptChanged), new object[] { e });
        }
      }
    }

    /// <summary>
    /// Handles input mode state changes from the game panel. Enables or
    /// disables specific menu items and toolbar buttons based on whether the
    /// game is currently waiting for input (e.g., for restore/save dialogs).
    /// Marshals the call to the UI thread if necessary.
    /// </summary>
    private void GamePanelInputMode(InputModeEventArgs e)
    {
      if (!this.InvokeRequired)
      {
        inputModeArgs = e;
        if (e.Active)
        {
          // Game is waiting for input; enable state-dependent controls
          toolbarButtonRestorePos.Enabled = true;
          toolbarButtonSavePos.Enabled    = true;
          toolbarButtonDictionary.Enabled = true;
          menuItemRestorePos.Enabled      = true;
          menuItemSavePos.Enabled         = true;
          menuItemDictionary.Enabled      = true;

          if (!Script.Instance.IsRecording && Script.Instance.GetEntriesCount() > 0)
          {
            buttonPlaybackPlay.Enabled    = true;
            buttonPlaybackStop.Enabled    = true;
          }
        }
        else
        {
          // Game is not requesting input; disable save/restore/dictionary
          toolbarButtonRestorePos.Enabled = false;
          toolbarButtonSavePos.Enabled    = false;
          toolbarButtonDictionary.Enabled = false;
          menuItemRestorePos.Enabled      = false;
          menuItemSavePos.Enabled         = false;
          menuItemDictionary.Enabled      = false;

          // While playback runs, the buttons stay enabled even when the game is busy, so playback
          // can still be paused or stopped.
          if (!Script.Instance.IsPlaying)
          {
            buttonPlaybackPlay.Enabled    = false;
            buttonPlaybackStop.Enabled    = false;
          }
        }
      }
      else
      {
        // The same stop-request guard as in ScriptChanged. The event is dropped rather than
        // marshalled while the game thread is being stopped.
        if (!GameThread.StopRequest)
        {
          this.Invoke(new InputModeEventHandler(GamePanelInputMode), new object[] { e });
        }
      }
    }

    /// <summary>
    /// Handles OS save-file requests from the interpreter thread. Opens a
    /// file-save dialog, writes the binary save data to disk, and sets the
    /// success flag in the event args. Marshals to the UI thread if needed.
    /// </summary>
    private void InterpreterOsSaveFile(OsSaveFileEventArgs e)
    {
      // Checked before marshalling. A request that arrives during a stop returns with no dialog
      // and e.Success left as it was.
      if (GameThread.StopRequest)
        return;

      if (!this.InvokeRequired)
      {
        string filename = FileUtils.SFDSavedGameFiles(menuItemSavePos.Text);
        if (filename != null)
        {
          try
          {
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
              BinaryWriter fh = new BinaryWriter(fs);
              fh.Write(e.Bytes);
              fh.Close();
              fs.Close();
            }
            // Success is reported only after both writers are closed.
            e.Success = true;
          }
          catch (Exception exception)
          {
            ErrorHandler.Handle(this, "Error writing saved game file.", exception);
            e.Success = false;
          }
        }
        else
        {
          e.Success = false;
        }
      }
      else
      {
        // Invoke blocks the game thread until the dialog and the write finish, so e.Success is set
        // before the interpreter reads it.
        this.Invoke(new OsSaveFileEventHandler(InterpreterOsSaveFile), new object[] { e });
      }
    }

    /// <summary>
    /// Handles OS load-file requests from the interpreter thread. Opens a
    /// file-open dialog, reads up to the requested number of bytes from the
    /// selected file, and sets the success flag in the event args. Marshals
    /// to the UI thread if needed.
    /// </summary>
    private void InterpreterOsLoadFile(OsLoadFileEventArgs e)
    {
      // The same early return as in the save handler: once a stop is requested, no dialog is shown
      // and e.Success is untouched.
      if (GameThread.StopRequest)
        return;

      if (!this.InvokeRequired)
      {
        string filename = FileUtils.OFDSavedGameFiles(menuItemRestorePos.Text);
        if (filename != null)
        {
          try
          {
            FileStream fs = new FileStream(filename, FileMode.Open);
            BinaryReader fh = new BinaryReader(fs);
            // ReadBytes stops at the end of the stream. A file shorter than MaxBytes gives a
            // shorter array, and a longer file is read only up to MaxBytes.
            e.Bytes = fh.ReadBytes(e.MaxBytes);
            fh.Close();
            fs.Close();
            e.Success = true;
          }
          catch (Exception exception)
          {
            ErrorHandler.Handle(this, "Error loading saved game file.", exception);
            e.Success = false;
          }
        }
        else
        {
          e.Success = false;
        }
      }
      else
      {
        // Synchronous, so e.Bytes and e.Success are filled in before the game thread continues.
        this.Invoke(new OsLoadFileEventHandler(InterpreterOsLoadFile), new object[] { e });
      }
    }

    /// <summary>
    /// Handles OS get-game-file requests from the interpreter thread. Opens a
    /// file-open dialog and sets the chosen filename in the event args so the
    /// interpreter can load a new game from within the game itself.
    /// Marshals to the UI thread if needed.
    /// </summary>
    private void InterpreterOsGetGameFile(OsGetGameFileEventArgs e)
    {
      if (!this.InvokeRequired)
      {
        string filename = FileUtils.OFDGameFiles(menuItemLoadGame.Text);
        if (filename != null)
        {
          e.Filename = filename;
          e.Success = true;
        }
        else
        {
          e.Success = false;
        }
      }
      else
      {
        // The stop check applies only to marshalling. On the UI thread the dialog is shown
        // regardless.
        if (!GameThread.StopRequest)
        {
          this.Invoke(new OsGetGameFileEventHandler(InterpreterOsGetGameFile), new object[] { e });
        }
      }
    }

    /// <summary>
    /// Handles new-game-file-loaded events from the interpreter. Enables the
    /// game-specific menu items and updates the title bar with the game title.
    /// Marshals to the UI thread if needed.
    /// </summary>
    private void InterpreterNewGameFile(NewGameFileEventArgs e)
    {
      if (!this.InvokeRequired)
      {
        this.menuItemReloadCurrentGame.Enabled = true;
        this.menuItemSaveScreenshot.Enabled    = true;
        // The game title is read from the interpreter, not from the event args.
        this.Text = TITLE_BAR_TEXT + " - " + Interpreter.GameTitle;
      }
      else
      {
        if (!GameThread.StopRequest)
        {
          this.Invoke(new NewGameFileEventHandler(InterpreterNewGameFile), new object[] { e });
        }
      }
    }

    /// <summary>
    /// Handles game-file-error events from the interpreter. Resets the title
    /// bar and disables game-specific menu items when a load failure occurs.
    /// Marshals to the UI thread if needed.
    /// </summary>
    private void InterpreterGameFileError(GameFileErrorEventArgs e)
    {
      if (!this.InvokeRequired)
      {
        // A failed load restores the plain title and disables reload and screenshot.
        this.Text = TITLE_BAR_TEXT;
        this.menuItemReloadCurrentGame.Enabled = false;
        this.menuItemSaveScreenshot.Enabled    = false;
      }
      else
      {
        if (!GameThread.StopRequest)
        {
          this.Invoke(new GameFileErrorEventHandler(InterpreterGameFileError), new object[] { e });
        }
      }
    }

    /// <summary>
    /// Sets the script timer interval based on the configured input delay.
    /// A configured delay of 0 maps to a 100ms interval; otherwise the
    /// interval is delay * 1000 milliseconds.
    /// </summary>
    private void SetScriptTimerInterval()
    {
      // The Windows Forms timer rejects an interval below 1, so a delay of 0 runs at 100 ms
      // instead. Otherwise seconds become milliseconds: a delay of 3 gives 3000 ms.
      int delayMs = 100;
      if (Config.Instance.ScriptInputDelay != 0)
      {
        delayMs = Config.Instance.ScriptInputDelay * 1000;
      }
      scriptTimer.Interval = delayMs;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Loads a game file from the given filename. Looks for an accompanying
    /// picture file using the conventional extensions (.pic, .cga, .hrc,
    /// picture.dat), stops any running game thread, loads the new game
    /// synchronously, and starts a new game thread if the load succeeds.
    /// Also records the file in the recent-files list.
    /// </summary>
    /// <param name="filename">Path to the game file to load.</param>
    private void LoadGame(String filename)
    {
      // Picture files are searched next to the game file in the order .pic, .cga, .hrc. For
      // example, "games\x.dat" is tried first as "games\x.pic". If none of these exists,
      // picture.dat in the same directory is passed on without checking that it exists.
      String pictureFilename = Path.ChangeExtension(filename, "pic");
      if (!File.Exists(pictureFilename))
      {
        pictureFilename = Path.ChangeExtension(filename, "cga");
      }
      if (!File.Exists(pictureFilename))
      {
        pictureFilename = Path.ChangeExtension(filename, "hrc");
      }
      if (!File.Exists(pictureFilename))
      {
        pictureFilename = Path.GetDirectoryName(filename) + "\\picture.dat";
      }

      if (GameThread.IsRunning)
      {
        // The script timer is stopped first so no tick injects keys while the old game thread
        // shuts down and the new game loads. Playback state in Script is not reset here.
        scriptTimer.Stop();
        GameThread.Stop();
        GameThread.Join();
      }

      // The load runs synchronously on the UI thread while no game thread is running. A failed
      // load starts no thread and leaves the recent-files list unchanged.
      if (Interpreter.LoadGame(filename, pictureFilename))
      {
        GameThread.Start();
        Config.Instance.AddToRecentFiles(filename);
        this.UpdateRecentFiles();
      }
    }

    /// <summary>
    /// Rebuilds the Recent Files sub-menu from the config's recent-file list.
    /// Each non-null entry gets a new ToolStripMenuItem with a click handler
    /// that loads the corresponding game file.
    /// </summary>
    private void UpdateRecentFiles()
    {
      String[] recentFiles = Config.Instance.RecentFiles;
      // The sub-menu is rebuilt from scratch. Null entries are skipped, and a null list leaves the
      // menu empty.
      menuItemRecentFiles.DropDownItems.Clear();
      for (int i = 0; recentFiles != null && i < recentFiles.Length; ++i)
      {
        if (recentFiles[i] != null)
        {
          ToolStripMenuItem menuItem = new ToolStripMenuItem(recentFiles[i]);
          menuItem.Click += new EventHandler(MenuItemRecentFileClick);
          menuItemRecentFiles.DropDownItems.Add(menuItem);
        }
      }
    }

    /// <summary>
    /// Releases the resources used by the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the controls of the form.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
      this.gamePanel = new GamePanel();
      this.mainFormToolBar = new SimpleToolBar();
      this.menuItemFile = new ToolStripMenuItem();
      this.menuItemLoadGame = new ToolStripMenuItem();
      this.menuItemReloadCurrentGame = new ToolStripMenuItem();
      this.toolStripSeparator4 = new ToolStripSeparator();
      this.menuItemSavePos = new ToolStripMenuItem();
      this.menuItemRestorePos = new ToolStripMenuItem();
      this.toolStripSeparator5 = new ToolStripSeparator();
      this.menuItemSaveScreenshot = new ToolStripMenuItem();
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.menuItemRecentFiles = new ToolStripMenuItem();
      this.toolStripSeparator3 = new ToolStripSeparator();
      this.menuItemExit = new ToolStripMenuItem();
      this.menuItemView = new ToolStripMenuItem();
      this.menuItemFullscreen = new ToolStripMenuItem();
      this.toolStripSeparator2 = new ToolStripSeparator();
      this.menuItemToolBar = new ToolStripMenuItem();
      this.menuItemTitleBar = new ToolStripMenuItem();
      this.menuItemTimer = new ToolStripMenuItem();
      this.menuItemStatusBar = new ToolStripMenuItem();
      this.menuItemPlayback = new ToolStripMenuItem();
      this.menuItemScrollback = new ToolStripMenuItem();
      this.menuItemDictionary = new ToolStripMenuItem();
      this.menuItemScriptRecording = new ToolStripMenuItem();
      this.menuItemL9Cut = new ToolStripMenuItem();
      this.menuItemSettings = new ToolStripMenuItem();
      this.menuItemHelp = new ToolStripMenuItem();
      this.menuItemL9netHelp = new ToolStripMenuItem();
      this.toolStripSeparator6 = new ToolStripSeparator();
      this.menuItemAbout = new ToolStripMenuItem();
      this.menuStrip = new MenuStrip();
      this.menuItemExtras = new ToolStripMenuItem();
      this.mainFormPlayback = new Panel();
      this.labelInputDelaySeconds = new Label();
      this.domainUpDownInputDelay = new DomainUpDown();
      this.labelScriptInputDelay = new Label();
      this.textBoxScriptStatus = new TextBox();
      this.labelScriptStatus = new Label();
      this.buttonPlaybackStop = new Button();
      this.buttonPlaybackPlay = new Button();
      this.labelScriptPlayback = new Label();
      this.menuStrip.SuspendLayout();
      this.mainFormPlayback.SuspendLayout();
      this.SuspendLayout();
      //
      // gamePanel
      //
      this.gamePanel.AllowDrop = true;
      this.gamePanel.BackColor = Color.Black;
      this.gamePanel.BorderStyle = BorderStyle.Fixed3D;
      this.gamePanel.Dock = DockStyle.Fill;
      this.gamePanel.Font = new Font("Courier New", 9.75F);
      this.gamePanel.ForeColor = Color.LightGray;
      this.gamePanel.Location = new Point(0, 54);
      this.gamePanel.Name = "gamePanel";
      this.gamePanel.Size = new Size(684, 370);
      this.gamePanel.TabIndex = 2;
      this.gamePanel.Click += new EventHandler(this.GamePanelClick);
      this.gamePanel.DragDrop += new DragEventHandler(this.GamePanelDragDrop);
      this.gamePanel.DragEnter += new DragEventHandler(this.GamePanelDragEnter);
      //
      // mainFormToolBar
      //
      this.mainFormToolBar.Dock = DockStyle.Top;
      this.mainFormToolBar.Location = new Point(0, 24);
      this.mainFormToolBar.Name = "mainFormToolBar";
      this.mainFormToolBar.Size = new Size(684, 30);
      this.mainFormToolBar.TabIndex = 1;
      this.mainFormToolBar.ButtonClicked += new ToolbarButtonClickedEventHandler(this.MainFormToolBarButtonClicked);
      //
      // menuItemFile
      //
      this.menuItemFile.DropDownItems.AddRange(new ToolStripItem[] {
        this.menuItemLoadGame,
        this.menuItemReloadCurrentGame,
        this.toolStripSeparator4,
        this.menuItemSavePos,
        this.menuItemRestorePos,
        this.toolStripSeparator5,
        this.menuItemSaveScreenshot,
        this.toolStripSeparator1,
        this.menuItemRecentFiles,
        this.toolStripSeparator3,
        this.menuItemExit});
      this.menuItemFile.Name = "menuItemFile";
      this.menuItemFile.Size = new Size(35, 24);
      this.menuItemFile.Text = "File";
      //
      // menuItemLoadGame
      //
      this.menuItemLoadGame.Name = "menuItemLoadGame";
      this.menuItemLoadGame.ShortcutKeys = Keys.Control | Keys.L;
      this.menuItemLoadGame.Size = new Size(246, 22);
      this.menuItemLoadGame.Text = "Load game...";
      this.menuItemLoadGame.Click += new EventHandler(this.MenuItemLoadGameClick);
      //
      // menuItemReloadCurrentGame
      //
      this.menuItemReloadCurrentGame.Name = "menuItemReloadCurrentGame";
      this.menuItemReloadCurrentGame.ShortcutKeys = Keys.Control | Keys.C;
      this.menuItemReloadCurrentGame.Size = new Size(246, 22);
      this.menuItemReloadCurrentGame.Text = "Reload current game";
      this.menuItemReloadCurrentGame.Click += new EventHandler(this.MenuItemReloadCurrentGameClick);
      //
      // toolStripSeparator4
      //
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new Size(243, 6);
      //
      // menuItemSavePos
      //
      this.menuItemSavePos.Name = "menuItemSavePos";
      this.menuItemSavePos.ShortcutKeys = Keys.Control | Keys.S;
      this.menuItemSavePos.Size = new Size(246, 22);
      this.menuItemSavePos.Text = "Save current position...";
      this.menuItemSavePos.Click += new EventHandler(this.MenuItemSavePosClick);
      //
      // menuItemRestorePos
      //
      this.menuItemRestorePos.Name = "menuItemRestorePos";
      this.menuItemRestorePos.ShortcutKeys = Keys.Control | Keys.R;
      this.menuItemRestorePos.Size = new Size(246, 22);
      this.menuItemRestorePos.Text = "Restore saved position...";
      this.menuItemRestorePos.Click += new EventHandler(this.MenuItemRestorePosClick);
      //
      // toolStripSeparator5
      //
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new Size(243, 6);
      //
      // menuItemSaveScreenshot
      //
      this.menuItemSaveScreenshot.Name = "menuItemSaveScreenshot";
      this.menuItemSaveScreenshot.ShortcutKeys = Keys.Control | Keys.T;
      this.menuItemSaveScreenshot.Size = new Size(246, 22);
      this.menuItemSaveScreenshot.Text = "Save screenshot...";
      this.menuItemSaveScreenshot.Click += new EventHandler(this.MenuItemSaveScreenshotClick);
      //
      // toolStripSeparator1
      //
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new Size(243, 6);
      //
      // menuItemRecentFiles
      //
      this.menuItemRecentFiles.Name = "menuItemRecentFiles";
      this.menuItemRecentFiles.Size = new Size(246, 22);
      this.menuItemRecentFiles.Text = "Recent files";
      //
      // toolStripSeparator3
      //
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new Size(243, 6);
      //
      // menuItemExit
      //
      this.menuItemExit.Name = "menuItemExit";
      this.menuItemExit.ShortcutKeys = Keys.Alt | Keys.F4;
      this.menuItemExit.Size = new Size(246, 22);
      this.menuItemExit.Text = "Exit";
      this.menuItemExit.Click += new EventHandler(this.MenuItemExitClick);
      //
      // menuItemView
      //
      this.menuItemView.DropDownItems.AddRange(new ToolStripItem[] {
        this.menuItemFullscreen,
        this.toolStripSeparator2,
        this.menuItemToolBar,
        this.menuItemTitleBar,
        this.menuItemTimer,
        this.menuItemStatusBar,
        this.menuItemPlayback});
      this.menuItemView.Name = "menuItemView";
      this.menuItemView.Size = new Size(41, 24);
      this.menuItemView.Text = "View";
      //
      // menuItemFullscreen
      //
      this.menuItemFullscreen.Name = "menuItemFullscreen";
      this.menuItemFullscreen.ShortcutKeyDisplayString = "F11";
      this.menuItemFullscreen.ShortcutKeys = Keys.F11;
      this.menuItemFullscreen.Size = new Size(158, 22);
      this.menuItemFullscreen.Text = "Fullscreen";
      this.menuItemFullscreen.Click += new EventHandler(this.MenuItemFullscreenClick);
      //
      // toolStripSeparator2
      //
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new Size(155, 6);
      //
      // menuItemToolBar
      //
      this.menuItemToolBar.Name = "menuItemToolBar";
      this.menuItemToolBar.Size = new Size(158, 22);
      this.menuItemToolBar.Text = "Toolbar";
      this.menuItemToolBar.Click += new EventHandler(this.MenuItemToolBarClick);
      //
      // menuItemTitleBar
      //
      this.menuItemTitleBar.Name = "menuItemTitleBar";
      this.menuItemTitleBar.Size = new Size(158, 22);
      this.menuItemTitleBar.Text = "Title bar";
      this.menuItemTitleBar.Click += new EventHandler(this.MenuItemTitleBarClick);
      //
      // menuItemTimer
      //
      this.menuItemTimer.Name = "menuItemTimer";
      this.menuItemTimer.Size = new Size(158, 22);
      this.menuItemTimer.Text = "Timer";
      this.menuItemTimer.Click += new EventHandler(this.MenuItemTimerClick);
      //
      // menuItemStatusBar
      //
      this.menuItemStatusBar.Name = "menuItemStatusBar";
      this.menuItemStatusBar.Size = new Size(158, 22);
      this.menuItemStatusBar.Text = "Status bar";
      this.menuItemStatusBar.Click += new EventHandler(this.MenuItemStatusBarClick);
      //
      // menuItemPlayback
      //
      this.menuItemPlayback.Name = "menuItemPlayback";
      this.menuItemPlayback.Size = new Size(158, 22);
      this.menuItemPlayback.Text = "Script playback";
      this.menuItemPlayback.Click += new EventHandler(this.MenuItemPlaybackClick);
      //
      // menuItemScrollback
      //
      this.menuItemScrollback.Name = "menuItemScrollback";
      this.menuItemScrollback.ShortcutKeys = Keys.F2;
      this.menuItemScrollback.Size = new Size(174, 22);
      this.menuItemScrollback.Text = "Scrollback...";
      this.menuItemScrollback.Click += new EventHandler(this.MenuItemScrollbackClick);
      //
      // menuItemDictionary
      //
      this.menuItemDictionary.Name = "menuItemDictionary";
      this.menuItemDictionary.ShortcutKeys = Keys.F3;
      this.menuItemDictionary.Size = new Size(174, 22);
      this.menuItemDictionary.Text = "Dictionary...";
      this.menuItemDictionary.Click += new EventHandler(this.MenuItemDictionaryClick);
      //
      // menuItemScriptRecording
      //
      this.menuItemScriptRecording.Name = "menuItemScriptRecording";
      this.menuItemScriptRecording.ShortcutKeys = Keys.F5;
      this.menuItemScriptRecording.Size = new Size(174, 22);
      this.menuItemScriptRecording.Text = "Script Editor...";
      this.menuItemScriptRecording.Click += new EventHandler(this.MenuItemScriptRecordingClick);
      //
      // menuItemL9Cut
      //
      this.menuItemL9Cut.Name = "menuItemL9Cut";
      this.menuItemL9Cut.ShortcutKeys = Keys.F4;
      this.menuItemL9Cut.Size = new Size(174, 22);
      this.menuItemL9Cut.Text = "L9Cut...";
      this.menuItemL9Cut.Click += new EventHandler(this.MenuItemL9CutClick);
      //
      // menuItemSettings
      //
      this.menuItemSettings.Name = "menuItemSettings";
      this.menuItemSettings.ShortcutKeys = Keys.F6;
      this.menuItemSettings.Size = new Size(174, 22);
      this.menuItemSettings.Text = "Settings...";
      this.menuItemSettings.Click += new EventHandler(this.MenuItemSettingsClick);
      //
      // menuItemHelp
      //
      this.menuItemHelp.DropDownItems.AddRange(new ToolStripItem[] {
        this.menuItemL9netHelp,
        this.toolStripSeparator6,
        this.menuItemAbout});
      this.menuItemHelp.Name = "menuItemHelp";
      this.menuItemHelp.Size = new Size(40, 24);
      this.menuItemHelp.Text = "Help";
      //
      // menuItemL9netHelp
      //
      this.menuItemL9netHelp.Name = "menuItemL9netHelp";
      this.menuItemL9netHelp.ShortcutKeys = Keys.F1;
      this.menuItemL9netHelp.Size = new Size(179, 22);
      this.menuItemL9netHelp.Text = "Nortemex.Net help";
      this.menuItemL9netHelp.Click += new EventHandler(this.MenuItemL9netHelpClick);
      //
      // toolStripSeparator6
      //
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      this.toolStripSeparator6.Size = new Size(176, 6);
      //
      // menuItemAbout
      //
      this.menuItemAbout.Name = "menuItemAbout";
      this.menuItemAbout.Size = new Size(179, 22);
      this.menuItemAbout.Text = "About";
      this.menuItemAbout.Click += new EventHandler(this.MenuItemAboutClick);
      //
      // menuStrip
      //
      this.menuStrip.BackColor = SystemColors.Control;
      this.menuStrip.BackgroundImageLayout = ImageLayout.None;
      this.menuStrip.Items.AddRange(new ToolStripItem[] {
        this.menuItemFile,
        this.menuItemView,
        this.menuItemExtras,
        this.menuItemHelp});
      this.menuStrip.Location = new Point(0, 0);
      this.menuStrip.Name = "menuStrip";
      this.menuStrip.Padding = new Padding(2, 0, 0, 0);
      this.menuStrip.Size = new Size(684, 24);
      this.menuStrip.TabIndex = 0;
      this.menuStrip.Text = "menuStrip";
      //
      // menuItemExtras
      //
      this.menuItemExtras.DropDownItems.AddRange(new ToolStripItem[] {
        this.menuItemScrollback,
        this.menuItemDictionary,
        this.menuItemL9Cut,
        this.menuItemScriptRecording,
        this.menuItemSettings});
      this.menuItemExtras.Name = "menuItemExtras";
      this.menuItemExtras.Size = new Size(50, 24);
      this.menuItemExtras.Text = "Extras";
      //
      // mainFormPlayback
      //
      this.mainFormPlayback.Controls.Add(this.labelInputDelaySeconds);
      this.mainFormPlayback.Controls.Add(this.domainUpDownInputDelay);
      this.mainFormPlayback.Controls.Add(this.labelScriptInputDelay);
      this.mainFormPlayback.Controls.Add(this.textBoxScriptStatus);
      this.mainFormPlayback.Controls.Add(this.labelScriptStatus);
      this.mainFormPlayback.Controls.Add(this.buttonPlaybackStop);
      this.mainFormPlayback.Controls.Add(this.buttonPlaybackPlay);
      this.mainFormPlayback.Controls.Add(this.labelScriptPlayback);
      this.mainFormPlayback.Dock = DockStyle.Bottom;
      this.mainFormPlayback.Location = new Point(0, 424);
      this.mainFormPlayback.Name = "mainFormPlayback";
      this.mainFormPlayback.Size = new Size(684, 30);
      this.mainFormPlayback.TabIndex = 3;
      //
      // labelInputDelaySeconds
      //
      this.labelInputDelaySeconds.Location = new Point(300, 8);
      this.labelInputDelaySeconds.Name = "labelInputDelaySeconds";
      this.labelInputDelaySeconds.Size = new Size(63, 16);
      this.labelInputDelaySeconds.TabIndex = 8;
      this.labelInputDelaySeconds.Text = "second(s)";
      //
      // domainUpDownInputDelay
      //
      this.domainUpDownInputDelay.Location = new Point(250, 6);
      this.domainUpDownInputDelay.Name = "domainUpDownInputDelay";
      this.domainUpDownInputDelay.ReadOnly = true;
      this.domainUpDownInputDelay.Size = new Size(44, 20);
      this.domainUpDownInputDelay.TabIndex = 7;
      this.domainUpDownInputDelay.SelectedItemChanged += new EventHandler(this.DomainUpDownInputDelaySelectedItemChanged);
      this.domainUpDownInputDelay.Enter += new EventHandler(this.DomainUpDownInputDelayEnter);
      //
      // labelScriptInputDelay
      //
      this.labelScriptInputDelay.Location = new Point(180, 8);
      this.labelScriptInputDelay.Name = "labelScriptInputDelay";
      this.labelScriptInputDelay.Size = new Size(64, 14);
      this.labelScriptInputDelay.TabIndex = 6;
      this.labelScriptInputDelay.Text = "Input delay";
      //
      // textBoxScriptStatus
      //
      this.textBoxScriptStatus.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.textBoxScriptStatus.Location = new Point(416, 6);
      this.textBoxScriptStatus.Name = "textBoxScriptStatus";
      this.textBoxScriptStatus.ReadOnly = true;
      this.textBoxScriptStatus.Size = new Size(262, 20);
      this.textBoxScriptStatus.TabIndex = 5;
      this.textBoxScriptStatus.Enter += new EventHandler(this.TextBoxScriptStatusEnter);
      //
      // labelScriptStatus
      //
      this.labelScriptStatus.Location = new Point(369, 8);
      this.labelScriptStatus.Name = "labelScriptStatus";
      this.labelScriptStatus.Size = new Size(41, 14);
      this.labelScriptStatus.TabIndex = 4;
      this.labelScriptStatus.Text = "Status";
      //
      // buttonPlaybackStop
      //
      this.buttonPlaybackStop.ImageAlign = ContentAlignment.TopLeft;
      this.buttonPlaybackStop.Location = new Point(131, 2);
      this.buttonPlaybackStop.Name = "buttonPlaybackStop";
      this.buttonPlaybackStop.Size = new Size(26, 27);
      this.buttonPlaybackStop.TabIndex = 3;
      this.buttonPlaybackStop.TextAlign = ContentAlignment.MiddleRight;
      this.buttonPlaybackStop.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.buttonPlaybackStop.UseVisualStyleBackColor = true;
      this.buttonPlaybackStop.Click += new EventHandler(this.ButtonPlaybackStopClick);
      //
      // buttonPlaybackPlay
      //
      this.buttonPlaybackPlay.ImageAlign = ContentAlignment.TopLeft;
      this.buttonPlaybackPlay.Location = new Point(99, 2);
      this.buttonPlaybackPlay.Name = "buttonPlaybackPlay";
      this.buttonPlaybackPlay.Size = new Size(26, 27);
      this.buttonPlaybackPlay.TabIndex = 1;
      this.buttonPlaybackPlay.TextAlign = ContentAlignment.MiddleRight;
      this.buttonPlaybackPlay.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.buttonPlaybackPlay.UseVisualStyleBackColor = true;
      this.buttonPlaybackPlay.Click += new EventHandler(this.ButtonPlaybackPlayClick);
      //
      // labelScriptPlayback
      //
      this.labelScriptPlayback.Location = new Point(3, 8);
      this.labelScriptPlayback.Name = "labelScriptPlayback";
      this.labelScriptPlayback.Size = new Size(90, 14);
      this.labelScriptPlayback.TabIndex = 0;
      this.labelScriptPlayback.Text = "Script playback";
      //
      // MainForm
      //
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(684, 454);
      this.Controls.Add(this.gamePanel);
      this.Controls.Add(this.mainFormToolBar);
      this.Controls.Add(this.mainFormPlayback);
      this.Controls.Add(this.menuStrip);
      this.DoubleBuffered = true;
      this.Icon = (Icon) resources.GetObject("$this.Icon");
      this.MainMenuStrip = this.menuStrip;
      this.Name = "MainForm";
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Activated += new EventHandler(this.MainFormActivated);
      this.FormClosed += new FormClosedEventHandler(this.MainFormFormClosed);
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.mainFormPlayback.ResumeLayout(false);
      this.mainFormPlayback.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region Main

    /// <summary>
    /// Application entry point. Verifies that required DLLs and the application
    /// data directory exist before launching the main form. Reports any missing
    /// prerequisites via ErrorHandler without starting the message loop.
    /// </summary>
    [STAThread]
    public static void Main(string[] args)
    {
      bool error = false;

      // Check for required DLLs
      if (!File.Exists(Config.GetLevel9DLLPath()))
      {
        // No form exists yet, so the form type is passed as the error source.
        ErrorHandler.Handle(typeof(MainForm), "\"Nortemex.dll\" not found in application directory!");
        error = true;
      }
      if (!File.Exists(Config.GetAntlrPath()))
      {
        ErrorHandler.Handle(typeof(MainForm), "\"Antlr3.Runtime.dll\" not found in application directory!");
        error = true;
      }

      // Ensure the per-user application data directory exists
      if (!Directory.Exists(Config.GetAppDataPath()))
      {
        try
        {
          // Created only when absent. A failure here is reported and blocks startup.
          Directory.CreateDirectory(Config.GetAppDataPath());
        }
        catch (Exception e)
        {
          ErrorHandler.Handle(typeof(MainForm), "Unable to create application data directory", e);
          error = true;
        }
      }

      // Every check runs before this point, so every missing prerequisite is reported. The form
      // starts only when none of them failed.
      if (!error)
      {
        Application.Run(new MainForm(args));
      }
    }

    #endregion
  }
}
