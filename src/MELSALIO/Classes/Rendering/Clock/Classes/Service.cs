/*
 * Builds GDI+ shapes, brushes and pens from a bounding rectangle and style codes. The shapes are
 * ellipse, rounded-rectangle, diamond and four-way triangle paths; the brushes are solid, linear
 * gradient or path gradient; the pens are solid or dashed. All members are static and share no
 * state, and each call returns a new object that the caller must dispose. The brush and pen
 * factories return null for None, unknown styles or fully transparent colours, so callers must
 * check the result before painting.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MELSALIO.Classes.Rendering.Clock.Classes {
	public class Service {
		public static GraphicsPath CreatePathEllipse(RectangleF oRectangle) {
			GraphicsPath oPath = new GraphicsPath();
			oPath.AddEllipse(oRectangle);
			return oPath;
		}

		/// <summary>
		/// dRound is a fraction of half the width and height. With a 100x40 rectangle and dRound
		/// 0.5 the offsets are 25 and 10, and the smaller one, 10, is used for all four corners so
		/// each corner is cut equally in both directions.
		/// </summary>
		public static GraphicsPath CreatePathRectangle(RectangleF oRectangle, double dRound) {
			GraphicsPath oPath = new GraphicsPath();
			double dRoundX = 0.5 * oRectangle.Width * dRound;
			double dRoundY = 0.5 * oRectangle.Height * dRound;
			// When both offsets are under one pixel, a plain rectangle is used instead. For
			// example, 100x40 with dRound 0.01 gives offsets of 0.5 and 0.2.
			if (dRoundX < 1 && dRoundY < 1) {
				oPath.AddRectangle(oRectangle);
				
			} else {
				double dRoundCenter = System.Math.Min(dRoundX,dRoundY);
				double dLeft = oRectangle.Left + dRoundCenter;
				double dRight = oRectangle.Right - dRoundCenter;
				double dTop = oRectangle.Top + dRoundCenter;
				double dBottom = oRectangle.Bottom - dRoundCenter;

				// Edges are traced clockwise from the top. Each corner is a cubic Bezier whose
				// control points sit halfway between the edge end and the true corner, which gives
				// a rounded corner rather than an exact quarter circle.
				oPath.AddLine((float)dLeft, oRectangle.Top, (float)dRight, oRectangle.Top);
				oPath.AddBezier((float)dRight, oRectangle.Top, (float)( dRight + oRectangle.Right)*0.5f, oRectangle.Top, oRectangle.Right, (float)(dTop+oRectangle.Top)*0.5f, oRectangle.Right, (float)dTop);

				oPath.AddLine(oRectangle.Right, (float)dTop, oRectangle.Right, (float)dBottom);
				oPath.AddBezier(oRectangle.Right, (float)dBottom, oRectangle.Right, (float)(dBottom + oRectangle.Bottom) * 0.5f, (float)(dRight + oRectangle.Right) * 0.5f, oRectangle.Bottom, (float)dRight, oRectangle.Bottom);

				oPath.AddLine((float)dRight, oRectangle.Bottom, (float)dLeft, oRectangle.Bottom);
				oPath.AddBezier((float)dLeft, oRectangle.Bottom, (float)(dLeft + oRectangle.Left) * 0.5f, oRectangle.Bottom, oRectangle.Left, (float)(dBottom+oRectangle.Bottom)*0.5f, oRectangle.Left, (float)dBottom);

				oPath.AddLine(oRectangle.Left, (float)dBottom, oRectangle.Left, (float)dTop);
				oPath.AddBezier(oRectangle.Left, (float)dTop, oRectangle.Left, (float)(dTop + oRectangle.Top) * 0.5f, (float)(dLeft + oRectangle.Left) * 0.5f, oRectangle.Top, (float)dLeft, oRectangle.Top);

				// Closing the figure joins the last corner back to the start of the top edge.
				oPath.CloseFigure();
			}
			return oPath;
		}

		public static GraphicsPath CreatePathDiamond(RectangleF oRectangle) {
			GraphicsPath oPath = new GraphicsPath();
			float nCenterX = oRectangle.Left + 0.5f*oRectangle.Width;
			float nCenterY = oRectangle.Top + 0.5f*oRectangle.Height;
			PointF[] aPoints = new PointF[] {
				new PointF(nCenterX, oRectangle.Top), 
				new PointF(oRectangle.Right, nCenterY), 
				new PointF(nCenterX, oRectangle.Bottom), 
				new PointF(oRectangle.Left, nCenterY) };
			oPath.AddPolygon(aPoints);
			return oPath;
		}

		public const int c_nTriangleRight = 0;
		public const int c_nTriangleBottom = 1;
		public const int c_nTriangleLeft = 2;
		public const int c_nTriangleTop = 3;

		/// <summary>
		/// nType picks the side the apex points to, using the constants above, and the opposite
		/// side becomes the full base. Any other value leaves the path empty.
		/// </summary>
		public static GraphicsPath CreatePathTriangle(RectangleF oRectangle, int nType) {
			GraphicsPath oPath = new GraphicsPath();
			float nCenterX = oRectangle.Left + 0.5f*oRectangle.Width;
			float nCenterY = oRectangle.Top + 0.5f*oRectangle.Height;
			if (nType == c_nTriangleRight) {
				oPath.AddPolygon(new PointF[] {
					new PointF(oRectangle.Left,oRectangle.Top), 
					new PointF(oRectangle.Right, nCenterY), 
					new PointF(oRectangle.Left, oRectangle.Bottom)});
				
			} else if (nType == c_nTriangleBottom) {
				oPath.AddPolygon(new PointF[] {
					new PointF(oRectangle.Left,oRectangle.Top), 
					new PointF(oRectangle.Right, oRectangle.Top), 
					new PointF(nCenterX, oRectangle.Bottom)});
				
			} else if (nType == c_nTriangleLeft) {
				oPath.AddPolygon(new PointF[] {
					new PointF(oRectangle.Right, oRectangle.Top), 
					new PointF(oRectangle.Right, oRectangle.Bottom), 
					new PointF(oRectangle.Left, nCenterY)});
			} else if (nType == c_nTriangleTop) {
				oPath.AddPolygon(new PointF[] {
					new PointF(nCenterX, oRectangle.Top), 
					new PointF(oRectangle.Right, oRectangle.Bottom), 
					new PointF(oRectangle.Left, oRectangle.Bottom)});
			}
			return oPath;
		}

		/// <summary>
		/// The values are sparse, and CreateBrush handles only the listed ones; any other value
		/// yields null.
		/// </summary>
		public enum BrushStyles {
			None = 0,
			Solid = 1, 

			GradientHorizontal = 10, 
			GradientVertical = 11, 
			GradientDiagonal1 = 14,
			GradientDiagonal2 = 16,

			CenterWide=21,
			CenterSpot=22,
			CenterCross=23,
			CenterSpotBottom=24,
		}

		public static Brush CreateBrush(RectangleF oRectangle, BrushStyles eBrushStyle, Color oColor1, Color oColor2) {
			if (eBrushStyle==BrushStyles.None || (oColor1.A==0 && oColor2.A==0) ) {
				return null;
			}
			// The gradient bounds grow by 2 on each side, so 100x40 at (0,0) becomes 104x44 at
			// (-2,-2). Solid brushes ignore these bounds.
			RectangleF oGradient = oRectangle;
			oGradient.Inflate(2,2);
			if (eBrushStyle == BrushStyles.Solid) {
				return new SolidBrush(oColor1);

			} else if (eBrushStyle == BrushStyles.GradientHorizontal) {
				return new LinearGradientBrush(oGradient, oColor1, oColor2, LinearGradientMode.Horizontal);
			} else if (eBrushStyle == BrushStyles.GradientVertical) {
				return new LinearGradientBrush(oGradient, oColor1, oColor2, LinearGradientMode.Vertical);

			} else if (eBrushStyle == BrushStyles.GradientDiagonal1) {
				return new LinearGradientBrush(oGradient, oColor1, oColor2, LinearGradientMode.ForwardDiagonal);
			} else if (eBrushStyle == BrushStyles.GradientDiagonal2) {
				return new LinearGradientBrush(oGradient, oColor1, oColor2, LinearGradientMode.BackwardDiagonal);

			} else if (eBrushStyle == BrushStyles.CenterWide || eBrushStyle == BrushStyles.CenterSpot || eBrushStyle==BrushStyles.CenterCross || eBrushStyle==BrushStyles.CenterSpotBottom) {
				// The path gradient shades from oColor1 on the outline to oColor2 at oCenter.
				GraphicsPath oPath = new GraphicsPath();
				PointF oCenter = new PointF(oGradient.X+oGradient.Width/2, oGradient.Y+oGradient.Height/2);
				if (eBrushStyle == BrushStyles.CenterWide) {
					// The ellipse is 1.5 times the gradient bounds and shares their centre, so
					// even the rectangle's corners fall inside it and never reach the pure outer
					// colour.
					RectangleF oRectangleWide = new RectangleF(oGradient.X-oGradient.Width/4, oGradient.Y-oGradient.Height/4, 3*oGradient.Width/2, 3*oGradient.Height/2);
					GraphicsPath oPathWide =  null;
					if (oPathWide != null) {
						oPath.AddPath(oPathWide, true);
					} else {
						oPath.AddEllipse(oRectangleWide);
					}
				} else if (eBrushStyle == BrushStyles.CenterSpot) {
					GraphicsPath oPathSpot = null;
					if (oPathSpot != null) {
						oPath.AddPath(oPathSpot, true);
					} else {
						oPath.AddEllipse(oGradient);
					}
					
				} else if (eBrushStyle == BrushStyles.CenterSpotBottom) {
					// The ellipse covers the lower half, and the centre moves to 2.3/4 of the
					// height, about 57.5% below the top.
					RectangleF oRectangleSpotBottom = new RectangleF(oGradient.X, oGradient.Y+oGradient.Height/2, oGradient.Width, oGradient.Height/2);
					oCenter = new PointF(oGradient.X+oGradient.Width/2, oGradient.Y+2.3f*oGradient.Height/4);
					GraphicsPath oPathSpotBottom = null;
					if (oPathSpotBottom != null) {
						oPath.AddPath(oPathSpotBottom, true);
					} else {
						oPath.AddEllipse(oRectangleSpotBottom);
					}
					
				} else if (eBrushStyle == BrushStyles.CenterCross) {
					oPath.AddRectangle(oGradient);
				}

				PathGradientBrush oPathGradientBrush = new PathGradientBrush(oPath);
				// The brush keeps its own copy of the path.
				oPath.Dispose();
				
				// A single surround colour applies to every point of the outline.
				oPathGradientBrush.SurroundColors = new Color[] {oColor1};
				oPathGradientBrush.CenterColor = oColor2;
				oPathGradientBrush.CenterPoint = oCenter;
				return oPathGradientBrush;
			}
			return null;
		}

		public const int c_nPenSolid=0;
		public const int c_nPenDash = 1;
		public const int c_nPenDot = 2;
		public const int c_nPenDashDot = 3;
		public const int c_nPenDashDotDot = 4;

		/// <summary>
		/// nPenStyle is cast straight to DashStyle, whose Solid, Dash, Dot, DashDot and DashDotDot
		/// values are 0 to 4, matching the constants above. A value outside that range, or a fully
		/// transparent colour, gives null.
		/// </summary>
		public static Pen CreatePen(int nPenStyle, Color oColor, double dSize) {
			if (oColor.A == 0) {
				return null;
			}

			Pen oPen = null;
			if (nPenStyle >= c_nPenSolid && nPenStyle <= c_nPenDashDotDot) {
				oPen = new Pen(oColor, (float)dSize);
				oPen.DashStyle = (DashStyle)nPenStyle;
			}
			return oPen;
		}
	}
}
