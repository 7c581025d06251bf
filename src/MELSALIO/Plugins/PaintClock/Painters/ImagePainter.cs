/*
 * Paints an analog clock from a multi-page image whose pages become layers: background, hour,
 * minute and second hands, and foreground. Create copies the chosen pages into separate bitmaps,
 * and Destroy releases them before each refill. Draw stacks the layers in that order, rotating the
 * hands about the rectangle centre by the time. Each layer is recoloured through a colour matrix
 * built from the base colour.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using MELSALIO.Controls.Tracking.Rect;

namespace MELSALIO.Plugins.PaintClock.Painters {
    public class ImagePainter : IClockPainter,IRectPainter {
		public ImagePainter(Image oImage, bool bBack, bool bHour, bool bMinute, bool bSecond, bool bFore) {
			Create(oImage, bBack, bHour, bMinute, bSecond, bFore);
		}

		private Image m_oImageBack = null;
		private Image m_oImageHour = null;
		private Image m_oImageMinute = null;
		private Image m_oImageSecond = null;
		private Image m_oImageFore = null;

		public void Draw(Graphics oGraphics, RectangleF oRectangle, DateTime oTime, Color oBaseColor, bool bInvertColors) {
			// The size is rounded and then cut down to an even number, so 101.6 becomes 102 and
			// 101.4 becomes 100. This puts the centre on a whole pixel.
			RectangleF oRect = new RectangleF();
			oRect.X = (float)Math.Round(oRectangle.X);
			oRect.Y = (float)Math.Round(oRectangle.Y);
			oRect.Width = (float)Math.Round(oRectangle.Width);
			oRect.Height = (float)Math.Round(oRectangle.Height);
			oRect.Width = (int)(oRect.Width/2)*2;
			oRect.Height = (int)(oRect.Height/2)*2;
			DrawImage(oGraphics, m_oImageBack, oRect, 0, oBaseColor, bInvertColors);
			// The hour angle counts minutes past twelve on a 720-minute dial: 15:30 gives 60*3+30
			// = 210, and 360*210/720 = 105 degrees. The minute and second hands move in whole
			// steps of 6 degrees.
			DrawImage(oGraphics, m_oImageHour, oRect, 360 * (60*(oTime.Hour %12)+oTime.Minute)/ 720f , oBaseColor, bInvertColors);
			DrawImage(oGraphics, m_oImageMinute, oRect, 360 * oTime.Minute/ 60f , oBaseColor, bInvertColors);
			DrawImage(oGraphics, m_oImageSecond, oRect, 360 * oTime.Second/ 60f, oBaseColor, bInvertColors);
			DrawImage(oGraphics, m_oImageFore, oRect, 0, oBaseColor, bInvertColors);
			
		}

		public void Draw(Graphics oGraphics, RectangleF oRectangle) {			
			Draw(oGraphics, oRectangle, DateTime.Now, System.Drawing.Color.White, false);
		}

		private void DrawImage(Graphics oGraphics, Image oImage, RectangleF oRectangle, float fAngle, Color oBaseColor, bool bInvertColors) {
			// Layers that Create did not load are null and are skipped.
			if (oImage == null) {
				return;
			}
			
			// Each channel becomes 0.99*c*base/255 + 0.01, or 0.99 - 0.99*c*base/255 when
			// inverted. With a white base, white stays at 1.0 and black goes to 0.01, or to 0.99
			// when inverted. Alpha is scaled by the base alpha.
			float dBaseR = (bInvertColors?-0.99f:0.99f)/255.0f;
			float dAddR = bInvertColors?0.99f:0.01f;
			float[][] aBaseColorMatrix = new float[][] {
				new float[] {dBaseR*oBaseColor.R,  0,  0,  0, 0},
				new float[] {0,  dBaseR*oBaseColor.G,  0,  0, 0},
				new float[] {0,  0,  dBaseR*oBaseColor.B,  0, 0},
				new float[] {0,  0,  0, oBaseColor.A / 255.0f, 0},
				new float[] {dAddR,  dAddR,  dAddR, 0, 1f}
			};
			ColorMatrix oBaseColorMatrix = new ColorMatrix(aBaseColorMatrix);
			ImageAttributes oImageAttributes = new ImageAttributes();
			
			oImageAttributes.SetColorMatrix(oBaseColorMatrix);
				
			Rectangle oRect = new Rectangle((int)oRectangle.Left, (int)oRectangle.Top, (int)oRectangle.Width, (int)oRectangle.Height);
			// An unrotated layer is stretched straight into the rectangle without changing the
			// transform.
			if (Math.Abs(fAngle) < 0.0001) {
				oGraphics.DrawImage(oImage, oRect, 0, 0, oImage.Width, oImage.Height, GraphicsUnit.Pixel, oImageAttributes);
				
			} else {
				// The transform places the image centre on the rectangle centre at the rectangle's
				// size, then rotates clockwise by fAngle. Restore undoes both the transform and
				// the PixelOffsetMode change before the next layer.
				GraphicsState oState = oGraphics.Save();
				float dScaleX = (float)(((float)oRectangle.Width)/oImage.Width);
				float dScaleY = (float)(((float)oRectangle.Height)/oImage.Height);
				oGraphics.TranslateTransform(oRectangle.X + 0.5f*oRectangle.Width, oRectangle.Y + 0.5f*oRectangle.Height);
				oGraphics.ScaleTransform(dScaleX, dScaleY);
				oGraphics.RotateTransform(fAngle);
				oGraphics.PixelOffsetMode = PixelOffsetMode.Half;
				oRect = new Rectangle((int)(-0.5f*oImage.Width-1), (int)(-0.5f*oImage.Height-1), oImage.Width, oImage.Height);
				oGraphics.DrawImage(oImage, oRect, 0, 0, oImage.Width, oImage.Height, GraphicsUnit.Pixel, oImageAttributes);
				oGraphics.Restore(oState);
			}
			oImageAttributes.Dispose();
		}
        
		private Image GetImage(Image oImage, int nPage) {
			// Copying the selected frame into a new bitmap keeps each layer independent of the
			// source image's active frame.
			oImage.SelectActiveFrame(FrameDimension.Page, nPage);
			Bitmap oBitmap = new Bitmap(oImage.Width, oImage.Height);
			Graphics oGraphics = Graphics.FromImage(oBitmap);
			oGraphics.CompositingQuality=CompositingQuality.HighQuality;
			oGraphics.SmoothingMode = SmoothingMode.HighQuality;
			oGraphics.DrawImage(oImage, 0, 0, oBitmap.Width, oBitmap.Height);
			oGraphics.Dispose();
			return oBitmap;
		}
		
		public bool Create(Image oImage, bool bBack, bool bHour, bool bMinute, bool bSecond, bool bFore) {
			if (oImage == null) {
				return false;
			}
			Destroy();
			// Any error returns false, and layers copied before the error stay loaded.
			try {
				// Pages are taken in order, but only for the layers requested. With bBack false
				// and bHour true, page 0 becomes the hour hand. Layers beyond the page count stay
				// null.
				int nPages = oImage.GetFrameCount(FrameDimension.Page);
				int nCurrentPage = 0;
				if (bBack && nCurrentPage < nPages) {
					m_oImageBack = GetImage(oImage, nCurrentPage);
					nCurrentPage++;
				}
				if (bHour && nCurrentPage < nPages) {
					m_oImageHour = GetImage(oImage, nCurrentPage);
					nCurrentPage++;
				}
				if (bMinute && nCurrentPage < nPages) {
					m_oImageMinute = GetImage(oImage, nCurrentPage);
					nCurrentPage++;
				}
				if (bSecond && nCurrentPage < nPages) {
					m_oImageSecond = GetImage(oImage, nCurrentPage);
					nCurrentPage++;
				}
				if (bFore && nCurrentPage < nPages) {
					m_oImageFore = GetImage(oImage, nCurrentPage);
					nCurrentPage++;
				}
				return true;
			} catch {
			}
			return false;
		}

		/// <summary>
		/// Disposes each loaded layer and clears its field so Create can fill it again. Errors are
		/// ignored.
		/// </summary>
		public void Destroy() {
            try{
	            
			    if (m_oImageBack != null) {
                    GC.SuppressFinalize(m_oImageBack);
				    m_oImageBack.Dispose();
				    m_oImageBack = null;
			    }
			    if (m_oImageHour != null) {
                    GC.SuppressFinalize(m_oImageHour);
				    m_oImageHour.Dispose();
				    m_oImageHour = null;
			    }
			    if (m_oImageMinute != null) {
                    GC.SuppressFinalize(m_oImageMinute);
				    m_oImageMinute.Dispose();
				    m_oImageMinute = null;
			    }
			    if (m_oImageSecond != null) {
                    GC.SuppressFinalize(m_oImageSecond);
				    m_oImageSecond.Dispose();
				    m_oImageSecond = null;
			    }
			    if (m_oImageFore != null) {
                    GC.SuppressFinalize(m_oImageFore);
				    m_oImageFore.Dispose();
				    m_oImageFore = null;
			    }
                GC.Collect();
            }catch{                
            }
		}
    }
}
