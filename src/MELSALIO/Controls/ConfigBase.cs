using System.Windows.Forms;

namespace MELSALIO.Controls
{
	/// <summary>
	/// Base of the plugins' settings panels; FormMain shows them in its settings panel.
	/// </summary>
	public class ConfigBase : UserControl
	{
		/// <summary>
		/// Fills the controls from the plugin's settings; the plugins call it after loading them.
		/// </summary>
		public virtual void FromOptions()
		{
		}
	}
}
