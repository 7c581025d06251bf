/*
 * Holds a colour as hue, saturation and value, and converts it to and from RGB and
 * System.Drawing.Color. ToRgb does the conversion to RGB here, while FromColor hands the work to
 * RgbColor.ToHsv, so the two structs call each other. Equality and hashing compare all three
 * components.
 */
using System;

namespace MELSALIO.Classes.Rendering.Clock.Classes
{
    public struct HsvColor
    {
        /// <summary>
        /// ToRgb reads Hue as degrees and Saturation and Value as percentages from 0 to 100.
        /// </summary>
        public int Hue;
        public int Saturation;
        public int Value;




        public static bool operator == (HsvColor lhs, HsvColor rhs)
        {
            return
                lhs.Hue == rhs.Hue &&
                lhs.Saturation == rhs.Saturation &&
                lhs.Value == rhs.Value;
        }

        public static bool operator != (HsvColor lhs, HsvColor rhs)
        {
            return !(lhs == rhs);
        }



        public override bool Equals(object obj)
        {
            // Null or another type is never equal.
            if (!(obj is HsvColor)) return false;
            return this == (HsvColor)obj;
        }

        public override int GetHashCode()
        {
            // Packs the components into one int, with Saturation shifted 8 bits and Value 16 bits.
            // Equal colours always give equal hashes, and components above 255 overlap the next
            // field.
            return (Hue + (Saturation << 8) + (Value << 16)).GetHashCode();
        }

        public HsvColor(int hue, int saturation, int value)
        {
            this.Hue = hue;
            this.Saturation = saturation;
            this.Value = value;
        }

        public static HsvColor FromColor(System.Drawing.Color color)
        {
            RgbColor rgb = new RgbColor(color.R, color.G, color.B);
            return rgb.ToHsv();
        }

        public System.Drawing.Color ToColor()
        {
            RgbColor     rgb   = ToRgb();
            System.Drawing.Color oColor = System.Drawing.Color.FromArgb(rgb.Red, rgb.Green, rgb.Blue);
            return oColor;
        }

        public RgbColor ToRgb()
        {
            double dRed     = 0;
            double dGreen   = 0;
            double dBlue    = 0;
            // Hue 360 maps to 0 here. A negative Hue stays negative, which gives a negative step
            // below; that step matches no case, so the colour comes out black.
            double dHue     = Hue % 360.0;
            double dSaturation = Saturation / 100.0;
            double dValue      = Value / 100.0;

            // Zero saturation is a grey whose three channels all equal the value.
            if (dSaturation == 0)
            {
                dRed = dValue;
                dGreen = dValue;
                dBlue = dValue;
            }
            else
            {
                // The hue wheel is split into six 60 degree sections: nHueStep picks the section
                // and nHueComponent is the fraction into it.
                double nHueSection = dHue / 60;
                int nHueStep = (int)Math.Floor(nHueSection);
                double nHueComponent = nHueSection - nHueStep;

                // Worked example: Hue 90, Saturation 100, Value 100 gives step 1 and fraction 0.5.
                // The components are 0, 0.5 and 0.5, so case 1 yields red 0.5, green 1, blue 0.
                double dValueComponent1 = dValue * (1 - dSaturation);
                double dValueComponent2 = dValue * (1 - dSaturation * nHueComponent);
                double dValueComponent3 = dValue * (1 - dSaturation * (1 - nHueComponent));

                switch (nHueStep)
                {
                    case 0:
                        {
                            dRed = dValue;
                            dGreen = dValueComponent3;
                            dBlue = dValueComponent1;
                        }
                        break;
                    case 1:
                        {
                            dRed = dValueComponent2;
                            dGreen = dValue;
                            dBlue = dValueComponent1;
                        }
                        break;
                    case 2:
                        {
                            dRed = dValueComponent1;
                            dGreen = dValue;
                            dBlue = dValueComponent3;
                        }
                        break;
                    case 3:
                        {
                            dRed = dValueComponent1;
                            dGreen = dValueComponent2;
                            dBlue = dValue;
                        }
                        break;
                    case 4:
                        {
                            dRed = dValueComponent3;
                            dGreen = dValueComponent1;
                            dBlue = dValue;
                        }
                        break;
                    case 5:
                        {
                            dRed = dValue;
                            dGreen = dValueComponent1;
                            dBlue = dValueComponent2;
                        }
                        break;
                }
            }

            // Channels are scaled to 0..255 and truncated, so the example above gives (127, 255,
            // 0).
            return new RgbColor((int)(dRed * 255), (int)(dGreen * 255), (int)(dBlue * 255));
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", this.Hue, this.Saturation, this.Value);
        }
    }
}
