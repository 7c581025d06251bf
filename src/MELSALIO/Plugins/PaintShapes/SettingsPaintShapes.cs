/*
 * Holds the list of shape settings, which starts as an empty list rather than null.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;

using MELSALIO.Classes;
using MELSALIO.Classes.Rendering;
using MELSALIO.Controls.Tracking.Rect;


namespace MELSALIO.Plugins.PaintShapes
{
	public	class			SettingsPaintShapes
	{
		// vars
		public	List<SettingsPaintShape>
								Shapes					= new List<SettingsPaintShape>();
	}
}
