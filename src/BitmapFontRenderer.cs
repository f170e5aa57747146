using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace Nortemex
{
    /// <summary>
    /// Renders text into one 8bpp indexed bitmap that is reused between calls; the returned bitmap
    /// belongs to this renderer and is replaced or overwritten by the next call.
    /// </summary>
    public class BitmapFontRenderer
    {
        // attribute flags of a character; the caret is drawn inverse
        private const uint ATTR_INPUT_START = AttributedText.ATTR_INPUT_START;
        private const uint ATTR_INPUT_END = AttributedText.ATTR_INPUT_END;
        private const uint ATTR_INVERSE = AttributedText.ATTR_INPUT_CARET;

        // mask values for if the text to be rendered is of a certain color
        private int MASK_INPUTCOLOR = 3 | 3 << 8 | 3 << 16 | 3 << 24;
        /// <summary>
        /// XOR with 2 in every byte turns font index 0 into 2 (input colour) and index 1 into 3
        /// (back colour), so inverse text swaps foreground and background.
        /// </summary>
        private int MASK_INPUTCOLOR_INV = 2 | 2 << 8 | 2 << 16 | 2 << 24;
        /// <summary>
        /// XOR with 0 leaves the font's indices 0 and 1 as they are, giving back and fore colour.
        /// </summary>
        private int MASK_FORECOLOR = 0;

        private Bitmap textBitmap;
        private BitmapFont font;
        private int lineSpacing;

        public unsafe Bitmap RenderText(string text, BitmapFont font, Color backColor, Color foreColor)
        {
            if (text == null || text.Length == 0 || font == null)
            {
                return null;
            }

            // Line spacing 0 and fore colour also in the input palette slot, because this overload
            // draws no input text.
            this.UpdateTextBitmap(new Size(font.Width * text.Length, font.Height), font, 0, backColor, foreColor, foreColor);

            Bitmap fontBitmap = font.Bitmap;
            BitmapData fontData = fontBitmap.LockBits(new Rectangle(0, 0, fontBitmap.Width, fontBitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            BitmapData textData = textBitmap.LockBits(new Rectangle(0, 0, textBitmap.Width, textBitmap.Height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);

            byte* scan = (byte*)fontData.Scan0.ToPointer();
            byte* textScan = (byte*)textData.Scan0.ToPointer();

            int xoffFont = font.Width; // width of a character in the font
            int xoffFont4 = xoffFont >> 2; // width of a character in the font (4 byte adressing hence >> 2)
            int yoffFont = font.Height; // height of a character
            int xoffFontScan = fontBitmap.Width; // total width of the bitmap
            int xoffTextDat = textBitmap.Width;
            // Rows of a locked bitmap are padded to a multiple of 4 bytes; for a width of 30 the
            // padding is 2, so each row takes 32 bytes.
            int rowDelta = (textBitmap.Width % 4 > 0) ? 4 - (textBitmap.Width % 4) : 0;
            // For a character width not a multiple of 4, the last 4 bytes of the character are
            // copied again from offset width-4; with width 6 that is bytes 2 to 5, overlapping the
            // first word.
            int restDelta = (xoffFont % 4 > 0) ? xoffFont - 4 : 0;
           
            int i;
            int j;
            for (j = 0; j < text.Length; j++)
            {
                // Codes above 127 are drawn as glyph 0, which keeps the font lookup inside the 128
                // glyphs laid out across the font bitmap.
                char c = (text[j] <= 127) ? text[j] : (char)0; // get the character code
                // Glyphs sit side by side in one row, so glyph c starts c character widths to the
                // right.
                byte* fPixels = scan + xoffFont * c;
                byte* tPixels = textScan + xoffFont * j;

                byte* fPixelsTemp;
                byte* tPixelsTemp;
                for (int y = 0; y < yoffFont; y++)
                {
                    fPixelsTemp = fPixels;
                    tPixelsTemp = tPixels;

                    for (i = 0; i < xoffFont4; i++) // 4 pixels per loop
                    {
                        *(((int*)tPixelsTemp) + i) =  *(((int*)fPixelsTemp) + i) ^ MASK_FORECOLOR;
                    }

                    if (restDelta > 0) // process the remaining pixels
                    {
                        fPixelsTemp = fPixels + restDelta;
                        tPixelsTemp = tPixels + restDelta;
                        *((int*)tPixelsTemp) =  *((int*)fPixelsTemp) ^ MASK_FORECOLOR;
                    }

                    fPixels = fPixels + xoffFontScan; // one line down font bitmap
                    tPixels = tPixels + (xoffTextDat + rowDelta); // one line down text bitmap
                }
            }
            fontBitmap.UnlockBits(fontData);
            this.textBitmap.UnlockBits(textData);

            return this.textBitmap;
        }

        // note renders one more line after the offset (0 = display all lines)
        public unsafe Bitmap RenderText(List<AttributedText> outputLines, BitmapFont font, int lineSpacing, int linesOffset, Color backColor, Color foreColor, Color inputColor)
        {
            // Returns null for no lines, no font or negative spacing or offset, so callers must
            // handle a null bitmap.
            if (outputLines == null || (outputLines != null && outputLines.Count == 0) || font == null || lineSpacing < 0 || linesOffset < 0)
            {
                return null;
            }

            // The bitmap width comes from the first line only, so every line is expected to have
            // the same length.
            int width = outputLines[0].GetLength() * font.Width;
            int height = outputLines.Count * (font.Height + lineSpacing);
             
            bool updated = this.UpdateTextBitmap(new Size(width, height), font, lineSpacing, backColor, foreColor, inputColor);

            Bitmap fontBitmap = font.Bitmap;
            BitmapData fontData = fontBitmap.LockBits(new Rectangle(0, 0, fontBitmap.Width, fontBitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            BitmapData textData = textBitmap.LockBits(new Rectangle(0, 0, textBitmap.Width, textBitmap.Height), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);

            byte* scan = (byte*)fontData.Scan0.ToPointer();
            byte* textScan = (byte*)textData.Scan0.ToPointer();

            int xoffFont = font.Size.Width; // width of a character in the font
            int xoffFont4 = xoffFont >> 2; // width of a character in the font (4 byte adressing hence >> 2)
            int yoffFont = font.Size.Height; // height of a character
            int xoffFontScan = fontBitmap.Width; // total width of the bitmap
            int xoffTextDat = textBitmap.Width;
            int rowDelta = (textBitmap.Width % 4 > 0) ? 4 - (textBitmap.Width % 4) : 0;
            int restDelta = (xoffFont % 4 > 0) ? xoffFont - 4 : 0;

            int i;
            int j;
            int currentMask = MASK_FORECOLOR;
            int styleMask = MASK_FORECOLOR;
            for (i = 0; i < outputLines.Count; i++)
            {
                char[] text = outputLines[i].Text;
                uint[] attr = outputLines[i].Attributes;

                // Each line starts below a leading gap of one line spacing; with height 8 and
                // spacing 2, line 3 starts at row 2 + 10*3 = 32.
                int lineOffset = (xoffTextDat + rowDelta) * (lineSpacing + ((yoffFont + lineSpacing) * i));

                for (j = 0; j < text.Length; j++)
                {
                    // Input colour begins at the start flag and stays on until a character with
                    // the end flag, also across line breaks.
                    if ((attr[j] & ATTR_INPUT_START) != 0)
                    {
                        currentMask = MASK_INPUTCOLOR; 
                    }

                    // Inverse takes precedence over input colour for that character only.
                    if ((attr[j] & ATTR_INVERSE) != 0)
                    {
                        styleMask = MASK_INPUTCOLOR_INV;
                    }
                    else
                    {
                        styleMask = currentMask;
                    }

                    // Lines before the offset are skipped when the bitmap was kept, since their
                    // pixels from the last call are still there; after a rebuild every line is
                    // drawn.
                    if (updated || i >= linesOffset)
                    {
                        char c = (text[j] <= 127) ? text[j] : (char)0; // get the character code

                        byte* fPixels = scan + xoffFont * c;
                        byte* tPixels = textScan + lineOffset + xoffFont * j;

                        byte* fPixelsTemp;
                        byte* tPixelsTemp;
                        for (int y = 0; y < yoffFont; y++)
                        {
                            fPixelsTemp = fPixels;
                            tPixelsTemp = tPixels;

                            for (int k = 0; k < xoffFont4; k++) // 4 pixels per loop
                            {
                                *(((int*)tPixelsTemp) + k) = *(((int*)fPixelsTemp) + k) ^ styleMask;
                            }

                            if (restDelta > 0) // process the remaining pixels
                            {
                                fPixelsTemp = fPixels + restDelta;
                                tPixelsTemp = tPixels + restDelta;
                                *((int*)tPixelsTemp) = *((int*)fPixelsTemp) ^ styleMask;
                            }

                            fPixels = fPixels + xoffFontScan; // one line down font bitmap
                            tPixels = tPixels + (xoffTextDat + rowDelta); // one line down text bitmap
                        }
                    }

                    // The end flag is checked after drawing, so the flagged character itself still
                    // gets input colour.
                    if ((attr[j] & ATTR_INPUT_END) != 0)
                    {
                        currentMask = MASK_FORECOLOR;
                    }
                }
            }
            fontBitmap.UnlockBits(fontData);
            this.textBitmap.UnlockBits(textData);

            return this.textBitmap;
        }

        // there might be better coding for this, but this is sufficient since there is only
        // one update of the bitmap necessary after a display list has been printed
        // compares all values mirrored in the dummy bitmap with new bitmapSize and font
        // note: a changed parameters produces a new output bitmap! might disable the update image
        // feature after a resize in the interpreter
        private bool UpdateTextBitmap(Size bitmapSize, BitmapFont font, int lineSpacing, Color backColor, Color foreColor, Color inputColor)
        {
            bool changed = false;

            if ((textBitmap != null && !bitmapSize.Equals(textBitmap.Size)) ||
                textBitmap == null || !font.Equals(this.font) || lineSpacing != this.lineSpacing)
            {
                if (textBitmap != null)
                {
                    textBitmap.Dispose();
                }
                textBitmap = new Bitmap(bitmapSize.Width, bitmapSize.Height, PixelFormat.Format8bppIndexed);
                this.font = font;
                this.lineSpacing = lineSpacing;
                changed = true;
            }

            ColorPalette pal = textBitmap.Palette;
            pal.Entries[0] = backColor;
            pal.Entries[1] = foreColor;
            pal.Entries[2] = inputColor;
            // Entry 3 is the background colour, so input-masked glyph pixels become background.
            pal.Entries[3] = backColor;
            // The palette is a copy; it takes effect only once assigned back.
            textBitmap.Palette = pal;
            return changed;
        }
    }
}
