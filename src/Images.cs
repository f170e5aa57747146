/*
 * Loads a fixed list of images from the embedded resources once, on first use of the class, and
 * returns them by enum value. Stock and the resources array are matched by position: Get casts the
 * enum to an int and indexes the images array. Both lists must keep the same order and length. A
 * missing resource leaves a null entry. An exception while loading goes to ErrorHandler and stops
 * the remaining entries from loading.
 */
using System;
using System.Drawing;
using System.Resources;

namespace Nortemex
{
	/// <summary>
	/// The application image resources
	/// </summary>
	public class Images
	{
		public enum Stock
		{
			About_16x16,
			Accept_16x16,
			Close_16x16,
			Copy_16x16,
			Dictionary_16x16,
			Down_16x16,
			Execute_16x16,
			Exit_16x16,
			Fullscreen_16x16,
			Help_16x16,
			L9cut_16x16,
			Null_16x16,
			Open_16x16,
			Pause_16x16,
			Play_16x16,
			Restore_16x16,
			Save_16x16,
			Savepos_16x16,
			Scripts_16x16,
			Script_Play_16x16,
			Script_Stop_16x16,
			Script_Pause_16x16,
			Script_Remove_Control_16x16,
			Script_Insert_Row_16x16,
			Script_Delete_Rows_16x16,
			Scrollback_16x16,
			Settings_16x16,
			Stop_16x16,
			Trash_16x16,
			Up_16x16,
			Record_48x48,
			Record_Grey_48x48,
			Colors_48x48,
			Font_48x48,
			Graphics_48x48,
			L9cut_48x48,
			Splash_300x93,
		}

		/// <summary>
		/// Entry i is the resource name for Stock value i, so an enum member added without a name
		/// at the same position shifts every later image.
		/// </summary>
		private static string[] resources =
		{
			"about_16x16",
			"accept_16x16",
			"close_16x16",
			"copy_16x16",
			"dictionary_16x16",
			"down_16x16",
			"execute_16x16",
				"exit_16x16",
			"fullscreen_16x16",
			"help_16x16",
			"l9cut_16x16",
			"null_16x16",
			"open_16x16",
			"pause_16x16",
			"play_16x16",
			"restore_16x16",
			"save_16x16",
			"savepos_16x16",
			"scripts_16x16",
			"script_play_16x16",
			"script_stop_16x16",
			"script_pause_16x16",
			"script_remove_control_16x16",
			"script_insert_row_16x16",
			"script_delete_rows_16x16",
			"scrollback_16x16",
			"settings_16x16",
			"stop_16x16",
			"trash_16x16",
			"up_16x16",
			"record_48x48",
			"record_grey_48x48",
			"colors_48x48",
			"font_48x48",
			"graphics_48x48",
			"l9cut_48x48",
			"splash_300x93",
		}
;

		private static Image[] images;

		/// <summary>
		/// Initializes the images class.
		/// </summary>
		static Images()
		{
			// Sized from resources, so any entry that is not loaded stays null.
			images = new Image[resources.Length];

			try
			{
				ResourceManager resourceManager = new ResourceManager(typeof(Images));

				for (int i = 0; i < resources.Length; i++)
				{
					// A name that is not found gives null and is skipped; a resource that is not
					// an Image makes the cast throw, which ends in the catch.
					Image image = (Image) resourceManager.GetObject(resources[i]);
					if (image != null)
						images[i] = image;
				}
			}
			catch (Exception e)
			{
				ErrorHandler.Handle(typeof(Images), "Error getting bitmap resource.", e);
			}
		}

		/// <summary>
		/// A static method for access to the stock images 
		/// </summary>
		/// <param name="imageName">The stock image name</param>
		/// <returns>The required stock image</returns>
		public static Image Get(Stock imageName)
		{
			// For example, Stock.Exit_16x16 is 7 and returns the image loaded from "exit_16x16",
			// or null if it was not loaded.
			return images[(int) imageName];
		}
	}
}
