/*
 * Holds the clock's drawing settings for the center shape, the ticks, the arrows and the digits,
 * and moves them to and from XML. Each class starts its fields at fixed values, and FromXmlNode
 * reads every value through the Xml helpers, passing that same starting value as the fallback
 * argument. ToStringBuilder writes one element per value in the same order it is read. A nested
 * Shape is loaded from a "Shape" child node and written wrapped in <Shape> tags, so the output can
 * be read back by FromXmlNode. A null node leaves every value as it was.
 */
using System.Text;
using System.Drawing;
using System.Xml;
using System.ComponentModel;

namespace MELSALIO.Classes.Rendering.Clock.Classes
{
	#pragma warning disable 1591

	/// <summary>
	/// Center object settings
	/// </summary>
	public class CenterShape
	{
		#region Properties

		bool m_bVisible = true;

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		/// <summary>
		/// Created with the object so FromXmlNode can load the shape in place instead of building a
		/// new one.
		/// </summary>
		Shape m_oShape = new Shape();

		/// <summary>
		/// Lets a property grid expand the nested Shape and edit its own properties.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Shape Shape { get { return m_oShape; } set { m_oShape = value; } }

		double m_dSize = 1;

		public double Size
		{
			get { return m_dSize; }
			set { m_dSize = value; }
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Overwrites each field from the node. The shape is not replaced: its own FromXmlNode
		/// fills the existing object from the "Shape" child.
		/// </summary>
		public void FromXmlNode(XmlNode oNode)
		{
			if (oNode == null) return;

			m_bVisible = Xml.GetBool(oNode, "Visible", true);
			m_oShape.FromXmlNode(oNode.SelectSingleNode("Shape"));
			m_dSize = Xml.GetDouble(oNode, "Size", 1);
		}

		/// <summary>
		/// Writes only the inner elements, so the caller supplies the enclosing element. The
		/// &lt;Shape&gt; wrapper matches the SelectSingleNode("Shape") lookup in FromXmlNode.
		/// </summary>
		public void ToStringBuilder(StringBuilder oBuilder)
		{
			oBuilder.AppendLine(Xml.SetBool("Visible", m_bVisible));
			oBuilder.AppendLine("<Shape>");
			m_oShape.ToStringBuilder(oBuilder);
			oBuilder.AppendLine("</Shape>");
			oBuilder.AppendLine(Xml.SetDouble("Size", m_dSize));
		}

		#endregion
	}

	/// <summary>
	/// Tick's object settings
	/// </summary>
	public class Ticks
	{
		#region Properties

		bool m_bVisible = true;

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		Shape m_oShape = new Shape();

		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Shape Shape { get { return m_oShape; } set { m_oShape = value; } }

		double m_dPosition = 1;

		public double Position
		{
			get { return m_dPosition; }
			set { m_dPosition = value; }
		}

		double m_dWidth = 1;

		public double Width
		{
			get { return m_dWidth; }
			set { m_dWidth = value; }
		}

		double m_dLength = 1;

		public double Length
		{
			get { return m_dLength; }
			set { m_dLength = value; }
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Same pattern as CenterShape, with the three doubles each falling back to 1.
		/// </summary>
		public void FromXmlNode(XmlNode oNode)
		{
			if (oNode == null) return;

			m_bVisible = Xml.GetBool(oNode, "Visible", true);
			m_oShape.FromXmlNode(oNode.SelectSingleNode("Shape"));
			m_dPosition = Xml.GetDouble(oNode, "Position", 1);
			m_dWidth = Xml.GetDouble(oNode, "Width", 1);
			m_dLength = Xml.GetDouble(oNode, "Length", 1);
		}

		public void ToStringBuilder(StringBuilder oBuilder)
		{
			oBuilder.AppendLine(Xml.SetBool("Visible", m_bVisible));
			oBuilder.AppendLine("<Shape>");
			m_oShape.ToStringBuilder(oBuilder);
			oBuilder.AppendLine("</Shape>");
			oBuilder.AppendLine(Xml.SetDouble("Position", m_dPosition));
			oBuilder.AppendLine(Xml.SetDouble("Width", m_dWidth));
			oBuilder.AppendLine(Xml.SetDouble("Length", m_dLength));
		}

		#endregion
	}

	/// <summary>
	/// Adds no members, so arrows keep the same fields and the same XML layout as ticks.
	/// </summary>
	public class Arrows : Ticks
	{
		public Arrows()
			: base()
		{
		}
	}

	/// <summary>
	/// Digit's object settings
	/// </summary>
	public class Digits
	{
		#region Properties

		bool m_bVisible = true;

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		/// <summary>
		/// Defaults to Arial 10; FromXmlNode passes the same font as its fallback.
		/// </summary>
		Font m_oFont = new Font("Arial", 10);

		public Font Font
		{
			get { return m_oFont; }
			set { m_oFont = value; }
		}

		Color m_oColor = Color.Black;

		public Color Color
		{
			get { return m_oColor; }
			set { m_oColor = value; }
		}

		double m_dPosition = 1;

		public double Position
		{
			get { return m_dPosition; }
			set { m_dPosition = value; }
		}

		double m_dSize = 1;

		public double Size
		{
			get { return m_dSize; }
			set { m_dSize = value; }
		}

		bool m_bVertical = true;

		public bool Vertical
		{
			get { return m_bVertical; }
			set { m_bVertical = value; }
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Unlike the other classes there is no nested shape here; the font and color go through
		/// their own Xml helpers.
		/// </summary>
		public void FromXmlNode(XmlNode oNode)
		{
			if (oNode == null) return;

			m_bVisible = Xml.GetBool(oNode, "Visible", true);
			// A new fallback font is built on every load.
			m_oFont = Xml.GetFont(oNode, "Font", new Font("Arial", 10));
			m_oColor = Xml.GetColor(oNode, "Color", Color.Black);
			m_dPosition = Xml.GetDouble(oNode, "Position", 1);
			m_dSize = Xml.GetDouble(oNode, "Size", 1);
			m_bVertical = Xml.GetBool(oNode, "Vertical", true);
		}

		public void ToStringBuilder(StringBuilder oBuilder)
		{
			oBuilder.AppendLine(Xml.SetBool("Visible", m_bVisible));
			oBuilder.AppendLine(Xml.SetFont("Font", m_oFont));
			oBuilder.AppendLine(Xml.SetColor("Color", m_oColor));
			oBuilder.AppendLine(Xml.SetDouble("Position", m_dPosition));
			oBuilder.AppendLine(Xml.SetDouble("Size", m_dSize));
			oBuilder.AppendLine(Xml.SetBool("Vertical", m_bVertical));
		}

		#endregion
	}

	#pragma warning restore 1591
}
