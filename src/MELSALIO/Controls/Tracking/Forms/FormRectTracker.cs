using System;
using System.Drawing;
using System.Windows.Forms;
using MELSALIO.Controls.Tracking.Rect;

namespace MELSALIO.Controls.Tracking.Forms
{
	/// <summary>
	/// Location dialog over the primary screen: the user drags and sizes a rectangle in it. The
	/// tracker works in screen pixels; RectPercent is the same rectangle as fractions (0..1) of
	/// the screen.
	/// </summary>
	public class FormRectTracker : Form
	{
		private RectTracker m_oRectTracker = new RectTracker();
		private ControlTracker m_oControlTracker = new ControlTracker();
		private FlowLayoutPanel m_oPanelButtons = new FlowLayoutPanel();
		private Button m_oButtonOK = new Button();
		private Button m_oButtonCancel = new Button();
		private Rectangle m_oScreen = Screen.PrimaryScreen.Bounds;

		public FormRectTracker()
		{
			Text = "Location";
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			Bounds = m_oScreen;
			ShowInTaskbar = false;
			BackColor = Color.FromArgb(48, 48, 48);
			ForeColor = Color.White;

			m_oRectTracker.Dock = DockStyle.Fill;
			m_oRectTracker.Margin = Padding.Empty;
			m_oRectTracker.RectMax = new RectangleF(0, 0, m_oScreen.Width, m_oScreen.Height);
			m_oRectTracker.CorrectRectangle = true;
			m_oRectTracker.ShowSizes = true;
			m_oRectTracker.SizesColor = Color.Silver;

			m_oButtonOK.Text = "OK";
			m_oButtonOK.DialogResult = DialogResult.OK;
			m_oButtonCancel.Text = "Cancel";
			m_oButtonCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = m_oButtonOK;
			CancelButton = m_oButtonCancel;

			m_oPanelButtons.AutoSize = true;
			m_oPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			m_oPanelButtons.Padding = new Padding(6);
			m_oPanelButtons.BackColor = SystemColors.Control;
			m_oPanelButtons.ForeColor = SystemColors.ControlText;
			m_oPanelButtons.Controls.Add(m_oButtonOK);
			m_oPanelButtons.Controls.Add(m_oButtonCancel);

			Controls.Add(m_oPanelButtons);
			Controls.Add(m_oRectTracker);
		}

		/// <summary>
		/// The tracked rectangle as fractions of the primary screen.
		/// </summary>
		public RectangleF RectPercent
		{
			get
			{
				RectangleF oRect = m_oRectTracker.RectValue;
				return new RectangleF(oRect.X / m_oScreen.Width, oRect.Y / m_oScreen.Height, oRect.Width / m_oScreen.Width, oRect.Height / m_oScreen.Height);
			}
			set
			{
				m_oRectTracker.RectValue = new RectangleF(value.X * m_oScreen.Width, value.Y * m_oScreen.Height, value.Width * m_oScreen.Width, value.Height * m_oScreen.Height);
			}
		}

		public RectTracker RectTracker
		{
			get { return m_oRectTracker; }
		}

		/// <summary>
		/// Previews the shape inside the rectangle.
		/// </summary>
		public IRectPainter RectPainter
		{
			get { return m_oRectTracker.RectPainter; }
			set { m_oRectTracker.RectPainter = value; }
		}

		/// <summary>
		/// Controls shown on top of the tracker, which the user can drag aside.
		/// </summary>
		public ControlTracker ControlTracker
		{
			get { return m_oControlTracker; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The buttons can be dragged aside by their border, like the tracked controls.
			m_oPanelButtons.Location = new Point(ClientSize.Width - m_oPanelButtons.Width - 8, ClientSize.Height - m_oPanelButtons.Height - 8);
			m_oControlTracker.Add(m_oPanelButtons);
			foreach (Control oControl in m_oControlTracker)
			{
				Controls.Add(oControl);
				oControl.BringToFront();
			}
			m_oControlTracker.Start();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			m_oControlTracker.Stop();
			base.OnFormClosed(e);
		}
	}
}
