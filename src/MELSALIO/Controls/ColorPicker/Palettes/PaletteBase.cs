using System;
using System.Windows.Forms;
using System.Drawing;

namespace MELSALIO.Controls.ColorPicker.Palettes
{
    /// <summary>
    /// colorpicker palette base class
    /// </summary>
    public class PaletteBase : UserControl
    {
        /// <summary>
        /// title of color palette
        /// </summary>
        protected string m_sTitle = "";
        /// <summary>
        /// indicates whether palette supports alpha color channel
        /// </summary>
        protected bool m_bSupportAlpha;
        /// <summary>
        /// currently selected color
        /// </summary>
        protected Color m_oSelectedColor = Color.Black;

        /// <summary>
        /// occurs when user changes pallete's SelectedColor property
        /// </summary>
        public event EventHandler SelectedColorChanged = null;

        /// <summary>
        /// raises selected color changed event
        /// </summary>
        protected virtual void OnSelectedColorChanged()
        {
            // pass event
            if (SelectedColorChanged != null)
            {
                // Event arguments are passed as null, so handlers must not read the EventArgs
                // parameter.
                SelectedColorChanged(this, null);
            }
        }

        /// <summary>
        /// title of color palette
        /// </summary>
        public string Title
        {
            get { return m_sTitle; }
        }

        /// <summary>
        /// indicates whether palette supports alpha color channel
        /// </summary>
        public bool SupportAlpha
        {
            get { return m_bSupportAlpha; }
        }

        /// <summary>
        /// current selected color
        /// </summary>
        public Color SelectedColor
        {
            get { return m_oSelectedColor; }
            // The setter goes through the virtual OnSetColor so derived palettes can sync their
            // own UI; it raises no SelectedColorChanged event itself.
            set { OnSetColor(value); }
        }

        /// <summary>
        /// sets current selected color
        /// </summary>
        /// <param name="oColor"></param>
        protected virtual void OnSetColor(Color oColor)
        {
            // Only stores the value; subclasses call this first and then update their controls.
            m_oSelectedColor = oColor;
        }
    }
}
