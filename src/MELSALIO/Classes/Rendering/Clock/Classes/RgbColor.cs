/*
 * Holds a colour as three 0..255 channels and converts it to HsvColor, the inverse of
 * HsvColor.ToRgb.
 */
using System;

namespace MELSALIO.Classes.Rendering.Clock.Classes
{
    public struct RgbColor
    {
        public int Red;
        public int Green;
        public int Blue;



        public RgbColor(int R, int G, int B)
        {
            this.Red = R;
            this.Green = G;
            this.Blue = B;
        }

        public RgbColor(System.Drawing.Color oColor)
        {
            this.Red   = oColor.R;
            this.Green = oColor.G;
            this.Blue  = oColor.B;
        }

        public static RgbColor FromHsv(HsvColor hsv)
        {
            return hsv.ToRgb();
        }

        public System.Drawing.Color ToColor()
        {
            return System.Drawing.Color.FromArgb(Red, Green, Blue);
        }

        public HsvColor ToHsv()
        {
            double nMin;
            double nMed;
            double nMax;
            double nRed   = (this.Red   / 255.0);
            double nGreen = (this.Green / 255.0);
            double nBlue  = (this.Blue  / 255.0);

            nMin = Math.Min(Math.Min(nRed, nGreen), nBlue);
            nMax = Math.Max(Math.Max(nRed, nGreen), nBlue);
            double nValue = nMax;

            // nMed is the spread between the largest and smallest channel, and saturation is that
            // spread relative to the largest.
            nMed = nMax - nMin;
            double nSaturation;
            double nHue;

            // Black and every grey have no defined hue, so hue and saturation are both set to 0.
            if (nMax == 0 || nMed == 0)
            {
                nSaturation = 0;
                nHue = 0;
            }
            else
            {
                nSaturation = nMed / nMax;
                // The largest channel picks the sector: red centres on 0, green on 2 and blue on
                // 4, and the result is scaled by 60 degrees below.
                if (nRed == nMax)
                {
                    nHue = (nGreen - nBlue) / nMed;
                }
                else if (nGreen == nMax)
                {
                    nHue = 2 + (nBlue - nRed) / nMed;
                }
                else
                {
                    nHue = 4 + (nRed - nGreen) / nMed;
                }
            }
            // Worked example: (255, 128, 0) has max 1, spread 1 and hue (0.502 - 0) / 1 * 60 =
            // 30.1, so the result after truncation is (30, 100, 100).
            nHue *= 60;
            // Red-sector hues below zero, such as from (255, 0, 128), wrap by adding 360.
            if (nHue < 0) { nHue += 360; }

            return new HsvColor((int)nHue, (int)(nSaturation * 100), (int)(nValue * 100));
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", this.Red, this.Green, this.Blue);
        }
    }
}
