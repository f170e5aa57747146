/*
 * A modal settings dialog that copies the shared Config.Instance into its controls, lets the user
 * edit text and bar colors, font type and scaling, line spacing, graphics palette and picture
 * scaling, and writes the edits back only when OK is pressed. A side list of three items switches
 * between three panels that sit on top of one another. Two BitmapFontPanel previews show the same
 * sample paragraphs, and every color, font or spacing change is pushed to both of them.
 * InitializeComponent must run before any control is touched. SetConfigurationValues fills the
 * selection lists and then sets their selections, which can raise the wired change handlers while
 * the form is still being constructed.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

#endregion
namespace Nortemex
{
	/// <summary>
	/// Holds no settings of its own outside its controls: the preview labels' BackColor and the
	/// up-down and combo selections are the pending values until StoreConfig copies them into
	/// Config.
	/// </summary>
	public class ConfigForm : Form
	{
		#region Form Controls

		// Bitmap Font Panels
		BitmapFontPanel bitmapFontPanelColors;
		/// <summary>
		/// The font StoreConfig saves is read from this panel, and each handler that changes the
		/// font sets this panel and bitmapFontPanelColors to the same BitmapFont.
		/// </summary>
		BitmapFontPanel bitmapFontPanelFont;

		// Amiga palette labels
		Label labelAmigaColor0;
		/// <summary>
		/// The Amiga and Spectrum swatches only display colors; only the user palette swatches have
		/// a Click handler, so only those can be edited.
		/// </summary>
		Label labelAmigaColor1;
		Label labelAmigaColor2;
		Label labelAmigaColor3;
		Label labelAmigaColor4;
		Label labelAmigaColor5;
		Label labelAmigaColor6;
		Label labelAmigaColor7;

		// Spectrum colors
		Label labelSpectrumColor0;
		Label labelSpectrumColor1;
		Label labelSpectrumColor2;
		Label labelSpectrumColor3;
		Label labelSpectrumColor4;
		Label labelSpectrumColor5;
		Label labelSpectrumColor6;
		Label labelSpectrumColor7;

		// Custom Palette Colors
		Label labelUserColor0;
		Label labelUserColor1;
		Label labelUserColor2;
		Label labelUserColor3;
		Label labelUserColor4;
		Label labelUserColor5;
		Label labelUserColor6;
		Label labelUserColor7;

		// Components
		IContainer components;
		Label labelBackColor;

		/// <summary>
		/// Each preview label keeps its pending color in BackColor; LabelTextColorPreviewClick
		/// edits it and StoreConfig reads it back.
		/// </summary>
		Label labelBgColorPreview;
		Button buttonCancel;
		Button buttonOK;
		Label labelFgColorPreview;

		Label labelFontType;
		ComboBox comboBoxFontType;
		Label labelLineSpacing;
		Label labelInputColor;
		Label labelInputColorPreview;
		Label labelScale;

		Label labelFontScaling;
		DomainUpDown domainUpDownFontScaling;
		Label labelFontScalingFactor;

		Label labelLineSpacingPx;
		DomainUpDown domainUpDownLineSpacing;
		/// <summary>
		/// Has no change handler; its value is read only in StoreConfig.
		/// </summary>
		DomainUpDown domainUpDownImageScaling;

		Label labelForeColor;

		Label labelTitleStatusFgPreview;
		Label labelTitleStatusForeColor;
		Label labelTitleStatusBgPreview;
		Label labelTitleStatusBackColor;

		/// <summary>
		/// Created in the constructor rather than in InitializeComponent;
		/// SimpleListViewButtonClicked tells them apart by reference.
		/// </summary>
		SimpleListViewItem listViewButtonFont;
		SimpleListViewItem listViewButtonGraphics;
		SimpleListViewItem listViewButtonColors;
		SimpleListView simpleListView;

		/// <summary>
		/// All three panels share location (90, 11) and size 356x271 and start hidden, so whichever
		/// panel is visible is the only one on screen.
		/// </summary>
		Panel panelColors;
		Panel panelFont;
		Panel panelGraphics;

		GroupBox groupBoxBgColor;
		GroupBox groupBoxFont;
		GroupBox groupBoxPalette;
		GroupBox groupBoxScale;

		RadioButton radioButtonAmigaPalette;
		RadioButton radioButtonSpectrumPalette;
		RadioButton radioButtonUserPalette;

		#endregion Form Controls

		#region Constructors

		/// <summary>
		/// Order matters: controls must exist before the images and list items are attached, and
		/// the previews need paragraphs and title text before SetConfigurationValues applies colors
		/// and fonts.
		/// </summary>
		public ConfigForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

			// Buttons
			buttonOK.Image = Images.Get(Images.Stock.Accept_16x16);
			buttonCancel.Image = Images.Get(Images.Stock.Close_16x16);

			// Simple List Buttons
			listViewButtonColors = new SimpleListViewItem(Images.Get(Images.Stock.Colors_48x48), "Colors");
			listViewButtonFont = new SimpleListViewItem(Images.Get(Images.Stock.Font_48x48), "Font");
			listViewButtonGraphics = new SimpleListViewItem(Images.Get(Images.Stock.Graphics_48x48), "Graphics");

			simpleListView.AddListViewItem(listViewButtonColors);
			simpleListView.AddListViewItem(listViewButtonFont);
			simpleListView.AddListViewItem(listViewButtonGraphics);

			simpleListView.SetSelectedItem(listViewButtonColors);

			// Set up sample text titlebar
			string titleText = "Emerald Isle";

			// One list instance is handed to both preview panels, so both render the same sample
			// paragraphs.
			List<AttributedText> paragraphs = new List<AttributedText>();
			AttributedText paragraph;

			paragraph = new AttributedText("You are in the topmost branches of a mangrove. The only exit is down. Your parachute is snagged on a branch and you swing from it, unable to move, dangling high above the jungle floor.");
			paragraphs.Add(paragraph);

			paragraph = new AttributedText("What next? go down");
			// Both offsets are counted back from the end of the string, so they follow the sample
			// line's length. If GetLength returns the 18 characters of "What next? go down", the
			// caret attribute goes at offset 10 and the input-start attribute at offset 17.
			paragraph.AddAttribute(AttributedText.ATTR_INPUT_CARET, paragraph.GetLength() - 8);
			paragraph.AddAttribute(AttributedText.ATTR_INPUT_START, paragraph.GetLength() - 1);
			paragraphs.Add(paragraph);

			bitmapFontPanelColors.Paragraphs = paragraphs;
			bitmapFontPanelFont.Paragraphs = paragraphs;

			bitmapFontPanelColors.TitleBarText = titleText;
			bitmapFontPanelFont.TitleBarText = titleText;

			SetConfigurationValues();
		}
		#endregion Constructors

		#region Control Event Methods

		/// <summary>
		/// Shows the panel that matches the clicked list item and hides the other two. An item that
		/// matches none of the three changes nothing.
		/// </summary>
		void SimpleListViewButtonClicked(object sender, ListViewItemClickedEventArgs e)
		{
			if (e.Item == listViewButtonColors)
			{
				// Clicking the item whose panel is already visible does nothing.
				if (!panelColors.Visible)
				{
					panelGraphics.Visible = false;
					panelFont.Visible = false;
					panelColors.Visible = true;
				}
			}
			else if (e.Item == listViewButtonGraphics)
			{
				if (!panelGraphics.Visible)
				{
					panelGraphics.Visible = true;
					panelFont.Visible = false;
					panelColors.Visible = false;
				}
			}
			else if (e.Item == listViewButtonFont)
			{
				if (!panelFont.Visible)
				{
					panelGraphics.Visible = false;
					panelFont.Visible = true;
					panelColors.Visible = false;
				}
			}
		}

		/// <summary>
		/// Config is written before the change event fires, so listeners read the new values.
		/// </summary>
		void ButtonOKClick(object sender, EventArgs e)
		{
			StoreConfig();
			DialogResult = DialogResult.OK;
			Close();

			Config.Instance.FireConfigChanged();
		}


		/// <summary>
		/// Edits made in the dialog only touched its own controls and previews, so closing here
		/// leaves Config unchanged.
		/// </summary>
		void ButtonCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// One handler serves the five color preview labels. The dialog opens at the label's
		/// current color. On OK, the chosen color goes to that label and to the matching property
		/// of both preview panels; on Cancel, nothing changes.
		/// </summary>
		void LabelTextColorPreviewClick(object sender, EventArgs e)
		{
			Label previewLabel = (Label)sender;

			ColorDialog colorDialog = new ColorDialog();
			colorDialog.FullOpen = true;
			colorDialog.Color = previewLabel.BackColor;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				if (previewLabel.Equals(labelFgColorPreview))
				{
					labelFgColorPreview.BackColor = colorDialog.Color;
					bitmapFontPanelColors.ForeColor = colorDialog.Color;
					bitmapFontPanelFont.ForeColor = colorDialog.Color;
				}
				else if (previewLabel.Equals(labelBgColorPreview))
				{
					labelBgColorPreview.BackColor = colorDialog.Color;
					bitmapFontPanelColors.BackColor = colorDialog.Color;
					bitmapFontPanelFont.BackColor = colorDialog.Color;
				}
				else if (previewLabel.Equals(labelTitleStatusFgPreview))
				{
					labelTitleStatusFgPreview.BackColor = colorDialog.Color;
					bitmapFontPanelColors.TitleBarForeColor = colorDialog.Color;
					bitmapFontPanelFont.TitleBarForeColor = colorDialog.Color;
				}
				else if (previewLabel.Equals(labelTitleStatusBgPreview))
				{
					labelTitleStatusBgPreview.BackColor = colorDialog.Color;
					bitmapFontPanelColors.TitleBarBackColor = colorDialog.Color;
					bitmapFontPanelFont.TitleBarBackColor = colorDialog.Color;
				}
				else if (previewLabel.Equals(labelInputColorPreview))
				{
					labelInputColorPreview.BackColor = colorDialog.Color;
					bitmapFontPanelColors.InputColor = colorDialog.Color;
					bitmapFontPanelFont.InputColor = colorDialog.Color;
				}
			}
			colorDialog.Dispose();
		}

		/// <summary>
		/// Both the font-type and scaling handlers read both controls, so either change rebuilds
		/// the font from the current type and scaling pair. The int cast relies on the scaling
		/// items being boxed ints, which SetConfigurationValues adds.
		/// </summary>
		void ComboBoxFontTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			string fontType = (string)comboBoxFontType.SelectedItem;
			int scaling = (int)domainUpDownFontScaling.SelectedItem;

			BitmapFont font = BitmapFonts.Get(fontType, scaling);
			bitmapFontPanelColors.BitmapFont = font;
			bitmapFontPanelFont.BitmapFont = font;
		}

		/// <summary>
		/// Same body as the font-type handler, so changing the scaling also keeps the currently
		/// selected type.
		/// </summary>
		void DomainUpDownFontScalingSelectedItemChanged(object sender, EventArgs e)
		{
			string fontType = (string)comboBoxFontType.SelectedItem;
			int scaling = (int)domainUpDownFontScaling.SelectedItem;

			BitmapFont font = BitmapFonts.Get(fontType, scaling);
			bitmapFontPanelColors.BitmapFont = font;
			bitmapFontPanelFont.BitmapFont = font;
		}

		/// <summary>
		/// Only the previews change here; Config.Instance.LineSpacing is set in StoreConfig.
		/// </summary>
		void DomainUpDownLineSpacingSelectedItemChanged(object sender, EventArgs e)
		{
			int lineSpacing = (int)domainUpDownLineSpacing.SelectedItem;

			bitmapFontPanelColors.LineSpacing = lineSpacing;
			bitmapFontPanelFont.LineSpacing = lineSpacing;
		}

		/// <summary>
		/// Edits only the clicked user palette swatch. Config.Instance.UserPalette is updated in
		/// StoreConfig, not here.
		/// </summary>
		void LabelUserColorClick(object sender, EventArgs e)
		{
			Label userColorLabel = (Label)sender;

			ColorDialog colorDialog = new ColorDialog();
			colorDialog.FullOpen = true;
			colorDialog.Color = userColorLabel.BackColor;
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				if (userColorLabel.Equals(labelUserColor0))
					labelUserColor0.BackColor = colorDialog.Color;
				else if (userColorLabel.Equals(labelUserColor1))
					labelUserColor1.BackColor = colorDialog.Color;
				else if (userColorLabel.Equals(labelUserColor2))
					labelUserColor2.BackColor = colorDialog.Color;
				else if (userColorLabel.Equals(labelUserColor3))
					labelUserColor3.BackColor = colorDialog.Color;
				else if (userColorLabel.Equals(labelUserColor4))
					labelUserColor4.BackColor = colorDialog.Color;
				else if (userColorLabel.Equals(labelUserColor5))
					labelUserColor5.BackColor = colorDialog.Color;
				else if (userColorLabel.Equals(labelUserColor6))
					labelUserColor6.BackColor = colorDialog.Color;
				else if (userColorLabel.Equals(labelUserColor7))
					labelUserColor7.BackColor = colorDialog.Color;
			}
			colorDialog.Dispose();
		}
		#endregion Control Event Methods

		#region Set/Store Configuration Methods

		/// <summary>
		/// Items are appended rather than replaced, so calling this a second time would list every
		/// value twice. The constructor calls it once.
		/// </summary>
		void SetConfigurationValues()
		{
			// Colors
			labelFgColorPreview.BackColor = Config.Instance.TextColor;
			bitmapFontPanelColors.ForeColor = Config.Instance.TextColor;
			bitmapFontPanelFont.ForeColor = Config.Instance.TextColor;
			labelBgColorPreview.BackColor = Config.Instance.BackColor;
			bitmapFontPanelColors.BackColor = Config.Instance.BackColor;
			bitmapFontPanelFont.BackColor = Config.Instance.BackColor;
			labelInputColorPreview.BackColor = Config.Instance.InputColor;
			bitmapFontPanelColors.InputColor = Config.Instance.InputColor;
			bitmapFontPanelFont.InputColor = Config.Instance.InputColor;
			labelTitleStatusFgPreview.BackColor = Config.Instance.BarTextColor;
			bitmapFontPanelColors.TitleBarForeColor = Config.Instance.BarTextColor;
			bitmapFontPanelFont.TitleBarForeColor = Config.Instance.BarTextColor;
			labelTitleStatusBgPreview.BackColor = Config.Instance.BarBackColor;
			bitmapFontPanelColors.TitleBarBackColor = Config.Instance.BarBackColor;
			bitmapFontPanelFont.TitleBarBackColor = Config.Instance.BarBackColor;

			// Font
			bitmapFontPanelColors.BitmapFont = Config.Instance.Font;
			bitmapFontPanelFont.BitmapFont = Config.Instance.Font;

			int[] fontScalings = BitmapFonts.FontScalings;
			// Filling from the last index reverses the array. For an ascending {1, 2, 3} the list
			// reads 3, 2, 1, and the up arrow, which moves toward index 0, steps to larger values.
			for (int i = fontScalings.Length - 1; i >= 0; i--)
				domainUpDownFontScaling.Items.Add(fontScalings[i]);
			// DomainUpDown finds the item by equality, so a boxed int of equal value selects the
			// matching entry.
			domainUpDownFontScaling.SelectedItem = Config.Instance.FontScaling;


			int[] lineSpacings = Config.Instance.LineSpacings;
			for (int i = lineSpacings.Length - 1; i >= 0; i--)
				domainUpDownLineSpacing.Items.Add(lineSpacings[i]);
			domainUpDownLineSpacing.SelectedItem = Config.Instance.LineSpacing;

			string[] fontTypes = BitmapFonts.FontTypes;
			for (int i = 0; i < fontTypes.Length; i++)
				comboBoxFontType.Items.Add(fontTypes[i]);
			// Setting the selection can raise ComboBoxFontTypeSelectedIndexChanged, which rebuilds
			// the preview font from this type and the scaling selected above.
			comboBoxFontType.SelectedItem = Config.Instance.Font.Type;

			// Graphics
			labelAmigaColor0.BackColor = Config.Instance.AmigaPalette[0];
			labelAmigaColor1.BackColor = Config.Instance.AmigaPalette[1];
			labelAmigaColor2.BackColor = Config.Instance.AmigaPalette[2];
			labelAmigaColor3.BackColor = Config.Instance.AmigaPalette[3];
			labelAmigaColor4.BackColor = Config.Instance.AmigaPalette[4];
			labelAmigaColor5.BackColor = Config.Instance.AmigaPalette[5];
			labelAmigaColor6.BackColor = Config.Instance.AmigaPalette[6];
			labelAmigaColor7.BackColor = Config.Instance.AmigaPalette[7];
			labelSpectrumColor0.BackColor = Config.Instance.SpectrumPalette[0];
			labelSpectrumColor1.BackColor = Config.Instance.SpectrumPalette[1];
			labelSpectrumColor2.BackColor = Config.Instance.SpectrumPalette[2];
			labelSpectrumColor3.BackColor = Config.Instance.SpectrumPalette[3];
			labelSpectrumColor4.BackColor = Config.Instance.SpectrumPalette[4];
			labelSpectrumColor5.BackColor = Config.Instance.SpectrumPalette[5];
			labelSpectrumColor6.BackColor = Config.Instance.SpectrumPalette[6];
			labelSpectrumColor7.BackColor = Config.Instance.SpectrumPalette[7];
			labelUserColor0.BackColor = Config.Instance.UserPalette[0];
			labelUserColor1.BackColor = Config.Instance.UserPalette[1];
			labelUserColor2.BackColor = Config.Instance.UserPalette[2];
			labelUserColor3.BackColor = Config.Instance.UserPalette[3];
			labelUserColor4.BackColor = Config.Instance.UserPalette[4];
			labelUserColor5.BackColor = Config.Instance.UserPalette[5];
			labelUserColor6.BackColor = Config.Instance.UserPalette[6];
			labelUserColor7.BackColor = Config.Instance.UserPalette[7];
			// A palette value that matches none of the cases leaves every radio button as it was.
			switch (Config.Instance.PaletteSelection)
			{
			case Config.Palette.Amiga:
				radioButtonAmigaPalette.Select();
				break;
			case Config.Palette.Spectrum:
				radioButtonSpectrumPalette.Select();
				break;
			case Config.Palette.UserDefined:
				radioButtonUserPalette.Select();
				break;
			}

			int[] imageScalings = Config.Instance.ImageScalings;
			for (int i = imageScalings.Length - 1; i >= 0; i--)
				domainUpDownImageScaling.Items.Add(imageScalings[i]);
			domainUpDownImageScaling.SelectedItem = Config.Instance.ImageScaling;
		}

		/// <summary>
		/// Copies control state into Config. Only the user palette is written; the Amiga and
		/// Spectrum swatches are never read back. The font is taken from bitmapFontPanelFont, which
		/// holds the result of the last font-type or scaling change.
		/// </summary>
		void StoreConfig()
		{
			Config.Instance.TextColor = labelFgColorPreview.BackColor;
			Config.Instance.BackColor = labelBgColorPreview.BackColor;
			Config.Instance.InputColor = labelInputColorPreview.BackColor;
			Config.Instance.BarTextColor = labelTitleStatusFgPreview.BackColor;
			Config.Instance.BarBackColor = labelTitleStatusBgPreview.BackColor;

			Config.Instance.FontScaling = (int)domainUpDownFontScaling.SelectedItem;
			Config.Instance.Font = bitmapFontPanelFont.BitmapFont;

			Config.Instance.LineSpacing = (int)domainUpDownLineSpacing.SelectedItem;

			Config.Instance.UserPalette[0] = labelUserColor0.BackColor;
			Config.Instance.UserPalette[1] = labelUserColor1.BackColor;
			Config.Instance.UserPalette[2] = labelUserColor2.BackColor;
			Config.Instance.UserPalette[3] = labelUserColor3.BackColor;
			Config.Instance.UserPalette[4] = labelUserColor4.BackColor;
			Config.Instance.UserPalette[5] = labelUserColor5.BackColor;
			Config.Instance.UserPalette[6] = labelUserColor6.BackColor;
			Config.Instance.UserPalette[7] = labelUserColor7.BackColor;

			// If no radio button is checked, PaletteSelection keeps its previous value.
			if (radioButtonAmigaPalette.Checked)
				Config.Instance.PaletteSelection = Config.Palette.Amiga;
			else if (radioButtonSpectrumPalette.Checked)
				Config.Instance.PaletteSelection = Config.Palette.Spectrum;
			else if (radioButtonUserPalette.Checked)
				Config.Instance.PaletteSelection = Config.Palette.UserDefined;

			Config.Instance.ImageScaling = (int)domainUpDownImageScaling.SelectedItem;
		}
		#endregion Set/Store Configuration Methods

		/// <summary>
		/// Releases the designer components container when disposing explicitly, then the form's
		/// own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region InitializeComponent

		/// <summary>
		/// Builds the control tree and its layout and wires every event handler. Layout is
		/// suspended while the controls are added and resumed at the end, so the layout runs once.
		/// All three panels are added to the form at the same position.
		/// </summary>
		void InitializeComponent()
		{
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelBackColor = new System.Windows.Forms.Label();
			this.labelUserColor7 = new System.Windows.Forms.Label();
			this.labelUserColor6 = new System.Windows.Forms.Label();
			this.labelUserColor5 = new System.Windows.Forms.Label();
			this.groupBoxPalette = new System.Windows.Forms.GroupBox();
			this.labelUserColor4 = new System.Windows.Forms.Label();
			this.labelUserColor3 = new System.Windows.Forms.Label();
			this.labelUserColor2 = new System.Windows.Forms.Label();
			this.labelUserColor1 = new System.Windows.Forms.Label();
			this.labelUserColor0 = new System.Windows.Forms.Label();
			this.labelSpectrumColor7 = new System.Windows.Forms.Label();
			this.labelSpectrumColor6 = new System.Windows.Forms.Label();
			this.labelSpectrumColor5 = new System.Windows.Forms.Label();
			this.labelSpectrumColor4 = new System.Windows.Forms.Label();
			this.labelSpectrumColor3 = new System.Windows.Forms.Label();
			this.labelSpectrumColor2 = new System.Windows.Forms.Label();
			this.labelSpectrumColor1 = new System.Windows.Forms.Label();
			this.labelSpectrumColor0 = new System.Windows.Forms.Label();
			this.labelAmigaColor7 = new System.Windows.Forms.Label();
			this.labelAmigaColor6 = new System.Windows.Forms.Label();
			this.labelAmigaColor5 = new System.Windows.Forms.Label();
			this.labelAmigaColor4 = new System.Windows.Forms.Label();
			this.labelAmigaColor3 = new System.Windows.Forms.Label();
			this.labelAmigaColor2 = new System.Windows.Forms.Label();
			this.labelAmigaColor1 = new System.Windows.Forms.Label();
			this.labelAmigaColor0 = new System.Windows.Forms.Label();
			this.radioButtonUserPalette = new System.Windows.Forms.RadioButton();
			this.radioButtonSpectrumPalette = new System.Windows.Forms.RadioButton();
			this.radioButtonAmigaPalette = new System.Windows.Forms.RadioButton();
			this.panelGraphics = new System.Windows.Forms.Panel();
			this.groupBoxScale = new System.Windows.Forms.GroupBox();
			this.labelScale = new System.Windows.Forms.Label();
			this.domainUpDownImageScaling = new System.Windows.Forms.DomainUpDown();
			this.groupBoxFont = new System.Windows.Forms.GroupBox();
			this.labelFontScalingFactor = new System.Windows.Forms.Label();
			this.domainUpDownFontScaling = new System.Windows.Forms.DomainUpDown();
			this.labelFontScaling = new System.Windows.Forms.Label();
			this.comboBoxFontType = new System.Windows.Forms.ComboBox();
			this.labelFontType = new System.Windows.Forms.Label();
			this.labelLineSpacing = new System.Windows.Forms.Label();
			this.labelLineSpacingPx = new System.Windows.Forms.Label();
			this.domainUpDownLineSpacing = new System.Windows.Forms.DomainUpDown();
			this.bitmapFontPanelFont = new Nortemex.BitmapFontPanel();
			this.labelForeColor = new System.Windows.Forms.Label();
			this.panelFont = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelFgColorPreview = new System.Windows.Forms.Label();
			this.groupBoxBgColor = new System.Windows.Forms.GroupBox();
			this.labelTitleStatusBackColor = new System.Windows.Forms.Label();
			this.labelTitleStatusBgPreview = new System.Windows.Forms.Label();
			this.labelTitleStatusForeColor = new System.Windows.Forms.Label();
			this.labelTitleStatusFgPreview = new System.Windows.Forms.Label();
			this.bitmapFontPanelColors = new Nortemex.BitmapFontPanel();
			this.labelInputColor = new System.Windows.Forms.Label();
			this.labelInputColorPreview = new System.Windows.Forms.Label();
			this.labelBgColorPreview = new System.Windows.Forms.Label();
			this.simpleListView = new Nortemex.SimpleListView();
			this.panelColors = new System.Windows.Forms.Panel();
			this.groupBoxPalette.SuspendLayout();
			this.panelGraphics.SuspendLayout();
			this.groupBoxScale.SuspendLayout();
			this.groupBoxFont.SuspendLayout();
			this.panelFont.SuspendLayout();
			this.groupBoxBgColor.SuspendLayout();
			this.panelColors.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.AutoSize = true;
			this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.buttonOK.Location = new System.Drawing.Point(323, 289);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(48, 26);
			this.buttonOK.TabIndex = 12;
			this.buttonOK.Text = "OK";
			this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOK.Click += new System.EventHandler(this.ButtonOKClick);
			// 
			// labelBackColor
			// 
			this.labelBackColor.Location = new System.Drawing.Point(11, 51);
			this.labelBackColor.Name = "labelBackColor";
			this.labelBackColor.Size = new System.Drawing.Size(73, 22);
			this.labelBackColor.TabIndex = 54;
			this.labelBackColor.Text = "Background";
			this.labelBackColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelUserColor7
			// 
			this.labelUserColor7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelUserColor7.Location = new System.Drawing.Point(282, 149);
			this.labelUserColor7.Name = "labelUserColor7";
			this.labelUserColor7.Size = new System.Drawing.Size(28, 14);
			this.labelUserColor7.TabIndex = 53;
			this.labelUserColor7.Click += new System.EventHandler(this.LabelUserColorClick);
			// 
			// labelUserColor6
			// 
			this.labelUserColor6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelUserColor6.Location = new System.Drawing.Point(246, 149);
			this.labelUserColor6.Name = "labelUserColor6";
			this.labelUserColor6.Size = new System.Drawing.Size(28, 14);
			this.labelUserColor6.TabIndex = 52;
			this.labelUserColor6.Click += new System.EventHandler(this.LabelUserColorClick);
			// 
			// labelUserColor5
			// 
			this.labelUserColor5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelUserColor5.Location = new System.Drawing.Point(210, 149);
			this.labelUserColor5.Name = "labelUserColor5";
			this.labelUserColor5.Size = new System.Drawing.Size(28, 14);
			this.labelUserColor5.TabIndex = 51;
			this.labelUserColor5.Click += new System.EventHandler(this.LabelUserColorClick);
			// 
			// groupBoxPalette
			// 
			this.groupBoxPalette.Controls.Add(this.labelUserColor7);
			this.groupBoxPalette.Controls.Add(this.labelUserColor6);
			this.groupBoxPalette.Controls.Add(this.labelUserColor5);
			this.groupBoxPalette.Controls.Add(this.labelUserColor4);
			this.groupBoxPalette.Controls.Add(this.labelUserColor3);
			this.groupBoxPalette.Controls.Add(this.labelUserColor2);
			this.groupBoxPalette.Controls.Add(this.labelUserColor1);
			this.groupBoxPalette.Controls.Add(this.labelUserColor0);
			this.groupBoxPalette.Controls.Add(this.labelSpectrumColor7);
			this.groupBoxPalette.Controls.Add(this.labelSpectrumColor6);
			this.groupBoxPalette.Controls.Add(this.labelSpectrumColor5);
			this.groupBoxPalette.Controls.Add(this.labelSpectrumColor4);
			this.groupBoxPalette.Controls.Add(this.labelSpectrumColor3);
			this.groupBoxPalette.Controls.Add(this.labelSpectrumColor2);
			this.groupBoxPalette.Controls.Add(this.labelSpectrumColor1);
			this.groupBoxPalette.Controls.Add(this.labelSpectrumColor0);
			this.groupBoxPalette.Controls.Add(this.labelAmigaColor7);
			this.groupBoxPalette.Controls.Add(this.labelAmigaColor6);
			this.groupBoxPalette.Controls.Add(this.labelAmigaColor5);
			this.groupBoxPalette.Controls.Add(this.labelAmigaColor4);
			this.groupBoxPalette.Controls.Add(this.labelAmigaColor3);
			this.groupBoxPalette.Controls.Add(this.labelAmigaColor2);
			this.groupBoxPalette.Controls.Add(this.labelAmigaColor1);
			this.groupBoxPalette.Controls.Add(this.labelAmigaColor0);
			this.groupBoxPalette.Controls.Add(this.radioButtonUserPalette);
			this.groupBoxPalette.Controls.Add(this.radioButtonSpectrumPalette);
			this.groupBoxPalette.Controls.Add(this.radioButtonAmigaPalette);
			this.groupBoxPalette.Location = new System.Drawing.Point(3, 3);
			this.groupBoxPalette.Name = "groupBoxPalette";
			this.groupBoxPalette.Size = new System.Drawing.Size(350, 188);
			this.groupBoxPalette.TabIndex = 0;
			this.groupBoxPalette.TabStop = false;
			this.groupBoxPalette.Text = "Line drawn graphics";
			// 
			// labelUserColor4
			// 
			this.labelUserColor4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelUserColor4.Location = new System.Drawing.Point(174, 149);
			this.labelUserColor4.Name = "labelUserColor4";
			this.labelUserColor4.Size = new System.Drawing.Size(28, 14);
			this.labelUserColor4.TabIndex = 50;
			this.labelUserColor4.Click += new System.EventHandler(this.LabelUserColorClick);
			// 
			// labelUserColor3
			// 
			this.labelUserColor3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelUserColor3.Location = new System.Drawing.Point(138, 149);
			this.labelUserColor3.Name = "labelUserColor3";
			this.labelUserColor3.Size = new System.Drawing.Size(28, 14);
			this.labelUserColor3.TabIndex = 49;
			this.labelUserColor3.Click += new System.EventHandler(this.LabelUserColorClick);
			// 
			// labelUserColor2
			// 
			this.labelUserColor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelUserColor2.Location = new System.Drawing.Point(102, 149);
			this.labelUserColor2.Name = "labelUserColor2";
			this.labelUserColor2.Size = new System.Drawing.Size(28, 14);
			this.labelUserColor2.TabIndex = 48;
			this.labelUserColor2.Click += new System.EventHandler(this.LabelUserColorClick);
			// 
			// labelUserColor1
			// 
			this.labelUserColor1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelUserColor1.Location = new System.Drawing.Point(66, 149);
			this.labelUserColor1.Name = "labelUserColor1";
			this.labelUserColor1.Size = new System.Drawing.Size(28, 14);
			this.labelUserColor1.TabIndex = 47;
			this.labelUserColor1.Click += new System.EventHandler(this.LabelUserColorClick);
			// 
			// labelUserColor0
			// 
			this.labelUserColor0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelUserColor0.Location = new System.Drawing.Point(30, 149);
			this.labelUserColor0.Name = "labelUserColor0";
			this.labelUserColor0.Size = new System.Drawing.Size(28, 14);
			this.labelUserColor0.TabIndex = 46;
			this.labelUserColor0.Click += new System.EventHandler(this.LabelUserColorClick);
			// 
			// labelSpectrumColor7
			// 
			this.labelSpectrumColor7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSpectrumColor7.Location = new System.Drawing.Point(282, 97);
			this.labelSpectrumColor7.Name = "labelSpectrumColor7";
			this.labelSpectrumColor7.Size = new System.Drawing.Size(28, 14);
			this.labelSpectrumColor7.TabIndex = 45;
			// 
			// labelSpectrumColor6
			// 
			this.labelSpectrumColor6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSpectrumColor6.Location = new System.Drawing.Point(246, 97);
			this.labelSpectrumColor6.Name = "labelSpectrumColor6";
			this.labelSpectrumColor6.Size = new System.Drawing.Size(28, 14);
			this.labelSpectrumColor6.TabIndex = 44;
			// 
			// labelSpectrumColor5
			// 
			this.labelSpectrumColor5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSpectrumColor5.Location = new System.Drawing.Point(210, 97);
			this.labelSpectrumColor5.Name = "labelSpectrumColor5";
			this.labelSpectrumColor5.Size = new System.Drawing.Size(28, 14);
			this.labelSpectrumColor5.TabIndex = 43;
			// 
			// labelSpectrumColor4
			// 
			this.labelSpectrumColor4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSpectrumColor4.Location = new System.Drawing.Point(174, 97);
			this.labelSpectrumColor4.Name = "labelSpectrumColor4";
			this.labelSpectrumColor4.Size = new System.Drawing.Size(28, 14);
			this.labelSpectrumColor4.TabIndex = 42;
			// 
			// labelSpectrumColor3
			// 
			this.labelSpectrumColor3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSpectrumColor3.Location = new System.Drawing.Point(138, 97);
			this.labelSpectrumColor3.Name = "labelSpectrumColor3";
			this.labelSpectrumColor3.Size = new System.Drawing.Size(28, 14);
			this.labelSpectrumColor3.TabIndex = 41;
			// 
			// labelSpectrumColor2
			// 
			this.labelSpectrumColor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSpectrumColor2.Location = new System.Drawing.Point(102, 97);
			this.labelSpectrumColor2.Name = "labelSpectrumColor2";
			this.labelSpectrumColor2.Size = new System.Drawing.Size(28, 14);
			this.labelSpectrumColor2.TabIndex = 40;
			// 
			// labelSpectrumColor1
			// 
			this.labelSpectrumColor1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSpectrumColor1.Location = new System.Drawing.Point(66, 97);
			this.labelSpectrumColor1.Name = "labelSpectrumColor1";
			this.labelSpectrumColor1.Size = new System.Drawing.Size(28, 14);
			this.labelSpectrumColor1.TabIndex = 39;
			// 
			// labelSpectrumColor0
			// 
			this.labelSpectrumColor0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSpectrumColor0.Location = new System.Drawing.Point(30, 97);
			this.labelSpectrumColor0.Name = "labelSpectrumColor0";
			this.labelSpectrumColor0.Size = new System.Drawing.Size(28, 14);
			this.labelSpectrumColor0.TabIndex = 38;
			// 
			// labelAmigaColor7
			// 
			this.labelAmigaColor7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelAmigaColor7.Location = new System.Drawing.Point(282, 44);
			this.labelAmigaColor7.Name = "labelAmigaColor7";
			this.labelAmigaColor7.Size = new System.Drawing.Size(28, 14);
			this.labelAmigaColor7.TabIndex = 37;
			// 
			// labelAmigaColor6
			// 
			this.labelAmigaColor6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelAmigaColor6.Location = new System.Drawing.Point(246, 44);
			this.labelAmigaColor6.Name = "labelAmigaColor6";
			this.labelAmigaColor6.Size = new System.Drawing.Size(28, 14);
			this.labelAmigaColor6.TabIndex = 36;
			// 
			// labelAmigaColor5
			// 
			this.labelAmigaColor5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelAmigaColor5.Location = new System.Drawing.Point(210, 44);
			this.labelAmigaColor5.Name = "labelAmigaColor5";
			this.labelAmigaColor5.Size = new System.Drawing.Size(28, 14);
			this.labelAmigaColor5.TabIndex = 35;
			// 
			// labelAmigaColor4
			// 
			this.labelAmigaColor4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelAmigaColor4.Location = new System.Drawing.Point(174, 44);
			this.labelAmigaColor4.Name = "labelAmigaColor4";
			this.labelAmigaColor4.Size = new System.Drawing.Size(28, 14);
			this.labelAmigaColor4.TabIndex = 34;
			// 
			// labelAmigaColor3
			// 
			this.labelAmigaColor3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelAmigaColor3.Location = new System.Drawing.Point(138, 44);
			this.labelAmigaColor3.Name = "labelAmigaColor3";
			this.labelAmigaColor3.Size = new System.Drawing.Size(28, 14);
			this.labelAmigaColor3.TabIndex = 33;
			// 
			// labelAmigaColor2
			// 
			this.labelAmigaColor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelAmigaColor2.Location = new System.Drawing.Point(102, 44);
			this.labelAmigaColor2.Name = "labelAmigaColor2";
			this.labelAmigaColor2.Size = new System.Drawing.Size(28, 14);
			this.labelAmigaColor2.TabIndex = 32;
			// 
			// labelAmigaColor1
			// 
			this.labelAmigaColor1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelAmigaColor1.Location = new System.Drawing.Point(66, 44);
			this.labelAmigaColor1.Name = "labelAmigaColor1";
			this.labelAmigaColor1.Size = new System.Drawing.Size(28, 14);
			this.labelAmigaColor1.TabIndex = 31;
			// 
			// labelAmigaColor0
			// 
			this.labelAmigaColor0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelAmigaColor0.Location = new System.Drawing.Point(30, 44);
			this.labelAmigaColor0.Name = "labelAmigaColor0";
			this.labelAmigaColor0.Size = new System.Drawing.Size(28, 14);
			this.labelAmigaColor0.TabIndex = 30;
			// 
			// radioButtonUserPalette
			// 
			this.radioButtonUserPalette.Location = new System.Drawing.Point(14, 127);
			this.radioButtonUserPalette.Name = "radioButtonUserPalette";
			this.radioButtonUserPalette.Size = new System.Drawing.Size(222, 22);
			this.radioButtonUserPalette.TabIndex = 29;
			this.radioButtonUserPalette.Text = "User palette (click on a color to change)";
			// 
			// radioButtonSpectrumPalette
			// 
			this.radioButtonSpectrumPalette.Location = new System.Drawing.Point(14, 75);
			this.radioButtonSpectrumPalette.Name = "radioButtonSpectrumPalette";
			this.radioButtonSpectrumPalette.Size = new System.Drawing.Size(120, 22);
			this.radioButtonSpectrumPalette.TabIndex = 28;
			this.radioButtonSpectrumPalette.Text = "Spectrum palette";
			// 
			// radioButtonAmigaPalette
			// 
			this.radioButtonAmigaPalette.Location = new System.Drawing.Point(14, 22);
			this.radioButtonAmigaPalette.Name = "radioButtonAmigaPalette";
			this.radioButtonAmigaPalette.Size = new System.Drawing.Size(106, 22);
			this.radioButtonAmigaPalette.TabIndex = 27;
			this.radioButtonAmigaPalette.Text = "Amiga palette";
			// 
			// panelGraphics
			// 
			this.panelGraphics.Controls.Add(this.groupBoxPalette);
			this.panelGraphics.Controls.Add(this.groupBoxScale);
			this.panelGraphics.Location = new System.Drawing.Point(90, 11);
			this.panelGraphics.Name = "panelGraphics";
			this.panelGraphics.Size = new System.Drawing.Size(356, 271);
			this.panelGraphics.TabIndex = 10;
			this.panelGraphics.Visible = false;
			// 
			// groupBoxScale
			// 
			this.groupBoxScale.Controls.Add(this.labelScale);
			this.groupBoxScale.Controls.Add(this.domainUpDownImageScaling);
			this.groupBoxScale.Location = new System.Drawing.Point(3, 204);
			this.groupBoxScale.Name = "groupBoxScale";
			this.groupBoxScale.Size = new System.Drawing.Size(350, 64);
			this.groupBoxScale.TabIndex = 1;
			this.groupBoxScale.TabStop = false;
			this.groupBoxScale.Text = "Scale pictures";
			// 
			// labelScale
			// 
			this.labelScale.Location = new System.Drawing.Point(58, 25);
			this.labelScale.Name = "labelScale";
			this.labelScale.Size = new System.Drawing.Size(80, 19);
			this.labelScale.TabIndex = 1;
			this.labelScale.Text = "x Original size";
			this.labelScale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// domainUpDownImageScaling
			// 
			this.domainUpDownImageScaling.Location = new System.Drawing.Point(14, 25);
			this.domainUpDownImageScaling.Name = "domainUpDownImageScaling";
			this.domainUpDownImageScaling.ReadOnly = true;
			this.domainUpDownImageScaling.Size = new System.Drawing.Size(40, 20);
			this.domainUpDownImageScaling.TabIndex = 0;
			// 
			// groupBoxFont
			// 
			this.groupBoxFont.Controls.Add(this.labelFontScalingFactor);
			this.groupBoxFont.Controls.Add(this.domainUpDownFontScaling);
			this.groupBoxFont.Controls.Add(this.labelFontScaling);
			this.groupBoxFont.Controls.Add(this.comboBoxFontType);
			this.groupBoxFont.Controls.Add(this.labelFontType);
			this.groupBoxFont.Controls.Add(this.labelLineSpacing);
			this.groupBoxFont.Controls.Add(this.labelLineSpacingPx);
			this.groupBoxFont.Controls.Add(this.domainUpDownLineSpacing);
			this.groupBoxFont.Controls.Add(this.bitmapFontPanelFont);
			this.groupBoxFont.Location = new System.Drawing.Point(3, 3);
			this.groupBoxFont.Name = "groupBoxFont";
			this.groupBoxFont.Size = new System.Drawing.Size(350, 265);
			this.groupBoxFont.TabIndex = 0;
			this.groupBoxFont.TabStop = false;
			this.groupBoxFont.Text = "Font";
			// 
			// labelFontScalingFactor
			// 
			this.labelFontScalingFactor.Location = new System.Drawing.Point(127, 55);
			this.labelFontScalingFactor.Name = "labelFontScalingFactor";
			this.labelFontScalingFactor.Size = new System.Drawing.Size(98, 19);
			this.labelFontScalingFactor.TabIndex = 12;
			this.labelFontScalingFactor.Text = "x Original size";
			// 
			// domainUpDownFontScaling
			// 
			this.domainUpDownFontScaling.Location = new System.Drawing.Point(83, 52);
			this.domainUpDownFontScaling.Name = "domainUpDownFontScaling";
			this.domainUpDownFontScaling.ReadOnly = true;
			this.domainUpDownFontScaling.Size = new System.Drawing.Size(40, 20);
			this.domainUpDownFontScaling.TabIndex = 11;
			this.domainUpDownFontScaling.SelectedItemChanged += new System.EventHandler(this.DomainUpDownFontScalingSelectedItemChanged);
			// 
			// labelFontScaling
			// 
			this.labelFontScaling.Location = new System.Drawing.Point(11, 55);
			this.labelFontScaling.Name = "labelFontScaling";
			this.labelFontScaling.Size = new System.Drawing.Size(67, 20);
			this.labelFontScaling.TabIndex = 10;
			this.labelFontScaling.Text = "Font scaling";
			// 
			// comboBoxFontType
			// 
			this.comboBoxFontType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFontType.FormattingEnabled = true;
			this.comboBoxFontType.Location = new System.Drawing.Point(83, 20);
			this.comboBoxFontType.Name = "comboBoxFontType";
			this.comboBoxFontType.Size = new System.Drawing.Size(121, 21);
			this.comboBoxFontType.TabIndex = 9;
			this.comboBoxFontType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxFontTypeSelectedIndexChanged);
			// 
			// labelFontType
			// 
			this.labelFontType.Location = new System.Drawing.Point(11, 24);
			this.labelFontType.Name = "labelFontType";
			this.labelFontType.Size = new System.Drawing.Size(67, 17);
			this.labelFontType.TabIndex = 8;
			this.labelFontType.Text = "Font type";
			// 
			// labelLineSpacing
			// 
			this.labelLineSpacing.Location = new System.Drawing.Point(11, 82);
			this.labelLineSpacing.Name = "labelLineSpacing";
			this.labelLineSpacing.Size = new System.Drawing.Size(72, 19);
			this.labelLineSpacing.TabIndex = 7;
			this.labelLineSpacing.Text = "Line spacing";
			this.labelLineSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelLineSpacingPx
			// 
			this.labelLineSpacingPx.Location = new System.Drawing.Point(127, 82);
			this.labelLineSpacingPx.Name = "labelLineSpacingPx";
			this.labelLineSpacingPx.Size = new System.Drawing.Size(24, 19);
			this.labelLineSpacingPx.TabIndex = 6;
			this.labelLineSpacingPx.Text = "px";
			this.labelLineSpacingPx.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// domainUpDownLineSpacing
			// 
			this.domainUpDownLineSpacing.Location = new System.Drawing.Point(83, 82);
			this.domainUpDownLineSpacing.Name = "domainUpDownLineSpacing";
			this.domainUpDownLineSpacing.ReadOnly = true;
			this.domainUpDownLineSpacing.Size = new System.Drawing.Size(40, 20);
			this.domainUpDownLineSpacing.TabIndex = 5;
			this.domainUpDownLineSpacing.SelectedItemChanged += new System.EventHandler(this.DomainUpDownLineSpacingSelectedItemChanged);
			// 
			// bitmapFontPanelFont
			// 
			this.bitmapFontPanelFont.BitmapFont = null;
			this.bitmapFontPanelFont.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.bitmapFontPanelFont.InputColor = System.Drawing.Color.Empty;
			this.bitmapFontPanelFont.LineSpacing = 2;
			this.bitmapFontPanelFont.Location = new System.Drawing.Point(14, 119);
			this.bitmapFontPanelFont.Name = "bitmapFontPanelFont";
			this.bitmapFontPanelFont.Paragraphs = null;
			this.bitmapFontPanelFont.Size = new System.Drawing.Size(321, 132);
			this.bitmapFontPanelFont.TabIndex = 0;
			this.bitmapFontPanelFont.TitleBarBackColor = System.Drawing.Color.Empty;
			this.bitmapFontPanelFont.TitleBarForeColor = System.Drawing.Color.Empty;
			this.bitmapFontPanelFont.TitleBarText = null;
			// 
			// labelForeColor
			// 
			this.labelForeColor.Location = new System.Drawing.Point(11, 20);
			this.labelForeColor.Name = "labelForeColor";
			this.labelForeColor.Size = new System.Drawing.Size(73, 22);
			this.labelForeColor.TabIndex = 51;
			this.labelForeColor.Text = "Foreground";
			this.labelForeColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelFont
			// 
			this.panelFont.Controls.Add(this.groupBoxFont);
			this.panelFont.Location = new System.Drawing.Point(90, 11);
			this.panelFont.Name = "panelFont";
			this.panelFont.Size = new System.Drawing.Size(356, 271);
			this.panelFont.TabIndex = 14;
			this.panelFont.Visible = false;
			// 
			// buttonCancel
			// 
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.buttonCancel.Location = new System.Drawing.Point(377, 289);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(66, 26);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
			// 
			// labelFgColorPreview
			// 
			this.labelFgColorPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelFgColorPreview.Location = new System.Drawing.Point(90, 20);
			this.labelFgColorPreview.Name = "labelFgColorPreview";
			this.labelFgColorPreview.Size = new System.Drawing.Size(32, 21);
			this.labelFgColorPreview.TabIndex = 49;
			this.labelFgColorPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelFgColorPreview.Click += new System.EventHandler(this.LabelTextColorPreviewClick);
			// 
			// groupBoxBgColor
			// 
			this.groupBoxBgColor.Controls.Add(this.labelTitleStatusBackColor);
			this.groupBoxBgColor.Controls.Add(this.labelTitleStatusBgPreview);
			this.groupBoxBgColor.Controls.Add(this.labelTitleStatusForeColor);
			this.groupBoxBgColor.Controls.Add(this.labelTitleStatusFgPreview);
			this.groupBoxBgColor.Controls.Add(this.bitmapFontPanelColors);
			this.groupBoxBgColor.Controls.Add(this.labelInputColor);
			this.groupBoxBgColor.Controls.Add(this.labelInputColorPreview);
			this.groupBoxBgColor.Controls.Add(this.labelBackColor);
			this.groupBoxBgColor.Controls.Add(this.labelBgColorPreview);
			this.groupBoxBgColor.Controls.Add(this.labelForeColor);
			this.groupBoxBgColor.Controls.Add(this.labelFgColorPreview);
			this.groupBoxBgColor.Location = new System.Drawing.Point(3, 3);
			this.groupBoxBgColor.Name = "groupBoxBgColor";
			this.groupBoxBgColor.Size = new System.Drawing.Size(350, 265);
			this.groupBoxBgColor.TabIndex = 2;
			this.groupBoxBgColor.TabStop = false;
			this.groupBoxBgColor.Text = "Colors";
			// 
			// labelTitleStatusBackColor
			// 
			this.labelTitleStatusBackColor.Location = new System.Drawing.Point(147, 51);
			this.labelTitleStatusBackColor.Name = "labelTitleStatusBackColor";
			this.labelTitleStatusBackColor.Size = new System.Drawing.Size(150, 22);
			this.labelTitleStatusBackColor.TabIndex = 62;
			this.labelTitleStatusBackColor.Text = "Status/Title bar background";
			this.labelTitleStatusBackColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTitleStatusBgPreview
			// 
			this.labelTitleStatusBgPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTitleStatusBgPreview.Location = new System.Drawing.Point(303, 52);
			this.labelTitleStatusBgPreview.Name = "labelTitleStatusBgPreview";
			this.labelTitleStatusBgPreview.Size = new System.Drawing.Size(32, 20);
			this.labelTitleStatusBgPreview.TabIndex = 61;
			this.labelTitleStatusBgPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelTitleStatusBgPreview.Click += new System.EventHandler(this.LabelTextColorPreviewClick);
			// 
			// labelTitleStatusForeColor
			// 
			this.labelTitleStatusForeColor.Location = new System.Drawing.Point(147, 20);
			this.labelTitleStatusForeColor.Name = "labelTitleStatusForeColor";
			this.labelTitleStatusForeColor.Size = new System.Drawing.Size(150, 22);
			this.labelTitleStatusForeColor.TabIndex = 60;
			this.labelTitleStatusForeColor.Text = "Status/Title bar foreground";
			this.labelTitleStatusForeColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelTitleStatusFgPreview
			// 
			this.labelTitleStatusFgPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTitleStatusFgPreview.Location = new System.Drawing.Point(303, 21);
			this.labelTitleStatusFgPreview.Name = "labelTitleStatusFgPreview";
			this.labelTitleStatusFgPreview.Size = new System.Drawing.Size(32, 21);
			this.labelTitleStatusFgPreview.TabIndex = 59;
			this.labelTitleStatusFgPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelTitleStatusFgPreview.Click += new System.EventHandler(this.LabelTextColorPreviewClick);
			// 
			// bitmapFontPanelColors
			// 
			this.bitmapFontPanelColors.BitmapFont = null;
			this.bitmapFontPanelColors.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.bitmapFontPanelColors.InputColor = System.Drawing.Color.Empty;
			this.bitmapFontPanelColors.LineSpacing = 2;
			this.bitmapFontPanelColors.Location = new System.Drawing.Point(14, 119);
			this.bitmapFontPanelColors.Name = "bitmapFontPanelColors";
			this.bitmapFontPanelColors.Paragraphs = null;
			this.bitmapFontPanelColors.Size = new System.Drawing.Size(321, 132);
			this.bitmapFontPanelColors.TabIndex = 58;
			this.bitmapFontPanelColors.TitleBarBackColor = System.Drawing.Color.Empty;
			this.bitmapFontPanelColors.TitleBarForeColor = System.Drawing.Color.Empty;
			this.bitmapFontPanelColors.TitleBarText = null;
			// 
			// labelInputColor
			// 
			this.labelInputColor.Location = new System.Drawing.Point(11, 81);
			this.labelInputColor.Name = "labelInputColor";
			this.labelInputColor.Size = new System.Drawing.Size(73, 22);
			this.labelInputColor.TabIndex = 57;
			this.labelInputColor.Text = "User input";
			this.labelInputColor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelInputColorPreview
			// 
			this.labelInputColorPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelInputColorPreview.Location = new System.Drawing.Point(90, 83);
			this.labelInputColorPreview.Name = "labelInputColorPreview";
			this.labelInputColorPreview.Size = new System.Drawing.Size(32, 20);
			this.labelInputColorPreview.TabIndex = 55;
			this.labelInputColorPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelInputColorPreview.Click += new System.EventHandler(this.LabelTextColorPreviewClick);
			// 
			// labelBgColorPreview
			// 
			this.labelBgColorPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelBgColorPreview.Location = new System.Drawing.Point(90, 52);
			this.labelBgColorPreview.Name = "labelBgColorPreview";
			this.labelBgColorPreview.Size = new System.Drawing.Size(32, 20);
			this.labelBgColorPreview.TabIndex = 52;
			this.labelBgColorPreview.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelBgColorPreview.Click += new System.EventHandler(this.LabelTextColorPreviewClick);
			// 
			// simpleListView
			// 
			this.simpleListView.BackColor = System.Drawing.SystemColors.Window;
			this.simpleListView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.simpleListView.Location = new System.Drawing.Point(8, 10);
			this.simpleListView.Name = "simpleListView";
			this.simpleListView.Size = new System.Drawing.Size(76, 303);
			this.simpleListView.TabIndex = 16;
			this.simpleListView.ItemClicked += new Nortemex.ListViewItemClickedEventHandler(this.SimpleListViewButtonClicked);
			// 
			// panelColors
			// 
			this.panelColors.Controls.Add(this.groupBoxBgColor);
			this.panelColors.Location = new System.Drawing.Point(90, 11);
			this.panelColors.Name = "panelColors";
			this.panelColors.Size = new System.Drawing.Size(356, 271);
			this.panelColors.TabIndex = 15;
			this.panelColors.Visible = false;
			// 
			// ConfigForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(450, 324);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.simpleListView);
			this.Controls.Add(this.panelColors);
			this.Controls.Add(this.panelGraphics);
			this.Controls.Add(this.panelFont);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConfigForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.groupBoxPalette.ResumeLayout(false);
			this.panelGraphics.ResumeLayout(false);
			this.groupBoxScale.ResumeLayout(false);
			this.groupBoxFont.ResumeLayout(false);
			this.panelFont.ResumeLayout(false);
			this.groupBoxBgColor.ResumeLayout(false);
			this.panelColors.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion InitializeComponent
	}
}
