/*
 * Draws a centred vertical column of image-and-caption items on a panel and lets the user pick
 * one. GetItemRect recomputes each item's bounds from the items above it, and painting, hit
 * testing and partial repaints all go through it. A mouse press or SetSelectedItem stores the
 * chosen index in selected, raises ItemClicked and invalidates so OnPaint redraws the highlight.
 * Layout is never cached, so a change to Font, Width or an item's image shows on the next paint.
 */
namespace Nortemex {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;

	public class SimpleListView : Panel {
		private const int V_SPACING = 7;
		private const int BORDER_SPACING = 5;
		private const int CAPTION_SPACING = 3;

		public event ListViewItemClickedEventHandler ItemClicked;

		private List<SimpleListViewItem> listViewItems = new List<SimpleListViewItem>();
		private int selected = -1;


		public SimpleListView() {
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		// EVENTS

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			int item = GetItemByPoint(new Point(e.X, e.Y));
			if (item >= 0) {
				int oldSelection = selected;
				selected = item;
				// The event fires on every press, including a press on the item that is already
				// selected.
				if (ItemClicked != null) {
					ItemClicked(this, new ListViewItemClickedEventArgs(listViewItems[item]));
				}
				InvalidateItem(selected);
				if (oldSelection >= 0) {
					InvalidateItem(oldSelection);
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Graphics g = e.Graphics;
			SolidBrush textBrushNormal = new SolidBrush(ForeColor);
			// Despite its name, this brush paints in BackColor: it fills unselected rows and draws
			// the caption of the selected row on its ActiveCaption background.
			SolidBrush textBrushSelected = new SolidBrush(BackColor);
			SolidBrush textBrush = null;
			for (int i = 0; i < listViewItems.Count; i++) {
				SimpleListViewItem item = listViewItems[i];
				Rectangle r = GetItemRect(i);
				// Items outside the clip rectangle are skipped, so an InvalidateItem call redraws
				// only that item.
				if (r.IntersectsWith (e.ClipRectangle)) {
					if (i == selected) {
						g.FillRectangle(SystemBrushes.ActiveCaption, r);
						textBrush = textBrushSelected;
					} else {
						g.FillRectangle(textBrushSelected, r);
						textBrush = textBrushNormal;
					}
					int x = Width / 2 - item.Image.Width / 2 -
						SystemInformation.Border3DSize.Width;
					int y = r.Top + BORDER_SPACING;
					g.DrawImage(item.Image, x, y, item.Image.Width, item.Image.Height);

					x = Width / 2 - GetCaptionWidth(item.Text) / 2 -
						SystemInformation.Border3DSize.Width;
					y = r.Top + BORDER_SPACING + item.Image.Height + CAPTION_SPACING;
					g.DrawString(item.Text, Font, textBrush, x, y);
				}
			}
			textBrushNormal.Dispose();
			textBrushSelected.Dispose();
		}

		// PUBLIC

		public void AddListViewItem(SimpleListViewItem listViewItem) {
			// Items without an image are dropped silently because layout reads Image.Height and
			// Image.Width; adding does not call Invalidate.
			if (listViewItem != null && listViewItem.Image != null) {
				listViewItems.Add(listViewItem);
			}
		}

		public void SetSelectedItem(SimpleListViewItem listViewItem) {
			if (listViewItem == null) {
				return;
			}
			for (int i = 0; i < listViewItems.Count; i++) {
				// Matches by reference, so an equal but different item object is not found and the
				// selection stays unchanged.
				if (object.ReferenceEquals(listViewItem, listViewItems[i])) {
					selected = i;
					if (ItemClicked != null) {
						ItemClicked(this, new ListViewItemClickedEventArgs(listViewItems[i]));
					}
					Invalidate();
					return;
				}
			}
		}

		// HELPERS

		private void InvalidateItem(int item) {
			Invalidate(GetItemRect(item));
		}

		private int GetItemByPoint(Point point) {
			for (int i = 0; i < listViewItems.Count; i++) {
				if (GetItemRect(i).Contains(point)) {
					return i;
				}
			}
			return -1;
		}

		private Rectangle GetItemRect(int item) {
			SimpleListViewItem simpleListViewItem = null;
			// Each item above adds V_SPACING plus its own height. With 32-pixel images and a
			// 13-pixel font an item is 32+3+13+10 = 58 high, so item 0 starts at 7 and item 1 at
			// 7+7+58 = 72.
			int itemTop = V_SPACING;
			int i;
			for (i = 0; i < item; i++) {
				simpleListViewItem = listViewItems[i];
				itemTop += V_SPACING + BORDER_SPACING + simpleListViewItem.Image.Height + CAPTION_SPACING + Font.Height + BORDER_SPACING;
			}
			simpleListViewItem = listViewItems[item];
			int itemheight = simpleListViewItem.Image.Height + CAPTION_SPACING + Font.Height + BORDER_SPACING * 2;
			// The rectangle is as wide as the wider of caption and image plus a border on each
			// side, and is centred on Width with a further 2-pixel shift left.
			int itemWidth = Math.Max(GetCaptionWidth(simpleListViewItem.Text), simpleListViewItem.Image.Width);
			itemWidth += BORDER_SPACING * 2 - SystemInformation.Border3DSize.Width;
			int itemLeft = Width / 2 - itemWidth / 2 - 2;
			return new Rectangle(itemLeft, itemTop, itemWidth, itemheight);
		}

		private int GetCaptionWidth(string caption) {
			// A Graphics is created and disposed on every call, so each layout computation
			// measures captions afresh; the width is rounded up to whole pixels.
			Graphics g = CreateGraphics();
			SizeF size = g.MeasureString(caption, Font);
			g.Dispose();
			return (int) Math.Ceiling(size.Width);
		}
	}

	public class ListViewItemClickedEventArgs : EventArgs {
		private SimpleListViewItem item;
		public ListViewItemClickedEventArgs(SimpleListViewItem item) {
			this.item = item;
		}

		public SimpleListViewItem Item {
			get { return item; }
			set { item = value; }
		}
	}

	public class SimpleListViewItem {
		private Image image;
		private string text;
		public SimpleListViewItem(Image image, string text) {
			this.image = image;
			this.text = text;
		}

		public Image Image {
			get { return image; }
			set { image = value; }
		}
		public string Text {
			get { return text; }
			set { text = value; }
		}
	}
}
