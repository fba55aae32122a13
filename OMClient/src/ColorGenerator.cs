using System;

namespace OMClient
{
    /// <summary>
    /// Gives one colour after the other for the values of the chart tree: the hue advances by the
    /// golden angle, so neighbouring values get clearly different colours.
    /// </summary>
    internal class ColorGenerator
    {
        #region Fields
        private const double _dfGoldenAngle = 0.381966011250105;

        private double _dfHue;
        #endregion

        #region Methods
        /// <summary>
        /// The next colour as 0xRRGGBB (full saturation, 85 % brightness).
        /// </summary>
        public int NextColourInt()
        {
            _dfHue = (_dfHue + _dfGoldenAngle) % 1.0;
            double dfSector = _dfHue * 6.0;
            int i32Sector = (int)dfSector;
            double dfValue = 0.85;
            double dfRise = dfValue * (dfSector - i32Sector);
            double dfFall = dfValue - dfRise;
            double dfRed, dfGreen, dfBlue;
            switch (i32Sector)
            {
                case 0: dfRed = dfValue; dfGreen = dfRise; dfBlue = 0; break;
                case 1: dfRed = dfFall; dfGreen = dfValue; dfBlue = 0; break;
                case 2: dfRed = 0; dfGreen = dfValue; dfBlue = dfRise; break;
                case 3: dfRed = 0; dfGreen = dfFall; dfBlue = dfValue; break;
                case 4: dfRed = dfRise; dfGreen = 0; dfBlue = dfValue; break;
                default: dfRed = dfValue; dfGreen = 0; dfBlue = dfFall; break;
            }
            return ((int)(dfRed * 255) << 16) | ((int)(dfGreen * 255) << 8) | (int)(dfBlue * 255);
        }
        #endregion
    }
}
