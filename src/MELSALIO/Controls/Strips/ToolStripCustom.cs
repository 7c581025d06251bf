using System.Windows.Forms;
using System.Drawing.Design;

namespace MELSALIO.Controls.Strips
{
    /// <summary>
    /// custom toolstrip implementation
    /// extended from default toolstrip
    /// </summary>
    public class ToolStripCustom : ToolStrip
    {

        /// <summary>
        /// FlatRenderer checks for this exact type to leave out the border.
        /// </summary>
        public ToolStripCustom()
        {
        }
    }
}
