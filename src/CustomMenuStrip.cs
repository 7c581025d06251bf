/*
 * Declares a MenuStrip subtype that adds nothing beyond an empty constructor.
 */
using System.Windows.Forms;

public sealed class CustomMenuStrip : MenuStrip {
	public CustomMenuStrip() {
	}
}
