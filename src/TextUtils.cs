using System;
using System.Collections.Generic;
using System.Text;

namespace Nortemex
{
    ///
    /// Utility class for text operations.
    ///
    public class TextUtils
    {
        ///
        /// Splits a paragraph into a list of lines that do not exceed the set
        /// column width.
        ///
        /// Original paragraph.
        /// Maximum number of columns.
        /// A List of strings.
        public static List<string> SplitParagraph(string paragraph, int columns)
        {
            // Int32.MaxValue as the line limit means no limit in practice.
            return SplitParagraph(paragraph, Int32.MaxValue, columns);
        }

        ///
        /// Splits a paragraph into a list of numLines lines that do not
        /// exceed the set column width.
        ///
        /// Original paragraph.
        /// Maximum number of lines.
        /// Maximum number of columns.
        /// A List of strings.
        public static List<string> SplitParagraph(string paragraph, int numLines, int columns)
        {
            List<string> lines = new List<string>();

            // Null or empty text, or a non-positive width or line count, gives an empty list
            // rather than an exception.
            if (paragraph == null || paragraph.Length == 0 || columns <= 0 || numLines <= 0)
            {
                return lines;
            }

            StringBuilder line = new StringBuilder();
            int paragraphLength = paragraph.Length;
            int paragraphLastIndex = paragraphLength - 1;
            int i = 0;
            int startIndex = 0;
            int wordEndIndex = 0;

            while (true)
            {
                // A word ends at a space that is followed by a non-space, or at the last
                // character while the line still has room for it; wordEndIndex then points just
                // past it, so the line can be cut back to that point.
                if (i > 0 && i < paragraphLastIndex && paragraph[i] == ' ' && paragraph[i + 1] != ' ' || i == paragraphLastIndex && line.Length < columns)
                {
                    wordEndIndex = i + 1;
                }
                // Emit a line when it has reached the column width or the input is used up;
                // otherwise the else branch copies one more character.
                if (line.Length == columns || i == paragraphLength)
                {
                    // Cut back to the last word end only if one lies inside this line; a single
                    // word longer than the width is instead broken hard at the width.
                    if (wordEndIndex > startIndex && i > wordEndIndex)
                    {
                        int diff = i - wordEndIndex;
                        // Example: with columns 10 and "hello world foo", wordEndIndex is 6 when i
                        // reaches 10, so the 4 characters "worl" are removed and i moves back to
                        // 6.
                        line.Remove(line.Length - diff, diff);
                        i -= diff;
                    }
                    // Skip one separating space so the next line does not start with it; Trim
                    // below removes any further spaces.
                    if (i < paragraphLastIndex && paragraph[i] == ' ')
                    {
                        ++i;
                    }
                    lines.Add(line.ToString().Trim());
                    // Stop as soon as numLines lines are collected, even if text remains.
                    if (lines.Count == numLines)
                    {
                        break;
                    }
                    line = new StringBuilder();
                    startIndex = i;
                    if (i == paragraphLength)
                    {
                        break;
                    }
                }
                else
                {
                    line.Append(paragraph[i++]);
                }
            }
            return lines;
        }

        ///
        /// Splits a List of paragraphs into a List of lines as displayed in
        /// the console. If topDown is true the paragraphs are inserted at the
        /// end of lines otherwise at the beginning.
        ///
        /// List of paragraphs.
        /// Maximum number of lines.
        /// Maximum number of columns.
        /// True if paragraphs are added top down.
        /// A List of AttributedTexts.
        public static List<AttributedText> SplitParagraphs(List<AttributedText> paragraphs, int lines, int columns, bool topDown)
        {
            return SplitParagraphs(paragraphs, lines, columns, new TextPosition(0, 0), topDown);
        }

        ///
        /// Splits a List of paragraphs into a List of lines as displayed in
        /// the console. If topDown is true the paragraphs are inserted at the
        /// end of lines otherwise at the beginning. Also no paragraph
        /// containing less characters than offset is added.
        ///
        /// List of paragraphs.
        /// Maximum number of lines.
        /// Maximum number of columns.
        /// TextPosition offset in the paragraph list.
        /// True if paragraphs are added top down.
        /// A List of AttributedTexts.
        public static List<AttributedText> SplitParagraphs(List<AttributedText> paragraphs, int lines, int columns, TextPosition offset, bool topDown)
        {
            List<AttributedText> textLines = new List<AttributedText>();
            if (paragraphs == null || offset == null || lines <= 0 || columns <= 0 || offset.Paragraph >= paragraphs.Count)
            {
                return textLines;
            }
            // We split paragraph by paragraph until we have the correct number of lines.
            if (topDown)
            {
                for (int i = offset.Paragraph; i < paragraphs.Count; i++)
                {
                    // Only the first paragraph starts at offset.Column; later paragraphs are split
                    // from their start.
                    int thisoffset = (i == offset.Paragraph) ? offset.Column : 0;
                    textLines.AddRange(SplitParagraph(paragraphs[i], columns, thisoffset, i));
                    // Lines past the limit are dropped from the end, so the top of the text is
                    // kept.
                    if (textLines.Count > lines)
                    {
                        while (textLines.Count > lines)
                        {
                            textLines.RemoveAt(textLines.Count - 1);
                        }
                        break;
                    }
                }
            }
            else
            {
                // Bottom-up mode ignores offset and walks back from the last paragraph, so the
                // newest text stays visible.
                for (int i = paragraphs.Count - 1; i >= 0; i--)
                {
                    textLines.InsertRange(0, SplitParagraph(paragraphs[i], columns, 0, i));
                    // Excess lines are dropped from the front, keeping the last lines lines.
                    if (textLines.Count > lines)
                    {
                        while (textLines.Count > lines)
                        {
                            textLines.RemoveAt(0);
                        }
                        break;
                    }
                }
            }

            return textLines;
        }

        ///
        /// Splits a paragraph into a list of lines that do not exceed the set
        /// column width beginning at the specified offset.
        ///
        /// Original paragraph.
        /// Maximum number of columns.
        /// Offset in paragraph at which to begin.
        /// Index of paragraph in paragraph list.
        /// A List of AttributedText lines.
        private static List<AttributedText> SplitParagraph(AttributedText paragraph, int columns, int offset, int paragraphIndex)
        {
            List<AttributedText> lines = new List<AttributedText>();

            // An offset equal to the length is allowed and yields an empty line; only a larger
            // offset returns no lines.
            if (offset > paragraph.GetLength())
            {
                return lines;
            }

            // Each line is a fixed array of exactly columns characters; unused cells stay '\0' and
            // are not trimmed.
            char[] lineText = new char[columns];
            AttributedText line = new AttributedText(lineText);
            uint[] lineAttributes = line.Attributes;
            char[] pText = paragraph.Text;
            uint[] pAttributes = paragraph.Attributes;

            int pLength = pText.Length;
            int pLastIndex = pLength - 1;
            int startIndex = offset;
            int i = offset;
            int j = 0;
            int wordEndIndex = 0;

            while (true)
            {
                // Same word-end rule as the string version.
                if (i > 0 && i < pLastIndex && pText[i] == ' ' && pText[i + 1] != ' ' || i == pLastIndex && j < columns)
                {
                    wordEndIndex = i + 1;
                }
                if (j == columns || i == pLength)
                {
                    // Unlike the string version, there is no check that i is past wordEndIndex;
                    // the while loop simply does nothing then.
                    if (wordEndIndex > startIndex)
                    {
                        while (i > wordEndIndex)
                        {
                            // Backing out clears both the character and its attribute so cut-off
                            // marks such as the caret do not stay on this line.
                            lineText[--j] = '\0';
                            lineAttributes[j] = 0;
                            --i;
                        }
                    }
                    if (i < pLastIndex && pText[i] == ' ')
                    {
                        ++i;
                    }
                    // Origin records where the line began in the paragraph list, so a screen line
                    // can be mapped back to a TextPosition.
                    line.Origin.Column = startIndex;
                    line.Origin.Paragraph = paragraphIndex;
                    lines.Add(line);
                    lineText = new char[columns];
                    line = new AttributedText(lineText);
                    lineAttributes = line.Attributes;
                    j = 0;
                    startIndex = i;
                    if (i == pLength)
                    {
                        break;
                    }
                }
                else
                {
                    // Attributes are copied per character alongside the text so input start, end
                    // and caret marks follow their characters onto lines.
                    if (pAttributes[i] != 0)
                    {
                        line.AddAttribute(pAttributes[i], j);
                    }
                    lineText[j++] = pText[i++];
                }
            }
            return lines;
        }

        ///
        /// Returns the substring from a String instance that is between
        /// start and end.
        ///
        /// The String instance to scan.
        /// The String marking the beginning of the substring.
        /// The String marking the end of the substring.
        /// A String containing the substring.
        public static string Substring(string text, string start, string end)
        {
            // Any null or empty argument returns null.
            if (text == null || (text != null && text.Length == 0) || start == null || (start != null && start.Length == 0) ||
                end == null || (end != null && end.Length == 0))
            {
                return null;
            }
            string substring = null;
            int startIndex = -1;
            if ((startIndex = text.IndexOf(start)) > -1)
            {
                startIndex += start.Length;
                // Searching from startIndex means the end marker must come after the start marker;
                // an end found right away gives length 0 and therefore null.
                int endIndex = text.IndexOf(end, startIndex) - startIndex;
                if (endIndex > 0)
                {
                    substring = text.Substring(startIndex, endIndex);
                }
            }
            return substring;
        }
    }
}
