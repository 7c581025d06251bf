using System;
using System.Drawing;

namespace MELSALIO.Classes.Rendering.Clock.Classes
{
  /// <summary>
  /// Colors will be transformed for painting the clock - theme based color changes
  /// </summary>
  public class TransformColor
  {
    #region Fields

    private Color m_oColorBase = Color.White;

    private bool m_bInvert;
    private int m_nHue;
    private int m_nValue;
    private int m_nSaturation;

    #endregion

    #region Indexer

    /// <summary>
    /// apply the transformation
    /// </summary>
    /// <param name="oColor">color to transform</param>
    /// <returns>transformed color</returns>
    public Color this[Color oColor]
    {
      get
      {
        // Output alpha is the color alpha scaled by the base alpha, e.g. 200 with base 128 gives
        // 100.
        int nA = oColor.A * m_oColorBase.A / 255;

        // With all offsets zero the HSV round trip is skipped and the color is kept as is.
        if (m_nHue != 0 || m_nValue != 0 || m_nSaturation != 0)
        {
          Classes.HsvColor oHsv = Classes.HsvColor.FromColor(oColor);
          // Value is shifted by the base value minus 100 and clamped at 0 from below only.
          oHsv.Value = System.Math.Max(0, oHsv.Value + m_nValue);
          // Hue blends toward the base hue by saturation percent, e.g. hue 0, base hue 200,
          // saturation 50 gives 100.
          oHsv.Hue = System.Math.Min(359, (oHsv.Hue * (100 - m_nSaturation) + m_nHue * m_nSaturation) / 100);
          oColor = oHsv.ToColor();
        }

        int nR = oColor.R;
        int nG = oColor.G;
        int nB = oColor.B;
        if (m_bInvert)
        {
          nR = 255 - nR;
          nG = 255 - nG;
          nB = 255 - nB;
        }

        return Color.FromArgb(nA, nR, nG, nB);
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// create the color transformations
    /// </summary>
    /// <param name="oColorBase">base color the transformations are derived from</param>
    /// <param name="bInvert">invert the colors</param>
    public void Create(Color oColorBase, bool bInvert)
    {
      m_oColorBase = oColorBase;
      m_bInvert = bInvert;
      m_nHue = 0;
      m_nValue = 0;
      m_nSaturation = 0;

      // A fully transparent base color leaves every offset at zero, so only alpha scaling and
      // inversion apply.
      if (oColorBase.A > 0)
      {
        Classes.HsvColor oHsv = Classes.HsvColor.FromColor(oColorBase);
        m_nHue = oHsv.Hue;
        m_nValue = oHsv.Value - 100;
        m_nSaturation = oHsv.Saturation;
      }
    }
    #endregion
  }


}
