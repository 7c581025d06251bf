/*
 * An owner-drawn list box whose entries are Item objects, each with optional image, indent level
 * and tree connector lines. Items with CanSelect false are drawn without highlight and are skipped
 * when moving the selection. OnKeyDown records whether the last key moved toward the start of the
 * list. OnSelectedIndexChanged then uses that direction to step past an unselectable item.
 * OnDrawItem paints the background and any tree lines, then hands off to DrawItemNormal or
 * DrawItemSeparator. Every entry in Items must be an Item, because all three overrides cast
 * entries to that type.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace MELSALIO.Controls
{
	public class ListBoxCustom : ListBox
	{
		/// <summary>
		/// One list entry. ToString supplies the text the base list box uses, returning an empty
		/// string when Text is null.
		/// </summary>
		public class Item
		{
			public Image Image = null;
			public string Text = "";
			public object Tag = "";
			public bool CanSelect = true;
			/// <summary>
			/// Nesting level. The pixel offset is Indent * IndentSize, so with the default size of
			/// 16, Indent 2 starts drawing 32 px in.
			/// </summary>
			public int Indent = 0;

			public Item()
			{
			}

			public Item(string sText, Image oImage, object oTag, bool bCanSelect, int nIndent)
			{
				Text = sText;
				Image = oImage;
				Tag = oTag;
				CanSelect = bCanSelect;
				Indent = nIndent;
			}

			public override string ToString()
			{
				if (Text != null)
					return Text;
				else
					return "";
			}
		}

		/// <summary>
		/// Width in pixels of one indent level, used both for the text offset and for the position
		/// of the tree lines.
		/// </summary>
		private int m_nIndentSize = 16;
		public int IndentSize
		{
			get { return m_nIndentSize; }
			set { m_nIndentSize = value; }
		}

		private bool m_bShowTreeLines = false;
		public bool ShowTreeLines
		{
			get { return m_bShowTreeLines; }
			set { m_bShowTreeLines = value; }
		}

		/// <summary>
		/// Hides the base property so callers get a typed Item. It is null when nothing is
		/// selected.
		/// </summary>
		public new Item SelectedItem
		{
			get { return (Item)base.SelectedItem; }
			set { base.SelectedItem = value; }
		}




		/// <summary>
		/// True after Left, Up, PageUp or Home. Mouse clicks do not change it, so clicking an
		/// unselectable item moves the selection in the direction of the last key pressed.
		/// </summary>
		private bool m_bKeyDirectionUp = true;
		private StringFormat m_oStringFormat = new StringFormat();

		public ListBoxCustom() : base()
		{
			// OwnerDrawFixed routes all painting through OnDrawItem with rows of equal height.
			DrawMode = DrawMode.OwnerDrawFixed;
			ItemHeight = 16;
			SelectionMode = SelectionMode.One;

			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			m_oStringFormat.Alignment = StringAlignment.Near;
			m_oStringFormat.LineAlignment = StringAlignment.Center;
			// NoWrap keeps each entry on one line, and text is vertically centred in its row.
			m_oStringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
		}




		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged (e);

			int nSelectedIndex = this.SelectedIndex;
			// The index is -1 when the selection is cleared, and there is nothing to adjust then.
			if (nSelectedIndex < 0 || nSelectedIndex >= Items.Count)
				return;

			Item oItem = (Item)Items[nSelectedIndex];
			if (oItem.CanSelect)
				return;
			
			// Moves one step. Setting SelectedIndex raises this handler again, so a run of
			// unselectable items is walked through one at a time. At the first or last row no step
			// is possible, and the unselectable item stays selected; it is drawn without highlight
			// because OnDrawItem checks CanSelect.
			if (m_bKeyDirectionUp && nSelectedIndex - 1 >= 0)
			{
				this.SelectedIndex = nSelectedIndex - 1;
			}
			else if (!m_bKeyDirectionUp && nSelectedIndex + 1 < Items.Count)
			{
				this.SelectedIndex = nSelectedIndex + 1;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// We need this to remember last key direction

			if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Home)
			{
				m_bKeyDirectionUp = true;
			}
			else
			{
				// Any other key, including Down, PageDown, End and Right, sets the direction to
				// downward.
				m_bKeyDirectionUp = false;	
			}

			base.OnKeyDown (e);
		}


		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			try
			{
				int nIndex = e.Index;
				if (nIndex < 0) return;
				
				Item oItem = (Item)Items[nIndex];
				// The highlight is shown only for items that can be selected.
				bool bItemSelected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected) && oItem.CanSelect;

				if (bItemSelected)
					e.Graphics.FillRectangle(SystemBrushes.MenuHighlight, e.Bounds);
				else
					using (SolidBrush oBrush = new SolidBrush(this.BackColor)) e.Graphics.FillRectangle(oBrush, e.Bounds);

				// An unselectable item with empty text is drawn as a separator. An unselectable
				// item with text is drawn like a normal entry, without highlight.
				if (oItem.CanSelect || oItem.Text.Length > 0)
				{
					if (m_bShowTreeLines && oItem.Indent > 0)
					{
						// The item is the last child when there is no next item or the next item's
						// indent differs. Its vertical line then stops at the row's middle instead
						// of running to the bottom. Example with IndentSize 16 and Indent 1: the
						// vertical line is at x 8 and the horizontal line runs from 8 to 15.
						bool bIsLastChild = (e.Index + 1 >= Items.Count) || (((Item)Items[e.Index + 1]).Indent != oItem.Indent);

						int nLineX = (int)((oItem.Indent - 0.5) * m_nIndentSize);
						int nLineX2 = oItem.Indent * m_nIndentSize - 1;
						int nLineY = (e.Bounds.Top + e.Bounds.Bottom) / 2;

						// The line colour is ForeColor at alpha 128, which is half opacity.
						Pen oPen = new Pen(Color.FromArgb(128, this.ForeColor));

						if (bIsLastChild)
							e.Graphics.DrawLine(oPen, nLineX, e.Bounds.Top, nLineX, nLineY);
						else
							e.Graphics.DrawLine(oPen, nLineX, e.Bounds.Top, nLineX, e.Bounds.Bottom);

						e.Graphics.DrawLine(oPen, nLineX, nLineY, nLineX2, nLineY);
						oPen.Dispose();
					}
					
					DrawItemNormal(e.Graphics, e.Bounds, oItem, bItemSelected);
				}
				else
				{
					DrawItemSeparator(e.Graphics, e.Bounds, oItem);
				}
			}
			catch
			{
				// Any exception while drawing, such as a failed cast or a null Text, falls back to
				// the default drawing.
				base.OnDrawItem(e);
			}
		}

		private void DrawItemNormal(Graphics oGraphics, Rectangle oRectangle, Item oItem, bool bItemSelected)
		{
			// Example with Indent 1, IndentSize 16 and a 16 px image: the image is drawn at x 17
			// and the text starts at x 34, because of 1 px of padding on each side of the image.
			int nX = oRectangle.Left + oItem.Indent * m_nIndentSize;
			int nMiddle = oRectangle.Y + oRectangle.Height / 2;

			if (oItem.Image != null)
			{
				nX += 1;
				int nTop = nMiddle - oItem.Image.Height / 2;

				oGraphics.DrawImage(oItem.Image, nX, nTop, oItem.Image.Width, oItem.Image.Height);
				nX += oItem.Image.Width + 1;
			}

			if (oItem.Text != null && oItem.Text.Length > 0)
			{
				string sText = oItem.Text;

				Rectangle oTargetRect = new Rectangle(nX, oRectangle.Top, oRectangle.Width - nX, oRectangle.Height);

				if (bItemSelected)
					oGraphics.DrawString(sText, this.Font, SystemBrushes.HighlightText, oTargetRect, m_oStringFormat);
				else
					oGraphics.DrawString(sText, this.Font, SystemBrushes.WindowText, oTargetRect, m_oStringFormat);
			}
		}

		private void DrawItemSeparator(Graphics oGraphics, Rectangle oRectangle, Item oItem)
		{
			int nMiddle = oRectangle.Y + oRectangle.Height / 2;

			// A separator is a single horizontal line across the middle of the row.
			oGraphics.DrawLine(SystemPens.ButtonFace, oRectangle.Left, nMiddle, oRectangle.Right, nMiddle);
		}
	}
}
