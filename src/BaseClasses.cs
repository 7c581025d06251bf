/*
 * Paints a gradient strip from a list of color stops and lets the user drag a triangular marker
 * along it. Painting maps the stored position onto a pixel row. In vertical orientation, mouse
 * input maps a row back into a level, stores it, raises the change event and repaints. The
 * settings holders share one pattern: LoadFromXml ignores a null node and falls back to a default
 * for each missing key, and SaveToText writes the same keys in the same order, with the options
 * group's text between two fixed lines. GradientDocument builds its gradient source from a key on
 * first request and caches it until the key changes.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

#region Gauge
/// <summary>Visual control that draws the scroller, above a scroll rectangle</summary>
public sealed class GradientBar : BaseControl
{
    /// <summary>Constructor</summary>
    public GradientBar()
    {
        // Together with OptimizedDoubleBuffer on the next line, this routes all painting through
        // OnPaint into an off-screen buffer, so the frequent Invalidate calls made while dragging
        // redraw without flicker.
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    }

    /// <summary>Event when the value changes</summary>
    private EventHandler V_ValueChanged = null;
    /// <summary>Add event handler</summary>
    /// <param name="func">Function</param>
    public void AddValueChanged(EventHandler func)
    { V_ValueChanged += func; }
    /// <summary>Remove event handler</summary>
    /// <param name="func">Function</param>
    public void RemoveValueChanged(EventHandler func)
    { V_ValueChanged -= func; }
    /// <summary>Raise value changed event</summary>
    protected void OnValueChanged()
    { if (V_ValueChanged != null) V_ValueChanged(this, null); }

    /// <summary>Vertically oriented</summary>
    private bool V_Vertical = true;
    /// <summary>Is vertically oriented</summary>
    public bool GetVertical()
    { return V_Vertical; }
    /// <summary>Set the vertical orientation</summary>
    /// <param name="value">Value</param>
    public void SetVertical(bool value)
    { V_Vertical = value; Invalidate(); }

    /// <summary>Gradient items</summary>
    private ColorStopList V_Gradient = new ColorStopList();
    /// <summary>Gets the gradient items</summary>
    public ColorStopList GetStops()
    { return V_Gradient; }
    /// <summary>Sets the gradient items</summary>
    /// <param name="value">Value</param>
    public void SetStops(ColorStopList value)
    { V_Gradient = value; Invalidate(); }

    /// <summary>Position in percentage</summary>
    private double V_Pos = 0;
    /// <summary>Used position</summary>
    public double GetPosition()
    { return V_Pos; }
    /// <summary>Sets the position</summary>
    /// <param name="value">Value</param>
    public void SetPosition(double value)
    { V_Pos = value; Invalidate(); }

    /// <summary>Override the paint event</summary>
    /// <param name="e">Event arguments</param>
    protected override void OnPaint(PaintEventArgs e)
    {
        // Base painting runs first, so any Paint handlers fire before the gauge draws over the
        // client area.
        base.OnPaint(e);

        // When vertical, the strip rectangle and marker width are recomputed on every paint, so
        // they follow resizes of the control.
        if (V_Vertical)
        {
            // The strip takes three quarters of the client width and leaves the right quarter for
            // the marker triangle; a control 40 pixels wide gets a strip 30 wide and a marker
            // reaching 15 pixels above and below its tip.
            V_ScrollWidth = (ClientSize.Width * 3) / 4;

            V_Scroll.X = ClientRectangle.X;
            V_Scroll.Y = ClientRectangle.Y;
            V_Scroll.Width = V_ScrollWidth;
            V_Scroll.Height = ClientRectangle.Height;
            // With V_Active set, the strip is shortened by one marker width, half at each end, so
            // the triangle stays inside the control at the extreme levels; width 30 and height 200
            // give a strip starting at y 15 with height 170.
            if (V_Active)
            {
                V_Scroll.Y += (V_ScrollWidth / 2);
                V_Scroll.Height -= V_ScrollWidth;
            }
        }

        // The order matters: the checkerboard comes first so translucent stop colors show it, then
        // the gradient over it, then the 3D border, and last the marker to the right of the strip.
        cm_DrawBackground(e.Graphics);
        cm_DrawGradient(e.Graphics);
        cm_DrawBorder(e.Graphics);
        cm_DrawScroller(e.Graphics);
    }

    /// <summary>Override the mouse down event</summary>
    /// <param name="e">Event arguments</param>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);

        if (!uj) return;

        // Both pressing and dragging go through cm_RenderScroller, so a click on the strip jumps
        // the marker there and moving with a button held keeps following the pointer.
        cm_RenderScroller(e);
    }

    /// <summary>Override the mouse move event</summary>
    /// <param name="e">Event arguments</param>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        if (!uj) return;

        cm_RenderScroller(e);
    }

    /// <summary>Draw the background</summary>
    /// <param name="g">Graphics surface</param>
    private void cm_DrawBackground(Graphics g)
    {
        // The checkerboard under the gradient makes the alpha of semi-transparent stops visible.
        HatchBrush H = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White);
        // Aligning the hatch origin with the strip corner anchors the squares to the strip rather
        // than to the control origin.
        g.RenderingOrigin = V_Scroll.Location;
        g.FillRectangle(H, V_Scroll);
        H.Dispose();
    }

    /// <summary>Draw the gradient</summary>
    /// <param name="g">Graphics surface</param>
    private void cm_DrawGradient(Graphics g)
    {
        // With no stops nothing is drawn and the checkerboard stays visible.
        if (V_Gradient.Count < 1) return;

        Brush B = null;

        // A single stop fills the strip with its one color, since a linear gradient brush needs
        // two end colors.
        if (V_Gradient.Count < 2)
            B = new SolidBrush(V_Gradient[0].Color);

        else
        {
            // The brush blending the first and last stop is the fallback; if the range lookup
            // below fails, only those two colors are spread across the strip.
            LinearGradientBrush LGB = new LinearGradientBrush(V_Scroll, V_Gradient[0].Color, V_Gradient[V_Gradient.Count - 1].Color, V_Vertical ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal);

            double minLev = 0;
            double maxLev = 1;

            // When a level range is available, each stop is placed at its level normalized into
            // 0..1 within that range; levels 10, 20 and 50 give blend positions 0, 0.25 and 1.
            if (V_Gradient.TryGetRange(ref minLev, ref maxLev))
            {
                // The 0.0001 floor prevents division by zero when every stop has the same level.
                double dist = Math.Max(0.0001, maxLev - minLev);
                ColorBlend CB = new ColorBlend(V_Gradient.Count);

                for (int n = 0; n < V_Gradient.Count; n++)
                {
                    CB.Positions[n] = (float)((V_Gradient[n].Level - minLev) / dist);
                    CB.Colors[n] = V_Gradient[n].Color;
                }

                LGB.InterpolationColors = CB;
            }

            // The gradient brush is handed to B so the single Dispose after the fill releases it.
            B = LGB;
        }

        g.FillRectangle(B, V_Scroll);
        B.Dispose();
    }

    /// <summary>Draw the border</summary>
    /// <param name="g">Graphics surface</param>
    private void cm_DrawBorder(Graphics g)
    {
        // The border style comes from GetBorderStyle on the base control and is drawn over the
        // strip edges.
        ControlPaint.DrawBorder3D(g, V_Scroll, GetBorderStyle());
    }

    /// <summary>Draw the scroller</summary>
    /// <param name="g">Graphics surface</param>
    private void cm_DrawScroller(Graphics g)
    {
        Point[] P = new Point[3];
        double minLev = 0;
        double maxLev = 1;

        // Without a level range the marker is not drawn at all.
        if (!V_Gradient.TryGetRange(ref minLev, ref maxLev)) return;

        if (V_Vertical)
        {
            // The row maps V_Pos linearly onto the strip and keeps a one-pixel inset at each edge;
            // with strip top 0, height 202, range 0..1 and V_Pos 0.5 the row is 1 + 200 * 0.5 =
            // 101. cm_RenderScroller reads V_CurY to skip pointer moves that land on the same row.
            V_CurY = (int)(V_Scroll.Top + 1 + ((V_Scroll.Height - 2) * (V_Pos - minLev)) / Math.Max(0.0001, maxLev - minLev));

            // The triangle points left: its tip touches the strip's right edge at the marker row,
            // and its base lies on the control's right edge with a height of one marker width.
            P[0] = new Point(ClientRectangle.Right, V_CurY - (V_ScrollWidth / 2));
            P[1] = new Point(V_Scroll.Right, V_CurY);
            P[2] = new Point(ClientRectangle.Right, V_CurY + (V_ScrollWidth / 2));
        }

        // Antialiasing smooths the slanted edges of the triangle.
        g.SmoothingMode = SmoothingMode.AntiAlias;
        // The marker is filled with ForeColor and then outlined with the system highlight pen so
        // it stays visible on dark gradients.
        using (SolidBrush B = new SolidBrush(ForeColor)) g.FillPolygon(B, P);
        g.DrawPolygon(SystemPens.ButtonHighlight, P);
    }

    /// <summary>Render the scroller</summary>
    /// <param name="e">Mouse event</param>
    private void cm_RenderScroller(MouseEventArgs e)
    {
        // Moves with no button held are ignored, so hovering never changes the value.
        if (e.Button == MouseButtons.None) return;

        int curPos = int.MinValue;

        // The pointer row is clamped one pixel inside each end of the strip, so dragging past
        // either end pins the value to that end of the range.
        if (V_Vertical)
            curPos = Math.Min(V_Scroll.Bottom - 1, Math.Max(V_Scroll.Top + 1, e.Y));

        // A row equal to the one last painted changes nothing and raises no event, so holding the
        // mouse still does not fire repeated events.
        if (curPos == V_CurY) return;

        double perc = 0;

        // The row is converted back into a 0..1 fraction with the same one-pixel insets used in
        // painting; with strip top 0 and height 202, a pointer at y 151 gives (151 - 0 - 1) / 200
        // = 0.75. Math.Max(1, ...) keeps a strip two pixels high or less from dividing by zero.
        if (V_Vertical)
            perc = (double)(curPos - V_Scroll.Top - 1) / Math.Max(1, V_Scroll.Height - 2);

        double minLev = 0;
        double maxLev = 1;

        // Without a level range the position is left unchanged.
        if (!V_Gradient.TryGetRange(ref minLev, ref maxLev)) return;

        // The fraction is scaled into the stop levels; with levels 10 to 50 and fraction 0.75 the
        // position becomes 40.
        V_Pos = minLev + perc * (maxLev - minLev);

        // Listeners are notified before Invalidate schedules the repaint that moves the marker to
        // its new row.
        OnValueChanged();
        Invalidate();
    }

    /// <summary>Leave room for the scroller at both ends</summary>
    private bool V_Active;
    /// <summary>Rectangle for the scroller</summary>
    private Rectangle V_Scroll = new Rectangle();
    /// <summary>Width of the scroller</summary>
    private int V_ScrollWidth;
    /// <summary>Current position of the scroller</summary>
    private int V_CurY = int.MinValue;
}
#endregion

#region Color settings
/// <summary>Color settings options</summary>
public sealed class ColorSettingsOptions
{
    /// <summary>Active</summary>
    private bool V_Enable = true;
    /// <summary>Is active</summary>
    public bool GetEnabled()
    { return V_Enable; }
    /// <summary>Set active</summary>
    /// <param name="value">Value</param>
    public void SetEnabled(bool value)
    { V_Enable = value; }

    /// <summary>Options group</summary>
    private SettingsGroup V_Options = new SettingsGroup();
    /// <summary>Gets the options group</summary>
    public SettingsGroup GetOptions()
    { return V_Options; }
    /// <summary>Sets the options group</summary>
    /// <param name="value">Value</param>
    public void SetOptions(SettingsGroup value)
    { V_Options = value; }

    /// <summary>Scale</summary>
    private double V_Scale = 1;
    /// <summary>Gets the scale</summary>
    public double GetScale()
    { return V_Scale; }
    /// <summary>Sets the scale</summary>
    /// <param name="value">Value</param>
    public void SetScale(double value)
    { V_Scale = value; }

    /// <summary>Read from the settings</summary>
    /// <param name="settings">Settings</param>
    public void LoadFromXml(XmlNode settings)
    {
        // A null node leaves every current value unchanged.
        if (settings == null) return;

        // The enable flag and the options child use the same keys as ComponentSettings, but scale
        // is stored under a different key here.
        V_Enable = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97446181), true);
        // SelectSingleNode yields null when the child is missing, so in that case the options
        // group receives null.
        V_Options.LoadFromXml(settings.SelectSingleNode(StringResolver.Lookup(-97446195)));
        V_Scale = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97446207), 1.0);
    }

    /// <summary>Write to the output</summary>
    /// <param name="output">Output</param>
    public void SaveToText(StringBuilder output)
    {
        // Keys are written in the order LoadFromXml reads them, and the options group's own text
        // sits between two fixed lines.
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97446181), V_Enable));
        output.AppendLine(StringResolver.Lookup(-97446154));
        V_Options.SaveToText(output);
        output.AppendLine(StringResolver.Lookup(-97446168));
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97446207), V_Scale));
    }
}
#endregion

#region Component settings
/// <summary>Component settings</summary>
public class ComponentSettings
{
    /// <summary>Active</summary>
    private bool V_Enable = true;
    /// <summary>Is enabled</summary>
    public bool GetEnabled()
    { return V_Enable; }
    /// <summary>Set enabled</summary>
    /// <param name="value">Value</param>
    public void SetEnabled(bool value)
    { V_Enable = value; }

    /// <summary>Options group</summary>
    private SettingsGroup V_Options = new SettingsGroup();
    /// <summary>Gets the options group</summary>
    public SettingsGroup GetOptions()
    { return V_Options; }
    /// <summary>Sets the options group</summary>
    /// <param name="value">Value</param>
    public void SetOptions(SettingsGroup value)
    { V_Options = value; }

    /// <summary>Scale</summary>
    private double V_Scale = 1;
    /// <summary>Gets the scale</summary>
    public double GetScale()
    { return V_Scale; }
    /// <summary>Sets the scale</summary>
    /// <param name="value">Value</param>
    public void SetScale(double value)
    { V_Scale = value; }

    /// <summary>Weight</summary>
    private double V_Weight = 1;
    /// <summary>Gets the weight</summary>
    public double GetWeight()
    { return V_Weight; }
    /// <summary>Sets the weight</summary>
    /// <param name="value">Value</param>
    public void SetWeight(double value)
    { V_Weight = value; }

    /// <summary>Threshold</summary>
    private double V_Threshold = 1;
    /// <summary>Gets the threshold</summary>
    public double GetThreshold()
    { return V_Threshold; }
    /// <summary>Sets the threshold</summary>
    /// <param name="value">Value</param>
    public void SetThreshold(double value)
    { V_Threshold = value; }

    /// <summary>Read from the settings</summary>
    /// <param name="settings">Settings</param>
    public void LoadFromXml(XmlNode settings)
    {
        // Each key below falls back to its default when absent, so a partial node still loads.
        if (settings == null) return;

        V_Enable = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97446181), true);
        V_Options.LoadFromXml(settings.SelectSingleNode(StringResolver.Lookup(-97446195)));
        // Weight and threshold are read after scale and, like it, default to 1.
        V_Scale = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97436164), 1.0);
        V_Weight = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97436495), 1.0);
        V_Threshold = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97447655), 1.0);
    }

    /// <summary>Write to the output</summary>
    /// <param name="output">Output</param>
    public void SaveToText(StringBuilder output)
    {
        // The write order mirrors LoadFromXml key for key, so saved values are read back under the
        // same keys.
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97446181), V_Enable));
        output.AppendLine(StringResolver.Lookup(-97446154));
        V_Options.SaveToText(output);
        output.AppendLine(StringResolver.Lookup(-97446168));
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97436164), V_Scale));
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97436495), V_Weight));
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97447655), V_Threshold));
    }
}

/// <summary>Component settings with default values</summary>
public sealed class DefaultComponentSettings : ComponentSettings
{
    /// <summary>Constructor</summary>
    public DefaultComponentSettings()
        : base() { }
}
#endregion

#region Text
/// <summary>Text setting</summary>
public sealed class TextSettings
{
    /// <summary>Visible</summary>
    private bool V_Visible = true;
    /// <summary>Is visible</summary>
    public bool GetVisible()
    { return V_Visible; }
    /// <summary>Set visible</summary>
    /// <param name="value">Value</param>
    public void SetVisible(bool value)
    { V_Visible = value; }

    /// <summary>Font</summary>
    private Font V_Font = new Font(StringResolver.Lookup(-97436196), 10);
    /// <summary>Font</summary>
    public Font GetFont()
    { return V_Font; }
    /// <summary>Set the font</summary>
    /// <param name="value">Value</param>
    public void SetFont(Font value)
    { V_Font = value; }

    /// <summary>Color</summary>
    private Color V_Color = Color.Black;
    /// <summary>Font color</summary>
    public Color GetColor()
    { return V_Color; }
    /// <summary>Set the font color</summary>
    /// <param name="value">Value</param>
    public void SetColor(Color value)
    { V_Color = value; }

    /// <summary>Thickness</summary>
    private double V_Thickness = 1;
    /// <summary>Thickness</summary>
    public double GetThickness()
    { return V_Thickness; }
    /// <summary>Set the thickness</summary>
    /// <param name="value">Value</param>
    public void SetThickness(double value)
    { V_Thickness = value; }

    /// <summary>Margin</summary>
    private double V_Margin = 1;
    /// <summary>Margin</summary>
    public double GetMargin()
    { return V_Margin; }
    /// <summary>Set the margin</summary>
    /// <param name="value">Value</param>
    public void SetMargin(double value)
    { V_Margin = value; }

    /// <summary>Show labels</summary>
    private bool V_ShowLabels = true;
    /// <summary>Show labels</summary>
    public bool GetShowLabels()
    { return V_ShowLabels; }
    /// <summary>Set show labels</summary>
    /// <param name="value">Value</param>
    public void SetShowLabels(bool value)
    { V_ShowLabels = value; }

    /// <summary>Read from the settings</summary>
    /// <param name="settings">Settings</param>
    public void LoadFromXml(XmlNode settings)
    {
        if (settings == null) return;

        // The visible flag is stored under the same key that the settings classes use for their
        // enable flag.
        V_Visible = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97446181), true);
        // The fallback Font argument is evaluated before the call, so a new default font is built
        // on every load even when the key is present.
        V_Font = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97442416), new Font(StringResolver.Lookup(-97436196), 10));
        V_Color = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97436263), Color.Black);
        // Thickness reuses ComponentSettings' scale key and margin reuses ColorSettingsOptions'
        // scale key, so one key name carries different meanings in different classes.
        V_Thickness = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97436164), 1.0);
        V_Margin = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97446207), 1.0);
        V_ShowLabels = XmlValueReader.ReadValue(settings, StringResolver.Lookup(-97447668), true);
    }

    /// <summary>Write to the output</summary>
    /// <param name="output">Output</param>
    public void SaveToText(StringBuilder output)
    {
        // Values are written in the same order LoadFromXml reads them.
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97446181), V_Visible));
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97442416), V_Font));
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97436263), V_Color));
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97436164), V_Thickness));
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97446207), V_Margin));
        output.AppendLine(XmlValueReader.WriteValue(StringResolver.Lookup(-97447668), V_ShowLabels));
    }
}
#endregion

#region Others
/// <summary>Gradient document setting</summary>
public sealed partial class GradientDocument
{
    /// <summary>Minimum</summary>
    public double Minimum;
    /// <summary>Maximum</summary>
    public double Maximum;
    /// <summary>Reversed direction</summary>
    public bool Reversed;
    /// <summary>Source</summary>
    private GradientSource V_Source;
    /// <summary>Source key</summary>
    private string V_Key = StringResolver.Lookup(-97448784);
    /// <summary>Start ratio</summary>
    public double StartRatio = 1;
    /// <summary>End ratio</summary>
    public double EndRatio = 1;
    /// <summary>Colors</summary>
    public List<Color> Colors = new List<Color>();
    /// <summary>Presets</summary>
    public PresetList Presets = new PresetList();

    /// <summary>Constructor</summary>
    public GradientDocument()
    {
        // The color list starts with one black entry, so it is non-empty after construction.
        Colors.Add(Color.Black);
        // The two built-in entries reuse the strings GetSource checks first. With withoutPath
        // false, each string is also kept as FullPath.
        Presets.Add(new PresetEntry(StringResolver.Lookup(-97448743), false));
        Presets.Add(new PresetEntry(StringResolver.Lookup(-97448784), false));
        // The folder is formed by string concatenation rather than Path.Combine, so the suffix
        // must supply its own separator.
        Presets.AddFolder(Application.StartupPath + StringResolver.Lookup(-97448767));
    }

    /// <summary>Key of the source</summary>
    public string GetSourceName()
    { return V_Key; }

    /// <summary>Set the key of the source</summary>
    /// <param name="value">Value</param>
    public void SetSourceName(string value)
    {
        // Clearing the cached source makes the next GetSource rebuild it for the new key.
        V_Key = value;
        V_Source = null;
    }

    /// <summary>Gets the source</summary>
    public GradientSource GetSource()
    {
        // The source is built once and then cached until SetSourceName changes the key.
        if (V_Source == null)
        {
            // A key equal to either built-in string never reaches the preset lookup, so a preset
            // with that name is not loaded.
            if (V_Key == StringResolver.Lookup(-97448784))
                V_Source = new AnalogClockPainter();
            else if (V_Key == StringResolver.Lookup(-97448743))
                V_Source = new PaletteGradientSource();
            else
            {
                // Other keys are searched by name among the presets; an unknown key leaves the
                // source null here.
                PresetEntry preset = Presets.FindByName(V_Key);

                if (preset != null)
                    V_Source = cq_CustomLoad(preset.FullPath, preset.Extension);
            }

            // Any key that produced nothing falls back to AnalogClockPainter, so GetSource never
            // returns null.
            if (V_Source == null)
                V_Source = new AnalogClockPainter();
        }

        return V_Source;
    }

    /// <summary>Load a custom source</summary>
    /// <param name="path">Path</param>
    /// <param name="ext">Extension</param>
    /// <returns>Source</returns>
    private GradientSource cq_CustomLoad(string path, string ext)
    {
        // Any exception while reading the file is swallowed and the default painter is returned
        // instead, so a broken preset does not stop the caller.
        try
        {
            // The extension is compared case-insensitively; it comes from Path.GetExtension and
            // therefore includes its leading dot.
            if (string.Compare(ext, StringResolver.Lookup(-97448716), true) == 0)
            {
                // Image.FromFile throws rather than returning null for a missing or unreadable
                // file, and the catch below handles that.
                Image png = Image.FromFile(path);
                if (png != null) return new ImageGradientSource(png, true, true, true, false, true);
            }

            else if (string.Compare(ext, StringResolver.Lookup(-97448728), true) == 0)
            {
                XmlDrawingLayer layer = new XmlDrawingLayer();
                // A layer is returned only when LoadFromFile reports success; otherwise control
                // falls through to the default painter.
                if (layer.LoadFromFile(path)) return layer;
            }
        }
        catch { }

        // Unknown extensions, failed layer loads and exceptions all end here.
        return new AnalogClockPainter();
    }

    /// <summary>Preset entry</summary>
    public sealed class PresetEntry
    {
        /// <summary>Name</summary>
        public string Name = string.Empty;
        /// <summary>Complete path</summary>
        public string FullPath = string.Empty;
        /// <summary>Extension</summary>
        public string Extension = string.Empty;

        /// <summary>Constructor</summary>
        /// <param name="path">Path</param>
        /// <param name="withoutPath">Do not keep the complete path</param>
        public PresetEntry(string path, bool withoutPath)
        {
            // Name drops both the folder and the extension; for C:\a\Warm.png the Name is Warm and
            // the Extension is .png.
            Name = System.IO.Path.GetFileNameWithoutExtension(path);
            // GetExtension returns the extension with its dot, or an empty string when the path
            // has none.
            Extension = System.IO.Path.GetExtension(path).ToString();

            // With withoutPath true only Name and Extension are kept, and FullPath stays empty.
            if (!withoutPath) FullPath = path; else FullPath = string.Empty;
        }
    }

    /// <summary>Preset list</summary>
    public sealed partial class PresetList : List<PresetEntry>
    {
        /// <summary>Constructor</summary>
        public PresetList() : base() { }
    }
}
#endregion
