/*
 * Draws tool strips in system style, but fills the background with the strip's BackColor and draws
 * no border for strips whose exact type is ToolStripCustom.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MELSALIO.Controls.Strips
{
    /// <summary>
    /// flat style menu renderer
    /// </summary>
    public class FlatRenderer : ToolStripSystemRenderer
    {
        /// <summary>
        /// The check compares exact types, so a class derived from ToolStripCustom still gets a
        /// border.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // no border for ToolStripCustom
            if (e.ToolStrip.GetType() == typeof(ToolStripCustom)) 
                return; 

            base.OnRenderToolStripBorder(e);
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            // Clearing the whole surface with BackColor replaces the base background drawing with
            // a flat fill.
            e.Graphics.Clear(e.BackColor);
        }
    }
}
