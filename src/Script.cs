namespace Nortemex
{
   using System;
   using System.Collections.Generic;
   using System.Text;
   using Antlr.Runtime;

   #region public class Script

   /// <summary>
   /// Represents a script.
   /// </summary>
   public sealed class Script
   {
      #region Private fields

      private const int SCRIPT_LINE_LENGTH = 80;
      private const string SCRIPT_TITLE = "#title: ";
      private const string SCRIPT_COMMENT = "#comment: ";
      /// <summary>
      /// Lines are always ended with CR LF, whatever the platform.
      /// </summary>
      private const string SCRIPT_NEWLINE = "\r\n";
      private const string SCRIPT_COMMAND_SEPARATOR = ";";
      private const string SCRIPT_COMMAND_BRACKET_BEGIN = "[";
      private const string SCRIPT_COMMAND_BRACKET_END = "]";

      private List<ScriptEntry> entries = new List<ScriptEntry>();

      // errors that are encountered while lexing a script file
      private List<LexerError> errors = new List<LexerError>();

      private static Script instance;

      // for controlling the playback of the script
      private bool isrecording = false;
      private bool isplaying = false;
      private string title;
      private string comment;
      private int startIndex = -1;
      private int endIndex = int.MaxValue;
      private int playbackPos;
      private bool fireEvents = true;
      #endregion

      #region Event declarations

      /// <summary>
      /// An event that all clients can sign up for if they need to be notified when the
      /// script has changed either by loading a new one, by recording a new one, or by
      /// editing an existing one.
      /// </summary>
      public event ScriptChangedEventHandler ScriptChanged;

      #endregion

      #region Properties

      /// <summary>
      /// Gets a singleton instance of the script.
      /// </summary>
      public static Script Instance
      {
         // Created on first use. The constructor hooks Interpreter.InputFinished, so typed
         // commands are recorded only once something has touched Instance.
         get
         {
            if (instance == null)
            {
               instance = new Script();
            }

            return instance;
         }
      }

      /// <summary>
      /// Returns true of the interpreter is currectly recording inputs.
      /// </summary>
      public bool IsRecording
      {
         get
         {
            return isrecording;
         }
      }

      /// <summary>
      /// Returns true of the interpreter is currectly playing inputs.
      /// </summary>
      public bool IsPlaying
      {
         get
         {
            return isplaying;
         }
      }

      /// <summary>
      /// Gets the current playback position.
      /// </summary>
      public int PlaybackPos
      {
         get
         {
            return playbackPos;
         }
      }

      /// <summary>
      /// Gets the errors that occurred when a script file was lexed.
      /// </summary>
      public List<LexerError> Errors
      {
         // This is the live list, not a copy, and it is emptied by Clear and by Load.
         get
         {
            return errors;
         }
      }

      /// <summary>
      /// Gets or sets the title of the script.
      /// </summary>
      public string Title
      {
         get
         {
            return title;
         }

         set
         {
            title = value;
            FireScriptChanged();
         }
      }

      /// <summary>
      /// Gets or sets the comment of the script.
      /// </summary>
      public string Comment
      {
         get
         {
            return comment;
         }

         set
         {
            comment = value;
            FireScriptChanged();
         }
      }

      /// <summary>
      /// Gets or sets the start index for the replay.
      /// </summary>
      public int StartIndex
      {
         get
         {
            // -1 means no start mark is set, which reads as the first entry.
            if (startIndex != -1)
            {
               return startIndex;
            }
            else
            {
               // first index
               return 0;
            }
         }

         set
         {
            // While playing, the assignment is dropped without any signal, so the playback range
            // can't move under GetNextInput.
            if (!isplaying)
            {
               startIndex = value;
               FireScriptChanged();
            }
         }
      }

      /// <summary>
      /// Gets or sets the last index for the replay.
      /// </summary>
      public int EndIndex
      {
         get
         {
            // int.MaxValue means no end mark is set. This reads as the last entry, or 0 when the
            // script is empty, so an empty script gives StartIndex 0 and EndIndex 0.
            if (endIndex == int.MaxValue)
            {
               if (entries.Count > 0)
               {
                  // last index
                  return entries.Count - 1;
               }
               else
               {
                  return 0;
               }
            }
            else
            {
               return endIndex;
            }
         }

         set
         {
            if (!isplaying)
            {
               endIndex = value;
               FireScriptChanged();
            }
         }
      }
      #endregion

      #region Private constructor

      /// <summary>
      /// Constructor.
      /// </summary>
      private Script()
      {
         // for autosave on end of input during recording
         Interpreter.InputFinished += 
            new InputFinishedEventHandler(InterpreterInputFinished);
      }

      #endregion
      
      #region Public event methods

      /// <summary>
      /// Fires the script changed event.
      /// </summary>
      public void FireScriptChanged()
      {
         // Handlers run synchronously on the thread that made the change.
         if (ScriptChanged != null && fireEvents)
         {
            // The arguments carry no data, so handlers have to read the script's state back
            // themselves.
            ScriptChanged(new ScriptChangedEventArgs());
         }
      }

      #endregion Public event methods

      #region Private event methods

      private void InterpreterInputFinished(InputFinishedEventArgs e)
      {
         // add to current script
         if (isrecording && e.Input != null && e.Input.Length > 0)
         {
            entries.Add(new ScriptEntry(e.Input, null));
            FireScriptChanged();
         }
      }

      #endregion Private event methods

      #region Public methods

      /// <summary>
      /// Adds a ScriptEntry to the script.
      /// </summary>
      /// <param name="entry">The ScriptEntry to add.</param>
      /// <returns>True if successful.</returns>
      public bool AddEntry(ScriptEntry entry)
      {
         if (isplaying || entry == null)
         {
            return false;
         }

         // Only input and comment are copied, so the stored entry always starts without a pause,
         // and later changes to the caller's object don't affect the script.
         entries.Add(new ScriptEntry(entry.Input, entry.Comment));
         FireScriptChanged();
         return true;
      }

      /// <summary>
      /// Inserts an empty ScriptEntry at specified position.
      /// </summary>
      /// <param name="index">Position in the the script to insert</param>
      /// <returns>True if successful.</returns>
      public bool InsertEntry(int index)
      {
         // index may equal entries.Count, which appends. Anything past the end, or negative, is
         // refused.
         if (isplaying || index < 0 || (index > 0 && index > entries.Count))
         {
            return false;
         }

         entries.Insert(index, new ScriptEntry());
         FireScriptChanged();
         return true;
      }

      /// <summary>
      /// Removes a ScriptEntry at specified position.
      /// </summary>
      /// <param name="index">Position in the script at which to remove an entry</param>
      /// <returns>True if successful</returns>
      public bool RemoveEntry(int index)
      {
         if (isplaying || index < 0 || index >= entries.Count)
         {
            return false;
         }

         entries.RemoveAt(index);
         FireScriptChanged();
         return true;
      }

      /// <summary>
      /// Removes the control mark from an entry.
      /// </summary>
      /// <param name="index">Index</param>
      /// <returns>True if successful</returns>
      public bool RemoveControlMark(int index)
      {
         if (isplaying || index < 0 || index >= entries.Count)
         {
            return false;
         }

         // The stored fields are compared, not StartIndex and EndIndex. The range is only reset
         // when this index was set as a mark, and a default start of 0 is left alone.
         if (index == startIndex)
         {
            startIndex = -1;
         }
         if (index == endIndex)
         {
            endIndex = int.MaxValue;
         }
            
         entries[index].Pause = false;
               
         FireScriptChanged();
         
         return true;
      }

      /// <summary>
      /// Gets the entry as a specified position in the script.
      /// </summary>
      /// <param name="index">Position in the script</param>
      /// <returns>The ScriptEntry at the specified position</returns>
      public ScriptEntry GetEntryAt(int index)
      {
         if (index < 0 || index >= entries.Count)
         {
            return null;
         }

         // This returns a copy with the same input, comment and pause flag. Changes to it never
         // reach the script; use SetInputAt, SetCommentAt or SetPauseAt for that.
         ScriptEntry entry = 
            new ScriptEntry(entries[index].Input, entries[index].Comment);

         entry.Pause = entries[index].Pause;    

         return entry;
      }

      /// <summary>
      /// Sets the input for an entry at a specified position.
      /// </summary>
      /// <param name="index">Position in the script</param>
      /// <param name="input">Input to set</param>
      /// <returns>True if successful</returns>
      public bool SetInputAt(int index, string input)
      {
         if (isplaying || index < 0 || index >= entries.Count)
         {
            return false;
         }

         // Null and empty are accepted; such an entry is then skipped in playback and when the
         // script is written out.
         entries[index].Input = input;
         FireScriptChanged();
         return true;
      }

      /// <summary>
      /// Sets the comment for an entry at a specified position.
      /// </summary>
      /// <param name="index">Position in the script</param>
      /// <param name="comment">Comment to set</param>
      /// <returns>True if successful</returns>
      public bool SetCommentAt(int index, string comment)
      {
         if (isplaying || index < 0 || index >= entries.Count)
         {
            return false;
         }

         entries[index].Comment = comment;
         FireScriptChanged();
         return true;
      }

      /// <summary>
      /// Sets the pause flag on an entry at a specified position.
      /// </summary>
      /// <param name="index">>Position in the script</param>
      /// <returns>True if successful</returns>
      public bool SetPauseAt(int index)
      {
         if (isplaying || index < 0 || index >= entries.Count)
         {
            return false;
         }

         // This only ever sets the flag. RemoveControlMark is the way to clear it.
         entries[index].Pause = true;
         FireScriptChanged();
         return true;
      }

      /// <summary>
      /// Finds text in the inputs or comments.
      /// </summary>
      /// <param name="text">Text to find</param>
      /// <param name="start">At which entry to start the search</param>
      /// <param name="previous">True to find in an reverse order</param>
      /// <returns>Index of the matching entry, else -1</returns>
      public int FindText(string text, int start, bool previous)
      {
         // Returns -1 for an empty script, a start outside the list, or null or empty text.
         if (start < 0 || start >= entries.Count ||
            text == null || (text != null && text.Length == 0))
         {
            return -1;
         }

         int index = start;
         // The counter only bounds the number of steps while index wraps around the list, so the
         // search visits entries.Count + 1 positions. For example, with 3 entries, start 1 and
         // previous false, it checks 1, 2, 0 and then 1 again.
         for (int i = entries.Count; i >= 0; i--)
         {
            if (EntryMatch(text, entries[index]))
            {
               return index;
            }

            if (previous)
            {
               index = index == 0 ? entries.Count - 1 : index - 1;
            }
            else
            {
               index = index == entries.Count - 1 ? 0 : index + 1;
            }
         }

         return -1;
      }

      /// <summary>
      /// Checks for a match in an entry.
      /// </summary>
      /// <param name="text">Text to find</param>
      /// <param name="entry">ScriptEntry</param>
      /// <returns>True if a match is found</returns>
      private bool EntryMatch(string text, ScriptEntry entry)
      {
         // Both sides are lowered, so the match ignores case. An entry matches if either its input
         // or its comment contains the text.
         string t = text.ToLower();
         string check = null;
         if (entry.Input != null)
         {
            check = entry.Input.ToLower();
            if (check.Contains(t))
            {
               return true;
            }
         }

         if (entry.Comment != null)
         {
            check = entry.Comment.ToLower();
            if (check.Contains(t))
            {
               return true;
            }
         }

         return false;
      }
      
      /// <summary>
      /// Gets the number of entries in the script.
      /// </summary>
      public int GetEntriesCount()
      {
         return entries.Count;
      }

      /// <summary>
      /// Clears the current script.
      /// </summary>
      /// <returns>True if successful.</returns>
      public bool Clear()
      {
         // Refused during playback so the entries being played can't vanish. Title, comment,
         // marks, errors and entries are all reset together.
         if (isplaying)
         {
            return false;
         }

         title = null;
         comment = null;
         startIndex = -1;
         endIndex = int.MaxValue;
         errors.Clear();
         entries.Clear();
         FireScriptChanged();
         return true;
      }

      /// <summary>
      /// Loads a script from a file.
      /// </summary>
      /// <param name="filename">Script file</param>
      /// <returns>True if successful</returns>
      public bool Load(string filename)
      {
         if (isplaying)
         {
            return false;
         }

         // changes to the script will not trigger an event that the script has changed
         fireEvents = false;

         try
         {
            ICharStream input = new ANTLRFileStream(filename);
            L9Script lexer = new L9Script(input);

            Logger.Log(this, "Load: " + filename);
            // Clear also empties errors, so Errors afterwards holds only the problems from this
            // file.
            Clear();

            // sets the members title, comment, startIndex, endIndex, and entries
            for(;;)
            {
               if (lexer.NextToken().Type == TokenTypes.EndOfFile)
               {
                  break;
               }
            }

            // Only the first error is passed to ErrorHandler; the full list stays in Errors. A
            // file with errors still returns true.
            if (errors.Count > 0)
            {
               ErrorHandler.Handle(this, "Error parsing script file: " + 
                  errors[0].Message + ", line: " + errors[0].Line + 
                  ", column: " + errors[0].Column);
            }
         }
         catch (Exception e)
         {
            ErrorHandler.Handle(this, "Error parsing script file: " + e.Message, e);
         }

         // re-enable events
         fireEvents = true;
         FireScriptChanged();

         return true;
      }

      /// <summary>
      /// Creates the string representation of the script.
      /// </summary>
      /// <param name="includeComments">Include comments</param>
      /// <param name="oneEntryPerLine">Put each entry on a seperate line</param>
      /// <returns>String repersentation of the script</returns>
      public string Create(bool includeComments, bool oneEntryPerLine)
      {
         StringBuilder builder = new StringBuilder();

         if (title != null && title.Length > 0)
         {
            // The header line also ends with ";" and is wrapped at 80 characters like the
            // commands.
            List<string> rows = 
               TextUtils.SplitParagraph(SCRIPT_TITLE + title + SCRIPT_COMMAND_SEPARATOR, SCRIPT_LINE_LENGTH);
            for (int i = 0; i < rows.Count; i++)
            {
               builder.Append(rows[i]);
               builder.Append(SCRIPT_NEWLINE);
            }
         }

         if (comment != null && comment.Length > 0)
         {
            List<string> rows = 
               TextUtils.SplitParagraph(SCRIPT_COMMENT + comment + SCRIPT_COMMAND_SEPARATOR, SCRIPT_LINE_LENGTH);
            for (int i = 0; i < rows.Count; i++)
            {
               builder.Append(rows[i]);
               builder.Append(SCRIPT_NEWLINE);
            }
         }

         // A blank line separates the title and comment header from the commands, and only when a
         // header was written.
         if (builder.Length > 0)
         {
            builder.Append(SCRIPT_NEWLINE);
         }

         // Entries with an empty input are left out in both layouts. A comment is written after a
         // space in brackets, and every command ends with ";".
         if (oneEntryPerLine)
         {
            for (int i = 0; i < entries.Count; i++)
            {
               ScriptEntry entry = entries[i];

               if (entry.Input == null || (entry.Input != null && entry.Input.Length == 0))
               {
                  continue;
               }

               if (entry.Input != null)
               {
                  builder.Append(entry.Input);
                  if (includeComments && entry.Comment != null && entry.Comment.Length > 0)
                  {
                     builder.Append(" ");
                     builder.Append(SCRIPT_COMMAND_BRACKET_BEGIN);
                     builder.Append(entry.Comment);
                     builder.Append(SCRIPT_COMMAND_BRACKET_END);
                  }
                  builder.Append(SCRIPT_COMMAND_SEPARATOR);
                  builder.Append(SCRIPT_NEWLINE);
               }
            }
         }
         else
         {
            // Commands are joined on one run and then wrapped at SCRIPT_LINE_LENGTH. For example,
            // "look" and "take lamp" with comment "dark" give "look; take lamp [dark];".
            StringBuilder localbuilder = new StringBuilder();
            for (int i = 0; i < entries.Count; i++)
            {
               ScriptEntry entry = entries[i];

               if (entry.Input == null || (entry.Input != null && entry.Input.Length == 0))
               {
                  continue;
               }

               if (entry.Input != null)
               {
                  localbuilder.Append(entry.Input);
                  if (includeComments && entry.Comment != null && entry.Comment.Length > 0)
                  {
                     localbuilder.Append(" ");
                     localbuilder.Append(SCRIPT_COMMAND_BRACKET_BEGIN);
                     localbuilder.Append(entry.Comment);
                     localbuilder.Append(SCRIPT_COMMAND_BRACKET_END);
                  }
                  localbuilder.Append(SCRIPT_COMMAND_SEPARATOR);

                  if (i < entries.Count - 1)
                  {
                     localbuilder.Append(" ");
                  }
               }
            }

            List<string> wrappedLines = 
               TextUtils.SplitParagraph(localbuilder.ToString(), SCRIPT_LINE_LENGTH);
            for (int i = 0; i < wrappedLines.Count; i++)
            {
               builder.Append(wrappedLines[i]);
               builder.Append(SCRIPT_NEWLINE);
            }
         }

         return builder.ToString();
      }

      /// <summary>
      /// Start recording the users inputs.
      /// </summary>
      /// <returns>True if successful</returns>
      public bool StartRecording()
      {
         // Recording and playback exclude each other: this refuses during playback, and
         // StartPlayback refuses during recording.
         if (isplaying)
         {
            return false;
         }

         Logger.Log(this, "StartRecording");

         isrecording = true;
         FireScriptChanged();
         return true;
      }

      /// <summary>
      /// Stops the recording.
      /// </summary>
      public void StopRecording()
      {
         // Runs and raises ScriptChanged even when no recording is active.
         Logger.Log(this, "StopRecording");
         isrecording = false;
         FireScriptChanged();
      }

      /// <summary>
      /// Start playing back the users inputs.
      /// </summary>
      /// <returns>True if successful</returns>
      public bool StartPlayback()
      {
         // Refused while recording or when there are no entries. Calling this again while already
         // playing restarts from StartIndex.
         if (isrecording || entries.Count == 0)
         {
            return false;
         }

         playbackPos = StartIndex;

         Logger.Log(this, "StartPlayback");

         isplaying = true;
         FireScriptChanged();
         return true;
      }

      /// <summary>
      /// Stop playing back inputs.
      /// </summary>
      public void StopPlayback()
      {
         // Runs and raises ScriptChanged even when playback is already stopped.
         Logger.Log(this, "StopPlayback");

         isplaying = false;
         FireScriptChanged();
      }

      #endregion Script methods

      #region Scripted input

      /// <summary>
      /// Fetches the next input.
      /// </summary>
      /// <param name="input">The input to be injected into the interpreter</param>
      /// <param name="pause">The input will start the next input provided</param>
      /// <returns>Current input in the script, else -1 if finished</returns>
      public int GetNextInput(out string input, out bool pause)
      {
         input = null;
         pause = false;

         if (!isplaying)
         {
            return -1;
         }

         if (playbackPos <= EndIndex)
         {
            // Entries with a null or empty input are stepped over, so they act as spacers and
            // never reach the interpreter. The returned value is the index of the entry just
            // served, not the new position.
            while (playbackPos <= EndIndex && playbackPos < entries.Count)
            {
               input = entries[playbackPos].Input;
               if (input == null || (input != null && input.Length == 0))
               {
                  playbackPos++;
                  continue;
               }

               pause = entries[playbackPos].Pause;

               Logger.Log(this, "GetNextInput: [" + playbackPos + "] " + 
                  input + ", pause: " + pause);

               playbackPos++;
               return playbackPos - 1;
            }
         }

         // reached the end
         StopPlayback();
         return -1;
      }
      #endregion Scripted input
   }

   #endregion public class Script

   #region ScriptEntry

   /// <summary>
   /// Represents a single entry in a script.
   /// </summary>
   public class ScriptEntry
   {
      private string input;
      private string comment;
      private bool pause;

      /// <summary>
      /// Constructor.
      /// </summary>
      public ScriptEntry()
      {
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="input">Input</param>
      /// <param name="comment">Comment</param>
      public ScriptEntry(string input, string comment)
      {
         this.input = input;
         this.comment = comment;
      }

      /// <summary>
      /// Gets or sets the input.
      /// </summary>
      public string Input
      {
         get
         {
            return input;
         }
         set
         {
            input = value;
         }
      }

      /// <summary>
      /// Gets or sets the comment.
      /// </summary>
      public string Comment
      {
         get
         {
            return comment;
         }
         set
         {
            comment = value;
         }
      }

      /// <summary>
      /// Gets or sets the pause flag.
      /// </summary>
      public bool Pause
      {
         get
         {
            return pause;
         }
         set
         {
            pause = value;
         }
      }
   }

   #endregion

   #region LexerError class

   /// <summary>
   /// Represents a lexer (lexical analysis, ANTLR) errors that occurred when parsing a script file.
   /// </summary>
   public class LexerError
   {
      private int line;
      private int column;
      private string message;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="message">Error message</param>
      /// <param name="line">Line number</param>
      /// <param name="column">Column</param>
      public LexerError(string message, int line, int column)
      {
         this.message = message;
         this.line = line;
         this.column = column;
      }

      /// <summary>
      /// Gets or sets the line.
      /// </summary>
      public int Line
      {
         get
         {
            return line;
         }
         set
         {
            line = value;
         }
      }

      /// <summary>
      /// Gets or sets the column.
      /// </summary>
      public int Column
      {
         get
         {
            return column;
         }
         set
         {
            column = value;
         }
      }

      /// <summary>
      /// Gets or sets the message.
      /// </summary>
      public string Message
      {
         get
         {
            return message;
         }
         set
         {
            message = value;
         }
      }
   }

   #endregion
   
   #region Script changed events

   /// <summary>
   /// Event arguments for the ScriptChanged event.
   /// </summary>
   public class ScriptChangedEventArgs : EventArgs
   {
   }

   #endregion
}
