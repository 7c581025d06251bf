/*
 * Draws an analog clock face into a rectangle with GDI+ and saves or loads its settings as XML.
 * Draw paints layers in a fixed order: back shape, then quarter, hour and minute ticks, then hour,
 * minute and second hands, then quarter, hour and minute digits, then the fore shape, so later
 * layers cover earlier ones. Each element is laid out in a frame centred on the rectangle, sized
 * from its radius and the geometry transform, and wrapped in Save/Restore so that no rotation
 * carries over to the next element. FromXmlNode reads child elements whose names match the ones
 * ToStringBuilder writes, so written settings can be read back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml;

namespace MELSALIO.Classes.Rendering.Clock
{
  public class PainterAnalog : IPainterBase
  {
    /// <summary>
    /// Back has only a getter, so this instance is never replaced from outside and is updated in
    /// place; the other parts can also be swapped through their setters.
    /// </summary>
    private Classes.CenterShape m_oBack = new Classes.CenterShape();
    private Classes.CenterShape m_oFore = new Classes.CenterShape();
    private Classes.Ticks m_oTicksMain = new Classes.Ticks();
    private Classes.Ticks m_oTicksHours = new Classes.Ticks();
    private Classes.Ticks m_oTicksMinutes = new Classes.Ticks();
    private Classes.Digits m_oDigitsMain = new Classes.Digits();
    private Classes.Digits m_oDigitsHours = new Classes.Digits();
    private Classes.Digits m_oDigitsMinutes = new Classes.Digits();
    private Classes.Arrows m_oArrowHour = new Classes.Arrows();
    private Classes.Arrows m_oArrowMinute = new Classes.Arrows();
    private Classes.Arrows m_oArrowSecond = new Classes.Arrows();

    /// <summary>
    /// ExpandableObjectConverter lets a PropertyGrid expand the nested part and edit its own
    /// properties in place.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.CenterShape Back
    {
      get { return m_oBack; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.CenterShape Fore
    {
      get { return m_oFore; }
      set { m_oFore = value; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.Ticks TicksMain
    {
      get { return m_oTicksMain; }
      set { m_oTicksMain = value; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.Ticks TicksHours
    {
      get { return m_oTicksHours; }
      set { m_oTicksHours = value; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.Ticks TicksMinutes
    {
      get { return m_oTicksMinutes; }
      set { m_oTicksMinutes = value; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.Digits DigitsMain
    {
      get { return m_oDigitsMain; }
      set { m_oDigitsMain = value; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.Digits DigitsHours
    {
      get { return m_oDigitsHours; }
      set { m_oDigitsHours = value; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.Digits DigitsMinutes
    {
      get { return m_oDigitsMinutes; }
      set { m_oDigitsMinutes = value; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.Arrows ArrowHour
    {
      get { return m_oArrowHour; }
      set { m_oArrowHour = value; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.Arrows ArrowMinute
    {
      get { return m_oArrowMinute; }
      set { m_oArrowMinute = value; }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public Classes.Arrows ArrowSecond
    {
      get { return m_oArrowSecond; }
      set { m_oArrowSecond = value; }
    }

    /// <summary>
    /// All sizes are fractions of r, so the whole face scales with the rectangle; on a non-square
    /// rectangle the per-axis scale stretches the circular layout into an ellipse that fills it.
    /// </summary>
    public void Draw(Graphics oGraphics, RectangleF oRectangle, DateTime oTime, Classes.TransformColor oTransformColor, Classes.TransformGeometry oTransformGeometry)
    {
      oGraphics.SmoothingMode = SmoothingMode.AntiAlias;
      oGraphics.TextRenderingHint = TextRenderingHint.AntiAlias;

      float x = oRectangle.Left + (0.5f * oRectangle.Width);
      float y = oRectangle.Top + (0.5f * oRectangle.Height);
      // r is half the shorter side, for example 200 x 100 gives r = 50 and centre (Left + 100, Top
      // + 50).
      float r = 0.5f * Math.Min(oRectangle.Width, oRectangle.Height);
      // With that 200 x 100 example, fScaleX = 2 and fScaleY = 1, which turns a circle of radius
      // 50 into a 100 by 50 ellipse.
      float fScaleX = oRectangle.Width / (2 * r);
      float fScaleY = oRectangle.Height / (2 * r);

      // the back
      if (Back.Visible)
      {
        // d is half the side of a square centred on the origin: Back.Size as a fraction of r,
        // times the geometry's radius scale.
        float d = (float)(Back.Size * r * oTransformGeometry.ScaleRadius);
        GraphicsState state = oGraphics.Save();
        oGraphics.TranslateTransform(x, y);
        oGraphics.ScaleTransform(fScaleX, fScaleY);
        Back.Shape.Draw(oGraphics, new RectangleF(-d, -d, 2 * d, 2 * d), r, oTransformColor);
        oGraphics.Restore(state);
      }

      // the ticks (main)
      if (TicksMain.Visible)
      {
        // px is the tick's distance from the centre along the x axis; the rectangle is centred on
        // px, so the tick spans px ± len/2. Length and width use ScaleTicks rather than
        // ScaleRadius, so tick size can change without moving the ticks.
        float px = (float)(r * TicksMain.Position * oTransformGeometry.ScaleRadius);
        float len = (float)(r * TicksMain.Length * oTransformGeometry.ScaleTicks);
        float wdt = (float)(r * TicksMain.Width * oTransformGeometry.ScaleTicks);
        // Four ticks at 0, 90, 180 and 270 degrees; in GDI+ 0 degrees points to 3 o'clock and
        // angles turn clockwise.
        for (int i = 0; i < 4; ++i)
        {
          // The transform is rebuilt from a saved state each time; because later calls prepend,
          // points are rotated first and then stretched, so a tick stays on the ellipse.
          GraphicsState state = oGraphics.Save();
          oGraphics.TranslateTransform(x, y);
          oGraphics.ScaleTransform(fScaleX, fScaleY);
          oGraphics.RotateTransform(i * 90.0f);
          TicksMain.Shape.Draw(oGraphics, new RectangleF(px - (0.5f * len), -(0.5f * wdt), len, wdt), r, oTransformColor);
          oGraphics.Restore(state);
        }
      }

      // the ticks (hour)
      if (TicksHours.Visible)
      {
        float px = (float)(r * TicksHours.Position * oTransformGeometry.ScaleRadius);
        float len = (float)(r * TicksHours.Length * oTransformGeometry.ScaleTicks);
        float wdt = (float)(r * TicksHours.Width * oTransformGeometry.ScaleTicks);
        for (int i = 0; i < 12; ++i)
        {
          // Positions 0, 3, 6 and 9 fall on the quarter ticks and are skipped, leaving 8 hour
          // ticks.
          if ((i % 3) != 0)
          {
            GraphicsState state = oGraphics.Save();
            oGraphics.TranslateTransform(x, y);
            oGraphics.ScaleTransform(fScaleX, fScaleY);
            oGraphics.RotateTransform(i * 360.0f / 12.0f);
            TicksHours.Shape.Draw(oGraphics, new RectangleF(px - (0.5f * len), -(0.5f * wdt), len, wdt), r, oTransformColor);
            oGraphics.Restore(state);
          }
        }
      }

      // the ticks (minute)
      if (TicksMinutes.Visible)
      {
        float px = (float)(r * TicksMinutes.Position * oTransformGeometry.ScaleRadius);
        float len = (float)(r * TicksMinutes.Length * oTransformGeometry.ScaleTicks);
        float wdt = (float)(r * TicksMinutes.Width * oTransformGeometry.ScaleTicks);
        for (int i = 0; i < 60; ++i)
        {
          // Multiples of 5 are hour positions and are skipped, leaving 48 minute ticks.
          if ((i % 5) != 0)
          {
            GraphicsState state = oGraphics.Save();
            oGraphics.TranslateTransform(x, y);
            oGraphics.ScaleTransform(fScaleX, fScaleY);
            oGraphics.RotateTransform(i * 360.0f / 60.0f);
            TicksMinutes.Shape.Draw(oGraphics, new RectangleF(px - (0.5f * len), -(0.5f * wdt), len, wdt), r, oTransformColor);
            oGraphics.Restore(state);
          }
        }
      }

      // the arrows (hour)
      if (ArrowHour.Visible)
      {
        // Unlike ticks, a hand's rectangle starts at px and runs len outward, so Position sets
        // where the hand begins.
        float px = (float)(r * ArrowHour.Position * oTransformGeometry.ScaleRadius);
        float len = (float)(r * ArrowHour.Length * oTransformGeometry.ScaleRadius);
        float wdt = (float)(r * ArrowHour.Width * oTransformGeometry.ScaleRadius);
        GraphicsState state = oGraphics.Save();
        oGraphics.TranslateTransform(x, y);
        oGraphics.ScaleTransform(fScaleX, fScaleY);
        // The -90 turns 0 degrees to 12 o'clock, and the hand advances by minutes since twelve: at
        // 3:30, (3*60+30)=210, 360*210/720=105, -90+105=15 degrees, halfway between 3 and 4; 15:30
        // gives the same through Hour % 12.
        oGraphics.RotateTransform(-90.0f + (360.0f * (((oTime.Hour % 12) * 60) + oTime.Minute) / 720.0f));
        ArrowHour.Shape.Draw(oGraphics, new RectangleF(px, -(0.5f * wdt), len, wdt), r, oTransformColor);
        oGraphics.Restore(state);
      }

      // the arrows (minutes)
      if (ArrowMinute.Visible)
      {
        float px = (float)(r * ArrowMinute.Position * oTransformGeometry.ScaleRadius);
        float len = (float)(r * ArrowMinute.Length * oTransformGeometry.ScaleRadius);
        float wdt = (float)(r * ArrowMinute.Width * oTransformGeometry.ScaleRadius);
        GraphicsState state = oGraphics.Save();
        oGraphics.TranslateTransform(x, y);
        oGraphics.ScaleTransform(fScaleX, fScaleY);
        // Only whole minutes are used, so the hand jumps once a minute; 45 minutes gives
        // -90+270=180 degrees, pointing to 9.
        oGraphics.RotateTransform(-90.0f + (360.0f * oTime.Minute / 60.0f));
        ArrowMinute.Shape.Draw(oGraphics, new RectangleF(px, -(0.5f * wdt), len, wdt), r, oTransformColor);
        oGraphics.Restore(state);
      }

      // the arrows (second)
      if (ArrowSecond.Visible)
      {
        float px = (float)(r * ArrowSecond.Position * oTransformGeometry.ScaleRadius);
        float len = (float)(r * ArrowSecond.Length * oTransformGeometry.ScaleRadius);
        float wdt = (float)(r * ArrowSecond.Width * oTransformGeometry.ScaleRadius);
        GraphicsState state = oGraphics.Save();
        oGraphics.TranslateTransform(x, y);
        oGraphics.ScaleTransform(fScaleX, fScaleY);
        // Only whole seconds are used, so the hand steps once a second.
        oGraphics.RotateTransform(-90.0f + (360.0f * oTime.Second / 60.0f));
        ArrowSecond.Shape.Draw(oGraphics, new RectangleF(px, -(0.5f * wdt), len, wdt), r, oTransformColor);
        oGraphics.Restore(state);
      }

      // the text (main)
      if (DigitsMain.Visible)
      {
        float px = (float)(r * DigitsMain.Position * oTransformGeometry.ScaleRadius);
        Brush tb = new SolidBrush(oTransformColor[DigitsMain.Color]);
        // With GraphicsUnit.Pixel the size is a world-space length that grows with r and is
        // stretched by the same scale transform as the face.
        float si = (float)(r * DigitsMain.Size * oTransformGeometry.ScaleFont);
        Font f = new Font(DigitsMain.Font.FontFamily, si, DigitsMain.Font.Style, GraphicsUnit.Pixel);
        // A fixed 200 by 200 box centred on the origin; with centre alignment on both axes, each
        // label is centred on its position.
        RectangleF rt = new RectangleF(-100, -100, 200, 200);
        StringFormat sf = new StringFormat();
        sf.Alignment = sf.LineAlignment = StringAlignment.Center;
        for (int i = 0; i < 4; ++i)
        {
          GraphicsState state = oGraphics.Save();
          oGraphics.TranslateTransform(x, y);
          oGraphics.ScaleTransform(fScaleX, fScaleY);
          // Angles start at -90 (12 o'clock); i = 1 gives 0 degrees, the 3 o'clock position.
          float ax = (-90.0f + (i * 90.0f));
          oGraphics.RotateTransform(ax);
          // Moves out along the rotated axis to radius px, so the origin lands on the label's
          // spot.
          oGraphics.TranslateTransform(px, 0);
          // Vertical undoes the rotation so the text stands upright; otherwise a further 90
          // degrees makes the text follow the circle with its top facing outward, upright only at
          // 12.
          if (DigitsMain.Vertical) oGraphics.RotateTransform(-ax);
          else oGraphics.RotateTransform(90.0f);
          // i = 0 is labelled 12; the others get i * 3, that is 3, 6 and 9.
          string sText = "12";
          if (i > 0) sText = ((i * 3)).ToString();
          oGraphics.DrawString(sText, f, tb, rt, sf);
          oGraphics.Restore(state);
        }
        // The brush, font and format are made on each call and freed here after all labels are
        // drawn.
        tb.Dispose();
        f.Dispose();
        sf.Dispose();
      }

      // the text (hours)
      if (DigitsHours.Visible)
      {
        float px = (float)(r * DigitsHours.Position * oTransformGeometry.ScaleRadius);
        Brush tb = new SolidBrush(oTransformColor[DigitsHours.Color]);
        float si = (float)(r * DigitsHours.Size * oTransformGeometry.ScaleFont);
        Font f = new Font(DigitsHours.Font.FontFamily, si, DigitsHours.Font.Style, GraphicsUnit.Pixel);
        RectangleF rt = new RectangleF(-100, -100, 200, 200);
        StringFormat sf = new StringFormat();
        sf.Alignment = sf.LineAlignment = StringAlignment.Center;
        for (int i = 0; i < 12; ++i)
        {
          if ((i % 3) != 0)
          {
            GraphicsState state = oGraphics.Save();
            oGraphics.TranslateTransform(x, y);
            oGraphics.ScaleTransform(fScaleX, fScaleY);
            // Same layout as the quarter digits at 30-degree steps; labels are i itself, so 1, 2,
            // 4, 5, 7, 8, 10 and 11.
            float ax = -90.0f + (i * 360 / 12.0f);
            oGraphics.RotateTransform(ax);
            oGraphics.TranslateTransform(px, 0);
            if (DigitsHours.Vertical) oGraphics.RotateTransform(-ax);
            else oGraphics.RotateTransform(90.0f);
            string sText = i.ToString();
            oGraphics.DrawString(sText, f, tb, rt, sf);
            oGraphics.Restore(state);
          }
        }
        tb.Dispose();
        f.Dispose();
        sf.Dispose();
      }

      // the text (minutes)
      if (DigitsMinutes.Visible)
      {
        float px = (float)(r * DigitsMinutes.Position * oTransformGeometry.ScaleRadius);
        Brush tb = new SolidBrush(oTransformColor[DigitsMinutes.Color]);
        float si = (float)(r * DigitsMinutes.Size * oTransformGeometry.ScaleFont);
        Font f = new Font(DigitsMinutes.Font.FontFamily, si, DigitsMinutes.Font.Style, GraphicsUnit.Pixel);
        RectangleF rt = new RectangleF(-100, -100, 200, 200);
        StringFormat sf = new StringFormat();
        sf.Alignment = sf.LineAlignment = StringAlignment.Center;
        for (int i = 0; i < 60; ++i)
        {
          if ((i % 5) != 0)
          {
            GraphicsState state = oGraphics.Save();
            oGraphics.TranslateTransform(x, y);
            oGraphics.ScaleTransform(fScaleX, fScaleY);
            // Steps of 6 degrees; labels are the minute numbers 1 to 59, skipping multiples of 5.
            float ax = -90.0f + (i * 360 / 60.0f);
            oGraphics.RotateTransform(ax);
            oGraphics.TranslateTransform(px, 0);
            if (DigitsMinutes.Vertical) oGraphics.RotateTransform(-ax);
            else oGraphics.RotateTransform(90.0f);
            string sText = i.ToString();
            oGraphics.DrawString(sText, f, tb, rt, sf);
            oGraphics.Restore(state);
          }
        }
        tb.Dispose();
        f.Dispose();
        sf.Dispose();
      }

      // the fore
      if (Fore.Visible)
      {
        // Drawn last, so the fore shape lies over the hands and digits.
        float d = (float)(Fore.Size * r * oTransformGeometry.ScaleRadius);
        GraphicsState state = oGraphics.Save();
        oGraphics.TranslateTransform(x, y);
        oGraphics.ScaleTransform(fScaleX, fScaleY);
        Fore.Shape.Draw(oGraphics, new RectangleF(-d, -d, 2 * d, 2 * d), r, oTransformColor);
        oGraphics.Restore(state);
      }
    }

    /// <summary>
    /// A null node changes nothing; a missing child element passes null to that part's FromXmlNode.
    /// </summary>
    public void FromXmlNode(XmlNode oNode)
    {
      if (oNode == null) return;
      Back.FromXmlNode(oNode.SelectSingleNode("Back"));
      Fore.FromXmlNode(oNode.SelectSingleNode("Fore"));
      TicksMain.FromXmlNode(oNode.SelectSingleNode("TickMain"));
      TicksHours.FromXmlNode(oNode.SelectSingleNode("TickHours"));
      TicksMinutes.FromXmlNode(oNode.SelectSingleNode("TickMinutes"));
      DigitsMain.FromXmlNode(oNode.SelectSingleNode("DigitsMain"));
      DigitsHours.FromXmlNode(oNode.SelectSingleNode("DigitsHours"));
      DigitsMinutes.FromXmlNode(oNode.SelectSingleNode("DigitsMinutes"));
      ArrowHour.FromXmlNode(oNode.SelectSingleNode("ArrowHour"));
      ArrowMinute.FromXmlNode(oNode.SelectSingleNode("ArrowMinute"));
      ArrowSecond.FromXmlNode(oNode.SelectSingleNode("ArrowSecond"));
    }

    /// <summary>
    /// Writes the eleven parts in a fixed order with no enclosing element, which the caller must
    /// supply; each part writes its own content between its tags.
    /// </summary>
    public void ToStringBuilder(System.Text.StringBuilder oBuilder)
    {
      oBuilder.AppendLine("<Back>");
      Back.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</Back>");
      oBuilder.AppendLine("<Fore>");
      Fore.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</Fore>");
      oBuilder.AppendLine("<TickMain>");
      TicksMain.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</TickMain>");
      oBuilder.AppendLine("<TickHours>");
      TicksHours.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</TickHours>");
      oBuilder.AppendLine("<TickMinutes>");
      TicksMinutes.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</TickMinutes>");
      oBuilder.AppendLine("<DigitsMain>");
      DigitsMain.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</DigitsMain>");
      oBuilder.AppendLine("<DigitsHours>");
      DigitsHours.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</DigitsHours>");
      oBuilder.AppendLine("<DigitsMinutes>");
      DigitsMinutes.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</DigitsMinutes>");
      oBuilder.AppendLine("<ArrowHour>");
      ArrowHour.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</ArrowHour>");
      oBuilder.AppendLine("<ArrowMinute>");
      ArrowMinute.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</ArrowMinute>");
      oBuilder.AppendLine("<ArrowSecond>");
      ArrowSecond.ToStringBuilder(oBuilder);
      oBuilder.AppendLine("</ArrowSecond>");
    }
  }
}
