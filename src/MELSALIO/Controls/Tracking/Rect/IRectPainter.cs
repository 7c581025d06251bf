/*
 * Contract for anything that paints itself into a given float rectangle.
 */
using System.Drawing;

namespace MELSALIO.Controls.Tracking.Rect
{
  public interface IRectPainter
  {
    #region Methods

    void Draw(Graphics oGraphics, RectangleF oRectangle);

    #endregion
  }
}
