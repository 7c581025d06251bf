/*
 * A palette control that shows its colors as a list box and keeps the list selection and the
 * palette's selected color in step in both directions. Setting SelectedColor selects the first
 * list item with the same ARGB value. When the user picks an item, its color becomes the selected
 * color and SelectedColorChanged is raised. Derived palettes fill the list after this constructor
 * has created it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MELSALIO.Controls.ColorPicker.Controls;

namespace MELSALIO.Controls.ColorPicker.Palettes
{
    /// <summary>
    /// color list-based palette
    /// </summary>
    public class ColorsBase : PaletteBase
    {
        #region Data
        /// <summary>
        /// list with color items
        /// </summary>
        protected ListBoxColors list;
        #endregion


        #region Inner methods

        /// <summary>
        /// initializes user interface
        /// </summary>
        private void InitializeComponent()
        {
            this.list = new MELSALIO.Controls.ColorPicker.Controls.ListBoxColors();

            this.SuspendLayout();

            this.list.Dock = DockStyle.Fill;
            this.list.DrawMode = DrawMode.OwnerDrawFixed;
            this.list.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.list.FormattingEnabled = true;
            this.list.IntegralHeight = false;
            this.list.ItemHeight = 16;
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Name = "list";
            this.list.SelectedItem = null;
            this.list.Size = new System.Drawing.Size(150, 150);
            this.list.TabIndex = 0;

            this.Controls.Add(this.list);
            this.Name = "ColorsBase";
            this.ResumeLayout(false);
        }
        #endregion


        #region Construct/destruct
        /// <summary>
        /// constructor
        /// </summary>
        public ColorsBase()
        {
            InitializeComponent();

            // The handler can only be attached after InitializeComponent has created the list.
            list.SelectedIndexChanged += new EventHandler(list_SelectedIndexChanged);
        }
        #endregion


        #region Inherited

        /// <summary>
        /// sets current selected color
        /// </summary>
        /// <param name="oColor"></param>
        protected override void OnSetColor(Color oColor)
        {
            base.OnSetColor(oColor);

            // Comparing ToArgb values lets a named color match an item built from equal ARGB
            // numbers; if nothing matches, the stored color still changes but the list selection
            // stays as it was.
            int nValue = this.m_oSelectedColor.ToArgb();
            for (int nIndex = 0; nIndex < list.Items.Count; nIndex++)
            {
                ListBoxColors.Item oItem = (ListBoxColors.Item)list.Items[nIndex];
                if (nValue == oItem.Color.ToArgb())
                {
                    // Setting SelectedIndex can run list_SelectedIndexChanged, so a programmatic
                    // set may also raise SelectedColorChanged.
                    list.SelectedIndex = nIndex;
                    break;
                }
            }
        }

        /// <summary>
        /// list selection index changed
        /// </summary>
        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the selection has been cleared, and no color change is
            // reported then.
            if (list.SelectedItem == null) return;

            m_oSelectedColor = list.SelectedItem.Color;
            OnSelectedColorChanged();
        }
        #endregion
    }
}
