/*
 * Shows a hue and saturation field at full value and lets the user pick a colour from it. Paint
 * draws a bitmap cached at the client size, then a marker over the selected colour, then the
 * border. Pressing or dragging maps the clamped pointer position to a colour, stores it, moves the
 * marker and raises SelectedColorChanged. Setting SelectedColor from code moves the marker without
 * raising the event.
 */
using System.Windows.Forms;
using System.Drawing;
using MELSALIO.Controls.ColorPicker.Classes.Colors;

namespace MELSALIO.Controls.ColorPicker.Controls
{
    public class HsvPalette : ControlBase
    {
        public event System.EventHandler SelectedColorChanged;

        /// <summary>
        /// Clearing the marker position makes the next paint place the marker from the new colour.
        /// </summary>
        public System.Drawing.Color SelectedColor
        {
            set
            {
                m_oSelectedColor = value;
                m_oSelectorPosition = Point.Empty;
                Invalidate();
            }
            get
            {
                return m_oSelectedColor;
            }
        }

        private System.Drawing.Color m_oSelectedColor = System.Drawing.Color.White;
        /// <summary>
        /// Point.Empty means the marker still has to be placed. A marker at (0, 0) also counts as
        /// empty, so it is placed again from the colour on each paint.
        /// </summary>
        private System.Drawing.Point m_oSelectorPosition = System.Drawing.Point.Empty;
        private System.Drawing.Bitmap m_oBackImage = null;




        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            PaintImage(e.Graphics);

            PaintSelector(e.Graphics);

            PaintBorder(e.Graphics);
        }



        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // The base call sets m_bMouseClicked first, so this check passes for any press inside
            // the control.
            base.OnMouseDown(e);

            // Check, if the mouse button was really down:
            if (m_bMouseClicked == false) { return; }

            ProcessMouse(e);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Check, if the mouse button was really down:
            if (m_bMouseClicked == false) { return; }

            ProcessMouse(e);
        }

        private void PaintImage(System.Drawing.Graphics oGraphics)
        {
            try
            {
                if (ClientSize.Width < 1 || ClientSize.Height < 1)
                {
                    return;
                }

                // The cached image is reused only while it matches the client size; otherwise it
                // is discarded below and rebuilt.
                if (m_oBackImage != null)
                {
                    if (m_oBackImage.Width != ClientSize.Width || m_oBackImage.Height != ClientSize.Height)
                    {
                        m_oBackImage.Dispose();
                        System.GC.SuppressFinalize(m_oBackImage);
                        System.GC.Collect();

                        m_oBackImage = null;
                        // The marker is worked out again for the new size.
                        m_oSelectorPosition = Point.Empty;
                    }
                }

                if (m_oBackImage == null)
                {
                    // The back image needs to be recalculated:
                    m_oBackImage = new Bitmap(ClientSize.Width, ClientSize.Height);
                    if (m_oBackImage == null) { return; }

                    // Filled pixel by pixel with ColorFromPosition, so drawing and picking share
                    // the same mapping.
                    for (int nY = 0; nY < m_oBackImage.Height; nY++)
                    {
                        for (int nX = 0; nX < m_oBackImage.Width; nX++)
                        {
                            m_oBackImage.SetPixel(nX, nY, ColorFromPosition(nX, nY));
                        }
                    }
                }

                oGraphics.DrawImage(m_oBackImage, ClientRectangle);
            }
            catch
            {
            }
        }

        private void PaintSelector(System.Drawing.Graphics oGraphics)
        {
            if (m_oBackImage == null) { return; }

            HsvColor oHsv;
            int nX = m_oSelectorPosition.X;
            int nY = m_oSelectorPosition.Y;

            if (m_oSelectorPosition.IsEmpty == true)
            {
                // Calculate the new selection position:
                oHsv = HsvColor.FromColor(m_oSelectedColor);
                // Inverse of ColorFromPosition: on a 361 by 101 image, hue 90 and saturation 75
                // put the marker at (90, 25). Value is ignored, so a dark colour shares its spot
                // with its bright version.
                nX = (m_oBackImage.Width - 1) * oHsv.Hue / 360;
                nY = (m_oBackImage.Height - 1) * (100 - oHsv.Saturation) / 100;
                m_oSelectorPosition.X = nX;
                m_oSelectorPosition.Y = nY;
            }

            // Draw the selection marker:
            int nSize = 2;

            // A small square in the fore colour is drawn inside a larger square in the button
            // highlight colour, so the marker shows against both light and dark hues.
            using (Pen oPen = new Pen(this.ForeColor)) oGraphics.DrawRectangle(oPen, nX - nSize + 1, nY - nSize + 1, 2 * (nSize - 1) + 1, 2 * (nSize - 1) + 1);
            oGraphics.DrawRectangle(System.Drawing.SystemPens.ButtonHighlight, nX - nSize, nY - nSize, 2 * nSize + 1, 2 * nSize + 1);
        }

        private void PaintBorder(System.Drawing.Graphics oGraphics)
        {
            System.Windows.Forms.ControlPaint.DrawBorder3D(oGraphics, ClientRectangle, Border3DStyle);
        }

        private void ProcessMouse(MouseEventArgs e)
        {
            // Nothing can be picked before the first paint has built the image.
            if (e.Button == System.Windows.Forms.MouseButtons.None || m_oBackImage == null)
            {
                return;
            }

            // Convert X and Y into preview coordinates:
            int nX = System.Math.Max(0, System.Math.Min(m_oBackImage.Width - 1, e.X));
            int nY = System.Math.Max(0, System.Math.Min(m_oBackImage.Height - 1, e.Y));
            Color oColor = ColorFromPosition(nX, nY);

            // Assign the new color:
            m_oSelectedColor = System.Drawing.Color.FromArgb(m_oSelectedColor.A, oColor);
            m_oSelectorPosition = new Point(nX, nY);

            // Fire an event, that the Selected Color has changed:
            OnSelectedColorChanged();

            // This control needs to be updated:
            Invalidate();
        }

        private Color ColorFromPosition(int nX, int nY)
        {
            // Hue runs from 0 to 360 left to right, and saturation from 100 to 0 top to bottom. On
            // a 361 by 101 image, pixel (90, 25) gives hue 90, saturation 75, value 100.
            int nHue      = 360 * nX / (m_oBackImage.Width - 1);
            int nSaturate = 100 - (100 * nY / (m_oBackImage.Height - 1));
            int nValue    = 100;
            HsvColor       oHsv = new HsvColor(nHue, nSaturate, nValue);
            System.Drawing.Color oColor = oHsv.ToColor();

            return oColor;
        }
        private void OnSelectedColorChanged()
        {
            // Fire an event, that the Selected Color has changed:
            if (this.SelectedColorChanged != null)
            {
                // Sends null as the event arguments.
                this.SelectedColorChanged(this, null);
            }
        }
    }
}
