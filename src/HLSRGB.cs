using System;
using System.Drawing;

namespace GP2TrackColorTool
{
    /// <summary>
    /// One colour given as hue, luminance and saturation, read back as an RGB Color.
    /// </summary>
    public class HLSRGB
    {
        private float f_Hue;
        private float f_Luminance;
        private float f_Saturation;

        /// <summary>
        /// Hue is in degrees, luminance and saturation are fractions. Luminance and saturation
        /// are held within 0..1, since CalculateNewTable can scale brightness above 1.
        /// </summary>
        public HLSRGB(float f_HueIn, float f_LuminanceIn, float f_SaturationIn)
        {
            f_Hue = f_HueIn;
            f_Luminance = Math.Min(1.0F, Math.Max(0.0F, f_LuminanceIn));
            f_Saturation = Math.Min(1.0F, Math.Max(0.0F, f_SaturationIn));
        }

        /// <summary>
        /// The opaque RGB colour of this hue, luminance and saturation. Saturation 0 gives the
        /// grey of the luminance; hue 0 is red, 120 green, 240 blue and 360 red again.
        /// </summary>
        public Color Color
        {
            get
            {
                float f_Q = (f_Luminance < 0.5F) ? f_Luminance * (1.0F + f_Saturation) : f_Luminance + f_Saturation - f_Luminance * f_Saturation;
                float f_P = 2.0F * f_Luminance - f_Q;
                float f_H = f_Hue / 360.0F;

                return Color.FromArgb(ToByte(Channel(f_P, f_Q, f_H + 1.0F / 3.0F)),
                                      ToByte(Channel(f_P, f_Q, f_H)),
                                      ToByte(Channel(f_P, f_Q, f_H - 1.0F / 3.0F)));
            }
        }

        /// <summary>
        /// One channel's fraction for the hue f_T, in turns; f_T is first wrapped into 0..1.
        /// </summary>
        private static float Channel(float f_P, float f_Q, float f_T)
        {
            f_T -= (float)Math.Floor(f_T);

            if (f_T < 1.0F / 6.0F)
            {
                return f_P + (f_Q - f_P) * 6.0F * f_T;
            }
            else if (f_T < 0.5F)
            {
                return f_Q;
            }
            else if (f_T < 2.0F / 3.0F)
            {
                return f_P + (f_Q - f_P) * (2.0F / 3.0F - f_T) * 6.0F;
            }
            return f_P;
        }

        private static int ToByte(float f_Fraction)
        {
            return (int)Math.Round(f_Fraction * 255.0F);
        }
    }
}
