/*
 * Draws a horizontal toolbar of image buttons and separators, tracking the hovered button in
 * selected and the pressed one in pressed. Mouse handlers map points to indices through
 * GetButtonRect, update those two indices and invalidate only the affected rectangles; OnPaint
 * draws raised or sunken borders from them. ButtonClicked fires only when press and release land
 * on the same enabled, non-separator button. AddButton subscribes to each button's EnabledChanged,
 * so a disabled button is redrawn greyed through the shared static matrix.
 */
namespace Nortemex {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Imaging;

	public class SimpleToolBar : Panel {
		private const int H_SPACING = 6;
		private const int V_SPACING = 4;
		private const int H_OFFSET = 6;
		private const int BORDER_SPACING = 3;
		private const int SEPARATOR_WIDTH = 2;

		public event ToolbarButtonClickedEventHandler ButtonClicked;

		private List<SimpleToolBarButton> toolbarButtons = new List<SimpleToolBarButton>();
		/// <summary>
		/// Tallest icon added so far; it only grows, and each increase resets the control's Height.
		/// </summary>
		private int maxIconHeight;
		/// <summary>
		/// Both are indices into toolbarButtons or -1 for none: selected is the hovered button,
		/// pressed the one under the last mouse press.
		/// </summary>
		private int selected = -1;
		private int pressed = -1;
		private ToolTip toolTip = new ToolTip();
		private static float[][] greyScaleMatrix;


		public SimpleToolBar() {
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		// TOOLBAR EVENTS

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			int button = GetButtonByPoint(new Point(e.X, e.Y));
			if (button >= 0) {
				// The tooltip and repaint change only when the hover moves to a different button,
				// not on every move.
				if(button != selected) {
					if (selected >= 0) {
						int oldSelection = selected;
						selected = button;
						InvalidateButton(oldSelection);
						InvalidateButton(selected);
					} else {
						selected = button;
						InvalidateButton(selected);
					}
					toolTip.SetToolTip(this, toolbarButtons[button].ToolTip);
				}
			} else {
				// Leaving all buttons clears both the hover and pressed states, and repaints both
				// buttons.
				if (pressed != -1) {
					InvalidateButton(pressed);
				}
				if (selected != -1) {
					InvalidateButton(selected);
				}
				selected = -1;
				pressed = -1;
				toolTip.SetToolTip(this, null);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			int button = GetButtonByPoint(new Point(e.X, e.Y));
			if (button >= 0) {
				// Disabled buttons and separators can also become pressed; OnMouseUp and OnPaint
				// filter them out.
				pressed = button;
				InvalidateButton(button);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			int button = GetButtonByPoint(new Point(e.X, e.Y));
			// A release outside every button fires nothing and leaves pressed set until the next
			// move or leave. Only a release on the pressed button clicks it. A click on a disabled
			// button or a separator is swallowed, but its border still redraws.
			if (button >= 0) {
				// pressed is cleared before the event fires, and both the released and the
				// originally pressed button repaint, so the sunken border goes even when the
				// release landed elsewhere.
				int pressedButton = pressed;
				pressed = -1;
				SimpleToolBarButton simpleToolBarButton = toolbarButtons[button];
				if (ButtonClicked != null && simpleToolBarButton.Enabled && !simpleToolBarButton.IsSeparator && button == pressedButton) {
					ButtonClicked(this, new ToolbarButtonClickedEventArgs(toolbarButtons[button]));
				}
				InvalidateButton(button);
				if (pressedButton != -1) {
					InvalidateButton(pressedButton);
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e) {
			// Unlike moving off the buttons within the control, leaving it does not clear the
			// tooltip.
			base.OnMouseLeave (e);
			if (pressed != -1) {
				InvalidateButton(pressed);
			}
			if (selected != -1) {
				InvalidateButton(selected);
			}
			selected = -1;
			pressed = -1;
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint (e);
			Graphics g = e.Graphics;

			// Dark over light lines on rows 0 and 1 draw an etched top edge across the repainted
			// span.
			g.DrawLine(SystemPens.ControlDark, e.ClipRectangle.Left, 0, e.ClipRectangle.Right, 0);
			g.DrawLine(SystemPens.ControlLightLight, e.ClipRectangle.Left, 1, e.ClipRectangle.Right, 1);

			for (int i = 0; i < toolbarButtons.Count; i++) {
				SimpleToolBarButton tb = toolbarButtons[i];
				Rectangle r = GetButtonRect(i);
				if (r.IntersectsWith(e.ClipRectangle)) {
					if (tb.IsSeparator) {
						g.DrawLine(SystemPens.ControlDark, r.Left, r.Top, r.Left, r.Bottom);
						// A separator is a dark line with a light line one pixel to its right,
						// filling SEPARATOR_WIDTH.
						g.DrawLine(SystemPens.ControlLightLight, r.Left + 1, r.Top, r.Left + 1, r.Bottom);
					} else {
						if (tb.Enabled) {
							g.DrawImage(tb.Image, r.Left + BORDER_SPACING, r.Top + BORDER_SPACING, tb.Image.Width, tb.Image.Height);
						} else {
							Rectangle destRect = new Rectangle(r.Left + BORDER_SPACING, r.Top + BORDER_SPACING, tb.Image.Width, tb.Image.Height);
							ImageAttributes ia = new ImageAttributes();
							// The ImageAttributes object is created on every paint of a disabled
							// button and released after drawing.
							ia.SetColorMatrix(new ColorMatrix(greyScaleMatrix));
							g.DrawImage(tb.Image, destRect, 0, 0, tb.Image.Width, tb.Image.Height, GraphicsUnit.Pixel, ia);
							ia.Dispose();
						}
						if (i == pressed || i == selected) {
							if (tb.Enabled) {
								Pen topLeftPen, bottomRightPen;
								// Disabled buttons get no border. Pressed wins over hover: a dark
								// top-left and light bottom-right edge reads as sunken, the
								// reverse as raised.
								if (i == pressed) {
									topLeftPen = SystemPens.ControlDark;
									bottomRightPen = SystemPens.ControlLightLight;
								} else {
									topLeftPen = SystemPens.ControlLightLight;
									bottomRightPen = SystemPens.ControlDark;
								}
								g.DrawLine(topLeftPen, r.Left, r.Top, r.Left, r.Bottom - 1);
								g.DrawLine(topLeftPen, r.Left, r.Top, r.Right - 1, r.Top);
								g.DrawLine(bottomRightPen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
								g.DrawLine(bottomRightPen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
							}
						}
					}
				}
			}
		}

		// TOOLBAR BUTTON EVENTS

		private void ToolbarButtonEnabledChanged(SimpleToolBarButton sender, EventArgs e) {
			// Repaints only the button whose Enabled was set.
			InvalidateButton(toolbarButtons.IndexOf(sender));
		}


		// PUBLIC

		public void AddButton(SimpleToolBarButton toolbarButton) {
			// A non-separator needs an image because layout and painting read its Image.Width and
			// Image.Height.
			bool valid = toolbarButton != null && (toolbarButton.Image != null || toolbarButton.IsSeparator);
			if (valid) {
				toolbarButtons.Add(toolbarButton);
				toolbarButton.EnabledChanged += new ToolbarButtonEnabledChangedEventHandler(ToolbarButtonEnabledChanged);
				if (toolbarButton.Image != null && toolbarButton.Image.Height > maxIconHeight) {
					maxIconHeight = toolbarButton.Image.Height;
					// With a 16-pixel icon this gives 2*3 + 2*4 + 16 = 30; adding a shorter icon
					// later leaves Height alone.
					Height = 2 * BORDER_SPACING + 2 * V_SPACING + maxIconHeight;
				}
			}
		}

		private void InvalidateButton(int button) {
			Invalidate(GetButtonRect(button));
		}

		private int GetButtonByPoint(Point point) {
			for (int i = 0; i < toolbarButtons.Count; i++) {
				if (GetButtonRect(i).Contains(point)) {
					return i;
				}
			}
			return -1;
		}

		private Rectangle GetButtonRect(int button) {
			SimpleToolBarButton simpleToolbarButton = null;
			// Buttons advance by image width plus 2*H_SPACING, separators by H_SPACING plus
			// SEPARATOR_WIDTH. For a 16-pixel button, a separator and another 16-pixel button the
			// lefts are 6, 34 and 42 and the widths 22, 2 and 22.
			int left = H_OFFSET;
			int i;
			for (i = 0; i < button; i++) {
				simpleToolbarButton = toolbarButtons[i];
				if (simpleToolbarButton.IsSeparator) {
					left += H_SPACING + SEPARATOR_WIDTH;
				} else {
					left += H_SPACING * 2 + simpleToolbarButton.Image.Width;
				}
			}
			simpleToolbarButton = toolbarButtons[button];
			// With Height 30 this is 22, leaving BORDER_SPACING above and below a 16-pixel image.
			int buttonHeight = Height - V_SPACING * 2;
			int buttonWidth = simpleToolbarButton.IsSeparator ? SEPARATOR_WIDTH : simpleToolbarButton.Image.Width + H_SPACING;
			return new Rectangle(left, V_SPACING, buttonWidth, buttonHeight);
		}

		static SimpleToolBar() {
			// Built once for all toolbars and wrapped in a new ColorMatrix at each paint of a
			// disabled button.
			greyScaleMatrix = new float[][]	{
					new float[]{0.2222f,0.2222f,0.2222f,   0, 0},
					new float[]{0.2222f,0.2222f,0.2222f,   0, 0},
					new float[]{0.2222f,0.2222f,0.2222f,   0, 0},
					new float[]{0.3333f,0.3333f,0.3333f, 0.75f, 0},
					new float[]{0,   0,   0,      0, 1}
				};
		}
	}

	public class ToolbarButtonClickedEventArgs : EventArgs {
		private SimpleToolBarButton button;
		public ToolbarButtonClickedEventArgs(SimpleToolBarButton button) {
			this.button = button;
		}

		public SimpleToolBarButton Button {
			get { return button; }
			set { button = value; }
		}
	}

	public class SimpleToolBarButton {
		public event ToolbarButtonEnabledChangedEventHandler EnabledChanged;

		private Image image;
		private bool separator;
		private bool enabled = true;
		private string toolTip;

		public SimpleToolBarButton(Image image, string toolTip) {
			this.image = image;
			this.toolTip = toolTip;
		}

		private SimpleToolBarButton() {
			separator = true;
		}

		public bool Enabled {
			get { return enabled;  }
			// Every set raises EnabledChanged, even when the value is unchanged, so the owning
			// toolbar repaints the button each time.
			set {
				enabled = value;
				if (EnabledChanged != null) {
					EnabledChanged(this, new EventArgs());
				}
			}
		}
		public Image Image {
			get { return image; }
			set { image = value; }
		}
		public string ToolTip {
			get { return toolTip; }
			set { toolTip = value; }
		}
		public bool IsSeparator {
			get { return separator; }
			set { separator = value; }
		}


		public static SimpleToolBarButton Separator {
			// Returns a new instance on every read, so separators added to one toolbar are
			// distinct list entries.
			get { return new SimpleToolBarButton(); }
		}
	}
}
