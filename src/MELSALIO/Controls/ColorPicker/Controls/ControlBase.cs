/*
 * Base for the colour picker controls: it turns on double-buffered painting, offers a 3D border
 * style that repaints when changed, and tracks whether a mouse button is held over the control.
 */
using System;
using System.Windows.Forms;

namespace MELSALIO.Controls.ColorPicker.Controls
{
    public class ControlBase : Control
    {
        /// <summary>
        /// Set on mouse down and cleared on mouse up or when the pointer leaves, so derived
        /// controls can ignore moves made without a press.
        /// </summary>
        protected bool m_bMouseClicked = false;

        public System.Windows.Forms.Border3DStyle Border3DStyle
        {
            set { m_eBorderStyle = value; Invalidate(); }
            get { return m_eBorderStyle; }
        }

        private System.Windows.Forms.Border3DStyle m_eBorderStyle = System.Windows.Forms.Border3DStyle.Flat;

        public ControlBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            m_bMouseClicked = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            m_bMouseClicked = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            m_bMouseClicked = false;
        }
    }
}
