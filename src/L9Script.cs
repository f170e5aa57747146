namespace Nortemex
{
   using System;
   using System.Text;
   using Antlr.Runtime;

   #region public class L9Script

   /// <summary>
   /// The lexer for script files, written by hand in the form of an ANTLR 3 lexer. It reads the
   /// header items "#title: TEXT;" and "#comment: TEXT;" and the entries "INPUT;" or
   /// "INPUT [COMMENT];", and puts each of them into Script.Instance as it reads it. Text that
   /// makes no item is added to Script.Instance.Errors, and lexing goes on after it.
   /// </summary>
   public class L9Script : Lexer
   {
      #region Token types

      public const int EOF = -1;
      public const int TITLE = 4;
      public const int COMMENT = 5;
      public const int ENTRY = 6;
      public const int WS = 7;
      public const int ERROR = 8;

      #endregion

      #region Constructor

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="input">The script text</param>
      public L9Script(ICharStream input)
         : base(input)
      {
      }

      #endregion

      #region Lexer rules

      /// <summary>
      /// Lexes the next item, chosen by its first character.
      /// </summary>
      public override void mTokens()
      {
         switch (input.LA(1))
         {
            case ' ':
            case '\t':
            case '\r':
            case '\n':
               mWS();
               break;
            case '#':
               if (IsHeader())
               {
                  mHEADER();
               }
               else
               {
                  mENTRY();
               }
               break;
            default:
               mENTRY();
               break;
         }
      }

      /// <summary>
      /// Blanks and line ends between items, which are skipped.
      /// </summary>
      private void mWS()
      {
         int c = input.LA(1);
         while (c == ' ' || c == '\t' || c == '\r' || c == '\n')
         {
            MatchAny();
            c = input.LA(1);
         }

         state.type = WS;
         Skip();
      }

      /// <summary>
      /// A header item: "#title: TEXT;" or "#comment: TEXT;".
      /// </summary>
      private void mHEADER()
      {
         Match('#');
         string name = MatchText(':', ';');

         // anything else than a title or a comment is skipped up to and with its ';'
         if (input.LA(1) != ':' || (name != "title" && name != "comment"))
         {
            MatchText(';', ';');
            if (input.LA(1) == ';')
            {
               Match(';');
            }
            Error("Unknown header '#" + name + "'");
            return;
         }

         Match(':');
         string text = MatchText(';', ';');
         if (input.LA(1) != ';')
         {
            Error("Missing ';' at the end of '#" + name + "'");
            return;
         }
         Match(';');

         if (name == "title")
         {
            state.type = TITLE;
            Script.Instance.Title = text.Trim();
         }
         else
         {
            state.type = COMMENT;
            Script.Instance.Comment = text.Trim();
         }
      }

      /// <summary>
      /// An entry: "INPUT;" or "INPUT [COMMENT];".
      /// </summary>
      private void mENTRY()
      {
         string text = MatchText(';', '[');
         string comment = null;

         if (input.LA(1) == '[')
         {
            Match('[');
            comment = MatchText(']', ']');
            if (input.LA(1) != ']')
            {
               Error("Missing ']' after '['");
               return;
            }
            Match(']');
         }

         if (input.LA(1) != ';')
         {
            Error("Missing ';' at the end of the entry");
            return;
         }
         Match(';');

         if (text.Trim().Length == 0)
         {
            Error("Entry without input");
            return;
         }

         state.type = ENTRY;
         Script.Instance.AddEntry(new ScriptEntry(text.Trim(),
            comment == null ? null : comment.Trim()));
      }

      #endregion

      #region Private methods

      /// <summary>
      /// Tells whether a header follows: '#', a name and ':'. Other text from '#' on, such as the
      /// game command "#save;", is an entry.
      /// </summary>
      /// <returns>True if a header follows</returns>
      private bool IsHeader()
      {
         int i = 2;
         while (char.IsLetter((char)input.LA(i)))
         {
            i++;
         }

         return input.LA(i) == ':';
      }

      /// <summary>
      /// Matches characters up to, but not with, either stop character or the end of the file.
      /// </summary>
      /// <param name="stop1">Stop character</param>
      /// <param name="stop2">Stop character</param>
      /// <returns>The matched text, in which a line end stands for a space</returns>
      private string MatchText(int stop1, int stop2)
      {
         StringBuilder text = new StringBuilder();
         int c = input.LA(1);
         while (c != CharStreamConstants.EndOfFile && c != stop1 && c != stop2)
         {
            // Create wraps long items at a space, so the line end (CR LF, or LF from the editor)
            // is read back as that space.
            if (c == '\n')
            {
               text.Append(' ');
            }
            else if (c != '\r')
            {
               text.Append((char)c);
            }
            MatchAny();
            c = input.LA(1);
         }

         return text.ToString();
      }

      /// <summary>
      /// Records an error at the start of the current item, which makes an ERROR token.
      /// </summary>
      /// <param name="message">Error message</param>
      private void Error(string message)
      {
         state.type = ERROR;
         Script.Instance.Errors.Add(new LexerError(message, state.tokenStartLine,
            state.tokenStartCharPositionInLine));
      }

      #endregion
   }

   #endregion
}
