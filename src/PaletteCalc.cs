/*
 * Builds and edits 256-entry indexed colour palettes, and converts hue, saturation and brightness
 * between floating values and integer scales set by public min/max fields. GetGP2Pal returns a
 * fixed palette taken from a new 8-bit indexed bitmap and filled with set RGB values.
 * CalculateNewTable overwrites a run of entries in a palette it is given with a gradient between
 * start and end hue, saturation and brightness, turned into RGB by HLSRGB. The six To/From methods
 * map hue in degrees (0–360) and saturation and brightness as fractions (0–1) onto the integer
 * ranges and back. The min/max fields are state shared by all of these: MaxSaturation also feeds
 * the saturation scale inside CalculateNewTable.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GP2TrackColorTool
{
    /// <summary>
    /// Holds no palette of its own; the only state is the six range fields, which every conversion
    /// method reads on each call, so a change to them affects all later conversions.
    /// </summary>
    public class PaletteCalc
    { 
        /// <summary>
        /// Hue range for the integer scale used by HueToGP2 and HueFromGP2; with these defaults
        /// 0–360 degrees maps onto 0–255.
        /// </summary>
        public int MinHue = 0;
        public int MaxHue = 255;

        /// <summary>
        /// Saturation range for SaturationToGP2 and SaturationFromGP2. MaxSaturation is also read
        /// by CalculateNewTable, but only to build an exponent in which its value cancels out
        /// whenever it is positive.
        /// </summary>
        public int MinSaturation = 0;
        public int MaxSaturation = 63;

        /// <summary>
        /// Brightness range for BrightnessToGP2 and BrightnessFromGP2; with these defaults 0.0–1.0
        /// maps onto 0–63.
        /// </summary>
        public int MinBrightness = 0;
        public int MaxBrightness = 63;

        /// <summary>
        /// Adds nothing to the field initialisers, so a new instance always starts with the default
        /// ranges above.
        /// </summary>
        public PaletteCalc()
        {
        }

        /// <summary>
        /// Writes a colour gradient into Entries from n_PaletteIndexStart to n_PaletteIndexEnd,
        /// both inclusive, and returns the same palette object. Both indexes must lie within
        /// Entries, or the write throws. Hue is passed on to HLSRGB as given, while saturation and
        /// brightness are interpolated and then scaled by exponents worked out from the end values
        /// before HLSRGB turns them into a Color.
        /// </summary>
        public System.Drawing.Imaging.ColorPalette CalculateNewTable(System.Drawing.Imaging.ColorPalette o_PaletteIn,
                                                                     int n_PaletteIndexStart, int n_PaletteIndexEnd,
                                                                     float f_HueStart, float f_SaturationStart, float f_BrightnessStart,
                                                                     float f_HueEnd, float f_SaturationEnd, float f_BrightnessEnd)
        {
            // ColorPalette is a reference type, so this copies only the reference: every write
            // below changes the caller's palette, and the returned object is the one that was
            // passed in.
            ColorPalette o_PaletteOut = o_PaletteIn;

            // A reversed range changes nothing and hands back the input as it came.
            if (n_PaletteIndexEnd < n_PaletteIndexStart)
            {
                return o_PaletteIn;
            }
            else if (n_PaletteIndexEnd == n_PaletteIndexStart)
            {
                // With a single index there is nothing to interpolate, so only the start values
                // are used; the end values and both scaling exponents are ignored for this case.
                // HLSRGB receives hue, brightness, saturation in that order, not the order of this
                // method's parameters.
                HLSRGB o_HLS = new HLSRGB(f_HueStart, f_BrightnessStart, f_SaturationStart);

                // Only one entry is written; the rest of the palette is left as it was.
                o_PaletteOut.Entries[n_PaletteIndexStart] = o_HLS.Color;
            }
            else
            {
                // "/ (n_PaletteIndexEnd - 195.5F))" - taking experience from Brightness colour scaling
                float f_BrightnessExponent = (float)System.Math.Sqrt(System.Math.Sqrt(System.Math.Sqrt(System.Math.Abs(1.0F /
                    (n_PaletteIndexEnd - 195.5F)))));
                // Exponent to linarise Saturation
                float f_SaturationExponent = (float)System.Math.Sqrt(System.Math.Sqrt(System.Math.Abs(f_SaturationEnd * MaxSaturation))
                    / (float)System.Math.Sqrt(System.Math.Abs((float)MaxSaturation)));

                // The two exponents above are worked out once, before the loop, so each one scales
                // every entry of the run by the same factor rather than changing from entry to
                // entry. The brightness one depends only on the end index and the saturation one
                // only on f_SaturationEnd.
                float f_Hue;
                float f_Saturation;
                float f_Brightness;
                float f_Factor;

                // Runs span + 1 times, so both end indexes are written. For start 32 and end 47
                // the span is 15 and sixteen entries, 32 through 47, are set.
                for (int i = 0; i <= (n_PaletteIndexEnd - n_PaletteIndexStart); i++)
                {
                    // Runs from 0 at the first entry to exactly 1 at the last. For a span of 15
                    // and i = 5, f_Factor is 5 / 15 = 0.333. The span is at least 1 here, because
                    // equal and reversed indexes were dealt with earlier, so this never divides by
                    // zero.
                    f_Factor = i / (float)(n_PaletteIndexEnd - n_PaletteIndexStart);
                    // Plain linear interpolation with no wrap-around: going from 350 to 10 passes
                    // through 180, not through 0. With start 0, end 120 and f_Factor 0.333, the
                    // hue is 40.
                    f_Hue = f_Factor * (f_HueEnd - f_HueStart) + f_HueStart;
                    // f_SaturationExponent is sqrt(sqrt(|sEnd * M|) / sqrt(|M|)) with M =
                    // MaxSaturation. For any positive M this reduces to the fourth root of
                    // |f_SaturationEnd|. For f_SaturationEnd = 0.5 it is about 0.841, so a value
                    // interpolated to 0.5 comes out at 0.42. If MaxSaturation were 0 the
                    // expression would be 0 / 0, which gives NaN in floating point rather than
                    // throwing.
                    f_Saturation = f_SaturationExponent * (f_Factor * (f_SaturationEnd - f_SaturationStart) + f_SaturationStart);
                    // f_BrightnessExponent is the eighth root of 1 / |n_PaletteIndexEnd - 195.5|,
                    // made by three square roots. For an end index of 255 that is (1 / 59.5)^(1/8)
                    // ≈ 0.600, and for 200 it is (1 / 4.5)^(1/8) ≈ 0.829. An integer end index can
                    // never equal 195.5, so the divisor is never zero, and the nearer the end
                    // index is to 195.5, the larger the factor gets.
                    f_Brightness = f_BrightnessExponent * (f_Factor * (f_BrightnessEnd - f_BrightnessStart) + f_BrightnessStart);

                    // The constructor receives hue, then brightness, then saturation; changing
                    // this order swaps two channels in every generated colour.
                    HLSRGB o_HLS = new HLSRGB(f_Hue, f_Brightness, f_Saturation);

                    // i is an offset within the run, so adding the start index places it in the
                    // palette. For start 32 and i = 5 the entry written is 37.
                    o_PaletteOut.Entries[i + n_PaletteIndexStart] = o_HLS.Color;
                }

            }

            // Same object as o_PaletteIn, now holding the new entries.
            return o_PaletteOut;
        }

        /// <summary>
        /// Returns a complete palette with all entries from 0 to 255 set to fixed RGB values. It is
        /// built from a new bitmap's palette, and the contents of the palette passed in are never
        /// read.
        /// </summary>
        public System.Drawing.Imaging.ColorPalette GetGP2Pal(System.Drawing.Imaging.ColorPalette o_PaletteIn)
        {
            // A 1×1 bitmap is enough: it exists only so GDI+ hands out an 8-bit indexed
            // ColorPalette, which cannot be created directly. The writes below go up to index 255,
            // which relies on that palette having 256 entries.
            Image o_Image = new Bitmap(1, 1, PixelFormat.Format8bppIndexed);
            // Reading Image.Palette hands back a copy of the palette. Edits to it are not applied
            // to the bitmap unless it is assigned back, so the bitmap is disposed straight away.
            o_PaletteIn = o_Image.Palette;
            o_Image.Dispose();

            // Every entry is built with Color.FromArgb(r, g, b), so alpha is always 255 and only
            // the RGB values differ. The writes go into the array returned by Entries, which
            // belongs to the palette object, so they stay in place when the palette is returned.
            o_PaletteIn.Entries[0         ] = Color.FromArgb(0           ,0           ,0           );
            o_PaletteIn.Entries[1         ] = Color.FromArgb(19          ,19          ,19          );
            o_PaletteIn.Entries[2         ] = Color.FromArgb(27          ,27          ,27          );
            o_PaletteIn.Entries[3         ] = Color.FromArgb(35          ,35          ,35          );
            o_PaletteIn.Entries[4         ] = Color.FromArgb(43          ,43          ,43          );
            o_PaletteIn.Entries[5         ] = Color.FromArgb(51          ,51          ,51          );
            o_PaletteIn.Entries[6         ] = Color.FromArgb(59          ,59          ,59          );
            o_PaletteIn.Entries[7         ] = Color.FromArgb(67          ,67          ,67          );
            o_PaletteIn.Entries[8         ] = Color.FromArgb(75          ,75          ,75          );
            o_PaletteIn.Entries[9         ] = Color.FromArgb(83          ,83          ,83          );
            o_PaletteIn.Entries[10        ] = Color.FromArgb(91          ,91          ,91          );
            o_PaletteIn.Entries[11        ] = Color.FromArgb(99          ,99          ,99          );
            o_PaletteIn.Entries[12        ] = Color.FromArgb(107         ,107         ,107         );
            o_PaletteIn.Entries[13        ] = Color.FromArgb(115         ,115         ,115         );
            o_PaletteIn.Entries[14        ] = Color.FromArgb(123         ,123         ,123         );
            o_PaletteIn.Entries[15        ] = Color.FromArgb(131         ,131         ,131         );
            o_PaletteIn.Entries[16        ] = Color.FromArgb(139         ,139         ,139         );
            o_PaletteIn.Entries[17        ] = Color.FromArgb(147         ,147         ,147         );
            o_PaletteIn.Entries[18        ] = Color.FromArgb(155         ,155         ,155         );
            o_PaletteIn.Entries[19        ] = Color.FromArgb(163         ,163         ,163         );
            o_PaletteIn.Entries[20        ] = Color.FromArgb(167         ,167         ,167         );
            o_PaletteIn.Entries[21        ] = Color.FromArgb(175         ,175         ,175         );
            o_PaletteIn.Entries[22        ] = Color.FromArgb(183         ,183         ,183         );
            o_PaletteIn.Entries[23        ] = Color.FromArgb(191         ,191         ,191         );
            o_PaletteIn.Entries[24        ] = Color.FromArgb(199         ,199         ,199         );
            o_PaletteIn.Entries[25        ] = Color.FromArgb(207         ,207         ,207         );
            o_PaletteIn.Entries[26        ] = Color.FromArgb(215         ,215         ,215         );
            o_PaletteIn.Entries[27        ] = Color.FromArgb(223         ,223         ,223         );
            o_PaletteIn.Entries[28        ] = Color.FromArgb(231         ,231         ,231         );
            o_PaletteIn.Entries[29        ] = Color.FromArgb(239         ,239         ,239         );
            o_PaletteIn.Entries[30        ] = Color.FromArgb(247         ,247         ,247         );
            o_PaletteIn.Entries[31        ] = Color.FromArgb(255         ,255         ,255         );
            o_PaletteIn.Entries[32        ] = Color.FromArgb(75          ,15          ,11          );
            o_PaletteIn.Entries[33        ] = Color.FromArgb(87          ,15          ,11          );
            o_PaletteIn.Entries[34        ] = Color.FromArgb(99          ,19          ,15          );
            o_PaletteIn.Entries[35        ] = Color.FromArgb(107         ,19          ,15          );
            o_PaletteIn.Entries[36        ] = Color.FromArgb(119         ,23          ,19          );
            o_PaletteIn.Entries[37        ] = Color.FromArgb(131         ,27          ,23          );
            o_PaletteIn.Entries[38        ] = Color.FromArgb(143         ,27          ,27          );
            o_PaletteIn.Entries[39        ] = Color.FromArgb(155         ,31          ,31          );
            o_PaletteIn.Entries[40        ] = Color.FromArgb(163         ,35          ,39          );
            o_PaletteIn.Entries[41        ] = Color.FromArgb(175         ,43          ,43          );
            o_PaletteIn.Entries[42        ] = Color.FromArgb(187         ,47          ,51          );
            o_PaletteIn.Entries[43        ] = Color.FromArgb(199         ,51          ,59          );
            o_PaletteIn.Entries[44        ] = Color.FromArgb(211         ,59          ,67          );
            o_PaletteIn.Entries[45        ] = Color.FromArgb(223         ,63          ,75          );
            o_PaletteIn.Entries[46        ] = Color.FromArgb(231         ,71          ,83          );
            o_PaletteIn.Entries[47        ] = Color.FromArgb(243         ,79          ,95          );
            o_PaletteIn.Entries[48        ] = Color.FromArgb(139         ,143         ,7           );
            o_PaletteIn.Entries[49        ] = Color.FromArgb(151         ,151         ,7           );
            o_PaletteIn.Entries[50        ] = Color.FromArgb(159         ,159         ,7           );
            o_PaletteIn.Entries[51        ] = Color.FromArgb(167         ,163         ,7           );
            o_PaletteIn.Entries[52        ] = Color.FromArgb(175         ,167         ,7           );
            o_PaletteIn.Entries[53        ] = Color.FromArgb(179         ,175         ,7           );
            o_PaletteIn.Entries[54        ] = Color.FromArgb(187         ,179         ,7           );
            o_PaletteIn.Entries[55        ] = Color.FromArgb(195         ,183         ,7           );
            o_PaletteIn.Entries[56        ] = Color.FromArgb(203         ,187         ,7           );
            o_PaletteIn.Entries[57        ] = Color.FromArgb(211         ,191         ,7           );
            o_PaletteIn.Entries[58        ] = Color.FromArgb(219         ,199         ,7           );
            o_PaletteIn.Entries[59        ] = Color.FromArgb(227         ,203         ,7           );
            o_PaletteIn.Entries[60        ] = Color.FromArgb(235         ,207         ,7           );
            o_PaletteIn.Entries[61        ] = Color.FromArgb(239         ,211         ,7           );
            o_PaletteIn.Entries[62        ] = Color.FromArgb(247         ,215         ,7           );
            o_PaletteIn.Entries[63        ] = Color.FromArgb(255         ,215         ,7           );
            o_PaletteIn.Entries[64        ] = Color.FromArgb(83          ,15          ,15          );
            o_PaletteIn.Entries[65        ] = Color.FromArgb(91          ,19          ,19          );
            o_PaletteIn.Entries[66        ] = Color.FromArgb(99          ,23          ,23          );
            o_PaletteIn.Entries[67        ] = Color.FromArgb(107         ,27          ,27          );
            o_PaletteIn.Entries[68        ] = Color.FromArgb(115         ,35          ,35          );
            o_PaletteIn.Entries[69        ] = Color.FromArgb(123         ,39          ,39          );
            o_PaletteIn.Entries[70        ] = Color.FromArgb(127         ,47          ,47          );
            o_PaletteIn.Entries[71        ] = Color.FromArgb(135         ,51          ,51          );
            o_PaletteIn.Entries[72        ] = Color.FromArgb(143         ,59          ,59          );
            o_PaletteIn.Entries[73        ] = Color.FromArgb(151         ,67          ,67          );
            o_PaletteIn.Entries[74        ] = Color.FromArgb(159         ,75          ,75          );
            o_PaletteIn.Entries[75        ] = Color.FromArgb(167         ,83          ,83          );
            o_PaletteIn.Entries[76        ] = Color.FromArgb(175         ,91          ,91          );
            o_PaletteIn.Entries[77        ] = Color.FromArgb(183         ,99          ,99          );
            o_PaletteIn.Entries[78        ] = Color.FromArgb(191         ,111         ,111         );
            o_PaletteIn.Entries[79        ] = Color.FromArgb(199         ,119         ,119         );
            o_PaletteIn.Entries[80        ] = Color.FromArgb(203         ,131         ,131         );
            o_PaletteIn.Entries[81        ] = Color.FromArgb(211         ,143         ,143         );
            o_PaletteIn.Entries[82        ] = Color.FromArgb(219         ,151         ,151         );
            o_PaletteIn.Entries[83        ] = Color.FromArgb(227         ,163         ,163         );
            o_PaletteIn.Entries[84        ] = Color.FromArgb(83          ,79          ,59          );
            o_PaletteIn.Entries[85        ] = Color.FromArgb(87          ,87          ,63          );
            o_PaletteIn.Entries[86        ] = Color.FromArgb(95          ,91          ,71          );
            o_PaletteIn.Entries[87        ] = Color.FromArgb(99          ,99          ,75          );
            o_PaletteIn.Entries[88        ] = Color.FromArgb(107         ,103         ,79          );
            o_PaletteIn.Entries[89        ] = Color.FromArgb(111         ,111         ,83          );
            o_PaletteIn.Entries[90        ] = Color.FromArgb(119         ,115         ,91          );
            o_PaletteIn.Entries[91        ] = Color.FromArgb(123         ,123         ,95          );
            o_PaletteIn.Entries[92        ] = Color.FromArgb(131         ,127         ,99          );
            o_PaletteIn.Entries[93        ] = Color.FromArgb(135         ,135         ,103         );
            o_PaletteIn.Entries[94        ] = Color.FromArgb(143         ,139         ,111         );
            o_PaletteIn.Entries[95        ] = Color.FromArgb(147         ,147         ,115         );
            o_PaletteIn.Entries[96        ] = Color.FromArgb(155         ,151         ,119         );
            o_PaletteIn.Entries[97        ] = Color.FromArgb(159         ,159         ,127         );
            o_PaletteIn.Entries[98        ] = Color.FromArgb(167         ,163         ,131         );
            o_PaletteIn.Entries[99        ] = Color.FromArgb(171         ,171         ,135         );
            o_PaletteIn.Entries[100       ] = Color.FromArgb(179         ,175         ,143         );
            o_PaletteIn.Entries[101       ] = Color.FromArgb(183         ,183         ,147         );
            o_PaletteIn.Entries[102       ] = Color.FromArgb(191         ,187         ,155         );
            o_PaletteIn.Entries[103       ] = Color.FromArgb(195         ,195         ,159         );
            o_PaletteIn.Entries[104       ] = Color.FromArgb(63          ,111         ,47          );
            o_PaletteIn.Entries[105       ] = Color.FromArgb(67          ,115         ,51          );
            o_PaletteIn.Entries[106       ] = Color.FromArgb(71          ,119         ,55          );
            o_PaletteIn.Entries[107       ] = Color.FromArgb(75          ,123         ,63          );
            o_PaletteIn.Entries[108       ] = Color.FromArgb(79          ,127         ,67          );
            o_PaletteIn.Entries[109       ] = Color.FromArgb(83          ,131         ,71          );
            o_PaletteIn.Entries[110       ] = Color.FromArgb(87          ,135         ,79          );
            o_PaletteIn.Entries[111       ] = Color.FromArgb(91          ,139         ,83          );
            o_PaletteIn.Entries[112       ] = Color.FromArgb(99          ,143         ,91          );
            o_PaletteIn.Entries[113       ] = Color.FromArgb(103         ,147         ,95          );
            o_PaletteIn.Entries[114       ] = Color.FromArgb(107         ,151         ,103         );
            o_PaletteIn.Entries[115       ] = Color.FromArgb(115         ,155         ,107         );
            o_PaletteIn.Entries[116       ] = Color.FromArgb(119         ,155         ,115         );
            o_PaletteIn.Entries[117       ] = Color.FromArgb(127         ,159         ,123         );
            o_PaletteIn.Entries[118       ] = Color.FromArgb(131         ,163         ,131         );
            o_PaletteIn.Entries[119       ] = Color.FromArgb(139         ,167         ,139         );
            o_PaletteIn.Entries[120       ] = Color.FromArgb(147         ,171         ,147         );
            o_PaletteIn.Entries[121       ] = Color.FromArgb(155         ,175         ,151         );
            o_PaletteIn.Entries[122       ] = Color.FromArgb(163         ,179         ,163         );
            o_PaletteIn.Entries[123       ] = Color.FromArgb(171         ,183         ,171         );
            o_PaletteIn.Entries[124       ] = Color.FromArgb(91          ,123         ,179         );
            o_PaletteIn.Entries[125       ] = Color.FromArgb(95          ,127         ,183         );
            o_PaletteIn.Entries[126       ] = Color.FromArgb(103         ,131         ,187         );
            o_PaletteIn.Entries[127       ] = Color.FromArgb(107         ,135         ,191         );
            o_PaletteIn.Entries[128       ] = Color.FromArgb(111         ,139         ,195         );
            o_PaletteIn.Entries[129       ] = Color.FromArgb(115         ,143         ,199         );
            o_PaletteIn.Entries[130       ] = Color.FromArgb(123         ,147         ,203         );
            o_PaletteIn.Entries[131       ] = Color.FromArgb(127         ,151         ,207         );
            o_PaletteIn.Entries[132       ] = Color.FromArgb(135         ,155         ,211         );
            o_PaletteIn.Entries[133       ] = Color.FromArgb(139         ,159         ,215         );
            o_PaletteIn.Entries[134       ] = Color.FromArgb(147         ,163         ,219         );
            o_PaletteIn.Entries[135       ] = Color.FromArgb(151         ,167         ,223         );
            o_PaletteIn.Entries[136       ] = Color.FromArgb(159         ,171         ,223         );
            o_PaletteIn.Entries[137       ] = Color.FromArgb(163         ,179         ,227         );
            o_PaletteIn.Entries[138       ] = Color.FromArgb(171         ,183         ,231         );
            o_PaletteIn.Entries[139       ] = Color.FromArgb(179         ,187         ,235         );
            o_PaletteIn.Entries[140       ] = Color.FromArgb(183         ,195         ,239         );
            o_PaletteIn.Entries[141       ] = Color.FromArgb(191         ,199         ,243         );
            o_PaletteIn.Entries[142       ] = Color.FromArgb(199         ,203         ,247         );
            o_PaletteIn.Entries[143       ] = Color.FromArgb(203         ,211         ,251         );
            o_PaletteIn.Entries[144       ] = Color.FromArgb(15          ,19          ,83          );
            o_PaletteIn.Entries[145       ] = Color.FromArgb(19          ,23          ,91          );
            o_PaletteIn.Entries[146       ] = Color.FromArgb(23          ,27          ,99          );
            o_PaletteIn.Entries[147       ] = Color.FromArgb(27          ,35          ,107         );
            o_PaletteIn.Entries[148       ] = Color.FromArgb(35          ,39          ,115         );
            o_PaletteIn.Entries[149       ] = Color.FromArgb(39          ,43          ,123         );
            o_PaletteIn.Entries[150       ] = Color.FromArgb(47          ,51          ,127         );
            o_PaletteIn.Entries[151       ] = Color.FromArgb(51          ,55          ,135         );
            o_PaletteIn.Entries[152       ] = Color.FromArgb(59          ,63          ,143         );
            o_PaletteIn.Entries[153       ] = Color.FromArgb(67          ,71          ,151         );
            o_PaletteIn.Entries[154       ] = Color.FromArgb(75          ,79          ,159         );
            o_PaletteIn.Entries[155       ] = Color.FromArgb(83          ,87          ,167         );
            o_PaletteIn.Entries[156       ] = Color.FromArgb(91          ,95          ,175         );
            o_PaletteIn.Entries[157       ] = Color.FromArgb(99          ,103         ,183         );
            o_PaletteIn.Entries[158       ] = Color.FromArgb(111         ,115         ,191         );
            o_PaletteIn.Entries[159       ] = Color.FromArgb(119         ,123         ,199         );
            o_PaletteIn.Entries[160       ] = Color.FromArgb(131         ,135         ,203         );
            o_PaletteIn.Entries[161       ] = Color.FromArgb(143         ,147         ,211         );
            o_PaletteIn.Entries[162       ] = Color.FromArgb(151         ,155         ,219         );
            o_PaletteIn.Entries[163       ] = Color.FromArgb(163         ,167         ,227         );
            o_PaletteIn.Entries[164       ] = Color.FromArgb(47          ,59          ,23          );
            o_PaletteIn.Entries[165       ] = Color.FromArgb(55          ,67          ,27          );
            o_PaletteIn.Entries[166       ] = Color.FromArgb(67          ,75          ,31          );
            o_PaletteIn.Entries[167       ] = Color.FromArgb(75          ,83          ,39          );
            o_PaletteIn.Entries[168       ] = Color.FromArgb(83          ,91          ,43          );
            o_PaletteIn.Entries[169       ] = Color.FromArgb(95          ,99          ,51          );
            o_PaletteIn.Entries[170       ] = Color.FromArgb(103         ,107         ,55          );
            o_PaletteIn.Entries[171       ] = Color.FromArgb(115         ,115         ,63          );
            o_PaletteIn.Entries[172       ] = Color.FromArgb(123         ,123         ,71          );
            o_PaletteIn.Entries[173       ] = Color.FromArgb(131         ,127         ,79          );
            o_PaletteIn.Entries[174       ] = Color.FromArgb(139         ,135         ,87          );
            o_PaletteIn.Entries[175       ] = Color.FromArgb(147         ,139         ,99          );
            o_PaletteIn.Entries[176       ] = Color.FromArgb(83          ,83          ,63          );
            o_PaletteIn.Entries[177       ] = Color.FromArgb(95          ,95          ,75          );
            o_PaletteIn.Entries[178       ] = Color.FromArgb(111         ,107         ,87          );
            o_PaletteIn.Entries[179       ] = Color.FromArgb(127         ,123         ,99          );
            o_PaletteIn.Entries[180       ] = Color.FromArgb(139         ,135         ,111         );
            o_PaletteIn.Entries[181       ] = Color.FromArgb(155         ,147         ,123         );
            o_PaletteIn.Entries[182       ] = Color.FromArgb(167         ,163         ,139         );
            o_PaletteIn.Entries[183       ] = Color.FromArgb(183         ,175         ,151         );
            o_PaletteIn.Entries[184       ] = Color.FromArgb(199         ,187         ,163         );
            o_PaletteIn.Entries[185       ] = Color.FromArgb(211         ,199         ,179         );
            o_PaletteIn.Entries[186       ] = Color.FromArgb(135         ,135         ,127         );
            o_PaletteIn.Entries[187       ] = Color.FromArgb(139         ,139         ,131         );
            o_PaletteIn.Entries[188       ] = Color.FromArgb(143         ,143         ,135         );
            o_PaletteIn.Entries[189       ] = Color.FromArgb(147         ,147         ,143         );
            o_PaletteIn.Entries[190       ] = Color.FromArgb(151         ,147         ,147         );
            o_PaletteIn.Entries[191       ] = Color.FromArgb(151         ,151         ,151         );
            o_PaletteIn.Entries[192       ] = Color.FromArgb(155         ,155         ,155         );
            o_PaletteIn.Entries[193       ] = Color.FromArgb(159         ,159         ,159         );
            o_PaletteIn.Entries[194       ] = Color.FromArgb(31          ,59          ,23          );
            o_PaletteIn.Entries[195       ] = Color.FromArgb(35          ,67          ,23          );
            o_PaletteIn.Entries[196       ] = Color.FromArgb(35          ,71          ,27          );
            o_PaletteIn.Entries[197       ] = Color.FromArgb(39          ,79          ,31          );
            o_PaletteIn.Entries[198       ] = Color.FromArgb(47          ,83          ,35          );
            o_PaletteIn.Entries[199       ] = Color.FromArgb(51          ,87          ,39          );
            o_PaletteIn.Entries[200       ] = Color.FromArgb(55          ,95          ,47          );
            o_PaletteIn.Entries[201       ] = Color.FromArgb(59          ,99          ,51          );
            o_PaletteIn.Entries[202       ] = Color.FromArgb(67          ,103         ,59          );
            o_PaletteIn.Entries[203       ] = Color.FromArgb(71          ,111         ,63          );
            o_PaletteIn.Entries[204       ] = Color.FromArgb(79          ,115         ,71          );
            o_PaletteIn.Entries[205       ] = Color.FromArgb(83          ,119         ,79          );
            o_PaletteIn.Entries[206       ] = Color.FromArgb(91          ,127         ,87          );
            o_PaletteIn.Entries[207       ] = Color.FromArgb(99          ,131         ,95          );
            o_PaletteIn.Entries[208       ] = Color.FromArgb(107         ,135         ,103         );
            o_PaletteIn.Entries[209       ] = Color.FromArgb(115         ,143         ,111         );
            o_PaletteIn.Entries[210       ] = Color.FromArgb(123         ,147         ,123         );
            o_PaletteIn.Entries[211       ] = Color.FromArgb(131         ,151         ,131         );
            o_PaletteIn.Entries[212       ] = Color.FromArgb(143         ,159         ,139         );
            o_PaletteIn.Entries[213       ] = Color.FromArgb(151         ,163         ,151         );
            o_PaletteIn.Entries[214       ] = Color.FromArgb(65          ,90          ,7           );
            o_PaletteIn.Entries[215       ] = Color.FromArgb(68          ,99          ,7           );
            o_PaletteIn.Entries[216       ] = Color.FromArgb(65          ,104         ,11          );
            o_PaletteIn.Entries[217       ] = Color.FromArgb(67          ,105         ,15          );
            o_PaletteIn.Entries[218       ] = Color.FromArgb(73          ,113         ,19          );
            o_PaletteIn.Entries[219       ] = Color.FromArgb(76          ,122         ,23          );
            o_PaletteIn.Entries[220       ] = Color.FromArgb(79          ,129         ,27          );
            o_PaletteIn.Entries[221       ] = Color.FromArgb(82          ,137         ,31          );
            o_PaletteIn.Entries[222       ] = Color.FromArgb(88          ,139         ,35          );
            o_PaletteIn.Entries[223       ] = Color.FromArgb(91          ,147         ,39          );
            o_PaletteIn.Entries[224       ] = Color.FromArgb(97          ,149         ,47          );
            o_PaletteIn.Entries[225       ] = Color.FromArgb(101         ,157         ,51          );
            o_PaletteIn.Entries[226       ] = Color.FromArgb(107         ,160         ,59          );
            o_PaletteIn.Entries[227       ] = Color.FromArgb(115         ,168         ,63          );
            o_PaletteIn.Entries[228       ] = Color.FromArgb(122         ,171         ,71          );
            o_PaletteIn.Entries[229       ] = Color.FromArgb(130         ,180         ,79          );
            o_PaletteIn.Entries[230       ] = Color.FromArgb(136         ,182         ,87          );
            o_PaletteIn.Entries[231       ] = Color.FromArgb(143         ,189         ,95          );
            o_PaletteIn.Entries[232       ] = Color.FromArgb(154         ,196         ,103         );
            o_PaletteIn.Entries[233       ] = Color.FromArgb(161         ,199         ,111         );
            o_PaletteIn.Entries[234       ] = Color.FromArgb(19          ,39          ,147         );
            o_PaletteIn.Entries[235       ] = Color.FromArgb(99          ,127         ,207         );
            o_PaletteIn.Entries[236       ] = Color.FromArgb(143         ,143         ,103         );
            o_PaletteIn.Entries[237       ] = Color.FromArgb(135         ,135         ,95          );
            o_PaletteIn.Entries[238       ] = Color.FromArgb(123         ,119         ,71          );
            o_PaletteIn.Entries[239       ] = Color.FromArgb(51          ,51          ,35          );
            o_PaletteIn.Entries[240       ] = Color.FromArgb(7           ,203         ,0           );
            o_PaletteIn.Entries[241       ] = Color.FromArgb(7           ,115         ,0           );
            o_PaletteIn.Entries[242       ] = Color.FromArgb(255         ,63          ,0           );
            o_PaletteIn.Entries[243       ] = Color.FromArgb(199         ,0           ,0           );
            o_PaletteIn.Entries[244       ] = Color.FromArgb(255         ,167         ,7           );
            o_PaletteIn.Entries[245       ] = Color.FromArgb(219         ,107         ,7           );
            o_PaletteIn.Entries[246       ] = Color.FromArgb(104         ,108         ,4           );
            o_PaletteIn.Entries[247       ] = Color.FromArgb(108         ,112         ,4           );
            o_PaletteIn.Entries[248       ] = Color.FromArgb(116         ,120         ,4           );
            o_PaletteIn.Entries[249       ] = Color.FromArgb(120         ,124         ,4           );
            o_PaletteIn.Entries[250       ] = Color.FromArgb(108         ,112         ,60          );
            o_PaletteIn.Entries[251       ] = Color.FromArgb(124         ,128         ,172         );
            o_PaletteIn.Entries[252       ] = Color.FromArgb(144         ,148         ,180         );
            o_PaletteIn.Entries[253       ] = Color.FromArgb(164         ,168         ,188         );
            o_PaletteIn.Entries[254       ] = Color.FromArgb(163         ,0           ,163         );
            o_PaletteIn.Entries[255       ] = Color.FromArgb(163         ,0           ,163         );
            
            // Returns the filled copy. It is no longer tied to the disposed bitmap, so it can be
            // passed to CalculateNewTable or assigned to another image's Palette.
            return o_PaletteIn;
        }

        /// <summary>
        /// Maps hue in degrees onto MinHue..MaxHue. The cast truncates toward zero rather than
        /// rounding: 180 gives 0.5 × 255 = 127.5, which becomes 127. Nothing is clamped, so 720
        /// gives 510 and negative hues give values below MinHue.
        /// </summary>
        public int HueToGP2(float fHue)
        {
            return (int)((fHue / 360.0F) * (MaxHue - MinHue) + MinHue);
        }

        /// <summary>
        /// Maps a 0–1 saturation onto MinSaturation..MaxSaturation with truncation: 0.5 gives 31.5,
        /// which becomes 31, and 1.0 gives exactly 63. Values outside 0–1 are not clamped.
        /// </summary>
        public int SaturationToGP2(float fSaturation)
        {
            return (int)(fSaturation * (MaxSaturation - MinSaturation) + MinSaturation);
        }

        /// <summary>
        /// Same mapping as SaturationToGP2 but with the brightness range: 0.75 gives 47.25, which
        /// becomes 47.
        /// </summary>
        public int BrightnessToGP2(float fBrightness)
        {
            return (int)(fBrightness * (MaxBrightness - MinBrightness) + MinBrightness);
        }

        /// <summary>
        /// Inverse of HueToGP2, with no rounding, so a round trip drifts: 180 goes to 127, which
        /// comes back as 127 / 255 × 360 ≈ 179.29. If MaxHue equals MinHue the float division
        /// yields infinity or NaN instead of throwing.
        /// </summary>
        public float HueFromGP2(int nHue)
        {
            return (((float)nHue - MinHue) / (float)(MaxHue - MinHue)) * 360;
        }

        /// <summary>
        /// Inverse of SaturationToGP2: 31 comes back as 31 / 63 ≈ 0.492, not 0.5, because the
        /// truncation in the forward step is lost. The numerator is already a float, so the integer
        /// range divides as a float too.
        /// </summary>
        public float SaturationFromGP2(int nSaturation)
        {
            return ((float)nSaturation - MinSaturation) / (MaxSaturation - MinSaturation);
        }

        /// <summary>
        /// Inverse of BrightnessToGP2: 47 comes back as 47 / 63 ≈ 0.746. Values outside
        /// MinBrightness..MaxBrightness give results below 0 or above 1, since nothing is clamped.
        /// </summary>
        public float BrightnessFromGP2(int nBrightness)
        {
            return ((float)nBrightness - MinBrightness) / (float)(MaxBrightness - MinBrightness);
        }

    }
}
