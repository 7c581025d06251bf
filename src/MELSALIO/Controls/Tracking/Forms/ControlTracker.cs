/*
 * Lets the user drag any control in the list around inside its parent with the mouse. Start hooks
 * handlers only on the controls held at that moment, and Stop unhooks those in the list when it
 * runs. All tracked controls share one drag state, so only one moves at a time. A press records
 * the control and grab point, moves shift it by the cursor's offset, and release or leaving ends
 * the drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MELSALIO.Controls.Tracking.Forms
{
	public class ControlTracker : List<Control>
	{
		public void Start()
		{
			foreach (Control oControl in this)
			{
				oControl.MouseMove += OnMouseMove;
				oControl.MouseDown += OnMouseDown;
				oControl.MouseUp += OnMouseUp;
				oControl.MouseLeave += OnMouseLeave;
			}
		}

		public void Stop()
		{
			foreach (Control oControl in this)
			{
				oControl.MouseMove -= OnMouseMove;
				oControl.MouseDown -= OnMouseDown;
				oControl.MouseUp -= OnMouseUp;
				oControl.MouseLeave -= OnMouseLeave;
			}
		}
		
		#region Event Handlers
		private Control m_oCurrentControl = null;
		private Point m_oCurrentPoint = Point.Empty;

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.None || m_oCurrentControl == null) m_oCurrentPoint = Point.Empty;
				if (m_oCurrentPoint.IsEmpty) return;
			
				Point oPoint = e.Location;
				int nX, nY;
				// e.Location is relative to the moving control, so adding the offset keeps the
				// grab point under the cursor; a control at (100,50) grabbed at (10,10) and moved
				// to (15,12) goes to (105,52).
				nX = m_oCurrentControl.Location.X + oPoint.X - m_oCurrentPoint.X;
				nY = m_oCurrentControl.Location.Y + oPoint.Y - m_oCurrentPoint.Y;

				if (nX < 0) nX = 0;
				if (nY < 0) nY = 0;

				// Keeps the control inside its parent: with parent width 300 and control width 80,
				// an X of 250 becomes 220.
				if (nX + m_oCurrentControl.Width > m_oCurrentControl.Parent.Width) nX = m_oCurrentControl.Parent.Width - m_oCurrentControl.Width;
				if (nY + m_oCurrentControl.Height > m_oCurrentControl.Parent.Height) nY = m_oCurrentControl.Parent.Height - m_oCurrentControl.Height;

				m_oCurrentControl.Location = new Point(nX, nY);
			}
			catch { }
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Clicks < 1) return;
			try
			{
				m_oCurrentControl = (Control)sender;
				m_oCurrentControl.BringToFront();
				m_oCurrentPoint = e.Location;
			}
			catch { }
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			m_oCurrentControl = null;
			m_oCurrentPoint = Point.Empty;
		}

		private void OnMouseLeave(object sender, EventArgs e)
		{
			m_oCurrentControl = null;
			m_oCurrentPoint = Point.Empty;
		}
		#endregion
	}
}
