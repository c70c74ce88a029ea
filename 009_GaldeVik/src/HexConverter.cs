using System;
using System.Globalization;

namespace GaldeVik
{
    /// <summary>
    /// Entity handles as the database stores them (cad_object_handle): upper case hex text.
    /// </summary>
    public static class HexConverter
    {
        public static string ToHexString(long value)
        {
            return value.ToString("X");
        }

        /// <summary>
        /// Text that is no hex number gives 0, a handle no drawing object has.
        /// </summary>
        public static long FromHexString(string hex)
        {
            long value;
            if (hex != null && long.TryParse(hex.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return 0;
        }
    }
}
