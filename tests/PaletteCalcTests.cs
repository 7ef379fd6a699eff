/*
 * Tests PaletteCalc through its results alone: the fixed 256-entry game palette, gradient fills of
 * a slot range, and conversion between the game's integer scales and System.Drawing's float
 * scales. xUnit builds a new class instance for each test, so the bound changes in one test never
 * reach another.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Xunit;

namespace GP2TrackColorTool
{
    public class PaletteCalcTests
    {
        private readonly PaletteCalc o_Calc = new PaletteCalc();

        private static void AssertRgb(int n_R, int n_G, int n_B, Color o_Color)
        {
            // Alpha is compared too, so every checked entry must be opaque.
            Assert.Equal(new[] { 255, n_R, n_G, n_B }, new int[] { o_Color.A, o_Color.R, o_Color.G, o_Color.B });
        }

        [Fact]
        public void GameGivesFixedPaletteUsableByIndexedBitmap()
        {
            // An 8-bit indexed bitmap takes the palette and hands it back, which shows the palette
            // is usable for such images.
            Bitmap o_Bitmap = new Bitmap(1, 1, PixelFormat.Format8bppIndexed);
            o_Bitmap.Palette = o_Calc.GetGP2Pal(null);
            ColorPalette o_Pal = o_Bitmap.Palette;

            Assert.Equal(256, o_Pal.Entries.Length);
            AssertRgb(0, 0, 0, o_Pal.Entries[0]);
            AssertRgb(255, 255, 255, o_Pal.Entries[31]);
            AssertRgb(75, 15, 11, o_Pal.Entries[32]);
            AssertRgb(163, 0, 163, o_Pal.Entries[254]);
            AssertRgb(163, 0, 163, o_Pal.Entries[255]);
        }

        [Fact]
        public void GradientFillsRangeOfGivenPaletteWithScaledColours()
        {
            ColorPalette o_Pal = o_Calc.GetGP2Pal(null);

            // Saturation ends at 1, so its exponent is 1; brightness 0.5 is scaled by
            // (1 / |14 - 195.5|) ^ (1/8), about 0.522, giving luminance 0.261.
            ColorPalette o_Out = o_Calc.CalculateNewTable(o_Pal, 10, 14, 0, 1, 0.5F, 120, 1, 0.5F);

            // The given palette is changed in place and returned, not copied.
            Assert.Same(o_Pal, o_Out);
            AssertRgb(133, 0, 0, o_Pal.Entries[10]);
            // The midway slot has hue 60, yellow: with saturation 1 and luminance 0.261, Q is 2 ×
            // 0.261 = 0.522, and 0.522 × 255 gives 133 for red and green.
            AssertRgb(133, 133, 0, o_Pal.Entries[12]);
            AssertRgb(0, 133, 0, o_Pal.Entries[14]);
            // Slots 9 and 15 keep their game colours, so the fill stops at both range ends.
            AssertRgb(83, 83, 83, o_Pal.Entries[9]);
            AssertRgb(131, 131, 131, o_Pal.Entries[15]);
        }

        [Fact]
        public void ScalesConvertToAndFromGameIntegers()
        {
            // The expected values match truncation: 180 / 360 × 255 = 127.5 gives 127, and 0.5 ×
            // 63 = 31.5 gives 31.
            Assert.Equal(new[] { 127, 255, 31, 47 }, new[] { o_Calc.HueToGP2(180), o_Calc.HueToGP2(360), o_Calc.SaturationToGP2(0.5F), o_Calc.BrightnessToGP2(0.75F) });
            Assert.Equal(360F, o_Calc.HueFromGP2(255));
            Assert.Equal(1F, o_Calc.SaturationFromGP2(63));
            Assert.Equal(47F / 63F, o_Calc.BrightnessFromGP2(47));
        }

        [Fact]
        public void ConversionsFollowChangedScaleBounds()
        {
            o_Calc.MinHue = 10;
            o_Calc.MaxHue = 110;
            o_Calc.MinSaturation = 1;
            o_Calc.MaxSaturation = 33;
            o_Calc.MinBrightness = 2;
            o_Calc.MaxBrightness = 18;

            // With the new bounds, 10 + 0.5 × 100 = 60, 1 + 0.5 × 32 = 17 and 2 + 0.75 × 16 = 14.
            Assert.Equal(new[] { 60, 17, 14 }, new[] { o_Calc.HueToGP2(180), o_Calc.SaturationToGP2(0.5F), o_Calc.BrightnessToGP2(0.75F) });
            Assert.Equal(new[] { 180F, 0.5F, 0.75F }, new[] { o_Calc.HueFromGP2(60), o_Calc.SaturationFromGP2(17), o_Calc.BrightnessFromGP2(14) });
        }

        [Fact]
        public void ReversedRangeLeavesPaletteUntouched()
        {
            ColorPalette o_Pal = o_Calc.GetGP2Pal(null);
            Color[] o_Before = (Color[])o_Pal.Entries.Clone();

            // A start above the end fills nothing; unlike Main, the table does not swap the ends.
            Assert.Same(o_Pal, o_Calc.CalculateNewTable(o_Pal, 14, 10, 0, 1, 0.5F, 120, 1, 0.5F));
            Assert.Equal(o_Before, o_Pal.Entries);
        }

        /// <summary>
        /// A one-slot range hands the start colour to HLSRGB unscaled, as hue, brightness,
        /// saturation. Grey at saturation 0 shows the order: swapped it would be black.
        /// </summary>
        [Theory]
        [InlineData(0F, 1F, 0.5F, 255, 0, 0)]
        [InlineData(120F, 1F, 0.5F, 0, 255, 0)]
        [InlineData(240F, 1F, 0.5F, 0, 0, 255)]
        [InlineData(360F, 1F, 0.5F, 255, 0, 0)]
        [InlineData(0F, 1F, 0.25F, 128, 0, 0)]
        [InlineData(0F, 1F, 0.75F, 255, 128, 128)]
        [InlineData(0F, 0F, 0.25F, 64, 64, 64)]
        public void OneSlotRangeTakesStartColourExactly(float f_Hue, float f_Saturation, float f_Brightness, int n_R, int n_G, int n_B)
        {
            ColorPalette o_Pal = o_Calc.GetGP2Pal(null);

            // The end colour has no effect on a one-slot range.
            o_Calc.CalculateNewTable(o_Pal, 5, 5, f_Hue, f_Saturation, f_Brightness, 300, 0, 0);

            AssertRgb(n_R, n_G, n_B, o_Pal.Entries[5]);
            AssertRgb(59, 59, 59, o_Pal.Entries[6]);
        }

        [Fact]
        public void RangeEndingAt195HoldsScaledBrightnessWithinWhite()
        {
            ColorPalette o_Pal = o_Calc.GetGP2Pal(null);

            // The brightness factor is (1 / 0.5) ^ (1/8), above 1.
            o_Calc.CalculateNewTable(o_Pal, 190, 195, 0, 1, 1, 0, 1, 1);

            // The factor is about 1.09, so HLSRGB clamps the luminance to 1, and Q = P = 1 gives
            // white.
            AssertRgb(255, 255, 255, o_Pal.Entries[195]);
        }
    }
}
