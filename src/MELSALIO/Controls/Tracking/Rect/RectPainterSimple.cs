/*
 * Draws a rectangle as a solid fill with a one-pixel outline, using a brush and pen made once from
 * the constructor's colours and reused on every Draw.
 */
using System.Drawing;

namespace MELSALIO.Controls.Tracking.Rect
{
    public class RectPainterSimple : IRectPainter
    {
        private System.Drawing.Brush m_oBrush;
        private System.Drawing.Pen   m_oPen;




        public RectPainterSimple(System.Drawing.Color oColorFill, System.Drawing.Color oColorBorder)
        {
            m_oBrush = new System.Drawing.SolidBrush(oColorFill);
            m_oPen   = new System.Drawing.Pen(oColorBorder);
        }





        public void Draw(System.Drawing.Graphics oGraphics, RectangleF oRectangle)
        {
            // The fill comes first so the outline is painted over its edge.
            oGraphics.FillRectangle(m_oBrush, oRectangle);
            oGraphics.DrawRectangle(m_oPen, oRectangle.X, oRectangle.Y, oRectangle.Width, oRectangle.Height);
        }
    }
}
