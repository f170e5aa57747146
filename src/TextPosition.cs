using System;

namespace Nortemex
{
    ///
    /// TextPosition encapsulates a position within a plain text.
    ///
    public class TextPosition : IComparable
    {
        ///
        /// Index of the paragraph.
        ///
        private int paragraph;

        ///
        /// Index of the column.
        ///
        private int column;

        ///
        /// Constructor.
        ///
        public TextPosition()
        {
        }

        ///
        /// Constructs a new TextPosition instance at the given paragraph and column.
        ///
        /// Index of paragraph.
        /// Index of column.
        public TextPosition(int paragraph, int column)
        {
            // Either index may be negative; no range is checked here.
            this.column = column;
            this.paragraph = paragraph;
        }

        ///
        /// Copies the TextPosition into this instance.
        ///
        /// TextPosition to copy.
        public void Copy(TextPosition pos)
        {
            // A null argument leaves this position unchanged.
            if (pos != null)
            {
                this.column = pos.column;
                this.paragraph = pos.paragraph;
            }
        }

        ///
        /// Sets the TextPosition to 0.
        ///
        public void Clear()
        {
            this.column = this.paragraph = 0;
        }

        ///
        /// Comparison method.
        ///
        /// Object to compare with.
        /// True if object is equal to this instance.
        public override bool Equals(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type match is required, so a subclass instance never equals a TextPosition.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }
            TextPosition tp = (TextPosition)obj;
            return (this.paragraph == tp.Paragraph && this.column == tp.Column);
        }

        ///
        /// Hash function.
        ///
        /// Hash code.
        public override int GetHashCode()
        {
            // Made from the same values that Equals compares, so equal positions hash alike.
            return this.paragraph ^ (this.column << 16);
        }

        ///
        /// The CompareTo method returns -1 if the text position represented
        /// by the instance passed into the method is greater than the one
        /// on which it is invoked, 0 if both are equal, and 1 if the
        /// instance passed in is less than the invoking instance.
        ///
        /// Object to compare with.
        ///
        /// Value
        /// Meaning
        /// Less than zero
        /// This instance is less than value.
        /// Zero
        /// This instance is equal to value.
        /// Greater than zero
        /// This instance is greater than value.
        public int CompareTo(Object obj)
        {
            // Ordering is by paragraph first, then column. A null or non-TextPosition argument
            // throws here instead of being ordered.
            TextPosition tp = (TextPosition)obj;
            if (this.paragraph > tp.Paragraph)
            {
                return 1;
            }
            if (this.paragraph < tp.Paragraph)
            {
                return -1;
            }
            if (this.column > tp.Column)
            {
                return 1;
            }
            if (this.column < tp.Column)
            {
                return -1;
            }
            return 0;
        }

        ///
        /// String object representing this instance.
        ///
        /// String representation of the instance.
        public override string ToString()
        {
            return "TextPosition { Paragraph=" + this.paragraph + ", Column=" + this.column + " }";
        }

        ///
        /// Column.
        ///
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

        ///
        /// Paragraph.
        ///
        public int Paragraph
        {
            get
            {
                return paragraph;
            }
            set
            {
                paragraph = value;
            }
        }
    }
}
