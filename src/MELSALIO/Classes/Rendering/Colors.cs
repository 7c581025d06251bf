/*
 * Holds an ordered list of colors that is filled in one of two ways: by linear interpolation
 * between two endpoint colors, or by parsing a '|'-separated string. ToString writes the list back
 * in that same '|'-separated form. Create and a successful FromString both replace the whole list
 * rather than append to it, and the indexer reads and writes list entries in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MELSALIO.Classes.Rendering
{
    /// <summary>
    /// class for creating multiple interpolation colors
    /// </summary>
    public class Colors
    {
        /// <summary>
        /// The index must lie in 0..Count-1; List&lt;Color&gt; throws ArgumentOutOfRangeException
        /// otherwise.
        /// </summary>
        public Color this[int nIndex]
        {
            get { return m_arColors[nIndex]; }
            set { m_arColors[nIndex] = value; }
        }
        private List<Color> m_arColors = new List<Color>();


        public Colors(int nCount)
        {
            Create(nCount, Color.White, Color.Black);
        }

        public Colors(int nCount, Color oColor1, Color oColor2)
        {
            Create(nCount, oColor1, oColor2);
        }

        /// <summary>
        /// create multiple interpolation colors
        /// </summary>
        /// <param name="nCount">count of colors to create</param>
        /// <param name="oColor1">1st color</param>
        /// <param name="oColor2">2nd color</param>
        public void Create(int nCount, Color oColor1, Color oColor2)
        {
            m_arColors.Clear();

            // Clamping to 1 avoids division by zero when nCount is 1, which yields just oColor1; a
            // count of 0 or less leaves the list empty.
            int nDivider = Math.Max(1, nCount - 1);
            for (int nIndex = 0; nIndex < nCount; nIndex++)
            {
                // Integer division truncates toward zero, so each channel stays between its
                // endpoints and inside FromArgb's 0..255 range; for example, 3 colors from white
                // to black give R = 255, 255 - 255*1/2 = 128, and 0.
                m_arColors.Add(Color.FromArgb
                (
                    oColor1.A + (oColor2.A - oColor1.A) * nIndex / nDivider,
                    oColor1.R + (oColor2.R - oColor1.R) * nIndex / nDivider,
                    oColor1.G + (oColor2.G - oColor1.G) * nIndex / nDivider,
                    oColor1.B + (oColor2.B - oColor1.B) * nIndex / nDivider
                ));
            }
        }

        /// <summary>
        /// get colors from string
        /// </summary>
        /// <param name="sValue"> string to get (e.g. "red|green|blue|black" )</param>
        public bool FromString(string sValue)
        {
            try
            {
                string[] arStrings = sValue.Split(new char[] { '|' });
                if (arStrings == null || arStrings.Length < 1) 
                    return false;

                List<Color> arColors = new List<Color>();
                foreach (string sString in arStrings)
                {
                    // Entries that Strings.ToColor turns into Color.Empty are skipped, so
                    // "red||blue" yields two colors.
                    Color oColor = Strings.ToColor(sString, Color.Empty);
                    if( !oColor.IsEmpty) // ignore bad or empty colors
                        arColors.Add(oColor); 
                }
                // If no entry parses, false is returned and the existing colors stay as they were.
                if (arColors.Count < 1) 
                    return false;

                // The list is replaced only after every entry has been parsed, so a failed call
                // never leaves it half-filled.
                m_arColors.Clear();
                m_arColors.AddRange(arColors);
                return true;
            }
            catch { } // ignore errors

            // Any exception, such as a null sValue failing at Split, ends here and reports failure
            // without touching the list.
            return false;
        }

        /// <summary>
        /// convert objects to string
        /// </summary>
        /// <returns>string result</returns>
        public override string ToString()
        {
            if (m_arColors == null) return "";

            string sValue = "";
            foreach (Color oColor in m_arColors)
            {
                // The '|' separator is the one FromString splits on, so the output can be read
                // back by it.
                sValue += (sValue.Length > 0 ? "|" : "") + Strings.FromColor(oColor, true);
            }

            return sValue;
        }
    }
}
