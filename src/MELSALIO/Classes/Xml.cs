/*
 * Static helpers that read typed values from an XmlNode and build XML fragments as strings. The
 * Get methods find a child element by XPath or an attribute, then parse its text with the
 * invariant culture. They fall back to the caller's default when the value is absent, fails to
 * parse or throws. The Set methods write the formats those readers expect: "1"/"0" for booleans,
 * "X|Y" for points and sizes, and a packed ARGB integer for colors. FindNode and FindNodes walk a
 * path of child names, matched ignoring case.
 */
using System;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Globalization;
using System.Collections.Generic;

namespace MELSALIO.Classes
{
    public class Xml
    {
        /// <summary>
        /// Attribute names are compared ignoring case and the first match wins. A node with no
        /// attribute collection, such as a text node, throws inside the try and yields sDefValue;
        /// an attribute whose value is null gives "".
        /// </summary>
        public static string FindAttribute(XmlNode oNode, string sAttributeName, string sDefValue)
        {
            try
            {
                for (int i = 0; i < oNode.Attributes.Count; i++)
                {
                    if (0 == string.Compare(oNode.Attributes[i].Name, sAttributeName, true))
                    {
                        return oNode.Attributes[i].Value ?? "";
                    }
                }
            }
            catch
            {
            }
            return sDefValue;
        }

        /// <summary>
        /// Returns the inner text of the node reached by FindNode, or the default when the path
        /// leads nowhere.
        /// </summary>
        public static string FindValue(XmlNode oNode, string sXmlPath, string sDefValue)
        {
            try
            {
                XmlNode oNodeValue = FindNode(oNode, sXmlPath);
                if (null != oNodeValue)
                {
                    // InnerText joins the text of all descendants, so a node holding child
                    // elements returns their combined text.
                    return oNodeValue.InnerText ?? "";
                }
            }
            catch
            {
            }
            return sDefValue;
        }

        public static XmlNode FindNode(XmlNode oNode, string sXmlPath)
        {
            try
            {
                // The separator is '/' whenever the path contains one, otherwise a backslash. A
                // path mixing both splits only on '/', so a\b/c gives the segments a\b and c.
                char cType = '\\';
                if (sXmlPath.IndexOf('/') >= 0)
                {
                    cType = '/';
                }
                string[] arXmlNodes = sXmlPath.Split(cType);
                XmlNode node = oNode;
                // A segment with no matching child, an empty one included, gives null.
                for (int i = 0; i < arXmlNodes.Length && null != node; i++)
                {
                    XmlNode parent = node;
                    node = null;
                    // Only direct children are searched and the first match is taken; for example
                    // "Options/Main" from a document reaches <Options><Main>. A null path throws
                    // in IndexOf and returns null through the catch.
                    for (int j = 0; j < parent.ChildNodes.Count; j++)
                    {
                        if (0 == string.Compare(parent.ChildNodes[j].Name, arXmlNodes[i], true))
                        {
                            node = parent.ChildNodes[j];
                            break;
                        }
                    }
                }
                return node;
            }
            catch
            {
            }
            return null;
        }

        public static List<XmlNode> FindNodes(XmlNode oNode, string sXmlPath)
        {
            // Works like FindNode except at the last segment, where every matching child is
            // collected. Earlier segments still follow only the first match, so "Items/Item"
            // returns only the Item children of the first Items element, in document order. An
            // error returns whatever was gathered so far.
            List<XmlNode> aOut = new List<XmlNode>();
            try
            {
                char cType = '\\';
                if (sXmlPath.IndexOf('/') >= 0)
                {
                    cType = '/';
                }
                string[] arXmlNodes = sXmlPath.Split(cType);
                XmlNode node = oNode;
                // A missing earlier segment ends the walk with nothing collected.
                for (int i = 0; i < arXmlNodes.Length && null != node; i++)
                {
                    XmlNode parent = node;
                    node = null;
                    for (int j = 0; j < parent.ChildNodes.Count; j++)
                    {
                        if (0 == string.Compare(parent.ChildNodes[j].Name, arXmlNodes[i], true))
                        {
                            // At the last segment node stays null, which also ends the outer loop
                            // after this pass.
                            if (i == arXmlNodes.Length - 1)
                            {
                                aOut.Add(parent.ChildNodes[j]);
                            }
                            else
                            {
                                node = parent.ChildNodes[j];
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return aOut;
        }

        public static string StringToXml(string sText)
        {
            // Only '<' and '>' are replaced, and '&' and quotes pass through; null or empty input
            // is returned unchanged.
            if (null == sText || sText.Length < 1)
            {
                return sText;
            }
            string txt = sText;
            txt = txt.Replace("<", "&lt;");
            txt = txt.Replace(">", "&gt;");
            return txt;
        }

        /// <summary>
        /// Also turns "&amp;amp;" into '&amp;'. It runs last so that "&amp;amp;lt;" becomes
        /// "&amp;lt;" and not '&lt;'.
        /// </summary>
        public static string StringFromXml(string sXml)
        {
            // Null or empty input is returned as is. Other entities, such as &quot;, are left
            // encoded.
            if (null == sXml || sXml.Length < 1)
            {
                return sXml;
            }
            string txt = sXml;
            txt = txt.Replace("&lt;", "<");
            txt = txt.Replace("&gt;", ">");
            txt = txt.Replace("&amp;", "&");
            return txt;
        }

        public static string GetString(XmlNode oNode, string sName, string sDefValue)
        {
            // sName is evaluated as an XPath relative to oNode, and a matching node takes priority
            // over an attribute. A child's InnerXml keeps entities encoded, so
            // <Name>a&amp;b</Name> gives "a&amp;b", while an attribute's Value comes back decoded.
            // An invalid XPath or a node without attributes lands in the catch.
            try
            {
                XmlNode child = oNode.SelectSingleNode(sName);
                if (null != child)
                {
                    return child.InnerXml;
                }
                XmlAttribute attr = oNode.Attributes[sName];
                if (null != attr)
                {
                    return attr.Value;
                }
            }
            catch
            {
            }
            return sDefValue;
        }

        public static int GetInt(XmlNode oNode, string sName, int nDefValue)
        {
            string sValue = GetString(oNode, sName, "");
            if (sValue.Length < 1)
            {
                return nDefValue;
            }
            int nOut = nDefValue;
            // NumberStyles.Number allows surrounding spaces, a sign and thousands separators, so "
            // -1,234 " parses to -1234, while "12abc" returns nDefValue.
            if (!Int32.TryParse(sValue, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nOut))
            {
                return nDefValue;
            }
            return nOut;
        }

        public static double GetDouble(XmlNode oNode, string sName, double dDefValue)
        {
            string sValue = GetString(oNode, sName, "");
            if (sValue.Length < 1)
            {
                return dDefValue;
            }
            double dOut = dDefValue;
            // AllowExponent is added so that exponent text such as "1.5E-05", which
            // double.ToString can produce, is accepted.
            if (!Double.TryParse(sValue, NumberStyles.Number | NumberStyles.AllowExponent, NumberFormatInfo.InvariantInfo, out dOut))
            {
                return dDefValue;
            }
            return dOut;
        }

        public static bool GetBool(XmlNode oNode, string sName, bool bDefValue)
        {
            // The default is encoded as "1" or "0", so a missing entry yields bDefValue through
            // the same test. A present value is true only if it is "1" or "true" in any case;
            // "yes" gives false even when the default is true.
            string sValue = GetString(oNode, sName, bDefValue ? "1" : "0");
            return ("1" == sValue || "true" == sValue.ToLower());
        }

        public static Color GetColor(XmlNode oNode, string sName, Color oDefValue)
        {
            string sValue = GetString(oNode, sName, "");
            if (string.IsNullOrEmpty(sValue))
            {
                return oDefValue;
            }
            int nInt = 0;
            // A plain integer is taken as the packed ARGB value that SetColor writes, so -1 is
            // opaque white. Other text such as "#FF0000" or "Red" goes to
            // ColorTranslator.FromHtml, and anything it rejects gives oDefValue.
            if (Int32.TryParse(sValue, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nInt))
            {
                return Color.FromArgb(nInt);
            }
            else
            {
                try
                {
                    Color oCol = System.Drawing.ColorTranslator.FromHtml(sValue);
                    return oCol;
                }
                catch
                {
                }
            }
            return oDefValue;
        }

        public static PointF GetPointF(XmlNode oNode, string sName, PointF oDefValue)
        {
            string sValue = GetString(oNode, sName, "");
            if (sValue.Length < 1)
            {
                return oDefValue;
            }

            // Expects exactly one '|', as SetPointF writes it. NumberStyles.Float accepts
            // exponents but not thousands separators, so "1.5|2" gives (1.5, 2) and "1,5|2" falls
            // back. If either part fails, the whole default is returned.
            string[] arCoord = sValue.Split('|');
            if (arCoord.Length != 2)
            {
                return oDefValue;
            }
            double dX = oDefValue.X;
            if(!double.TryParse( arCoord[0], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dX))
            {
                return oDefValue;
            }
            double dY = oDefValue.Y;
            if (!double.TryParse(arCoord[1], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out dY))
            {
                return oDefValue;
            }
            return new PointF((float)dX, (float)dY);
        }

        public static Size GetSize(XmlNode oNode, string sName, Size oDefValue)
        {
            string sValue = GetString(oNode, sName, "");
            if (sValue.Length < 1)
            {
                return oDefValue;
            }

            // Uses the same "W|H" layout as SetSize, parsed as integers: "800|600" gives 800 by
            // 600, and "800.5|600" gives oDefValue.
            string[] arCoord = sValue.Split('|');
            if (arCoord.Length != 2)
            {
                return oDefValue;
            }
            int nW = 0;
            if (!Int32.TryParse(arCoord[0], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nW))
            {
                return oDefValue;
            }
            int nH = 0;
            if (!Int32.TryParse(arCoord[1], NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nH))
            {
                return oDefValue;
            }
            return new Size(nW, nH);
        }

        public static Font GetFont(XmlNode oNode, string sName, Font oDefValue)
        {
            try
            {
                // The font comes from the name, size, style and unit attributes that SetFont
                // writes. A missing attribute makes Attributes[...] null, and the exception is
                // caught; the same happens when the Font constructor rejects its arguments.
                XmlNode node = oNode.SelectSingleNode(sName);
                if( null == node )
                {
                    return oDefValue;
                }
                string sName2 = node.Attributes["name"].Value;
                string sSize = node.Attributes["size"].Value;
                string sStyle = node.Attributes["style"].Value;
                string sUnit = node.Attributes["unit"].Value;
                double dSize = 0;
                if (!double.TryParse(sSize, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out dSize))
                {
                    return oDefValue;
                }
                int nStyle = 0;
                if (!Int32.TryParse(sStyle, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nStyle))
                {
                    return oDefValue;
                }
                int nUnit = 0;
                if (!Int32.TryParse(sUnit, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out nUnit))
                {
                    return oDefValue;
                }
                // style and unit hold the integer enum values, for example style 3 is Bold |
                // Italic and unit 3 is GraphicsUnit.Point.
                return new Font(sName2, (float)dSize, (FontStyle)nStyle, (GraphicsUnit)nUnit);
            }
            catch
            {
            }
            return oDefValue;
        }

        public static List<string> GetStrings(XmlNode oNode, string sSubNodeNameOrNull, bool bAddEmptyStrings)
        {
            List<string> aOut = new List<string>();
            XmlNode node = oNode;
            // With no sub-node name, the children of oNode itself are read. Otherwise the path
            // goes through FindNode, and a path that finds nothing gives an empty list.
            if (!string.IsNullOrEmpty(sSubNodeNameOrNull))
            {
                node = FindNode(oNode, sSubNodeNameOrNull);
            }
            if (null != node)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    try
                    {
                        // Every child's InnerText is taken whatever its element name, so <Value>
                        // entries from SetStrings are read along with any other children.
                        string sText = node.ChildNodes[i].InnerText;
                        if (!string.IsNullOrEmpty(sText))
                        {
                            aOut.Add(sText);
                        }
                        else
                        {
                            if (bAddEmptyStrings)
                            {
                                aOut.Add("");
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            return aOut;
        }

        public static string SetString(string sName, string sValue)
        {
            // Neither name nor value is escaped. Because GetString returns InnerXml, text passed
            // through StringToXml first comes back escaped, and StringFromXml restores it.
            return "<" + sName + ">" + sValue + "</" + sName + ">";
        }

        public static string SetInt(string sName, int nValue)
        {
            return SetString(sName, nValue.ToString(NumberFormatInfo.InvariantInfo));
        }

        public static string SetDouble(string sName, double dValue)
        {
            // Uses the invariant culture, which GetDouble also uses, so the text reads back the
            // same on any machine; very small or large values come out in exponent form.
            return SetString(sName, dValue.ToString(NumberFormatInfo.InvariantInfo));
        }

        public static string SetBool(string sName, bool bValue)
        {
            return SetString(sName, bValue ? "1" : "0");
        }

        public static string SetPointF(string sName, PointF oPoint)
        {
            // X and Y are joined by '|', the separator GetPointF splits on, so (1.5, 2) becomes
            // "1.5|2".
            return SetString(sName, oPoint.X.ToString(NumberFormatInfo.InvariantInfo) + "|" + oPoint.Y.ToString(NumberFormatInfo.InvariantInfo));
        }

        public static string SetSize(string sName, Size oSize)
        {
            return SetString(sName, oSize.Width.ToString(NumberFormatInfo.InvariantInfo) + "|" + oSize.Height.ToString(NumberFormatInfo.InvariantInfo));
        }

        public static string SetColor(string sName, Color oColor)
        {
            // ToArgb packs alpha, red, green and blue into one int, so opaque colors are negative
            // (opaque white is -1); GetColor turns it back with FromArgb.
            return SetInt(sName, oColor.ToArgb());
        }

        public static string SetFont(string sName, Font oFont)
        {
            // Writes a self-closing element with the attributes GetFont reads; style and unit are
            // the enums' integer values, and the font name is inserted unescaped.
            string sOut = "";
            sOut += "<" + sName;
            sOut += " name=\"" + oFont.Name + "\"";
            sOut += " size=\"" + oFont.Size.ToString(NumberFormatInfo.InvariantInfo) + "\"";
            sOut += " style=\"" + ((int)oFont.Style).ToString(NumberFormatInfo.InvariantInfo) + "\"";
            sOut += " unit=\"" + ((int)oFont.Unit).ToString(NumberFormatInfo.InvariantInfo) + "\"";
            sOut += " />";
            return sOut;
        }

        public static string SetStrings(string sName, List<string> arStrings, bool bAddEmptyStrings)
        {
            StringBuilder oStr = new StringBuilder();
            SetStrings(oStr, sName, arStrings, bAddEmptyStrings);
            return oStr.ToString();
        }

        public static void SetStrings(StringBuilder oBuilder, string sName, List<string> arStrings, bool bAddEmptyStrings)
        {
            // An empty or null name writes the <Value> lines with no wrapping element. Each string
            // goes in unescaped. Null or empty strings become <Value></Value> only when
            // bAddEmptyStrings is set, and GetStrings keeps those as "" under the same flag.
            bool bHasName = !string.IsNullOrEmpty(sName);
            if (bHasName)
            {
                oBuilder.AppendLine("<" + sName + ">");
            }
            for (int i = 0; i < arStrings.Count; i++)
            {
                if (!string.IsNullOrEmpty(arStrings[i]))
                {
                    oBuilder.AppendLine("<Value>" + arStrings[i] + "</Value>");
                }
                else
                {
                    if (bAddEmptyStrings)
                    {
                        oBuilder.AppendLine("<Value></Value>");
                    }
                }
            }
            if( bHasName )
            {
                oBuilder.AppendLine("</" + sName + ">");
            }
        }
    }
}
