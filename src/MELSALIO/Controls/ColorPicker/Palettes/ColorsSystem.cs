/*
 * Fills the palette's list with the Windows system colors, sorted by hue and shown under each
 * color's name; alpha is not offered. The list is built once, in the constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using MELSALIO.Controls.ColorPicker.Classes.Colors;
using MELSALIO.Controls.ColorPicker.Controls;

namespace MELSALIO.Controls.ColorPicker.Palettes
{
  public class ColorsSystem : ColorsBase
  {
    public ColorsSystem()
    {
      m_sTitle = "System Colors";
      m_bSupportAlpha = false;

      // SystemColors values follow the system's display settings at the time the constructor runs.
      Color[] oKnown = new Color[] {
        SystemColors.ActiveBorder,
        SystemColors.ActiveCaption,
        SystemColors.ActiveCaptionText,
        SystemColors.AppWorkspace,
        SystemColors.ButtonFace,
        SystemColors.ButtonHighlight,
        SystemColors.ButtonShadow,
        SystemColors.Control,
        SystemColors.ControlDark,
        SystemColors.ControlDarkDark,
        SystemColors.ControlLight,
        SystemColors.ControlLightLight,
        SystemColors.ControlText,
        SystemColors.Desktop,
        SystemColors.GradientActiveCaption,
        SystemColors.GradientInactiveCaption,
        SystemColors.GrayText,
        SystemColors.Highlight,
        SystemColors.HighlightText,
        SystemColors.HotTrack,
        SystemColors.InactiveBorder,
        SystemColors.InactiveCaption,
        SystemColors.InactiveCaptionText,
        SystemColors.Info,
        SystemColors.InfoText,
        SystemColors.Menu,
        SystemColors.MenuBar,
        SystemColors.MenuHighlight,
        SystemColors.MenuText,
        SystemColors.ScrollBar,
        SystemColors.Window,
        SystemColors.WindowFrame,
        SystemColors.WindowText
      };

      ColorPalette oAll = new ColorPalette();
      oAll.AddRange(oKnown);
      // Sorting by hue puts similar colors next to each other instead of in the order written
      // above.
      oAll.SortByHue();
      // BeginUpdate and EndUpdate hold off repainting while the items are replaced.
      list.BeginUpdate();
      list.Items.Clear();
      foreach (Color c in oAll)
      {
        list.Items.Add(new ListBoxColors.Item(c.Name, c));
      }
      list.EndUpdate();
    }
  }
}
