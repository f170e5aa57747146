/*
 * Shows and edits the shared Script.Instance in a virtual-mode grid, pulling each cell value from
 * the script on demand and pushing edits straight back to it. The constructor subscribes to
 * ScriptChanged, and each notification re-reads title, comment and row count, rebuilds the preview
 * text and re-enables the menu items. The preview comes from Script.Instance.Create with two
 * options kept in Config; Save writes that preview text and Copy puts it on the clipboard. A
 * half-second timer blinks the record button while recording, and the change handler is removed
 * again when the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nortemex
{
  public partial class ScriptForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Kept so the subscription made in the constructor can be removed on close; otherwise
    /// Script.Instance would keep a reference to this form and keep updating its controls after it
    /// is gone.
    /// </summary>
    private ScriptChangedEventHandler scriptChangedHandler;

    public ScriptForm()
    {
      InitializeComponent();

      this.menuItemClose.Image               = Images.Get( Images.Stock.Close_16x16 );
      this.menuItemLoad.Image                = Images.Get( Images.Stock.Open_16x16 );
      this.menuItemSave.Image                = Images.Get( Images.Stock.Save_16x16 );
      this.menuItemClear.Image               = Images.Get( Images.Stock.Trash_16x16 );
      this.menuItemCopy.Image                = Images.Get( Images.Stock.Copy_16x16 );
      this.buttonNext.Image                  = Images.Get( Images.Stock.Down_16x16 );
      this.buttonPrevious.Image              = Images.Get( Images.Stock.Up_16x16 );
      // The record button starts grey, which is the idle look that UpdateButtons also restores.
      this.buttonRecord.Image                = Images.Get( Images.Stock.Record_Grey_48x48 );
      this.playbackStartToolStripMenuItem.Image   = Images.Get( Images.Stock.Script_Play_16x16 );
      this.playbackEndToolStripMenuItem.Image = Images.Get( Images.Stock.Script_Stop_16x16 );
      this.playbackPauseToolStripMenuItem.Image  = Images.Get( Images.Stock.Script_Pause_16x16 );
      this.removeControlMarkToolStripMenuItem.Image   = Images.Get( Images.Stock.Script_Remove_Control_16x16 );
      this.insertRowToolStripMenuItem.Image  = Images.Get( Images.Stock.Script_Insert_Row_16x16 );
      this.insertRowAfterToolStripMenuItem.Image  = Images.Get( Images.Stock.Script_Insert_Row_16x16 );
      this.deleteRowToolStripMenuItem.Image  = Images.Get( Images.Stock.Script_Delete_Rows_16x16 );

      // The timer runs for the form's whole life; TimerTick returns at once unless recording, so
      // blinking starts and stops without touching the timer.
      this.timer.Tick += new EventHandler(TimerTick);
      this.timer.Interval = 500;
      this.timer.Start();

      // Check marks are seeded from Config here, and the two click handlers write every change
      // back to Config, so the two stay in step.
      this.menuItemIncludeComments.Checked = Config.Instance.ScriptIncludeComments;
      this.menuItemOneEntryPerLine.Checked = Config.Instance.ScriptOneEntryPerLine;

      // Restores the size that FormClosing saved.
      this.ClientSize = Config.Instance.ScriptEditorSize.ToSize();

      this.scriptChangedHandler = new ScriptChangedEventHandler( ScriptChanged );
      Script.Instance.ScriptChanged += this.scriptChangedHandler;

      // Fills the form once by hand, because the handler only fires on later changes.
      UpdateScript();
      UpdateButtons();
    }

    /// <summary>
    /// The script may raise this on another thread. Invoke is synchronous, so the raising thread
    /// waits until the UI has been updated; while GameThread.StopRequest is set the call is skipped
    /// instead, and that update is lost.
    /// </summary>
    private void ScriptChanged( ScriptChangedEventArgs e )
    {
      if ( this.InvokeRequired )
      {
        if ( !GameThread.StopRequest )
        {
          this.Invoke( new ScriptChangedEventHandler( ScriptChanged ), new object[] { e } );
        }
        return;
      }
      UpdateScript();
      UpdateButtons();
    }

    /// <summary>
    /// Swaps red and grey on each 500 ms tick, so a recording button blinks with a one-second
    /// period. The comparison depends on Images.Get handing back the same object for a stock id,
    /// because Image.Equals compares references.
    /// </summary>
    private void TimerTick( object sender, EventArgs e )
    {
      if ( !Script.Instance.IsRecording )
        return;
      Image recordImage_Red  = Images.Get( Images.Stock.Record_48x48 );
      Image recordImage_Grey = Images.Get( Images.Stock.Record_Grey_48x48 );
      if ( this.buttonRecord.Image.Equals( recordImage_Red ) )
        this.buttonRecord.Image = recordImage_Grey;
      else
        this.buttonRecord.Image = recordImage_Red;
    }

    void ScriptFormFormClosing(object sender, FormClosingEventArgs e)
    {
      // A maximized or minimized ClientSize is not the size to restore, so only a Normal window's
      // size is saved.
      if ( this.WindowState == FormWindowState.Normal )
        Config.Instance.ScriptEditorSize.FromSize( this.ClientSize );

      e.Cancel = false;

      Script.Instance.ScriptChanged -= this.scriptChangedHandler;
    }
    
    /// <summary>
    /// UpdateButtons then switches the caption and, when recording stops, resets the image to grey,
    /// whichever colour the blink stopped on.
    /// </summary>
    void ButtonRecordClick(object sender, EventArgs e)
    {
      if ( Script.Instance.IsRecording )
        Script.Instance.StopRecording();
      else
        Script.Instance.StartRecording();

      UpdateButtons();
    }

    void MenuItemLoadClick(object sender, EventArgs e)
    {
      // A null file name skips loading.
      string fileName = FileUtils.OFDTextFiles( this.menuItemLoad.Text );
      if ( fileName != null )
      {
        this.dataGridViewScript.SuspendLayout();

        // Empties the virtual grid before the script replaces its entries; RowCount is set again
        // only in UpdateScript, which runs on a ScriptChanged notification.
        this.dataGridViewScript.Rows.Clear();
        Script.Instance.Load( fileName );

        this.dataGridViewScript.ResumeLayout( true );
      }
    }

    void MenuItemSaveClick(object sender, EventArgs e)
    {
      // The file gets the preview text exactly as shown, so it follows the current comment and
      // one-per-line options. FileMode.Create overwrites an existing file.
      string fileName = FileUtils.SFDTextFiles( this.menuItemSave.Text );
      if ( fileName != null )
      {
        try
        {
          System.IO.FileStream fs = new System.IO.FileStream( fileName, System.IO.FileMode.Create );
          System.IO.StreamWriter sw = new System.IO.StreamWriter( fs );
          sw.Write( this.richTextBoxPreview.Text );
          sw.Close();
          fs.Close();
        }
        catch ( Exception ex )
        {
          // Any failure while opening or writing is reported through ErrorHandler instead of
          // escaping the menu click.
          ErrorHandler.Handle( this, "Error writing output file.", ex );
        }
      }
    }

    void MenuItemCloseClick(object sender, EventArgs e)
    {
      // FormClosing removes the handler too; removing a handler that is no longer attached does
      // nothing, so doing it twice is harmless.
      Script.Instance.ScriptChanged -= this.scriptChangedHandler;

      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Close();
    }

    void MenuItemCopyClick(object sender, EventArgs e)
    {
      this.richTextBoxPreview.SuspendLayout();

      this.richTextBoxPreview.SelectAll();
      this.richTextBoxPreview.Copy();
      // Clears the select-all so the preview does not stay highlighted after copying.
      this.richTextBoxPreview.SelectionLength = 0;

      this.richTextBoxPreview.ResumeLayout( true );
    }

    void MenuItemClearClick(object sender, EventArgs e)
    {
      // Only the script is cleared here; the grid, preview and buttons refresh through
      // ScriptChanged.
      Script.Instance.Clear();
    }

    void MenuItemOneEntryPerLineClick(object sender, EventArgs e)
    {
      if ( this.menuItemOneEntryPerLine.Checked )
      {
        this.menuItemOneEntryPerLine.Checked = false;
        Config.Instance.ScriptOneEntryPerLine = false;
      }
      else
      {
        this.menuItemOneEntryPerLine.Checked = true;
        Config.Instance.ScriptOneEntryPerLine = true;
      }
      // The option lives in Config and not in the script, so nothing raises ScriptChanged and the
      // preview is rebuilt here directly.
      UpdateScriptPreview();
    }

    void MenuItemIncludeCommentsClick(object sender, EventArgs e)
    {
      if ( this.menuItemIncludeComments.Checked )
      {
        this.menuItemIncludeComments.Checked = false;
        Config.Instance.ScriptIncludeComments = false;
      }
      else
      {
        this.menuItemIncludeComments.Checked = true;
        Config.Instance.ScriptIncludeComments = true;
      }
      UpdateScriptPreview();
    }

    /// <summary>
    /// The title is written to the script only when the box loses focus, not on every keystroke.
    /// </summary>
    void TextBoxTitleLeave(object sender, EventArgs e)
    {
      Script.Instance.Title = this.textBoxTitle.Text;
      UpdateScriptPreview();
    }

    void TextBoxCommentLeave(object sender, EventArgs e)
    {
      Script.Instance.Comment = this.textBoxComment.Text;
      UpdateScriptPreview();
    }

    /// <summary>
    /// The grid holds no data in virtual mode and asks for each visible cell here. When the script
    /// has no entry for the row, the cell is left empty.
    /// </summary>
    void DataGridViewScriptCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
    {
      ScriptEntry scriptEntry = Script.Instance.GetEntryAt( e.RowIndex );
      if ( scriptEntry == null )
        return;
      switch ( this.dataGridViewScript.Columns[e.ColumnIndex].Name )
      {
        case "Control":
          // One icon by precedence: start mark over end mark over pause, else a blank image. A row
          // that is both StartIndex and EndIndex shows Play.
          if ( e.RowIndex == Script.Instance.StartIndex )
            e.Value = Images.Get( Images.Stock.Play_16x16 );
          else if ( e.RowIndex == Script.Instance.EndIndex )
            e.Value = Images.Get( Images.Stock.Stop_16x16 );
          else if ( scriptEntry.Pause == true )
            e.Value = Images.Get( Images.Stock.Pause_16x16 );
          else
            e.Value = Images.Get( Images.Stock.Null_16x16 );
          break;
        case "Pos":
          // Shows the zero-based row index, the same index passed to every Script.Instance call.
          e.Value = e.RowIndex;
          break;
        case "Input":
          e.Value = scriptEntry.Input;
          break;
        case "Comment":
          e.Value = scriptEntry.Comment;
          break;
      }
    }

    /// <summary>
    /// Control and Pos are read-only, so only Input and Comment come back here. A cleared cell is
    /// passed on as null, not as an empty string.
    /// </summary>
    void DataGridViewScriptCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
    {
      switch ( this.dataGridViewScript.Columns[e.ColumnIndex].Name )
      {
        case "Input":
          Script.Instance.SetInputAt( e.RowIndex, ( e.Value != null ) ? e.Value.ToString() : null );
          break;
        case "Comment":
          Script.Instance.SetCommentAt( e.RowIndex, ( e.Value != null ) ? e.Value.ToString() : null );
          break;
      }
    }

    void ContextMenuStripScriptOpening(object sender, CancelEventArgs e)
    {
      // Everything is disabled first, so each opening works its state out afresh; during playback
      // the menu does not open at all.
      this.deleteRowToolStripMenuItem.Enabled          = false;
      this.removeControlMarkToolStripMenuItem.Enabled  = false;
      this.insertRowToolStripMenuItem.Enabled          = false;
      this.insertRowAfterToolStripMenuItem.Enabled     = false;
      this.playbackStartToolStripMenuItem.Enabled          = false;
      this.playbackEndToolStripMenuItem.Enabled        = false;
      this.playbackPauseToolStripMenuItem.Enabled         = false;

      if ( Script.Instance.IsPlaying )
      {
        e.Cancel = true;
        return;
      }

      // With an empty script nothing can be selected, so Insert row alone is enabled, letting the
      // first entry be added.
      if ( Script.Instance.GetEntriesCount() == 0 )
        this.insertRowToolStripMenuItem.Enabled = true;

      if ( this.dataGridViewScript.SelectedRows.Count == 1 )
      {
        this.deleteRowToolStripMenuItem.Enabled      = true;
        this.insertRowToolStripMenuItem.Enabled      = true;
        this.insertRowAfterToolStripMenuItem.Enabled = true;

        int rowIndex = this.dataGridViewScript.SelectedRows[0].Index;

        ScriptEntry scriptEntry = Script.Instance.GetEntryAt( rowIndex );
        if ( scriptEntry == null )
          return;

        // Enabled when the row has a pause, is the start mark on any row but row 0, or is the end
        // mark.
        if ( ( scriptEntry.Pause == true                ) ||
             ( rowIndex > 0  &&  rowIndex == Script.Instance.StartIndex ) ||
             ( rowIndex < Script.Instance.GetEntriesCount()  &&  rowIndex == Script.Instance.EndIndex    ) )
          this.removeControlMarkToolStripMenuItem.Enabled = true;

        // Rows with a pause or with empty input get no new marks.
        if ( ( scriptEntry.Pause == true                ) ||
             ( scriptEntry.Input == null                ) ||
             ( scriptEntry.Input != null      &&  scriptEntry.Input.Length == 0 ) )
          return;

        // With StartIndex 2 and EndIndex 8, row 5 can take all three marks, while row 9 can take
        // Pause and Stop but not Play, since Play must lie before the end and Stop after the
        // start.
        if ( rowIndex != Script.Instance.StartIndex  &&  rowIndex != Script.Instance.EndIndex )
          this.playbackPauseToolStripMenuItem.Enabled = true;
        if ( ( rowIndex != Script.Instance.StartIndex  &&  rowIndex  < Script.Instance.EndIndex  ) )
          this.playbackStartToolStripMenuItem.Enabled = true;
        if ( ( rowIndex != Script.Instance.EndIndex  &&  rowIndex  > Script.Instance.StartIndex ) )
          this.playbackEndToolStripMenuItem.Enabled = true;
      }
    }

    void DeleteRowToolStripMenuItemClick(object sender, EventArgs e)
    {
      if ( this.dataGridViewScript.SelectedRows.Count == 1 )
      {
        int rowIndex = this.dataGridViewScript.SelectedRows[0].Index;
        // Rows are refreshed through ScriptChanged, not here.
        Script.Instance.RemoveEntry( rowIndex );
      }
    }

    void PlaybackStartToolStripMenuItemClick(object sender, EventArgs e)
    {
      if ( this.dataGridViewScript.SelectedRows.Count == 1 )
      {
        int rowIndex = this.dataGridViewScript.SelectedRows[0].Index;
        Script.Instance.StartIndex = rowIndex;
      }
    }

    void PlaybackEndToolStripMenuItemClick(object sender, EventArgs e)
    {
      if ( this.dataGridViewScript.SelectedRows.Count == 1 )
      {
        int rowIndex = this.dataGridViewScript.SelectedRows[0].Index;
        Script.Instance.EndIndex = rowIndex;
      }
    }

    void PlaybackPauseToolStripMenuItemClick(object sender, EventArgs e)
    {
      if ( this.dataGridViewScript.SelectedRows.Count == 1 )
      {
        int rowIndex = this.dataGridViewScript.SelectedRows[0].Index;
        Script.Instance.SetPauseAt( rowIndex );
      }
    }

    void InsertRowToolStripMenuItemClick(object sender, EventArgs e)
    {
      // With no entries there is no selection, so the first entry goes in at 0.
      if ( Script.Instance.GetEntriesCount() == 0 )
      {
        Script.Instance.InsertEntry( 0 );
        return;
      }
      if ( this.dataGridViewScript.SelectedRows.Count == 1 )
      {
        int rowIndex = this.dataGridViewScript.SelectedRows[0].Index;
        // Inserting at the selected index puts the new row before the selected one, which moves
        // down a place.
        Script.Instance.InsertEntry( rowIndex );
      }
    }

    void InsertRowAfterToolStripMenuItemClick(object sender, EventArgs e)
    {
      if ( this.dataGridViewScript.SelectedRows.Count == 1 )
      {
        int rowIndex = this.dataGridViewScript.SelectedRows[0].Index;
        // For the last row this index equals the entry count, so the new entry is appended.
        Script.Instance.InsertEntry( rowIndex + 1 );
      }
    }

    void RemoveControlMarkToolStripMenuItemClick(object sender, EventArgs e)
    {
      if ( this.dataGridViewScript.SelectedRows.Count == 1 )
      {
        int rowIndex = this.dataGridViewScript.SelectedRows[0].Index;
        Script.Instance.RemoveControlMark( rowIndex );
      }
    }

    void DataGridViewScriptCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
      // Right-click selects the row under the mouse before the menu opens, so Opening and the menu
      // actions find it as the single selected row. RowIndex -1 is the header row and is ignored.
      if ( ( e.Button == System.Windows.Forms.MouseButtons.Right )  &&  ( e.RowIndex >= 0 )  &&  ( !this.dataGridViewScript.Rows[e.RowIndex].Selected ) )
      {
        this.dataGridViewScript.ClearSelection();
        this.dataGridViewScript.Rows[e.RowIndex].Selected = true;
      }
    }

    void ButtonPreviousClick(object sender, EventArgs e)
    {
      FindText( true );
    }

    void ButtonNextClick(object sender, EventArgs e)
    {
      FindText( false );
    }

    void TextBoxFindTextChanged(object sender, EventArgs e)
    {
      // Clears the pink not-found colour as soon as the search text is edited.
      this.textBoxFind.BackColor = System.Drawing.SystemColors.HighlightText;
    }

    void ScriptFormKeyDown(object sender, KeyEventArgs e)
    {
      // KeyPreview lets the form see keys before the focused control. F3 searches forward and
      // Shift+F3 backward; Delete and Insert act only while the grid has focus, so they still edit
      // text in the text boxes. The handlers ignore their EventArgs, so passing null is harmless.
      switch ( e.KeyCode )
      {
        case Keys.F3:
          if ( e.Modifiers == Keys.Shift )
            ButtonPreviousClick( sender, e );
          else
            ButtonNextClick( sender, e );
          break;
        case Keys.Delete:
          if ( this.dataGridViewScript.Focused )
            DeleteRowToolStripMenuItemClick( sender, null );
          break;
        case Keys.Insert:
          if ( this.dataGridViewScript.Focused )
            InsertRowToolStripMenuItemClick( sender, null );
          break;
        case Keys.Return:
          if ( this.textBoxFind.Focused )
            ButtonNextClick( sender, e );
          break;
      }
    }

    private void UpdateScript()
    {
      this.textBoxTitle.Text = Script.Instance.Title;
      this.textBoxComment.Text = Script.Instance.Comment;

      // Setting RowCount makes the grid ask for values for that many rows; Refresh repaints, so
      // rows still shown re-query their values even when the count is unchanged.
      this.dataGridViewScript.RowCount = Script.Instance.GetEntriesCount();
      this.dataGridViewScript.Refresh();

      UpdateScriptPreview();
    }

    private void UpdateScriptPreview()
    {
      this.richTextBoxPreview.Text = Script.Instance.Create( this.menuItemIncludeComments.Checked, this.menuItemOneEntryPerLine.Checked );
    }

    private void UpdateButtons()
    {
      // Save, Clear and Copy are enabled only while the script has entries.
      if ( Script.Instance.GetEntriesCount() == 0 )
      {
        this.menuItemSave.Enabled = false;
        this.menuItemClear.Enabled = false;
        this.menuItemCopy.Enabled = false;
      }
      else
      {
        this.menuItemSave.Enabled = true;
        this.menuItemClear.Enabled = true;
        this.menuItemCopy.Enabled = true;
      }

      // During playback Load, Clear and recording are blocked; the recording branch leaves the
      // image to the timer's blinking.
      if ( Script.Instance.IsPlaying )
      {
        this.menuItemClear.Enabled = false;
        this.menuItemLoad.Enabled = false;

        this.buttonRecord.Enabled = false;
      }
      else
      if ( Script.Instance.IsRecording )
      {
        this.menuItemLoad.Enabled = true;

        this.buttonRecord.Enabled = true;
        this.buttonRecord.Text = "Stop recording";
      }
      else
      {
        this.menuItemLoad.Enabled = true;

        this.buttonRecord.Enabled = true;
        this.buttonRecord.Image = Images.Get( Images.Stock.Record_Grey_48x48 );
        this.buttonRecord.Text = "Start recording";
      }
    }

    /// <summary>
    /// Starts one row past the selection in the search direction and wraps around. With 10 entries,
    /// row 9 selected and searching forward gives rowStart 10, which wraps to 0; row 0 selected and
    /// searching backward gives -1, which wraps to 9. With no selection both directions start at
    /// row 0.
    /// </summary>
    private void FindText(bool previous)
    {
      int index = -1;
      int rowStart = 0;
      string text = this.textBoxFind.Text;

      if ( text == null || text.Length == 0 )
        return;

      if ( this.dataGridViewScript.SelectedRows.Count > 0 )
      {
        rowStart = this.dataGridViewScript.SelectedRows[0].Index;
        rowStart = rowStart + ( ( previous ) ? -1 : 1 );
        if ( previous )
        {
          if ( rowStart < 0 )
            rowStart = Script.Instance.GetEntriesCount() - 1;
        }
        else
        {
          if ( rowStart >= Script.Instance.GetEntriesCount() )
            rowStart = 0;
        }
      }

      // A negative result means no match.
      index = Script.Instance.FindText( text, rowStart, previous );

      if ( index >= 0 )
      {
        this.dataGridViewScript.ClearSelection();
        // Moving the current cell to the Input column of the found row also selects that full row,
        // because the grid uses FullRowSelect.
        this.dataGridViewScript.CurrentCell = this.dataGridViewScript.Rows[index].Cells[2];
        this.textBoxFind.BackColor = System.Drawing.SystemColors.HighlightText;
        this.dataGridViewScript.Focus();
      }
      else
      {
        this.textBoxFind.BackColor = System.Drawing.Color.Pink;
      }
    }

  }
}
