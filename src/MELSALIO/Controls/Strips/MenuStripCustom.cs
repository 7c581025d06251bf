using System.Windows.Forms;
using System.Drawing.Design;

namespace MELSALIO.Controls.Strips
{
    /// <summary>
    /// custom menustrip implementation
    /// extended from default menustrip
    /// </summary>
    public class MenuStripCustom : MenuStrip
    {
        /// <summary>
        /// An empty subclass of MenuStrip; it adds nothing to the base control.
        /// </summary>
        public MenuStripCustom()
        {
        }
    }
}
