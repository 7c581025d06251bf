/*
 * Plugin that keeps a list of shape settings, stores them as repeated "Shape" values in its
 * options group and paints each one onto the target surface. FromOptions rebuilds the list and
 * then refreshes the config control. ToOptions writes back one string per shape. Draw turns each
 * shape's coordinates into a pixel rectangle and lets the shape paint itself. The private Draw
 * helpers build the same rectangle in integers and call the shared paint routines directly.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using MELSALIO.Classes.Options;
using MELSALIO.Controls;

namespace MELSALIO.Plugins.PaintShapes
{
  public class PluginPaintShapes : PluginBase
  {
    #region Constructors

    public PluginPaintShapes(PluginManager oManager)
      : base(oManager)
    {
      m_sName = "Paint Shapes";
      m_oImage = Properties.Resources.Shapes16;
      m_bEnabled = true;
      m_sOptionsGroup = "PaintShapes";
      m_nUpdateInterval = -1;

      // Field initializers run before this body, so m_oSettings already exists here. The config
      // control gets that same instance, so it and the plugin share one shape list.
      m_oConfig = new ConfigPaintShapes(this, m_oSettings);
    }
    #endregion

    #region Fields

    private ConfigPaintShapes m_oConfig;
    private SettingsPaintShapes m_oSettings = new SettingsPaintShapes();

    #endregion

    #region Properties

    public override ConfigBase ConfigControl
    {
      get { return m_oConfig; }
    }
    #endregion

    #region Methods

    public override void FromOptions(FileBase oOptions)
    {
      base.FromOptions(oOptions);

      // Clear runs before re-adding, so loading twice does not duplicate shapes.
      List<string> lsValues = oOptions.GetValues(m_sOptionsGroup, "Shape");
      m_oSettings.Shapes.Clear();

      SettingsPaintShape oSettingsPaintShape;
      foreach (string sValue in lsValues)
      {
        oSettingsPaintShape = new SettingsPaintShape();
        // Strings that FromString rejects are dropped without notice.
        if (oSettingsPaintShape.FromString(sValue))
          m_oSettings.Shapes.Add(oSettingsPaintShape);
      }

      // Runs after the list is rebuilt, so the config control shows the loaded shapes.
      m_oConfig.FromOptions();
    }
    public override void ToOptions(FileBase oOptions)
    {
      base.ToOptions(oOptions);

      List<string> lsValues = new List<string>();
      foreach (SettingsPaintShape oSettingsPaintShape in m_oSettings.Shapes)
        lsValues.Add(oSettingsPaintShape.ToString());
      // Writes the whole list, which is empty when there are no shapes.
      oOptions.SetValues(m_sOptionsGroup, "Shape", lsValues);
    }

    public override void Draw(System.Drawing.Graphics oGraphics, int nWidth, int nHeight)
    {
      if (!m_bEnabled)
        return;

      // An exception from any shape is swallowed here and ends the loop, so shapes after it are
      // not drawn.
      try
      {
        // These quality modes are set on the caller's Graphics and are not restored afterwards.
        oGraphics.SmoothingMode = SmoothingMode.HighQuality;
        oGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        oGraphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
        oGraphics.CompositingQuality = CompositingQuality.HighQuality;

        float fX1, fY1, fX2, fY2;
        RectangleF oRectangle;

        foreach (SettingsPaintShape oSettingsPaintShape in m_oSettings.Shapes)
        {
          // The int cast truncates toward zero before the value is stored as a float, so corners
          // land on whole pixels. For example, width 200 with X1 0.75 gives 150.
          fX1 = (int)(nWidth * oSettingsPaintShape.X1);
          fY1 = (int)(nHeight * oSettingsPaintShape.Y1);
          fX2 = (int)(nWidth * oSettingsPaintShape.X2);
          fY2 = (int)(nHeight * oSettingsPaintShape.Y2);
          // Min and Abs let the two corners come in any order. With X1 at 150 and X2 at 50, x is
          // 50 and width is 100, never negative.
          oRectangle = new RectangleF
            (
            System.Math.Min(fX1, fX2),
            System.Math.Min(fY1, fY2),
            System.Math.Abs(fX2 - fX1),
            System.Math.Abs(fY2 - fY1)
            );

          oSettingsPaintShape.Draw(oGraphics, oRectangle);
        }
      }
      catch 
      {
      }
    }
    /// <summary>
    /// PenType and BrushType are cast straight to the paint enums, and 0 is passed as the final
    /// argument.
    /// </summary>
    private void DrawRectangle(Graphics oGraphics, int nWidth, int nHeight, SettingsPaintShape oShape)
    {
      int nX1 = (int)(nWidth * oShape.X1);
      int nY1 = (int)(nHeight * oShape.Y1);
      int nX2 = (int)(nWidth * oShape.X2);
      int nY2 = (int)(nHeight * oShape.Y2);

      Rectangle oRectange = new Rectangle(
        System.Math.Min(nX1, nX2),
        System.Math.Min(nY1, nY2),
        System.Math.Abs(nX2 - nX1),
        System.Math.Abs(nY2 - nY1)
        );

      MELSALIO.Classes.Rendering.Paint.Main.DrawRectangle(oGraphics, oRectange,
        (MELSALIO.Classes.Rendering.Paint.PenStyles)oShape.PenType, oShape.PenColor,
        (MELSALIO.Classes.Rendering.Paint.BrushStyles)oShape.BrushType, oShape.BrushColor1, oShape.BrushColor2,
        0);
    }
    /// <summary>
    /// Same rectangle mapping as DrawRectangle, but draws an ellipse inside that rectangle with the
    /// cast pen and brush styles.
    /// </summary>
    private void DrawEllipse(Graphics oGraphics, int nWidth, int nHeight, SettingsPaintShape oShape)
    {
      int nX1 = (int)(nWidth * oShape.X1);
      int nY1 = (int)(nHeight * oShape.Y1);
      int nX2 = (int)(nWidth * oShape.X2);
      int nY2 = (int)(nHeight * oShape.Y2);

      Rectangle oRectange = new Rectangle(
        System.Math.Min(nX1, nX2),
        System.Math.Min(nY1, nY2),
        System.Math.Abs(nX2 - nX1),
        System.Math.Abs(nY2 - nY1)
        );

      MELSALIO.Classes.Rendering.Paint.Main.DrawEllipse(oGraphics, oRectange, 
        (MELSALIO.Classes.Rendering.Paint.PenStyles)oShape.PenType, oShape.PenColor,
        (MELSALIO.Classes.Rendering.Paint.BrushStyles)oShape.BrushType, oShape.BrushColor1, oShape.BrushColor2
        );

    }
    private void DrawRoundRectangle(Graphics oGraphics, int nWidth, int nHeight, SettingsPaintShape oShape)
    {
      int nX1 = (int)(nWidth * oShape.X1);
      int nY1 = (int)(nHeight * oShape.Y1);
      int nX2 = (int)(nWidth * oShape.X2);
      int nY2 = (int)(nHeight * oShape.Y2);

      Rectangle oRectange = new Rectangle(
        System.Math.Min(nX1, nX2),
        System.Math.Min(nY1, nY2),
        System.Math.Abs(nX2 - nX1),
        System.Math.Abs(nY2 - nY1)
        );

      MELSALIO.Classes.Rendering.Paint.PenStyles eStyle = MELSALIO.Classes.Rendering.Paint.PenStyles.None;
      // Only PenType 1 and 2 map to the round pen styles. Every other value leaves the pen at
      // None.
      switch (oShape.PenType)
      {
        case 1: eStyle = MELSALIO.Classes.Rendering.Paint.PenStyles.Round1; break;
        case 2: eStyle = MELSALIO.Classes.Rendering.Paint.PenStyles.Round2; break;
      }

      // Same routine as DrawRectangle, but passes 5 instead of 0 as the final argument.
      MELSALIO.Classes.Rendering.Paint.Main.DrawRectangle(oGraphics, oRectange,
        eStyle, oShape.PenColor,
        (MELSALIO.Classes.Rendering.Paint.BrushStyles)oShape.BrushType, oShape.BrushColor1, oShape.BrushColor2,
        5);
    }
    #endregion
  }
}
