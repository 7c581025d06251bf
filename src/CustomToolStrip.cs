/*
 * Declares a ToolStrip subtype and a system-style renderer that draws no border for exactly that
 * type and clears every strip's background to its back color.
 */
using System.Drawing;
using System.Windows.Forms;

public sealed class CustomToolStrip : ToolStrip {
	public CustomToolStrip() {
	}
}

public sealed class CustomToolStripRenderer : ToolStripSystemRenderer {
	public CustomToolStripRenderer() {
	}

	protected override void OnRenderToolStripBorder( ToolStripRenderEventArgs e ) {
		if (e.ToolStrip.GetType() == typeof( CustomToolStrip )) {
			return;
		}
		base.OnRenderToolStripBorder( e );
	}

	protected override void OnRenderToolStripBackground( ToolStripRenderEventArgs e ) {
		e.Graphics.Clear( e.BackColor );
	}
}
