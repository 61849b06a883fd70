/*
 * Fixed fill colours made from red, green and blue bytes: one for each line level A to F and S,
 * plus white, the two status colours (a green and a red) and the fill of the wing name cell.
 */
using System.Drawing;

namespace WingChecker.sources
{
    public static class Colors
    {
        /// <summary>
        /// Color.FromArgb with three arguments gives an opaque colour, with alpha 255.
        /// </summary>
        public static readonly Color ALineColor = Color.FromArgb(255, 199, 206);
        public static readonly Color BLineColor = Color.FromArgb(255, 235, 156);
        public static readonly Color CLineColor = Color.FromArgb(198, 224, 180);
        public static readonly Color DLineColor = Color.FromArgb(189, 215, 238);
        public static readonly Color ELineColor = Color.FromArgb(217, 196, 236);
        public static readonly Color FLineColor = Color.FromArgb(248, 203, 173);
        public static readonly Color SLineColor = Color.FromArgb(208, 206, 206);
        public static readonly Color White = Color.White;
        public static readonly Color StatusOK = Color.FromArgb(0, 176, 80);
        public static readonly Color StatusWrong = Color.FromArgb(255, 0, 0);
        public static readonly Color WingNameColor = Color.FromArgb(155, 194, 230);
    }
}
