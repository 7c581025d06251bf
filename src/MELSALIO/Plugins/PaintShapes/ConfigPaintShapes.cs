/*
 * A settings panel that lists the overlay shapes, lets the user add, edit, delete and reorder
 * them, and switches the plugin on or off. Each list entry holds the same SettingsPaintShape
 * object that sits in m_oSettings.Shapes. The list box and the collection are kept in the same
 * order, so delete and move act on both at one index. FromOptions fills the controls, with m_bBusy
 * set so the checkbox handler does not write back while that happens. Adding or editing opens a
 * rectangle-tracker dialog and writes into the shape only when the user confirms.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using MELSALIO.Controls;

namespace MELSALIO.Plugins.PaintShapes
{
	/// <summary>
	/// Configurator for overlayed shapes
	/// </summary>
	public partial class ConfigPaintShapes : ConfigBase
	{
		#region Class ListBoxItem

		/// <summary>
		/// Wraps a settings shape by reference, so an edit to the shape changes the very object
		/// stored in the settings collection.
		/// </summary>
		private class ListBoxItem : Controls.ListBoxCustom.Item
		{
			public SettingsPaintShape Shape;

			public ListBoxItem(SettingsPaintShape oShape)
			{
				Shape = oShape;
				UpdateItemInfo();
			}

			/// <summary>
			/// Uses the type's label and icon, but a non-empty shape name replaces the label while
			/// the type icon stays.
			/// </summary>
			public void UpdateItemInfo()
			{
				string sName = "";
				Image oImage = null;

				// The type codes match the values set by the three Add handlers; any other code
				// leaves the entry without text or image unless it has a name.
				switch (Shape.Type)
				{
					case SettingsPaintShape.c_nTypeRectangle:
						sName = "Rectangle";
						oImage = Properties.Resources.ShapeRectangle16;
						break;

					case SettingsPaintShape.c_nTypeEllipse:
						sName = "Ellipse";
						oImage = Properties.Resources.ShapeEllipse16;
						break;

					case SettingsPaintShape.c_nTypeRoundRectangle:
						sName = "Round Rectangle";
						oImage = Properties.Resources.ShapeRoundRectangle16;
						break;
				}

				if (!String.IsNullOrEmpty(Shape.Name)) sName = Shape.Name;

				Text = sName;
				Indent = 0;
				CanSelect = true;
				Image = oImage;
			}
		}

		#endregion

		#region Fields

		PluginPaintShapes m_oPlugin;
		SettingsPaintShapes m_oSettings;
		/// <summary>
		/// Set while FromOptions or the checkbox handler runs, so a CheckedChanged raised by
		/// writing checkBoxEnable.Checked returns at once instead of writing the value back to the
		/// plugin.
		/// </summary>
		bool m_bBusy;

		#endregion

		#region Constructor/destructor

		public ConfigPaintShapes(PluginPaintShapes oPlugin, Plugins.PaintShapes.SettingsPaintShapes oSettings)
		{
			InitializeComponent();
			
			tools.Renderer = new Controls.Strips.FlatRenderer();

			toolAddRectangle.Click += new EventHandler(toolAddRectangle_Click);
			toolAddEllipse.Click += new EventHandler(toolAddEllipse_Click);
			toolAddRoundRectangle.Click += new EventHandler(toolAddRoundRectangle_Click);
			toolEdit.Click += new EventHandler(toolEdit_Click);
			toolDelete.Click += new EventHandler(toolDelete_Click);
			toolMoveUp.Click += new EventHandler(toolMoveUp_Click);
			toolMoveDown.Click += new EventHandler(toolMoveDown_Click);

			listShapes.MouseDoubleClick += new MouseEventHandler(listShapes_MouseDoubleClick);

			m_oPlugin = oPlugin;
			m_oSettings = oSettings;

			checkBoxEnable.CheckedChanged += new EventHandler(checkBoxEnable_CheckedChanged);
		}

		#endregion

		#region ConfigBase implementation
			
		public override void FromOptions()
		{
			if (m_bBusy) return;
			m_bBusy = true;

			// This assignment can raise CheckedChanged; m_bBusy makes that handler return without
			// acting.
			checkBoxEnable.Checked = m_oPlugin.Enabled;
			
			groupSettings.Enabled = m_oPlugin.Enabled;

			// Rebuilds the whole list from the settings and selects the first entry.
			InitializeList();

			m_bBusy = false;
		}

		#endregion		
		#region Event handlers

		private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bBusy) return;
			m_bBusy = true;

			m_oPlugin.Enabled = checkBoxEnable.Checked;
			
			groupSettings.Enabled = checkBoxEnable.Checked;

			m_bBusy = false;
		}

		/// <summary>
		/// A new shape covers 0.2 to 0.8 on each axis, the middle 60 % in fractional coordinates.
		/// It is added only if the dialog returns OK, and the rebuilt list then selects the first
		/// entry, not the new one.
		/// </summary>
		private void toolAddRectangle_Click(object sender, EventArgs e)
		{
			SettingsPaintShape oShape = new SettingsPaintShape();
			oShape.Type = SettingsPaintShape.c_nTypeRectangle;
			oShape.X1 = 0.2;
			oShape.Y1 = 0.2;
			oShape.X2 = 0.8;
			oShape.Y2 = 0.8;

			if (!EditShape(ref oShape)) return;
			m_oSettings.Shapes.Add(oShape);
			InitializeList();
		}

		private void toolAddEllipse_Click(object sender, EventArgs e)
		{
			SettingsPaintShape oShape = new SettingsPaintShape();
			oShape.Type = SettingsPaintShape.c_nTypeEllipse;
			oShape.X1 = 0.2;
			oShape.Y1 = 0.2;
			oShape.X2 = 0.8;
			oShape.Y2 = 0.8;

			if (!EditShape(ref oShape)) return;
			m_oSettings.Shapes.Add(oShape);
			InitializeList();
		}

		private void toolAddRoundRectangle_Click(object sender, EventArgs e)
		{
			SettingsPaintShape oShape = new SettingsPaintShape();
			oShape.Type = SettingsPaintShape.c_nTypeRoundRectangle;
			oShape.X1 = 0.2;
			oShape.Y1 = 0.2;
			oShape.X2 = 0.8;
			oShape.Y2 = 0.8;

			if (!EditShape(ref oShape)) return;
			m_oSettings.Shapes.Add(oShape);
			InitializeList();
		}

		private void toolEdit_Click(object sender, EventArgs e)
		{
			if (listShapes.SelectedItem == null) return;

			// EditShape writes into this same object, so the settings change without the shape
			// being re-added. The entry's text is not recomputed here.
			SettingsPaintShape oShape = (listShapes.SelectedItem as ListBoxItem).Shape;

			EditShape(ref oShape);
		}

		private void toolDelete_Click(object sender, EventArgs e)
		{
			// SelectedIndex is −1 with no selection, which the range check rejects.
			int nIndex = listShapes.SelectedIndex;
			if (nIndex < 0 || nIndex >= m_oSettings.Shapes.Count) return;

			// Removes at the same index from both lists, which depends on them being in the same
			// order.
			m_oSettings.Shapes.RemoveAt(nIndex);
			listShapes.Items.RemoveAt(nIndex);

			// Selection moves to the previous entry, or stays at 0 when the first one was removed.
			// For example, deleting index 3 of 5 selects 2, and deleting the only entry leaves
			// nothing to select.
			if (nIndex - 1 >= 0) nIndex--;
			if (nIndex < listShapes.Items.Count)
				listShapes.SelectedIndex = nIndex;
		}

		private void toolMoveUp_Click(object sender, EventArgs e)
		{
			int nIndex = listShapes.SelectedIndex;

			// Rejects both no selection (−1) and the top entry.
			if (nIndex < 1) return;

			// Moves up by shifting the entry above down one slot. For example, with index 2
			// selected, the shape at 1 is removed and reinserted at 2, so the selected shape ends
			// at 1.
			SettingsPaintShape oShape = m_oSettings.Shapes[nIndex - 1];
			m_oSettings.Shapes.RemoveAt(nIndex - 1);
			m_oSettings.Shapes.Insert(nIndex, oShape);

			ListBoxItem oItem = (ListBoxItem)listShapes.Items[nIndex - 1];
			listShapes.Items.RemoveAt(nIndex - 1);
			listShapes.Items.Insert(nIndex, oItem);

			listShapes.SelectedIndex = nIndex - 1;
		}

		private void toolMoveDown_Click(object sender, EventArgs e)
		{
			int nIndex = listShapes.SelectedIndex;

			// Covers both no selection (-1) and the bottom entry.
			if (nIndex < 0 || nIndex + 1 >= listShapes.Items.Count) return;

			// Moves the selected shape itself down one slot in both lists, then keeps it selected.
			SettingsPaintShape oShape = m_oSettings.Shapes[nIndex];
			m_oSettings.Shapes.RemoveAt(nIndex);
			m_oSettings.Shapes.Insert(nIndex + 1, oShape);

			ListBoxItem oItem = (ListBoxItem)listShapes.Items[nIndex];
			listShapes.Items.RemoveAt(nIndex);
			listShapes.Items.Insert(nIndex + 1, oItem);

			listShapes.SelectedIndex = nIndex + 1;
		}

		private void listShapes_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Passes null for the event arguments, which toolEdit_Click never reads.
			toolEdit_Click(this, null);
		}

		#endregion

		#region Implementation

		void InitializeList()
		{
			// BeginUpdate and EndUpdate batch the clear and refill into one repaint.
			listShapes.BeginUpdate();
			listShapes.Items.Clear();
			
			foreach (SettingsPaintShape oShape in m_oSettings.Shapes)
				listShapes.Items.Add(new ListBoxItem(oShape));
			
			// Selecting the first entry gives Edit and Delete something to act on right away.
			if (listShapes.Items.Count > 0) listShapes.SelectedIndex = 0;

			listShapes.EndUpdate();
		}

		bool EditShape(ref SettingsPaintShape oShape)
		{
			Designer.Appearance oAppearance = new Designer.Appearance();
			oAppearance.Shape = oShape;

			// Turns the two stored corners into a rectangle whatever their order. For example, X1
			// 0.8 and X2 0.2 give X 0.2 and width 0.6.
			RectangleF oRect = new RectangleF(
				(float)Math.Min(oShape.X1, oShape.X2)
				, (float)Math.Min(oShape.Y1, oShape.Y2)
				, (float)Math.Abs(oShape.X2 - oShape.X1)
				, (float)Math.Abs(oShape.Y2 - oShape.Y1));

			Controls.Tracking.Forms.FormRectTracker oForm = new Controls.Tracking.Forms.FormRectTracker();
			oForm.RectPercent = oRect;
			oForm.ControlTracker.Add(oAppearance.GroupAppearance);
			oForm.RectPainter = oAppearance.Shape;

			oForm.RectTracker.RectMin = new RectangleF(0, 0, 1, 1);

			// On cancel it returns before anything is written, so the shape stays as it was and an
			// Add does not add it.
			if (oForm.ShowDialog() != DialogResult.OK) return false;

			// The appearance is copied back through a ToString and FromString round trip of
			// oAppearance.Shape.
			oShape.FromString(oAppearance.Shape.ToString());
			// The corners come back in order, with X1 and Y1 at the top left and X2 and Y2 at the
			// bottom right.
			oShape.X1 = oForm.RectPercent.Left;
			oShape.Y1 = oForm.RectPercent.Top;
			oShape.X2 = oForm.RectPercent.Right;
			oShape.Y2 = oForm.RectPercent.Bottom;

			return true;
		}

		#endregion
	}
}
