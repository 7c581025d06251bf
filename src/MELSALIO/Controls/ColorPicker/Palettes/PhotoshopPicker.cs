/*
 * Pairs an HSV palette with a vertical hue slider and keeps the two in step. A color set from
 * outside goes to the palette, and the palette's hue goes to the slider. A pick in the palette
 * moves the slider and publishes the color. A slider move swaps only the hue into the palette's
 * current color, publishes it, then hands it to the palette. Each published color is stored in
 * m_oSelectedColor before OnSelectedColorChanged is raised.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using MELSALIO.Controls.ColorPicker.Controls;
using MELSALIO.Controls.ColorPicker.Classes;
using MELSALIO.Controls.ColorPicker.Classes.Colors;



namespace MELSALIO.Controls.ColorPicker.Palettes
{
    public class PhotoshopPicker : PaletteBase
    {
        private PhotoshopPalette photoshopView;
        private ColorSelector colorSelector;



        #region - Component Designer generated code -

        private void InitializeComponent()
        {
            this.colorSelector = new MELSALIO.Controls.ColorPicker.Controls.ColorSelector();
            this.photoshopView = new MELSALIO.Controls.ColorPicker.Controls.PhotoshopPalette();
            this.SuspendLayout();
            // 
            // colorSelector
            // 
            this.colorSelector.Anchor = ((AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Right)));
            this.colorSelector.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.colorSelector.Location = new System.Drawing.Point(251, 0);
            this.colorSelector.Name = "colorSelector";
            this.colorSelector.Size = new System.Drawing.Size(16, 185);
            this.colorSelector.TabIndex = 0;
            this.colorSelector.Text = "colorSelector1";
            this.colorSelector.Value = 0;
            this.colorSelector.Vertical = true;
            // 
            // photoshopView
            // 
            this.photoshopView.Anchor = ((AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
            this.photoshopView.Border3DStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.photoshopView.Location = new System.Drawing.Point(0, 0);
            this.photoshopView.Name = "photoshopView";
            this.photoshopView.Size = new System.Drawing.Size(246, 185);
            this.photoshopView.TabIndex = 1;
            this.photoshopView.Text = "photoshopView1";
            // 
            // PhotoshopPicker
            // 
            this.Controls.Add(this.photoshopView);
            this.Controls.Add(this.colorSelector);
            this.Name = "PhotoshopPicker";
            this.Size = new System.Drawing.Size(267, 185);
            this.ResumeLayout(false);

        }

        #endregion



        #region - Construct object -

        public PhotoshopPicker()
        {
            m_sTitle = "Photoshop Picker";
            m_bSupportAlpha = false;

            InitializeComponent();


            // hook events
            this.photoshopView.SelectedColorChanged +=new EventHandler(photoshopView_SelectedColorChanged);
            this.colorSelector.SelectedValueChanged += new EventHandler(colorSelector_SelectedValueChanged);
        }

        #endregion



        #region - Override methods -

        protected override void OnSetColor(Color value)
        {
            // inherited
            base.OnSetColor(value);

            // select
            this.photoshopView.SelectedAlpha = value.A;
            // Alpha is copied first; the slider then takes its hue from the palette's color, not
            // from value directly.
            this.UpdatePalette(HsvColor.FromColor(value));
            this.UpdateSelector(this.photoshopView.SelectedColor.Hue);
        }

        #endregion



        #region - Handlers -

        private void photoshopView_SelectedColorChanged(object sender, EventArgs e)
        {
            this.UpdateSelector(photoshopView.SelectedColor.Hue);
            m_oSelectedColor = this.photoshopView.SelectedColor.ToColor();
            this.OnSelectedColorChanged();
        }

        private void colorSelector_SelectedValueChanged(object sender, EventArgs e)
        {
            // new value
            int hue = (int)Math.Min(360, Math.Max(0, this.colorSelector.Value));


            // new color
            HsvColor hsv = this.photoshopView.SelectedColor;
            // Saturation and value of the palette's color are kept; only the hue, clamped to 0–360
            // above, is replaced.
            hsv.Hue = hue;

            m_oSelectedColor = hsv.ToColor();
            this.OnSelectedColorChanged();

            // Listeners are notified before the palette receives the new color.
            this.UpdatePalette(hsv);
        }



        private void UpdateSelector(int nNewHue)
        {
            // check gradient
            if (this.colorSelector.Gradient.Count < 1)
            {
                // gradient
                GradientList gradient = new GradientList();
                // Built once, on first use: seven stops at hues 0, 60, …, 360 at full saturation
                // and value, each placed at its own hue as position.
                for (int i = 0; i <= 360; i += 60)
                {
                    gradient.Add(new GradientList.Item(new HsvColor(i, 100, 100).ToColor(), i));
                }
                this.colorSelector.Gradient = gradient;
            }

            // slection
            if (nNewHue != (int)this.colorSelector.Value)
            {
                // Written only when the integer hue differs, so an unchanged hue leaves the slider
                // alone.
                this.colorSelector.Value = nNewHue;
            }
        }

        private void UpdatePalette(HsvColor oHSV)
        {
            this.photoshopView.SelectedColor = oHSV;
        }

        #endregion
    }
}
