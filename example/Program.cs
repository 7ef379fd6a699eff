using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GP2TrackColorTool
{
    public class Program
    {
        /// <summary>
        /// Fills slots START..END of the game palette with a gradient given in the game's integer
        /// scales, and prints each slot as: slot R G B hue saturation brightness.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 8)
            {
                Console.WriteLine("usage: Example.exe START END HUE1 SAT1 BRIGHT1 HUE2 SAT2 BRIGHT2");
                return 1;
            }

            int[] n_Args = Array.ConvertAll(args, int.Parse);
            PaletteCalc o_Calc = new PaletteCalc();
            ColorPalette o_Palette = o_Calc.GetGP2Pal(null);

            o_Palette = o_Calc.CalculateNewTable(o_Palette, n_Args[0], n_Args[1],
                o_Calc.HueFromGP2(n_Args[2]), o_Calc.SaturationFromGP2(n_Args[3]), o_Calc.BrightnessFromGP2(n_Args[4]),
                o_Calc.HueFromGP2(n_Args[5]), o_Calc.SaturationFromGP2(n_Args[6]), o_Calc.BrightnessFromGP2(n_Args[7]));

            for (int n_Slot = Math.Min(n_Args[0], n_Args[1]); n_Slot <= Math.Max(n_Args[0], n_Args[1]); n_Slot++)
            {
                Color o_Color = o_Palette.Entries[n_Slot];
                Console.WriteLine("{0} {1} {2} {3} {4} {5} {6}", n_Slot, o_Color.R, o_Color.G, o_Color.B,
                    o_Calc.HueToGP2(o_Color.GetHue()), o_Calc.SaturationToGP2(o_Color.GetSaturation()), o_Calc.BrightnessToGP2(o_Color.GetBrightness()));
            }
            return 0;
        }
    }
}
