/*
 * A static catalogue that loads every bundled font bitmap once, in the static constructor, and
 * hands out BitmapFont objects by type name and scaling. The resources and sizes arrays run in
 * parallel as three blocks of thirteen entries, one block per scaling, each block following the
 * order of fontTypes. So entry i belongs to type i mod 13 at scaling i / 13 + 1, and Get relies on
 * that layout to index straight into bitmapFonts. A bitmap that isn't loaded leaves a null slot,
 * and Get returns null for it.
 */
using System;
using System.Resources;
using System.Drawing ;
using System.Drawing.Imaging ;

namespace Nortemex
{
    public class BitmapFonts
    {

        // Container class for bitmap fonts.

        // The bitmap is created at 1x, horizontal and vertical scaling. 
        // A font consists of a x128 rows of characters at a particular
        // scaling. The rows are :
        // ASCII 0 - 127.
        private static string[] fontTypes = new string[] {
                                                             "Amiga",
                                                             "Amstrad CPC",
                                                             "Atari ST",
                                                             "Atari 8-bit",
                                                             "BBC Micro",
                                                             "C64",
                                                             "Enterprise 64",
                                                             "IBM PC",
                                                             "Macintosh",
                                                             "Memotech MTX",
                                                             "Nascom",
                                                             "MSX",
                                                             "Spectrum"
                                                         };

        /// <summary>
        /// Get accepts a scaling from 1 up to this array's length, here 1 to 3.
        /// </summary>
        private static int[] fontScalings = new int[] { 1, 2, 3 };

        /// <summary>
        /// Resource names in blocks of 1x, 2x and 3x fonts; adding a font type means inserting a
        /// name in every block at the same position as in fontTypes, plus a matching size.
        /// </summary>
        private static string[] resources = new string[]
        {
            "amiga_x1", "amstrad_cpc_x1", "atari_st_x1", "atari_8bit_x1", "bbc_micro_x1",
            "c64_x1", "enterprise64_x1", "ibm_pc_x1","macintosh_x1",  "memotech_mtx_x1", "nascom_x1",
            "msx_x1",  "spectrum_x1",
            "amiga_x2", "amstrad_cpc_x2", "atari_st_x2", "atari_8bit_x2", "bbc_micro_x2","c64_x2", "enterprise64_x2", 
            "ibm_pc_x2", "macintosh_x2","memotech_mtx_x2","nascom_x2", "msx_x2",  "spectrum_x2",
            "amiga_x3","amstrad_cpc_x3","atari_st_x3", "atari_8bit_x3", "bbc_micro_x3", "c64_x3", "enterprise64_x3", "ibm_pc_x3",
            "macintosh_x3","memotech_mtx_x3","nascom_x3", "msx_x3",  "spectrum_x3"     };

        /// <summary>
        /// sizes[i] is the glyph cell for resources[i]; each later block is the first one times 2
        /// or 3, for example (6, 9) at index 4, (12, 18) at index 17 and (18, 27) at index 30.
        /// </summary>
        private static Size[] sizes = new Size[] {
                                                     new Size(8, 16),
                                                     new Size(8, 8),
                                                     new Size(8, 16),
                                                     new Size(8, 8),
                                                     new Size(6, 9),
                                                     new Size(8, 8),
                                                     new Size(8, 9),
                                                     new Size(8, 12),
                                                     new Size(6, 10),
                                                     new Size(6, 8),
                                                     new Size(8, 12),
                                                     new Size(6, 8),
                                                     new Size(8, 7),
                                                     new Size(16, 32),
                                                     new Size(16, 16),
                                                     new Size(16, 32),
                                                     new Size(16, 16),
                                                     new Size(12, 18),
                                                     new Size(16, 16),
                                                     new Size(16, 18),
                                                     new Size(16, 24),
                                                     new Size(12, 20),
                                                     new Size(12, 16),
                                                     new Size(16, 24),
                                                     new Size(12, 16),
                                                     new Size(16, 14),
                                                     new Size(24, 48),
                                                     new Size(24, 24),
                                                     new Size(24, 48),
                                                     new Size(24, 24),
                                                     new Size(18, 27),
                                                     new Size(24, 24),
                                                     new Size(24, 27),
                                                     new Size(24, 36),
                                                     new Size(18, 30),
                                                     new Size(18, 24),
                                                     new Size(24, 36),
                                                     new Size(18, 24),
                                                     new Size(24, 21),
                                                 };

        /// <summary>
        /// One slot per resource name, filled by the static constructor.
        /// </summary>
        private static BitmapFont[] bitmapFonts;

        /// <summary>
        /// Initializes static members of the <see cref="BitmapFonts"/> class.
        /// </summary>
		static BitmapFonts()
		{
		    // get the bitmaps from the class
		    bitmapFonts = new BitmapFont[resources.Length];
            // The try encloses the whole loop, so an exception at one resource ends loading there;
            // fonts loaded before it stay and later slots remain null.
            try
            {
            // ResourceManager looks up the resources named after this type in the type's own
            // assembly.
            ResourceManager rm = new ResourceManager(typeof(BitmapFonts));
             
            for (int i = 0; i < resources.Length; i++)
            {
                // A missing name gives null and leaves the slot empty, while an object that isn't
                // a Bitmap makes the cast throw into the catch below.
                Bitmap bm = (Bitmap)rm.GetObject(resources[i]);
                if (bm != null)
                {
                    // The type name comes from the position within the block: i = 17 gives 17 % 13
                    // = 4, "BBC Micro", with size (12, 18).
                    bitmapFonts[i] = new BitmapFont(fontTypes[i % fontTypes.Length], sizes[i] , bm);
                }
            }
          }
            catch (Exception e)
            {
                ErrorHandler.Handle(typeof(BitmapFonts), "Error getting bitmap resource.", e);
            }
  
		}
        /// <summary>
        /// Gets the specified font type.
        /// </summary>
        /// <param name="type">The type of the font, enumerated in the FontTypes property.</param>
        /// <param name="scaling">The scaling, 1, 2 or 3</param>
        /// <returns></returns>
		public static BitmapFont Get(string type, int scaling)
		{
            BitmapFont result = null;
			// Any scaling outside 1..3 returns null before the name is looked at.
			if (scaling > fontScalings.Length || scaling < 1)
			{
                return null;	
			}
			// The name must match a fontTypes entry exactly, case included; an unknown or null
			// type leaves result null.
			for (int i = 0; i < fontTypes.Length; i++)
			{
				if (fontTypes[i].Equals(type))
				{
                    // Block start is (scaling - 1) * 39 / 3; for scaling 2 and "BBC Micro" at i =
                    // 4 that is 13 + 4 = 17, the bbc_micro_x2 slot. The multiplication happens
                    // before the division, so the block start always comes out exact.
                    result = bitmapFonts[(scaling - 1) * resources.Length / fontScalings.Length + i];
                    break;
				}
			}
            
            return result;
		}

        /// <summary>
        /// Gets the font types.
        /// </summary>
        /// <value>The font types.</value>
		public static string[] FontTypes
		{
			get
			{
				// Returns the internal array itself, so a caller that changes an entry changes
				// which names Get matches.
				return fontTypes;
			}

		}

        /// <summary>
        /// Gets the font scalings.
        /// </summary>
        /// <value>The font scalings.</value>
		public static int[] FontScalings
		{
			get
			{
				// Also the internal array; changing its length changes which scalings Get accepts,
				// but not the block arithmetic based on resources.Length.
				return fontScalings;
			}

		}


    }
}
