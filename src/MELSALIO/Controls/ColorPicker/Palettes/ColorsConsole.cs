/*
 * A list palette preset with 16 fixed, fully opaque RGB colors, flagged as having no alpha
 * support.
 */
using System;
using System.Drawing;
using MELSALIO.Controls.ColorPicker.Controls;

namespace MELSALIO.Controls.ColorPicker.Palettes
{
    /// <summary>
    /// RGB Color list with common and 4 bit console colors
    /// </summary>
    public class ColorsConsole : ColorsBase
    {
        /// <summary>
        /// constructor
        /// </summary>
        public ColorsConsole()
        {
            m_sTitle = "4 bit Console";
            // Every item below is built with the three-argument FromArgb, which makes it opaque,
            // so the alpha channel is reported as unsupported.
            m_bSupportAlpha = false;

            // BeginUpdate and EndUpdate stop the list box from repainting after each of the 16
            // additions.
            list.BeginUpdate();
            {
                // Clearing first ensures the list holds only the items added below.
                list.Items.Clear();

                // The first eight entries use channel values 0 and 128, and the rest use 0 and
                // 255, except "Gray", which uses 192. Each ARGB value occurs only once, so
                // OnSetColor's match always lands on a single item.
                list.Items.Add(new ListBoxColors.Item("Black", Color.FromArgb(0, 0, 0)));
                list.Items.Add(new ListBoxColors.Item("Dark Blue", Color.FromArgb(0, 0, 128)));
                list.Items.Add(new ListBoxColors.Item("Dark Green", Color.FromArgb(0, 128, 0)));
                list.Items.Add(new ListBoxColors.Item("Dark Red", Color.FromArgb(128, 0, 0)));
                list.Items.Add(new ListBoxColors.Item("Dark Cyan", Color.FromArgb(0, 128, 128)));
                list.Items.Add(new ListBoxColors.Item("Dark Magenta", Color.FromArgb(128, 0, 128)));
                list.Items.Add(new ListBoxColors.Item("Dark Yellow", Color.FromArgb(128, 128, 0)));
                list.Items.Add(new ListBoxColors.Item("Dark Gray", Color.FromArgb(128, 128, 128)));
                list.Items.Add(new ListBoxColors.Item("Blue", Color.FromArgb(0, 0, 255)));
                list.Items.Add(new ListBoxColors.Item("Green", Color.FromArgb(0, 255, 0)));
                list.Items.Add(new ListBoxColors.Item("Red", Color.FromArgb(255, 0, 0)));
                list.Items.Add(new ListBoxColors.Item("Cyan", Color.FromArgb(0, 255, 255)));
                list.Items.Add(new ListBoxColors.Item("Magenta", Color.FromArgb(255, 0, 255)));
                list.Items.Add(new ListBoxColors.Item("Yellow", Color.FromArgb(255, 255, 0)));
                list.Items.Add(new ListBoxColors.Item("Gray", Color.FromArgb(192, 192, 192)));
                list.Items.Add(new ListBoxColors.Item("White", Color.FromArgb(255, 255, 255)));

            }
            list.EndUpdate();
        }
    }
}
