/*
 * Edits the fill and border settings of a shape through two combo boxes and three color pickers.
 * The controls and the internal settings object are kept in step both ways. SettingsUpdate pushes
 * the settings into the controls, and any control change writes all values back and repaints the
 * containing control. A busy flag stops that push from being echoed back as edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MELSALIO.Controls.ColorPicker;
using static MELSALIO.Classes.Rendering.Paint;

namespace MELSALIO.Plugins.PaintShapes.Designer
{
public partial class Appearance : UserControl
	{
		/// <summary>
		/// The setter copies the given settings through their string form into the internal object,
		/// so later edits don't touch the caller's instance; the getter hands out the internal
		/// object itself.
		/// </summary>
		public SettingsPaintShape Shape { get { return m_oShape; } set { m_oShape.FromString(value.ToString()); SettingsUpdate(); } }
		private SettingsPaintShape m_oShape = new SettingsPaintShape();
		public MELSALIO.Controls.GroupBoxCustom GroupAppearance { get { return groupStyle; } }

		public Appearance()
		{
			InitializeComponent();

			comboBoxBrushType.BeginUpdate();
			comboBoxBrushType.Items.Clear();
			comboBoxBrushType.Items.Add(new ComboBoxItem("None", (int)BrushStyles.None));
			comboBoxBrushType.Items.Add(new ComboBoxItem("Solid", (int)BrushStyles.Solid));
			comboBoxBrushType.Items.Add(new ComboBoxItem("Gradient Horizontal", (int)BrushStyles.GradientHorizontal));
			comboBoxBrushType.Items.Add(new ComboBoxItem("Gradient Vertical", (int)BrushStyles.GradientVertical));
			comboBoxBrushType.Items.Add(new ComboBoxItem("Gradient Diagonal1", (int)BrushStyles.GradientDiagonal1));
			comboBoxBrushType.Items.Add(new ComboBoxItem("Gradient Diagonal2", (int)BrushStyles.GradientDiagonal2));
			comboBoxBrushType.Items.Add(new ComboBoxItem("Center Wide", (int)BrushStyles.CenterWide));
			comboBoxBrushType.Items.Add(new ComboBoxItem("Center Spot", (int)BrushStyles.CenterSpot));
			comboBoxBrushType.Items.Add(new ComboBoxItem("Center Cross", (int)BrushStyles.CenterCross));
			comboBoxBrushType.EndUpdate();

			comboBoxPenType.BeginUpdate();
			comboBoxPenType.Items.Clear();
			comboBoxPenType.Items.Add(new ComboBoxItem("None", 0));
			comboBoxPenType.Items.Add(new ComboBoxItem("Single", 1));
			comboBoxPenType.Items.Add(new ComboBoxItem("Double", 2));
			comboBoxPenType.EndUpdate();

			// Every editor reports to the same handler, which rereads all five values at once.
			comboBoxPenType.SelectedIndexChanged += OnSettingsChanged;
			comboBoxBrushType.SelectedIndexChanged += OnSettingsChanged;
			colorBrushColor1.SelectedColorChanged += OnSettingsChanged;
			colorBrushColor2.SelectedColorChanged += OnSettingsChanged;
			colorPenColor.SelectedColorChanged += OnSettingsChanged;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Fills the controls from the current settings once the control loads.
			SettingsUpdate();
		}

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			if (m_bBusy) return;

			m_oShape.BrushType = GetSelectedComboValue(comboBoxBrushType, 1);
			m_oShape.BrushColor1 = colorBrushColor1.SelectedColor;
			m_oShape.BrushColor2 = colorBrushColor2.SelectedColor;
			m_oShape.PenType = GetSelectedComboValue(comboBoxPenType, 1);
			m_oShape.PenColor = colorPenColor.SelectedColor;

			// Repaints whichever control currently holds the group box, which need not be this
			// one, since GroupAppearance exposes it.
			if (groupStyle.Parent != null) groupStyle.Parent.Refresh();
		}

		/// <summary>
		/// Set while SettingsUpdate fills the controls, because setting a selection or color can
		/// raise the change events; without it, each step would write half-updated values back.
		/// </summary>
		private bool m_bBusy = false; // common busy flag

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
			// Unknown values fall back to a clamped index. SettingsUpdate passes 1, which selects
			// the second entry, e.g. "Single" for an unknown pen type.
			oComboBox.SelectedIndex = Math.Max(0, Math.Min(oComboBox.Items.Count - 1, nDefaultSelection));
		}

		private int GetSelectedComboValue(ComboBox oComboBox, int nDefaultValue)
		{
			if (oComboBox.SelectedItem == null) return nDefaultValue;
			// Returns the fallback only when no item is selected; otherwise it returns the stored
			// integer, not the index.
			return (oComboBox.SelectedItem as ComboBoxItem).Value;
		}

		public void SettingsUpdate()
		{
			m_bBusy = true;

			SelectItemInCombo(comboBoxBrushType, m_oShape.BrushType, 1);
			colorBrushColor1.SelectedColor = m_oShape.BrushColor1;
			colorBrushColor2.SelectedColor = m_oShape.BrushColor2;
			SelectItemInCombo(comboBoxPenType, m_oShape.PenType, 1);
			colorPenColor.SelectedColor = m_oShape.PenColor;

			m_bBusy = false;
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
