// Stand-in for the pendant SDK's standard fonts, written from the project's callers.
using System.Drawing;

namespace ABB.Robotics.Tps.Windows.Forms
{
    /// <summary>The pendant's bold fonts, 9 to 13 pixels high (the pendant screen is small), in the generic sans-serif family.</summary>
    public static class TpsFont
    {
        public static Font Font9b { get; } = Bold(9f);
        public static Font Font10b { get; } = Bold(10f);
        public static Font Font11b { get; } = Bold(11f);
        public static Font Font12b { get; } = Bold(12f);
        public static Font Font13b { get; } = Bold(13f);

        private static Font Bold(float points)
        {
            return new Font(FontFamily.GenericSansSerif, points, FontStyle.Bold, GraphicsUnit.Pixel);
        }
    }
}
