/*
 * A palette page pairing an HSV area with a vertical brightness slider. Picking on the area takes
 * its color and rebuilds the slider; moving the slider keeps the area color's hue and saturation
 * and replaces only its value. A color set from outside goes through OnSetColor into both
 * controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MELSALIO.Controls.ColorPicker.Classes.Colors;
using MELSALIO.Controls.ColorPicker.Classes;

namespace MELSALIO.Controls.ColorPicker.Palettes
{
  public class HSVPicker : PaletteBase
  {
    #region control definition

    private Controls.HsvPalette hsvPalette;
    private Controls.ColorSelector colorSelector;

    private void InitializeComponent()
    {
      this.colorSelector = new global::MELSALIO.Controls.ColorPicker.Controls.ColorSelector();
      this.hsvPalette = new global::MELSALIO.Controls.ColorPicker.Controls.HsvPalette();
      this.SuspendLayout();
      // 
      // colorSelector
      // 
      this.colorSelector.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
      this.colorSelector.Border3DStyle = Border3DStyle.SunkenOuter;
      this.colorSelector.Location = new Point(251, 0);
      this.colorSelector.Name = "colorSelector";
      this.colorSelector.Size = new Size(16, 185);
      this.colorSelector.TabIndex = 0;
      this.colorSelector.Text = "colorSelector1";
      this.colorSelector.Value = 0;
      this.colorSelector.Vertical = true;
      // 
      // hsvPalette
      // 
      this.hsvPalette.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left | AnchorStyles.Right)));
      this.hsvPalette.Border3DStyle = Border3DStyle.SunkenOuter;
      this.hsvPalette.Location = new Point(0, 0);
      this.hsvPalette.Name = "hsvPalette";
      this.hsvPalette.Size = new Size(246, 185);
      this.hsvPalette.TabIndex = 1;
      this.hsvPalette.Text = "hsvPalette1";
      // 
      // HSVPiker
      // 
      this.Controls.Add(this.hsvPalette);
      this.Controls.Add(this.colorSelector);
      this.Name = "HSVPiker";
      this.Size = new Size(267, 185);
      this.ResumeLayout(false);

    }

    #endregion

    public HSVPicker()
    {
      m_sTitle = "HSV Picker";
      m_bSupportAlpha = false;
      InitializeComponent();

      hsvPalette.SelectedColorChanged += hsvPalette_SelectedColorChanged;
      colorSelector.SelectedValueChanged += colorSelector_SelectedValueChanged;
    }

    protected override void OnSetColor(Color oColor)
    {
      base.OnSetColor(oColor);
      hsvPalette.SelectedColor = m_oSelectedColor;
      UpdateSelector();
    }

    private void hsvPalette_SelectedColorChanged(object sender, EventArgs e)
    {
      m_oSelectedColor = hsvPalette.SelectedColor;
      OnSelectedColorChanged();
      UpdateSelector();
    }

    /// <summary>
    /// Works from the area's color rather than the stored one, so each slider move starts from the
    /// same hue and saturation. The slider runs from 0 at the top (value 100) to 1 at the bottom
    /// (value 0): 0.25 gives 75, and results are clamped to 0..100.
    /// </summary>
    void colorSelector_SelectedValueChanged(object sender, EventArgs e)
    {
      Color oCenter = hsvPalette.SelectedColor;
      double fValue = colorSelector.Value;
      HsvColor oColor = HsvColor.FromColor(hsvPalette.SelectedColor);
      oColor.Value = (int)(Math.Min(100, Math.Max(0, 100 - (fValue * 100))));
      m_oSelectedColor = oColor.ToColor();
      OnSelectedColorChanged();
    }

    /// <summary>
    /// Builds a gradient from full value at 0 to black at 1, keeping the current alpha, and places
    /// the slider at (100 - value) / 100, so a value of 40 sits at 0.6.
    /// </summary>
    private void UpdateSelector()
    {
      HsvColor oColor = HsvColor.FromColor(m_oSelectedColor);
      int nValue = oColor.Value;
      GradientList oGradient = new GradientList();
      oColor.Value = 100;
      oGradient.Add(new GradientList.Item(Color.FromArgb(m_oSelectedColor.A, oColor.ToColor()), 0));
      oColor.Value = 0;
      oGradient.Add(new GradientList.Item(Color.FromArgb(m_oSelectedColor.A, oColor.ToColor()), 1));
      colorSelector.Gradient = oGradient;
      colorSelector.Value = (100 - nValue) / 100.0;
    }
  }
}
