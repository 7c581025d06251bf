/*
 * Builds GDI+ shapes as GraphicsPath objects (rectangles, rounded rectangles, exact and polygonal
 * ellipses), creates pens and brushes from the PenStyles and BrushStyles values, and draws with
 * them. It also blends colors and maps ARGB values back to named known colors. DrawRectangle and
 * DrawEllipse call CreateBrush and CreatePen, pick a path, fill it, outline it, and then dispose
 * all they created. Paths, brushes and pens returned by the Create methods belong to the caller.
 * The only state is the known-color table, filled once per instance by the constructor and shared
 * through the static Main instance.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MELSALIO.Classes.Rendering
{
    public class Paint
    {
		// enums
		
        public enum PenStyles
        {
            /// <summary>
            /// PenStyles values are not contiguous. CreatePen maps only the five listed values to a
            /// pen, so any other integer cast to this enum gives no pen.
            /// </summary>
            None,
            Rect1 = 1,
            Rect2 = 2,
            Round1 = 10,
            Round2 = 11,
            Round5 = 14
        }
        /// <summary>
        /// The Gradient styles pass both colors to a linear gradient. The Center styles use a path
        /// gradient: its edge takes the first color and its center point takes the second.
        /// </summary>
        public enum BrushStyles
        {
            None = 0,
            Solid = 1,
            GradientHorizontal = 10,
            GradientVertical = 11,
            GradientDiagonal1 = 14,
            GradientDiagonal2 = 16,
            CenterWide = 21,
            CenterSpot = 22,
            CenterCross = 23,
            CenterSpotBottom = 24
        }

		// fields
		
        private Hashtable m_oKnownColors = new Hashtable();

		// constructors
		
        public Paint()
        {
            try
            {
                // Each KnownColor value from 1 up to MenuHighlight is keyed by its ARGB integer.
                // When two names share an ARGB value, the lower-numbered entry is kept, so
                // FindColor returns that one. The catch swallows any failure, which ends the loop
                // and keeps the entries added so far.
                for (int i = 1; i <= ((int)KnownColor.MenuHighlight); i++)
                {
                    Color oColor = Color.FromKnownColor((KnownColor)i);
                    int nArgb = oColor.ToArgb();
                    if (!m_oKnownColors.ContainsKey(nArgb))
                    {
                        m_oKnownColors.Add(nArgb, oColor);
                    }
                }
            }
            catch
            { }
        }
		
		// properties
		
        static public Paint Main = new Paint();
		
        // methods
		
        public Color FindColor(int nArgb)
        {
            try
            {
                // The Hashtable indexer returns null for a missing key rather than throwing. An
                // unmatched ARGB therefore falls through to an unnamed Color with the same value,
                // while a match returns the stored named Color.
                object oFound = m_oKnownColors[nArgb];
                if (oFound != null)
                {
                    return (Color)oFound;
                }
            }
            catch
            { }
            return Color.FromArgb(nArgb);
        }
        public Color FindColor(Color oColor)
        {
            return FindColor(oColor.ToArgb());
        }
        public Color GetColorLighter(Color oColor, int nSteps)
        {
            // Only nSteps == 1 gives the single step. 0, 2, negatives and any other value all take
            // the stronger LightLight variant.
            if (nSteps == 1)
            {
                return ControlPaint.Light(oColor);
            }
            else
            {
                return ControlPaint.LightLight(oColor);
            }
        }
        public Color GetColorDarker(Color oColor, int nSteps)
        {
            // Same rule as GetColorLighter: only nSteps == 1 gives Dark, and every other value
            // gives DarkDark.
            if (nSteps == 1)
            {
                return ControlPaint.Dark(oColor);
            }
            else
            {
                return ControlPaint.DarkDark(oColor);
            }
        }
        public Color GetColorBrighter(Color oColor, double dAlpha)
        {
            // The merge target is chosen by brightness: colors above 0.5 are pulled toward black
            // and the rest toward white, with dAlpha as the share kept from the original. Example:
            // White (brightness 1.0) with dAlpha 0.8 gives 0.8*255 + 0.2*0 = 204 in R, G and B,
            // and alpha stays 255.
            if (oColor.GetBrightness() > 0.5)
            {
                return MergeColors(oColor, Color.Black, dAlpha);
            }
            else
            {
                return MergeColors(oColor, Color.White, dAlpha);
            }
        }
        public Color MergeColors(int nA1, int nR1, int nG1, int nB1, int nA2, int nR2, int nG2, int nB2, double dAlpha1)
        {
            // Per-channel weighted blend where dAlpha1 is the first color's share, and the cast
            // truncates. Example: R1 200, R2 100, dAlpha1 0.25 gives 50 + 75 = 125. A weight
            // outside 0 to 1 can push a channel past 255 or below 0, and Color.FromArgb throws
            // ArgumentException for such values.
            double dAlpha2 = 1 - dAlpha1;
            return Color.FromArgb(
                (int)(nA1 * dAlpha1 + nA2 * dAlpha2),
                (int)(nR1 * dAlpha1 + nR2 * dAlpha2),
                (int)(nG1 * dAlpha1 + nG2 * dAlpha2),
                (int)(nB1 * dAlpha1 + nB2 * dAlpha2));
        }
        public Color MergeColors(Color oColor1, Color oColor2, double dAlpha1)
        {
            return MergeColors(oColor1.A, oColor1.R, oColor1.G, oColor1.B,
                oColor2.A, oColor2.R, oColor2.G, oColor2.B, dAlpha1);
        }

        public GraphicsPath CreateRectanglePath(System.Drawing.Rectangle oRectangle)
        {
            GraphicsPath path = new GraphicsPath();
            // Consecutive AddLine calls join into one figure. Only three sides are added here, and
            // CloseFigure supplies the left edge back to the start point.
            path.AddLine(oRectangle.X, oRectangle.Y, oRectangle.Right, oRectangle.Y);
            path.AddLine(oRectangle.Right, oRectangle.Y, oRectangle.Right, oRectangle.Y + oRectangle.Height);
            path.AddLine(oRectangle.Right, oRectangle.Y + oRectangle.Height, oRectangle.Left, oRectangle.Y + oRectangle.Height);
            path.CloseFigure();
            return path;
        }
        public GraphicsPath CreateRoundedRectanglePath(System.Drawing.Rectangle oRectangle, int nCornerRadius)
        {
            GraphicsPath path = new GraphicsPath();
            // A radius below 1 gives a plain rectangle, a radius of 1 gives a polygon with
            // one-pixel corner cuts, and larger radii give real arcs.
            if (nCornerRadius < 1)
            {
                path.AddRectangle(oRectangle);
            }
            else if (nCornerRadius == 1)
            {
                // Eight points, two per corner, each one pixel in from the corner along an edge,
                // running clockwise from the top-left. AddPolygon closes the shape.
                Point[] nPoints = new Point[8] { new Point(oRectangle.Left+1, oRectangle.Top), new Point(oRectangle.Right-1, oRectangle.Top),
                    new Point(oRectangle.Right, oRectangle.Top+1), new Point(oRectangle.Right, oRectangle.Bottom-1),
                    new Point(oRectangle.Right-1, oRectangle.Bottom), new Point(oRectangle.Left+1, oRectangle.Bottom),
                    new Point(oRectangle.Left, oRectangle.Bottom-1), new Point(oRectangle.Left, oRectangle.Top+1)};
                path.AddPolygon(nPoints);
            }
            else
            {
                // top left arc  
                path.AddArc(oRectangle.X, oRectangle.Y, nCornerRadius * 2, nCornerRadius * 2, 180, 90);

                // top right arc  
                path.AddArc(oRectangle.X + oRectangle.Width - (nCornerRadius * 2), oRectangle.Y, nCornerRadius * 2, nCornerRadius * 2, 270, 90);

                // bottom right arc  
                path.AddArc(oRectangle.X + oRectangle.Width - (nCornerRadius * 2), oRectangle.Y + oRectangle.Height - (nCornerRadius * 2), nCornerRadius * 2, nCornerRadius * 2, 0, 90);

                // bottom left arc 
                path.AddArc(oRectangle.X, oRectangle.Bottom - (nCornerRadius * 2), nCornerRadius * 2, nCornerRadius * 2, 90, 90);

                // Each arc sits in a 2r by 2r square in its corner and sweeps 90 degrees
                // clockwise. GDI+ joins consecutive arcs of one figure with straight edges, and
                // CloseFigure adds the left edge. Example: rect (0,0,100,40) with radius 5 puts
                // the arc squares at (0,0), (90,0), (90,30) and (0,30), each 10 by 10.
                path.CloseFigure();
            }
            return path;
        }
        public GraphicsPath CreateEllipsePath(System.Drawing.Rectangle oRectangle)
        {
            GraphicsPath path = new GraphicsPath();
            // Exact ellipse inscribed in the rectangle. DrawEllipse uses this overload, not the
            // polygon one.
            path.AddEllipse(oRectangle);
            return path;
        }
        public GraphicsPath CreateEllipsePath(System.Drawing.Rectangle oRectangle, int nPoints)
        {
            return CreateEllipsePath(oRectangle.X, oRectangle.Y, oRectangle.Width, oRectangle.Height, nPoints);
        }
        public GraphicsPath CreateEllipsePath(int nLeft, int nTop, int nWidth, int nHeight, int nPoints)
        {
            GraphicsPath path = new GraphicsPath();

                float fRadiusX = 0.5f * nWidth;
                float fRadiusY = 0.5f * nHeight;

                float fCenterX = nLeft + fRadiusX;
                float fCenterY = nTop + fRadiusY;

                // At least four vertices are used, so an nPoints below 4, including 0 or
                // negatives, gives a four-point diamond.
                System.Drawing.PointF[] arPoints = new System.Drawing.PointF[Math.Max(4, nPoints)];

                for (int i = 0; i < arPoints.Length; i++)
                {
                    // Vertex i lies at angle 2*pi*i/n around the center, starting at the rightmost
                    // point. Because y grows downward, rising angles run clockwise on screen.
                    // Example: (0,0,10,20) with 4 points gives roughly (10,10), (5,20), (0,10),
                    // (5,0).
                    arPoints[i].X = fCenterX + fRadiusX * (float)Math.Cos(2 * Math.PI * i / arPoints.Length);
                    arPoints[i].Y = fCenterY + fRadiusY * (float)Math.Sin(2 * Math.PI * i / arPoints.Length);
                }

                path.AddLines(arPoints);
            // AddLines leaves the polyline open, and CloseAllFigures adds the segment from the
            // last vertex back to the first.
            path.CloseAllFigures();
            return path;
        }

        
        //=========================================================================
        //
        //                       Draw Methods
        //
        //=========================================================================





        public void DrawRoundedRectangle(Graphics oGraphics, Pen oPen, Brush oBrush, Rectangle rect, int cornerRadius)
        {
            // The pen and brush belong to the caller and are not disposed here; only the path made
            // here is disposed.
            GraphicsPath path = CreateRoundedRectanglePath(rect, cornerRadius);

            SmoothingMode oOldSmoothingMode = oGraphics.SmoothingMode;
            // Anti-aliasing is on only for this shape, so the caller's Graphics comes back with
            // its own smoothing setting.
            oGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            
            // draw/fill path
            if (oBrush != null)
                oGraphics.FillPath(oBrush, path);
            // The outline is drawn after the fill so the pen stroke stays on top of the fill's
            // edge.
            if (oPen != null)
                oGraphics.DrawPath(oPen, path);
            
            // restore previous smoothing mode
            oGraphics.SmoothingMode = oOldSmoothingMode;
            path.Dispose();
        }
        public void DrawRoundedRectangle(Graphics oGraphics, Pen oPen, Brush oBrush, int nLeft, int nTop, int nWidth, int nHeight, int cornerRadius)
        {
            DrawRoundedRectangle(oGraphics, oPen, oBrush, new Rectangle(nLeft, nTop, nWidth, nHeight), cornerRadius);
        }

        /// <summary>
        /// Unlike DrawRoundedRectangle, this builds its own pen and brush, disposes them itself and
        /// leaves SmoothingMode as the caller set it. The outline is rounded only when the pen
        /// style is a Round value and nRoundSize is at least 1. With no pen, the fill is always a
        /// sharp rectangle.
        /// </summary>
        public void DrawRectangle(Graphics oGraphics, Rectangle oRectangle, PenStyles ePenStyle, Color oPenColor,
            BrushStyles eBrushStyle, Color oBrushColor1, Color oBrushColor2, int nRoundSize)
        {
            // create brush
            Brush oBrush = CreateBrush(oRectangle, eBrushStyle, oBrushColor1, oBrushColor2);
            // create pen
            Pen oPen = CreatePen(ePenStyle, oPenColor);

            // return if both brush and pen are unset
            if (oBrush == null && oPen == null)
                return;

            // create rectangle path
            GraphicsPath path = new GraphicsPath();
            // plain or rounded outline
            if (ePenStyle == PenStyles.None || ePenStyle == PenStyles.Rect1 || ePenStyle == PenStyles.Rect2 || nRoundSize < 1)
                using (GraphicsPath oPart = CreateRectanglePath(oRectangle)) path.AddPath(oPart, true);
            else
                using (GraphicsPath oPart = CreateRoundedRectanglePath(oRectangle, nRoundSize)) path.AddPath(oPart, true);

            // draw/fill path
            if (oBrush != null)
                oGraphics.FillPath(oBrush, path);
            // Because of the early return, at least one of pen and brush is set here, and a null
            // one just skips its pass.
            if (oPen != null)
                oGraphics.DrawPath(oPen, path);

            // Everything created in this method is disposed here. The early return above comes
            // before any path exists, when both pen and brush are null.
            path.Dispose();
            if (oBrush != null)
                oBrush.Dispose();
            if (oPen != null)
                oPen.Dispose();
        }
        /// <summary>
        /// Same create, fill, outline and dispose order as DrawRectangle, but on the exact ellipse
        /// path. The pen style only sets width here.
        /// </summary>
        public void DrawEllipse(Graphics oGraphics, Rectangle oRectangle, PenStyles ePenStyle, Color oPenColor,
            BrushStyles eBrushStyle, Color oBrushColor1, Color oBrushColor2)
        {
            // create brush
            Brush oBrush = CreateBrush(oRectangle, eBrushStyle, oBrushColor1, oBrushColor2);
            // create pen
            Pen oPen = CreatePen(ePenStyle, oPenColor);

            // return if both brush and pen are unset
            if (oBrush == null && oPen == null)
                return;

            // create ellipse path
            GraphicsPath path = CreateEllipsePath(oRectangle);
            if (path == null)
                return;
            // draw/fill path
            if (oBrush != null)
                oGraphics.FillPath(oBrush, path);
            if (oPen != null)
                oGraphics.DrawPath(oPen, path);

            path.Dispose();
            if (oBrush != null)
                oBrush.Dispose();
            if (oPen != null)
                oPen.Dispose();
        }
        public void DrawPolyline(Graphics oGraphics, System.Drawing.Point[] arPoints, PenStyles ePenStyle, Color oPenColor)
        {
            // create pen
            Pen oPen = CreatePen(ePenStyle, oPenColor);
            // draw lines
            if (oPen != null)
            {
                // DrawLines leaves the figure open, with no segment from the last point back to
                // the first. A None style or a fully transparent color makes CreatePen return
                // null, so nothing is drawn.
                oGraphics.DrawLines(oPen, arPoints);
                oPen.Dispose();
            }
        }
        //=========================================================================
        //
        //                       Create Methods
        //
        //=========================================================================
        public Brush CreateBrush(Rectangle oRectangle, BrushStyles eBrushStyle, Color oColor1, Color oColor2)
        {
            // The caller owns any returned brush and must dispose it. A brush is still made when
            // only one of the two colors is transparent.
            if (eBrushStyle == BrushStyles.None || (oColor1.A == 0 && oColor2.A == 0))
            {   // alpha == 0 => invisible
                return null;
            }

            // position a slightly larger than the path
            Rectangle oNormalizedRectangle = oRectangle;
            // Inflate grows each side by 2, so (10,10,100,50) becomes (8,8,104,54). A
            // LinearGradientBrush repeats its pattern outside its rectangle by default, so a
            // rectangle slightly larger than the shape keeps the fill inside one pass of the
            // gradient.
            oNormalizedRectangle.Inflate(2, 2);

            if (eBrushStyle == BrushStyles.Solid)
            {
                // Solid uses only oColor1 and ignores oColor2.
                return new SolidBrush(oColor1);
            }
            else if (eBrushStyle == BrushStyles.GradientHorizontal)
            {
                return new LinearGradientBrush(oNormalizedRectangle, oColor1, oColor2, LinearGradientMode.Horizontal);
            }
            else if (eBrushStyle == BrushStyles.GradientVertical)
            {
                return new LinearGradientBrush(oNormalizedRectangle, oColor1, oColor2, LinearGradientMode.Vertical);
            }
            else if (eBrushStyle == BrushStyles.GradientDiagonal1)
            {
                return new LinearGradientBrush(oNormalizedRectangle, oColor1, oColor2, LinearGradientMode.ForwardDiagonal);
            }
            else if (eBrushStyle == BrushStyles.GradientDiagonal2)
            {
                return new LinearGradientBrush(oNormalizedRectangle, oColor1, oColor2, LinearGradientMode.BackwardDiagonal);
            }
            else if (eBrushStyle == BrushStyles.CenterWide || eBrushStyle == BrushStyles.CenterSpot || eBrushStyle == BrushStyles.CenterCross || eBrushStyle == BrushStyles.CenterSpotBottom)
            {
                GraphicsPath path = new GraphicsPath();
                // Integer division halves width and height before they become floats, so odd sizes
                // lose the half pixel. For (8,8,104,54) the center is (60,35).
                PointF m_CenterPoint = new PointF(oNormalizedRectangle.X + oNormalizedRectangle.Width / 2, oNormalizedRectangle.Y + oNormalizedRectangle.Height / 2);
                if (eBrushStyle == BrushStyles.CenterWide)
                {
                    // The ellipse is half again as large as the rectangle and offset by a quarter
                    // of its size, so the rectangle's corners fall inside the brush path. For
                    // (8,8,104,54) this is (-18,-5,156,81).
                    Rectangle rectangle = new Rectangle(oNormalizedRectangle.X - oNormalizedRectangle.Width / 4,
                        oNormalizedRectangle.Y - oNormalizedRectangle.Height / 4, 3 * oNormalizedRectangle.Width / 2, 3 * oNormalizedRectangle.Height / 2);
                    path.AddEllipse(rectangle);
                }
                else if (eBrushStyle == BrushStyles.CenterSpot)
                {
                    // The ellipse is inscribed in the inflated rectangle. A PathGradientBrush
                    // paints nothing outside its path, so the corners of a rectangular fill get no
                    // color from it.
                    path.AddEllipse(oNormalizedRectangle);
                }
                else if (eBrushStyle == BrushStyles.CenterSpotBottom)
                {
                    // Only the lower half is covered, and the center point moves to 2.3/4 of the
                    // height, inside that ellipse. For (8,8,104,54) the ellipse is (8,35,104,27)
                    // and the center is (60,39.05). The upper half gets no color from this brush.
                    Rectangle rectangle = new Rectangle(oNormalizedRectangle.X, oNormalizedRectangle.Y + oNormalizedRectangle.Height / 2, oNormalizedRectangle.Width, oNormalizedRectangle.Height / 2);
                    m_CenterPoint = new PointF(oNormalizedRectangle.X + oNormalizedRectangle.Width / 2, oNormalizedRectangle.Y + 2.3f * oNormalizedRectangle.Height / 4);
                    path.AddEllipse(rectangle);
                }
                else if (eBrushStyle == BrushStyles.CenterCross)
                {
                    // The rectangle itself is the boundary, so the gradient runs from all four
                    // edges toward the center point.
                    path.AddRectangle(oNormalizedRectangle);
                }

                // create brush with 'outer' and 'inner' colors
                PathGradientBrush br = new PathGradientBrush(path);
                // The brush keeps its own copy of the path.
                path.Dispose();
                // A single surround color applies to every boundary point. The edge therefore uses
                // oColor1 and blends inward to oColor2 at m_CenterPoint.
                br.SurroundColors = new Color[] { oColor1 };
                br.CenterColor = oColor2;
                br.CenterPoint = m_CenterPoint;
                return br;
            }
            // Any value not matched above, such as an arbitrary integer cast to BrushStyles, gives
            // no brush.
            return null;
        }
        public Pen CreatePen(PenStyles ePenStyle, Color oColor)
        {
            // penstyle off => no pen, alpha=0 => invisible => return null
            if (ePenStyle == PenStyles.None || oColor.A == 0)
                return null;

            // return pen
            if (ePenStyle == PenStyles.Rect1)
                return new Pen(oColor, 1);  // width 1
            // Rect and Round styles of the same width give identical pens. Rounding comes only
            // from the path DrawRectangle chooses.
            if (ePenStyle == PenStyles.Rect2)
                return new Pen(oColor, 2);  // width 2
            if (ePenStyle == PenStyles.Round1)
                return new Pen(oColor, 1);  // width 1
            if (ePenStyle == PenStyles.Round2)
                return new Pen(oColor, 2);  // width 2
            if (ePenStyle == PenStyles.Round5)
                return new Pen(oColor, 5);  // width 5

            // Values outside the five listed styles give no pen.
            return null;
        }

    }
}
