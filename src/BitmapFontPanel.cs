/*
 * A panel that paints a title bar and a block of text with a BitmapFont instead of a system font.
 * Text and Paragraphs are kept in step: setting Text splits it into one AttributedText per line,
 * and setting Paragraphs rebuilds Text by joining them with "\r\n". Every property setter calls
 * Invalidate, so OnPaint always redraws from the current state. OnPaint draws nothing of its own
 * until a font is set. It renders the title with one BitmapFontRenderer, then works out how many
 * lines and columns fit below the bar and passes the paragraphs through TextUtils.SplitParagraphs
 * to a second renderer. The last title and body bitmaps are held in fields and disposed with the
 * control.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace Nortemex
{
    /// <summary>
    /// Displays Bitmap text in a panel.
    /// </summary>
	public class BitmapFontPanel : Panel
	{
		#region Fields (14) 

        /// <summary>
        /// Pixels above and below the glyph row inside the title bar, so the bar is the font height
        /// plus twice this value.
        /// </summary>
        private const int BAR_XY_SPACING = 2;

        /// <summary>
        /// Used as the title text's top offset, the gap under the title bar, the bottom margin of
        /// the text area and the default extra space between body lines.
        /// </summary>
        private const int TEXT_Y_SPACING = 2;

        /// <summary>
        /// Left offset of both title and body text; the body area loses this much on each side.
        /// </summary>
        private const int TEXT_X_SPACING = 2;

        private BitmapFont bitmapFont;

        /// <summary>
        /// Body text and title each have their own renderer, so rendering one never goes through
        /// the other's renderer.
        /// </summary>
        private BitmapFontRenderer fontRenderer = new BitmapFontRenderer();

        /// <summary>
        /// Extra pixels between body lines; OnPaint adds it to the glyph height when counting how
        /// many lines fit.
        /// </summary>
        private int lineSpacing = TEXT_Y_SPACING;

        private List<AttributedText> paragraphs;

        private BitmapFontRenderer titleRenderer = new BitmapFontRenderer();

        private string titleBarText;

        /// <summary>
        /// Passed to the body renderer as its third colour after BackColor and ForeColor.
        /// </summary>
        private Color inputColor;

        private Color titleBarForeColor;

        private Color titleBarBackColor;

        private Bitmap titleBitmap;

        private Bitmap textBitmap;

		#endregion Fields 

		#region Constructors (1) 

        public BitmapFontPanel()
        {
            // Double buffering with all painting done in the paint message keeps the panel from
            // flickering, and ResizeRedraw repaints everything on resize because the line and
            // column counts depend on the client size.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

		#endregion Constructors 

		#region Properties (10) 

        public Color InputColor
        {
            get
            {
                return inputColor;
            }
            set
            {
                inputColor = value;
                Invalidate();
            }
        }


        public Color TitleBarForeColor
        {
            get
            {
                return titleBarForeColor;
            }
            set
            {
                titleBarForeColor = value;
                Invalidate();
            }
        }


        public Color TitleBarBackColor
        {
            get
            {
                return titleBarBackColor;
            }
            set
            {
                titleBarBackColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the bitmap font.
        /// </summary>
        /// <value>The bitmap font to use to display text.</value>
        public BitmapFont BitmapFont
        {
            get
            {
                return bitmapFont;
            }
            set
            {
                bitmapFont = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The spacng between lines - default 2.
        /// </summary>
        /// <value></value>
        public int LineSpacing
        {
            get
            {
                return lineSpacing;
            }
            set
            {
                lineSpacing = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the paragraphs to display.
        /// </summary>
        /// <value>The paragraphs.</value>
        public List<AttributedText> Paragraphs
        {
            get
            {
                return paragraphs;
            }

            set
            {
                paragraphs = value;
                if (value != null)
                {
                    StringBuilder text = new StringBuilder();
                    for (int i = 0; i < paragraphs.Count; i++)
                    {
                        // Every paragraph is followed by "\r\n", including the last. For example,
                        // paragraphs "A" and "B" give "A\r\nB\r\n", and feeding that back through
                        // the Text setter yields three paragraphs, the last one empty.
                        text.Append(paragraphs[i].ToString() + "\r\n");
                    }
                    // Writing base.Text directly bypasses this class's Text setter, so the
                    // assigned AttributedText list is kept rather than being rebuilt from plain
                    // strings.
                    base.Text = text.ToString();
                }
                else
                {
                    base.Text = null;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the text of this control.
        /// </summary>
        /// <value>A String containing the text.</value>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                if (value != null)
                {
                    paragraphs = new List<AttributedText>();
                    // A "\r\n" pair ends one paragraph, as does a lone '\r' or '\n'.
                    String[] p = value.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
                    // Empty pieces are kept, so "a\n\nb" becomes three paragraphs with an empty
                    // middle one.
                    for (int i = 0; i < p.Length; i++)
                    {
                        paragraphs.Add(new AttributedText(p[i]));
                    }
                }
                else
                {
                    paragraphs = null;
                }
                // The raw string is stored unchanged, so the Text getter returns exactly what was
                // set.
                base.Text = value;
                Invalidate();
            }
        }

        public string TitleBarText
        {
            get
            {
                return titleBarText;
            }
            set
            {
                titleBarText = value;
                Invalidate();
            }
        }
		#endregion Properties 

		#region Methods (3) 

        // Protected Methods (3) 

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Without a font only the base painting happens, because every size below comes from
            // the font.
            if (bitmapFont == null)
            {
                return;
            }
            Graphics gfx = e.Graphics;
            // Nearest-neighbour sampling keeps glyph pixels hard-edged if any image is scaled.
            gfx.InterpolationMode = InterpolationMode.NearestNeighbor;
            Rectangle rectangle = ClientRectangle;

            int width = ClientSize.Width;
            int height = ClientSize.Height;
            int vSize = bitmapFont.Height;
            int hSize = bitmapFont.Width;
            // With an 8x16 font the title bar is 16 + 2 * 2 = 20 pixels high.
            int titleBarHeight = vSize + 2 * BAR_XY_SPACING;
            // Render the title bar. We can then use this to work out how much space we have left for
            // the input.
            SolidBrush titleBarBackBrush = new SolidBrush(titleBarBackColor);
            int vPos = 0;
            Rectangle r = new Rectangle(0, 0, width, titleBarHeight);
            // The bar is skipped when it doesn't overlap the client area, for example when the
            // control has zero width.
            if (r.IntersectsWith(rectangle))
            {
                gfx.FillRectangle(titleBarBackBrush, r);
                if ((titleBarText != null) && (titleBarText.Length > 0))
                {
                    // The title is rendered on the bar's own back colour so it blends with the
                    // filled rectangle.
                    titleBitmap = titleRenderer.RenderText(titleBarText, bitmapFont, titleBarBackColor, titleBarForeColor );
                    if (titleBitmap != null)
                    {
                        gfx.DrawImageUnscaled(titleBitmap, TEXT_X_SPACING, TEXT_Y_SPACING);
                    }
                }
            }
            titleBarBackBrush.Dispose();
            // The body starts below the bar plus a gap: 20 + 2 = 22 for an 8x16 font.
            vPos += titleBarHeight + TEXT_Y_SPACING;

            // now calc how much space we have. Bit of guesswork here on the x-padding. 
            int xSize = width - 2 * TEXT_X_SPACING;
            // For a 300x200 client area this gives a text area of 296 by 200 - 22 - 2 = 176
            // pixels.
            int ySize = height - vPos - TEXT_Y_SPACING;
            r = new Rectangle(TEXT_X_SPACING, vPos, xSize, ySize);
            // Text is tested for content while paragraphs are what get rendered; the setters keep
            // the two in step.
            if ((Text != null) && (Text.Length > 0) && r.IntersectsWith(rectangle))
            {
                // Continuing the example, 176 / (16 + 2) = 9 lines and 296 / 8 = 37 columns; the
                // font's width and height must be above zero or these divisions throw.
                int lines = ySize / (vSize + lineSpacing);
                int cols = xSize / hSize;


                // The computed line and column limits go to TextUtils.SplitParagraphs, and
                // whatever list it returns is what gets rendered.
                List<AttributedText> splitParagraphs = TextUtils.SplitParagraphs(paragraphs, lines, cols, false) ;
                textBitmap = fontRenderer.RenderText(splitParagraphs, bitmapFont, lineSpacing, 0,  BackColor, ForeColor, inputColor );
                if (textBitmap != null)
                {
                    gfx.DrawImageUnscaled(textBitmap, TEXT_X_SPACING, vPos);
                }

            }
        }

        /// <summary>
        /// Releases the last rendered bitmaps after base disposal, whatever the value of disposing;
        /// the fields are set to null so a repeated call doesn't dispose them twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (titleBitmap != null)
            {
                titleBitmap.Dispose();
                titleBitmap = null;
            }
            if (textBitmap != null)
            {
                textBitmap.Dispose();
                textBitmap = null;
            }
        }
		#endregion Methods 
    }
}
