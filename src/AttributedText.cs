using System;

namespace Nortemex
{
    ///
    /// AttributedText represents text with formatting information embedded
    /// in it. The attributes are part of this class instance and contain
    /// formatting information for the given index in the char array.
    ///
    public class AttributedText
    {
        ///
        /// Attribute for the start of the actual input string.
        ///
        public const uint ATTR_INPUT_START = 1 << 0;

        ///
        /// Attribute for the end of the actual input string.
        ///
        public const uint ATTR_INPUT_END = 1 << 1;

        ///
        /// Attribute for the input caret.
        ///
        public const uint ATTR_INPUT_CARET = 1 << 2;

        ///
        /// Character array representing the text.
        ///
        private char[] text;

        ///
        /// Attributes.
        ///
        private uint[] attributes;

        ///
        /// Origin of the text in its original text.
        ///
        private TextPosition origin = new TextPosition();

        ///
        /// Attributes property.
        ///
        public uint[] Attributes
        {
            get
            {
                return attributes;
            }
        }

        ///
        /// Text property.
        ///
        public char[] Text
        {
            get
            {
                return text;
            }
        }

        ///
        /// Origin property.
        ///
        public TextPosition Origin
        {
            get
            {
                return origin;
            }
        }

        ///
        /// Constructor.
        ///
        /// The text.
        public AttributedText(String text)
        {
            this.text = text.ToCharArray();
            this.attributes = new uint[text.Length];
        }

        ///
        /// Constructor.
        ///
        /// The text.
        public AttributedText(char[] text)
        {
            this.text = text;
            // The array is kept, not copied, so later writes through the caller's reference change
            // this text.
            this.attributes = new uint[text.Length];
        }

        ///
        /// Appends text.
        ///
        public void Append(String append)
        {
            Append(append.ToCharArray());
        }

        ///
        /// Appends text.
        ///
        public void Append(char[] append)
        {
            int oldSize = this.text.Length;
            int newSize = oldSize + append.Length;

            Array.Resize(ref this.text, newSize);
            // New attribute slots are zero, so appended or inserted characters carry no marks.
            Array.Resize(ref this.attributes, newSize);
            Array.Copy(append, 0, this.text, oldSize, newSize - oldSize);
        }

        ///
        /// Inserts text at a specified position.
        ///
        public void Insert(String insert, int pos)
        {
            Insert(insert.ToCharArray(), pos);
        }

        ///
        /// Inserts text at a specified position.
        ///
        public void Insert(char[] insert, int pos)
        {
            // pos must lie inside the current text, so Insert can never append at the end; use
            // Append for that.
            if (insert.Length == 0 || pos < 0 || pos >= this.text.Length)
            {
                return;
            }

            int appendSize = insert.Length;
            int oldSize = this.text.Length;
            int newSize = oldSize + appendSize;

            Array.Resize(ref this.text, newSize);
            Array.Resize(ref this.attributes, newSize);
            // Only the characters are shifted; attributes stay at their indices. GameText relies on
            // this: the input start mark stays on the input column and it moves the caret mark
            // itself.
            Array.Copy(this.text, pos, this.text, pos + appendSize, oldSize - pos);
            Array.Copy(insert, 0, this.text, pos, appendSize);
        }

        ///
        /// Removes the text at the specified range.
        ///
        public void RemoveRange(int start, int end)
        {
            // end is inclusive: RemoveRange(2, 4) on 10 characters removes 3 and leaves 7.
            if (start < 0 || start > end || end >= this.text.Length)
            {
                return;
            }

            int length = this.text.Length;
            int restLength = length - end - 1;

            if (end < this.text.Length - 1)
            {
                Array.Copy(this.text, end + 1, this.text, start, restLength);
            }
            Array.Resize(ref this.text, start + restLength);
            // Attributes are truncated, not shifted, so the marks before the end stay at their
            // indices, as for Insert.
            Array.Resize(ref this.attributes, start + restLength);
        }

        ///
        /// Returns a range of text.
        ///
        public AttributedText GetRange(int start, int end)
        {
            if (start < 0 || start > end || end >= this.text.Length)
            {
                return null;
            }

            char[] text = new char[end - start + 1];
            Array.Copy(this.text, start, text, 0, end - start + 1);
            // The copy gets fresh zero attributes and a new Origin; marks in the range are not
            // carried over.
            return new AttributedText(text);
        }

        ///
        /// Trims the text at the end.
        ///
        public void TrimEnd()
        {
            int i = this.text.Length;
            do
            {
                --i;
            }
            while (i >= 0 && this.text[i] == ' ');

            Array.Resize(ref this.text, i + 1);
            Array.Resize(ref this.attributes, i + 1);
        }

        ///
        /// Adds an attribute to a character in the text.
        ///
        public void AddAttribute(uint attribute, int pos)
        {
            if (this.attributes == null || pos < 0 || pos >= this.attributes.Length)
            {
                return;
            }
            // OR keeps existing flags set; the matching AND with the complement in RemoveAttribute
            // clears only the given bit.
            this.attributes[pos] |= attribute;
        }

        ///
        /// Removes an attribute at a character in the text.
        ///
        public void RemoveAttribute(uint attribute, int pos)
        {
            if (this.attributes == null || pos < 0 || pos >= this.attributes.Length)
            {
                return;
            }
            this.attributes[pos] &= ~attribute;
        }

        ///
        /// Returns the length of the text.
        ///
        /// Length.
        public int GetLength()
        {
            return this.text.Length;
        }

        ///
        /// Override for comparison.
        ///
        /// Object to compare with.
        /// True if object matches this instance.
        public override bool Equals(Object obj)
        {
            if (obj == null) { return false; }
            if (this.GetType() != obj.GetType()) { return false; }
            bool retVal = true;
            AttributedText at = (AttributedText)obj;
            // Texts are equal only with the same length and identical characters and attributes at
            // each index; Origin is not compared.
            if (this.text.Length == at.GetLength())
            {
                char[] text = at.Text;
                uint[] attributes = at.Attributes;
                for (int i = 0; i < this.text.Length; i++)
                {
                    if (this.text[i] != text[i] || this.attributes[i] != attributes[i])
                    {
                        retVal = false;
                        break;
                    }
                }
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        ///
        /// Hash function.
        ///
        /// Hash code.
        public override int GetHashCode()
        {
            return new string(this.text).GetHashCode();
        }

        ///
        /// String object representing this instance.
        ///
        /// String representation of the instance.
        public override string ToString()
        {
            return new string(this.text);
        }
    }
}
