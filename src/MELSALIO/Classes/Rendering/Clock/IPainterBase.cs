using System;
using System.Text;
using System.Drawing;
using System.Xml;

using MELSALIO.Classes.Rendering.Clock.Classes;

namespace MELSALIO.Classes.Rendering.Clock
{
  /// <summary>
  /// Clock painter that draws with color and geometry transformations and reads and writes its
  /// settings as XML.
  /// </summary>
  public interface IPainterBase
  {
    #region Methods

    /// <summary>
    /// paint the clock
    /// </summary>
    /// <param name="oGraphics">graphics instance to use</param>
    /// <param name="oRectangle">bounds in float</param>
    /// <param name="oTime">time to be displayed</param>
    /// <param name="oTransformColor">color transformations</param>
    /// <param name="oTransformGeometry">geometry transformations</param>
    void Draw(Graphics oGraphics, RectangleF oRectangle, DateTime oTime, TransformColor oTransformColor, TransformGeometry oTransformGeometry);

    /// <summary>
    /// set properties from xml data node
    /// </summary>
    /// <param name="oNode">xml node holding the settings</param>
    void FromXmlNode(XmlNode oNode);
    /// <summary>
    /// get clock settings bing turned into a stirng
    /// </summary>
    void ToStringBuilder(StringBuilder oBuilder);
    #endregion
  }
}
