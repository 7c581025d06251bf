/*
 * Switches the professional tool strip renderer to system colors. A plain ToolStrip, but not a
 * derived strip type, gets a flat control-colored background and a two-line etched bottom edge
 * instead of the base background and border.
 */
using System.Windows.Forms;
using System.Drawing;



namespace MELSALIO.Controls.ColorPicker.Classes
{
    public class SystemRenderer : ToolStripProfessionalRenderer
    {
        #region - Construct object -

        public SystemRenderer()
            : base()
        {
            ColorTable.UseSystemColors = true;
        }

        #endregion



        #region - Override methods -

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // not toolstrip itself?
            if (!(e.ToolStrip.GetType() == typeof(ToolStrip)))
            {
                // The exact type test above sends derived strips such as MenuStrip or StatusStrip
                // to the base renderer.
                base.OnRenderToolStripBackground(e);
                return;
            }

            // rect
            Rectangle rect = e.ToolStrip.ClientRectangle;
            e.Graphics.FillRectangle(SystemBrushes.Control, rect);
            return;
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // not toolstrip itself?
            if (!(e.ToolStrip.GetType() == typeof(ToolStrip)))
            {
                base.OnRenderToolStripBorder(e);
                return;
            }

            // rect
            Rectangle rect = e.ToolStrip.ClientRectangle;
            // ClientRectangle.Bottom is exclusive, so Bottom - 2 and Bottom - 1 are the last two
            // pixel rows: a shadow line over a highlight line, rows 23 and 24 on a 25-pixel strip.
            e.Graphics.DrawLine(SystemPens.ButtonShadow, rect.Left, rect.Bottom - 2, rect.Right, rect.Bottom - 2);
            e.Graphics.DrawLine(SystemPens.ButtonHighlight, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
        }

        #endregion
    }
}
