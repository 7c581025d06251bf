/*
 * Contract for painting a clock for a given time into a rectangle, tinted by a base color and
 * optionally inverted.
 */
using System;
using System.Drawing;

namespace MELSALIO.Plugins.PaintClock.Painters
{
  public interface IClockPainter
  {
    #region Methods

    void Draw(Graphics oGraphics, RectangleF oRectangle, DateTime oTime, Color oBaseColor, bool bInvertColors);

    #endregion
  }
}
