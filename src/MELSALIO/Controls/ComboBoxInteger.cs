/*
 * Wraps ComboBox so that each entry pairs a display title with an integer value, so callers can
 * select and read items by value rather than by index. ItemAdd creates these pairs. SelectItem and
 * GetSelectedValue both rely on every entry being such a pair.
 */
using System;
using System.Windows.Forms;

namespace MELSALIO.Controls
{
	public class ComboBoxInteger : ComboBox
	{
		public void ItemAdd(string sTitle, int nValue)
		{
			Items.Add(new ComboBoxItem(sTitle, nValue));
		}
		public int GetSelectedValue(int nDefaultValue) { return GetSelectedComboValue(this, nDefaultValue); }

		public void SelectItem(int nValue, int nDefaultSelection)
		{
			SelectItemInCombo(this, nValue, nDefaultSelection);
		}

		private void SelectItemInCombo(ComboBox oComboBox, int nValue, int nDefaultSelection)
		{
			if (oComboBox.Items.Count < 1) return;
			for (int i = 0; i < oComboBox.Items.Count; i++)
			{
				if ((oComboBox.Items[i] as ComboBoxItem).Value == nValue)
				{
					oComboBox.SelectedIndex = i;
					return;
				}
			}
			// No entry has the value, so the fallback index is clamped into range; for example, a
			// fallback of 5 with three items selects index 2.
			oComboBox.SelectedIndex = Math.Max(0, Math.Min(oComboBox.Items.Count - 1, nDefaultSelection));
		}

		private int GetSelectedComboValue(ComboBox oComboBox, int nDefaultValue)
		{
			if (oComboBox.SelectedItem == null) return nDefaultValue;
			return (oComboBox.SelectedItem as ComboBoxItem).Value;
		}

		#region class ComboBoxItem
		class ComboBoxItem
		{
			public int Value;
			public string Title = "";
			public ComboBoxItem(string sTitle, int nValue) { Title = sTitle; Value = nValue; }
			public override string ToString() { return Title; }
		}
		#endregion
	}
}
