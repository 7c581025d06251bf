/*
 * Describes one filled and outlined shape for the clock renderer and paints it. Draw picks a
 * GraphicsPath builder from ShapeType and maps the three stored colors through the passed
 * TransformColor. It then fills the path with a brush chosen by FillType and strokes it with a pen
 * chosen by BorderType. FromXmlNode and ToStringBuilder move the same eight settings in and out of
 * XML through the Xml helper. All state lives in plain fields behind pass-through properties, so
 * callers may change any setting between draws.
 */
using System.Text;
using System.Drawing;
using System.Xml;

namespace MELSALIO.Classes.Rendering.Clock.Classes
{
	public class Shape
	{
		/// <summary>
		/// Shape kinds. Any value at or above the triangle kind is also drawn as a triangle, and
		/// the excess is passed on as its variant.
		/// </summary>
		public const int c_nShapeTypeEllipse = 0;
		public const int c_nShapeTypeRectangle = 1;
		public const int c_nShapeTypeDiamond = 2;
		public const int c_nShapeTypeTriangle = 3;

		private int m_nShapeType = c_nShapeTypeEllipse;
		public int ShapeType
		{
			get { return m_nShapeType; }
			set { m_nShapeType = value; }
		}

		/// <summary>
		/// Corner rounding is passed only to the rectangle path builder; the other shapes ignore
		/// it.
		/// </summary>
		private double m_dShapeRound = 0;
		public double ShapeRound
		{
			get { return m_dShapeRound; }
			set { m_dShapeRound = value; }
		}

		private Color m_oFillColor1 = Color.White;
		public Color FillColor1
		{
			get { return m_oFillColor1; }
			set { m_oFillColor1 = value; }
		}

		private Color m_oFillColor2 = Color.LightGray;
		public Color FillColor2
		{
			get { return m_oFillColor2; }
			set { m_oFillColor2 = value; }
		}

		/// <summary>
		/// Draw casts this to Service.BrushStyles, so it must hold a value of that enum.
		/// </summary>
		private int m_nFillType = 0;
		public int FillType
		{
			get { return m_nFillType; }
			set { m_nFillType = value; }
		}
		
		private int m_nBorderType = 2;
		private double m_dBorderSize = 1.0;
		private Color m_oBorderColor = Color.Gray;

		public Color BorderColor
		{
			get { return m_oBorderColor; }
			set { m_oBorderColor = value; }
		}

		public double BorderSize
		{
			get { return m_dBorderSize; }
			set { m_dBorderSize = value; }
		}

		public int BorderType
		{
			get { return m_nBorderType; }
			set { m_nBorderType = value; }
		}

		public void Draw(Graphics oGraphics, RectangleF oRectangle, float fSizeKoef, TransformColor oTransformColor)
		{
			// Colors are mapped at draw time and the stored fields stay unchanged, so one shape
			// can be drawn under different color transforms.
			Color oFill1 = oTransformColor[m_oFillColor1];
			Color oFill2 = oTransformColor[m_oFillColor2];
			Color oBorder = oTransformColor[m_oBorderColor];

			System.Drawing.Drawing2D.GraphicsPath oPath = null;
			if (m_nShapeType == c_nShapeTypeEllipse)
			{
				oPath = Service.CreatePathEllipse(oRectangle);
			}
			else if (m_nShapeType == c_nShapeTypeRectangle)
			{
				oPath = Service.CreatePathRectangle(oRectangle, m_dShapeRound);
			}
			else if (m_nShapeType == c_nShapeTypeDiamond)
			{
				oPath = Service.CreatePathDiamond(oRectangle);
			}
			else if (m_nShapeType >= c_nShapeTypeTriangle)
			{
				// The offset from the triangle kind selects the triangle variant: ShapeType 5
				// passes 2.
				oPath = Service.CreatePathTriangle(oRectangle, m_nShapeType - c_nShapeTypeTriangle);
			}

			Brush oBrush = Service.CreateBrush(oRectangle,
				(Service.BrushStyles)m_nFillType,
				oFill1, oFill2);
			// A null brush skips the fill, and a null pen below skips the outline.
			if (oBrush != null)
			{
				oGraphics.FillPath(oBrush, oPath);
				oBrush.Dispose();
			}

			// The border width scales with fSizeKoef: BorderSize 1.0 at a factor of 2.5 gives a
			// pen 2.5 units wide.
			Pen oPen = Service.CreatePen(m_nBorderType, oBorder, m_dBorderSize * fSizeKoef);
			if (oPen != null)
			{
				oGraphics.DrawPath(oPen, oPath);
				oPen.Dispose();
			}
			if (oPath != null) oPath.Dispose();
		}

		public void FromXmlNode(XmlNode oNode)
		{
			if (oNode == null)
			{
				return;
			}

			// These defaults match the field initializers, so a node lacking an element leaves
			// that setting as a new instance would have it.
			m_nShapeType = Xml.GetInt(oNode, "ShapeType", c_nShapeTypeEllipse);
			m_dShapeRound = Xml.GetDouble(oNode, "ShapeRound", 0.0);

			m_nFillType = Xml.GetInt(oNode, "FillType", 0);
			// The element names FillColo1 and FillColo2 are shared with ToStringBuilder. Renaming
			// them on one side alone would drop saved fill colors.
			m_oFillColor1 = Xml.GetColor(oNode, "FillColo1", Color.White);
			m_oFillColor2 = Xml.GetColor(oNode, "FillColo2", Color.LightGray);

			m_nBorderType = Xml.GetInt(oNode, "BorderType", 2);
			m_dBorderSize = Xml.GetDouble(oNode, "BorderSize", 1.0);
			m_oBorderColor = Xml.GetColor(oNode, "BorderColor", Color.Gray);
		}

		/// <summary>
		/// Appends one XML element line per setting, under the same names FromXmlNode reads. The
		/// caller supplies any enclosing element.
		/// </summary>
		public void ToStringBuilder(StringBuilder oBuilder)
		{
			oBuilder.AppendLine(Xml.SetInt("ShapeType", m_nShapeType));
			oBuilder.AppendLine(Xml.SetDouble("ShapeRound", m_dShapeRound));

			oBuilder.AppendLine(Xml.SetInt("FillType", m_nFillType));
			oBuilder.AppendLine(Xml.SetColor("FillColo1", m_oFillColor1));
			oBuilder.AppendLine(Xml.SetColor("FillColo2", m_oFillColor2));

			oBuilder.AppendLine(Xml.SetInt("BorderType", m_nBorderType));
			oBuilder.AppendLine(Xml.SetDouble("BorderSize", m_dBorderSize));
			oBuilder.AppendLine(Xml.SetColor("BorderColor", m_oBorderColor));
		}
	}
}
