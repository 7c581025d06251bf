/*
 * Holds three float scale factors for clock geometry (positions around the center, tick size and
 * font size), each 1 on a new instance, read from an XML node by FromXmlNode and written back as
 * text lines by ToStringBuilder. The two methods handle the same three names in the same order, so
 * what ToStringBuilder writes is what FromXmlNode expects to read.
 */
using System.Text;
using System.Xml;

namespace MELSALIO.Classes.Rendering.Clock.Classes
{
  public class TransformGeometry
  {
    #region Fields

    private float m_fScaleRadius = 1;
    private float m_fScaleTicks = 1;
    private float m_fScaleFont = 1;

    #endregion

    #region Properties

    /// <summary>
    /// Scale of positions based on center
    /// </summary>
    public float ScaleRadius
    {
      get { return m_fScaleRadius; }
      set { m_fScaleRadius = value; }
    }
    /// <summary>
    /// scale of the size of clock ticks
    /// </summary>
    public float ScaleTicks
    {
      get { return m_fScaleTicks; }
      set { m_fScaleTicks = value; }
    }
    /// <summary>
    /// font scaling - size
    /// </summary>
    public float ScaleFont
    {
      get { return m_fScaleFont; }
      set { m_fScaleFont = value; }
    }
    #endregion

    #region Methods

    public void FromXmlNode(XmlNode oNode)
    {
      // All three scales go back to 1 before the null check, so a null node gives identity scaling
      // instead of keeping values from an earlier load.
      m_fScaleRadius = m_fScaleTicks = m_fScaleFont = 1;
      if (oNode == null) return;

      // Each value is passed 1 as its fallback argument and narrowed from double to float.
      m_fScaleRadius = (float)Xml.GetDouble(oNode, "ScaleRadius", 1);
      m_fScaleTicks = (float)Xml.GetDouble(oNode, "ScaleTicks", 1);
      m_fScaleFont = (float)Xml.GetDouble(oNode, "ScaleFont", 1);
    }
    /// <summary>
    /// Appends one line per factor to the caller's builder and does not clear it first.
    /// </summary>
    public void ToStringBuilder(StringBuilder oBuilder)
    {
      oBuilder.AppendLine(Xml.SetDouble("ScaleRadius", m_fScaleRadius));
      oBuilder.AppendLine(Xml.SetDouble("ScaleTicks", m_fScaleTicks));
      oBuilder.AppendLine(Xml.SetDouble("ScaleFont", m_fScaleFont));
    }
    #endregion
  }
}
