/*
 * Flattens a Config into public fields of plain types. Sizes are split into separate width and
 * height ints, colors become ARGB ints, the font is reduced to its type string, and the palette
 * selection becomes an int. The parameterless constructor leaves every field at its default value,
 * while the Config constructor fills all of them in one pass.
 */
using System;
using System.Drawing;

namespace Nortemex
{
    public class ConfigXML
    {
        public int client_width;
        public int client_height;

        public int script_editor_width;
        public int script_editor_height;
        public int text_viewer_width;
        public int text_viewer_height;
        public int dict_viewer_width;
        public int dict_viewer_height;

        public bool show_toolbar;
        public bool show_status_bar;
        public bool show_script_playback;
        public bool show_timer;
        public bool show_title_bar;

        public int back_color;
        public int text_color;
        public int input_color;
        public int bar_text_color;
        public int bar_back_color;

        /// <summary>
        /// One ARGB int per entry of config.UserPalette, in the same order.
        /// </summary>
        public int[] user_palette;

        public String font_type;
        public int font_scaling;
        public int line_spacing;
        public int image_scaling;

        public int palette_selection;

        public String[] recent_files;

        public bool script_include_comments;
        public bool script_one_entry_per_line;
        public int script_input_delay;

        /// <summary>
        /// Fields stay at defaults here: zero ints, false bools and null strings and arrays.
        /// </summary>
        public ConfigXML()
        {
        }

        public ConfigXML(Config config)
        {

            this.client_height = config.ClientSize.Height;
            this.client_width = config.ClientSize.Width;
            this.script_editor_width = config.ScriptEditorSize.Width;
            this.script_editor_height = config.ScriptEditorSize.Height;
            this.text_viewer_width = config.TextViewerSize.Width;
            this.text_viewer_height = config.TextViewerSize.Height;
            this.dict_viewer_width = config.DictViewerSize.Width;
            this.dict_viewer_height = config.DictViewerSize.Height;

            this.show_status_bar = config.ShowStatusBar;
            this.show_toolbar = config.ShowToolbar;
            this.show_title_bar = config.ShowTitleBar;
            this.show_script_playback = config.ShowScriptPlayback;
            this.show_timer = config.ShowTimer;

            // ToArgb packs alpha, red, green and blue into one int, so opaque white is stored as
            // -1.
            this.back_color = config.BackColor.ToArgb();
            this.text_color = config.TextColor.ToArgb();
            this.input_color = config.InputColor.ToArgb();
            this.bar_text_color = config.BarTextColor.ToArgb();
            this.bar_back_color = config.BarBackColor.ToArgb();

            // Only the font's Type string is kept, not the font object or its bitmap.
            this.font_type = config.Font.Type;
            this.font_scaling = config.FontScaling;
            this.line_spacing = config.LineSpacing;
            this.image_scaling = config.ImageScaling;

            this.recent_files = config.RecentFiles;
            // Stores the numeric value of the selection rather than the selection itself.
            this.palette_selection = (int)config.PaletteSelection;

            // The array length always matches the source palette, and an empty palette gives an
            // empty array; a null UserPalette throws on Length.
            this.user_palette = new int[config.UserPalette.Length];
            for (int i = 0; i < config.UserPalette.Length; i++)
            {
                this.user_palette[i] = config.UserPalette[i].ToArgb();
            }

            this.script_include_comments = config.ScriptIncludeComments;
            this.script_one_entry_per_line = config.ScriptOneEntryPerLine;
            this.script_input_delay = config.ScriptInputDelay;
        }

    }
}
