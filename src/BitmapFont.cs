/*
 * Holds one bitmap font as a type name, a glyph cell size and the bitmap the glyphs are drawn
 * from. The constructor also copies the size's width and height into their own fields, which the
 * Width and Height properties return. Equality and hashing use only the type and the size, so two
 * fonts with different bitmaps still compare equal.
 */
using System.Drawing ;

namespace Nortemex
{
    ///<summary>
    /// A font consisting of 128 rows of ASCII characters.
    ///</summary>
    public class BitmapFont
    {
        #region Fields (4) 

        /// <summary>
        /// Size of one glyph cell in pixels; Width and Height are kept as separate copies of its
        /// two parts.
        /// </summary>
        private Size size;

        private int height;

        private int width;

        private Bitmap bitmap;

        private string type;
        #endregion Fields 

        #region Constructors (1) 

        public BitmapFont(string type, Size size, Bitmap bitmap)
        {
            this.type = type;
            this.bitmap = bitmap;
            this.size = size;
            this.height = size.Height;
            this.width = size.Width;
        }
        #endregion Constructors 

        #region Properties (5) 

        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        /// <value></value>
        public Bitmap Bitmap
        {
            get
            {
                return bitmap;
            }
        }

    	#endregion Properties 

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact runtime type match is required, so a subclass instance never equals a plain
            // BitmapFont even when its type and size match.
            if (this.GetType() != obj.GetType()) return false;
            BitmapFont bf = (BitmapFont)obj;
            if (type.Equals(bf.Type) && size.Equals(bf.Size))
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {

            // XORs the hashes of the same two values Equals compares, so equal fonts always hash
            // alike; type must not be null here or in Equals.
            return type.GetHashCode() ^ size.GetHashCode();
        }

    	public string Type
    	{
    		get
    		{
    			return type;
    		}

    	}

    	public Size Size
    	{
    		get
    		{
    			return size;
    		}
    	}

    	public int Height
    	{
    		get
    		{
    			return height;
    		}
    	}

    	public int Width
    	{
    		get
    		{
    			return width;
    		}
    	}
    }
}
