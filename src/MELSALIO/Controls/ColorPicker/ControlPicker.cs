/*
 * Colour swatch that, on mouse down, opens a reused FormPicker seeded with the current colour.
 * Only an OK result stores the chosen colour and raises SelectedColorChanged; cancelling changes
 * nothing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace MELSALIO.Controls.ColorPicker
{
	public class ControlPicker : Controls.ColorLabel
	{

		public event EventHandler SelectedColorChanged;


		private void OnSelectedColorChanged()
		{
			if (SelectedColorChanged != null)
				SelectedColorChanged(this, null);
		}


		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			m_oForm.SelectedColor = SelectedColor;
			if (m_oForm.ShowDialog() != DialogResult.OK)
				return;

			SelectedColor = m_oForm.SelectedColor;
			OnSelectedColorChanged();
		}


		private FormPicker m_oForm = new FormPicker();

	}
}
