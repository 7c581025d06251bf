/*
 * Loads an analog clock description from an XML file and paints it through both the clock and the
 * rectangle painter contracts. Create must succeed before anything is drawn. Until then m_oPainter
 * stays null and both Draw overloads return without painting. Each clock Draw rebuilds the shared
 * color transform from the caller's base color and invert flag, then hands the stored geometry
 * transform to the painter.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

using MELSALIO.Classes.Rendering.Clock;
using MELSALIO.Classes.Rendering.Clock.Classes;

namespace MELSALIO.Plugins.PaintClock.Painters
{
  public class XmlPainter : IClockPainter, MELSALIO.Controls.Tracking.Rect.IRectPainter
  {
    #region Fields

    private IPainterBase m_oPainter;

    private TransformColor m_oTransformColor = new TransformColor();
    private TransformGeometry m_oTransformGeometry = new TransformGeometry();

    #endregion

    #region Methods

    /// <summary>
    /// Create the clock painter
    /// </summary>
    /// <param name="sFilePath">path to xml file containing the clock painter</param>
    /// <returns>true if sucessfull</returns>
    public bool Create(string sFilePath)
    {
      try
      {
        // load xml file
        XmlDocument oDoc = new XmlDocument();
        // With no resolver, external entities and DTD references in the file are not fetched while
        // loading.
        oDoc.XmlResolver = null;
        oDoc.Load(sFilePath);

        // find node named "Clock"
        XmlNode oNode = oDoc.SelectSingleNode("Clock");
        // Returns false without touching m_oPainter or the geometry, so a painter from an earlier
        // successful Create stays in use.
        if (oNode == null) return false;

        // load painter
        MELSALIO.Classes.Rendering.Clock.PainterAnalog oPainter = new MELSALIO.Classes.Rendering.Clock.PainterAnalog();
        oPainter.FromXmlNode(oNode);

        // load transformations
        XmlNode oNode1 = oNode.SelectSingleNode("TransformGeometry");
        // When the node is absent, the geometry keeps its current scales, which are 1 on a fresh
        // instance.
        if (oNode1 != null) m_oTransformGeometry.FromXmlNode(oNode1);

        // The second-hand arrow is hidden before the painter is stored.
        oPainter.ArrowSecond.Visible = false;

        // successfully loaded
        m_oPainter = oPainter;
      }
      catch
      {
        // Any exception from loading, parsing or setup clears the painter, so later Draw calls
        // paint nothing.
        m_oPainter = null;
      }


      return (null != m_oPainter);
    }

    public void Draw(Graphics oGraphics, RectangleF oRectangle, DateTime oTime, Color oBaseColor, bool bInvertColors)
    {
      if (m_oPainter == null) return;

      // Overwrites the single shared transform on every call, so it always reflects the latest
      // base color and invert flag.
      m_oTransformColor.Create(oBaseColor, bInvertColors);

      m_oPainter.Draw(oGraphics, oRectangle, oTime, m_oTransformColor, m_oTransformGeometry);
    }



    #endregion


    #region IRectPainter Members


    public void Draw(Graphics oGraphics, RectangleF oRectangle)
    {
      // Renders the current time with a white base and no inversion.
      Draw(oGraphics, oRectangle, DateTime.Now, Color.White, false);
    }

    #endregion
  }
}
