/*
 * Shows a single-selection list box in which each entry is drawn as a small color swatch followed
 * by its text, in place of the default string rendering. Entries are instances of the nested Item
 * class. OnDrawItem paints the row background by selection state, then passes the row bounds to
 * DrawItemNormal, which lays out the swatch and then the text to its right. One StringFormat
 * instance, configured once in the constructor, is reused for every text draw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MELSALIO.Controls.ColorPicker.Controls
{
    /// <summary>
    /// Summary description for ListBoxColors.
    /// </summary>
    public class ListBoxColors : System.Windows.Forms.ListBox
    {
        /// <summary>
        /// Shared by every DrawItemNormal call, so changing it here changes the text layout of all
        /// rows.
        /// </summary>
        StringFormat m_oStringFormat = new StringFormat();

        /// <summary>
        /// Constructors
        /// </summary>
        public ListBoxColors()
        {
            // OwnerDrawFixed routes every row's painting through OnDrawItem, with all rows given
            // the same 16-pixel height.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.ItemHeight = 16;
            this.SelectionMode = SelectionMode.One;

            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            this.m_oStringFormat.Alignment = StringAlignment.Near;
            this.m_oStringFormat.LineAlignment = StringAlignment.Center;
            // NoWrap keeps each entry's text on one line inside its row rectangle.
            this.m_oStringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;

            }

        /// <summary>
        /// Get/Set ther selected color item
        /// </summary>
        public new Item SelectedItem
        {
            get
            {
                // Returns null when nothing is selected, and throws if the selected entry is not
                // an Item.
                return (Item)base.SelectedItem;
                }
            set
            {
                base.SelectedItem = value;
                }
            }
        
        /// <summary>
        /// Event implementations
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            try
            {
                int i = e.Index;

                // A negative index is passed when there is no item to paint, such as in an empty
                // list, so nothing is drawn.
                if ( i < 0 )
                    return;
    
                Item itm = (Item)this.Items[i];

                bool bSelected = ((e.State & DrawItemState.Selected) == DrawItemState.Selected);

                // The background is filled first so that the swatch and text drawn afterwards sit
                // on top of it.
                if ( bSelected )
                    e.Graphics.FillRectangle(SystemBrushes.MenuHighlight, e.Bounds);
                else
                    e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);

                this.DrawItemNormal(e.Graphics, e.Bounds, itm, bSelected);
            }
            catch
            {
                // Any failure, such as an entry that is not an Item, falls back to the base list
                // box drawing for that row.
                base.OnDrawItem (e);
            }
            }

        
        /// <summary>
        /// Render item
        /// </summary>
        private void DrawItemNormal(Graphics oGraphics, Rectangle oRectangle, Item oItem, bool bItemSelected)
        {
            int left = oRectangle.Left;
           
            left += 1;

            int nColorMargin = 2;
            // With the 16-pixel ItemHeight set in the constructor, the swatch is 16 - 4 = 12
            // pixels high and 3 * 12 / 2 = 18 pixels wide.
            int nColorHeight = oRectangle.Height - (2 * nColorMargin);
            int nColorWidth = 3 * nColorHeight / 2;

            Rectangle _ColorBounds = new Rectangle(left, oRectangle.Top + nColorMargin, nColorWidth, nColorHeight);

            using (System.Drawing.SolidBrush oBrush = new System.Drawing.SolidBrush(oItem.Color)) oGraphics.FillRectangle(oBrush, _ColorBounds);
            // The outline is one pixel shorter than the fill, so it stays inside the swatch's
            // vertical extent.
            oGraphics.DrawRectangle(Pens.Black, _ColorBounds.Left, _ColorBounds.Top, _ColorBounds.Width, _ColorBounds.Height - 1);

            // Text begins two pixels past the swatch's right edge.
            left += nColorWidth + 2;

            // Empty or null text leaves only the swatch drawn.
            if ( oItem.Text != null && oItem.Text.Length > 0 )
            {
                StringFormat _Format = this.m_oStringFormat;

                string sText = oItem.Text;
                Rectangle _TextBounds = new Rectangle(left, oRectangle.Top, oRectangle.Width - left, oRectangle.Height);

                // The text brush follows the background chosen in OnDrawItem, so the text stays
                // readable on the highlight color.
                if ( bItemSelected )
                    oGraphics.DrawString(sText, this.Font, SystemBrushes.HighlightText, _TextBounds, _Format);
                else
                    oGraphics.DrawString(sText, this.Font, SystemBrushes.WindowText, _TextBounds, _Format);
                }
            
            }

        /// <summary>
        /// Lightweight color item class
        /// </summary>
        public class Item
        {
            /// <summary>
            /// Color of an item
            /// </summary>
            public Color Color = Color.White;
            /// <summary>
            /// String associated with an item
            /// </summary>
            public string Text = "";
        
            /// <summary>
            /// Constructor
            /// </summary>
            public Item()
            {
                }

            /// <summary>
            /// Simple constructor
            /// </summary>
            public Item(string sText, Color oColor)
            {
                string sCorrectedText = "";

                // Inserts a space before each uppercase letter except the first character, so
                // "LightSkyBlue" becomes "Light Sky Blue".
                foreach ( char ch in sText )
                {
                    if ( char.IsUpper(ch) && sCorrectedText.Length > 0 )
                        sCorrectedText += " ";
                    sCorrectedText += ch;
                    }

                this.Text = sCorrectedText;
                this.Color = oColor;
                }

            /// <summary>
            /// Implement to retrieve text assoc.
            /// </summary>
            public override string ToString()
            {
                // Gives an empty string rather than null when Text has been cleared.
                if ( this.Text != null )
                    return this.Text;
                return "";
                }
            }
        }
    }
