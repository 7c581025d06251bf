using System;
using System.Xml;
using System.Text;
using System.Globalization;

public sealed class XmlHelper
{
    public static void AppendElement(StringBuilder builder, string name, string value)
    {
        // Null or empty values write nothing, so readers fall back to their defaults for them.
        if (!string.IsNullOrEmpty(value))
         {
            // Names and values are inserted without escaping, so text holding markup characters
            // changes the XML written.
            builder.Append(StringResolver.Lookup(-97440844) + name + StringResolver.Lookup(-97440852) + value + StringResolver.Lookup(-97440860) + name + StringResolver.Lookup(-97440852));
        }
    }

    public static void AppendElement(StringBuilder builder, string name, int value)
    {
        AppendElement(builder, name, value.ToString(NumberFormatInfo.InvariantInfo));
    }

    public static void AppendElement(StringBuilder builder, string name, DateTime value)
    {
        // Dates are stored as raw ticks, so DateTimeKind is lost; 1 January 2000 midnight is
        // written as 630822816000000000.
        AppendElement(builder, name, value.Ticks.ToString(NumberFormatInfo.InvariantInfo));
    }

    /// <summary>
    /// Never throws: a missing node, missing child or XPath error all return the default.
    /// </summary>
    public static string ReadString(XmlNode node, string name, string defaultValue)
    {
        try
         {
            if (node == null)
             {
                return defaultValue;
            }
            XmlNode child = node.SelectSingleNode(name);
            if (child == null)
             {
                return defaultValue;
            }
            if (child.InnerText == null)
             {
                return defaultValue;
            }
            return child.InnerText;
        }
        catch
         {
        }
        return defaultValue;
    }

    public static int ReadInt(XmlNode node, string name, int defaultValue)
    {
        string text = ReadString(node, name, null);
        if (string.IsNullOrEmpty(text))
         {
            return defaultValue;
        }
        int result = defaultValue;
        // NumberStyles.Number also accepts group separators and surrounding whitespace, so "1,024"
        // reads as 1024.
        if (!int.TryParse(text, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out result))
         {
            return defaultValue;
        }
        return result;
    }

    public static DateTime ReadDateTime(XmlNode node, string name, DateTime defaultValue)
    {
        string text = ReadString(node, name, null);
        if (string.IsNullOrEmpty(text))
         {
            return defaultValue;
        }
        long ticks = defaultValue.Ticks;
        if (!long.TryParse(text, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out ticks))
         {
            return defaultValue;
        }
        // Ticks outside the DateTime range make the constructor throw; only parse failures fall
        // back to the default.
        return new DateTime(ticks);
    }
}
