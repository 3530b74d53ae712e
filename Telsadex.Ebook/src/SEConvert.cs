/*
 * Parses text, mostly XML attribute values, into WPF sizes, points, colors and simple values. The
 * XAttribute overloads return the given default when the attribute is absent, and otherwise pass
 * its Value on to the parsers. Failure handling differs between methods: ToBoolean and ToColor
 * fall back to the default on input they cannot parse, while ToSize, ToPoint and ToInt32 let parse
 * exceptions escape.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Media;

namespace Telsadex.Ebook
{
    public static class SEConvert
    {
        /// <summary>
        /// Expects "width,height", such as "800,600"; parsing uses the invariant culture, and a
        /// missing part or bad number throws.
        /// </summary>
        public static Size ToSize(string strSize)
        {
            string[] strs = strSize.Split(new char[] { ',' });
            return new Size(double.Parse(strs[0], CultureInfo.InvariantCulture), double.Parse(strs[1], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Uses the same "x,y" format and invariant culture as ToSize; parts after the second are
        /// ignored, and fewer than two make the indexing throw.
        /// </summary>
        public static Point ToPoint(string strPoint)
        {
            string[] strs = strPoint.Split(new char[] { ',' });
            return new Point(double.Parse(strs[0], CultureInfo.InvariantCulture), double.Parse(strs[1], CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Tries bool.TryParse first, then any integer, where nonzero means true: "True" gives
        /// true, "2" true, "0" false, and "yes" or null returns defValue.
        /// </summary>
        public static bool ToBoolean(string value, bool defValue)
        {
            bool bret;
            if (bool.TryParse(value, out bret))
            {
                return bret;
            }
            int i;
            if (int.TryParse(value, out i))
            {
                return i != 0;
            }
            return defValue;
        }

        public static bool ToBoolean(XAttribute value, bool defValue)
        {
            if (value == null)
            {
                return defValue;
            }
            return ToBoolean(value.Value, defValue);
        }

        public static string ToString(XAttribute value, string defValue)
        {
            if (value == null)
            {
                return defValue;
            }
            return value.Value;
        }

        /// <summary>
        /// Only a missing attribute yields defValue; a present but non-numeric value makes
        /// Convert.ToInt32 throw to the caller.
        /// </summary>
        public static int ToInt32(XAttribute value, int defValue)
        {
            if (value == null)
            {
                return defValue;
            }
            return Convert.ToInt32(value.Value);
        }

        public static Color ToColor(XAttribute value, Color defValue)
        {
            if (value == null)
            {
                return defValue;
            }
            return ToColor(value.Value, defValue);
        }

        public static Color ToColor(string value)
        {
            return ToColor(value, Colors.Black);
        }

        /// <summary>
        /// Accepts comma lists, optionally wrapped as in "rgb(10,20,30)", or hex
        /// "RRGGBB"/"AARRGGBB" with or without '#'; any exception, including one from null input,
        /// is caught and returns defValue.
        /// </summary>
        public static Color ToColor(string value, Color defValue)
        {
            try
            {
                if (value.IndexOf(",") != -1)
                {
                    bool isAlpha = value.IndexOf("rgba", StringComparison.InvariantCultureIgnoreCase) != -1;
                    // Dropping everything before "(" and trimming parentheses from both ends turns
                    // "rgb(10,20,30)" into "10,20,30".
                    int index = value.IndexOf("(");
                    if (index != -1)
                    {
                        value = value.Substring(index);
                    }
                    value = value.Trim(new char[] { '(', ')' });
                    string[] ss = value.Split(new char[] { ',' });
                    // Four parts are read with alpha first, so "128,255,0,0" is half-transparent
                    // red; three parts get full alpha (255).
                    if (ss.Length == 4 && !isAlpha)
                    {
                        return Color.FromArgb(byte.Parse(ss[0]), byte.Parse(ss[1]), byte.Parse(ss[2]), byte.Parse(ss[3]));
                    }
                    else if (ss.Length == 3)
                    {
                        return Color.FromArgb(255, byte.Parse(ss[0]), byte.Parse(ss[1]), byte.Parse(ss[2]));
                    }
                }
                // Hex path: with eight digits the first pair is alpha; otherwise alpha stays 255
                // and the first six digits give R, G and B. For example, "#FF8000" becomes
                // "FF8000" and yields ARGB 255,255,128,0. Fewer than six digits make Substring
                // throw, which the catch turns into defValue.
                value = value.Replace("#", "");
                byte A = 255;
                byte R = 255;
                byte G = 255;
                byte B = 255;

                int i = 0;
                if (value.Length == 8)
                {
                    A = byte.Parse(value.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    i = 2;
                }
                R = byte.Parse(value.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                G = byte.Parse(value.Substring(i + 2, 2), System.Globalization.NumberStyles.HexNumber);
                B = byte.Parse(value.Substring(i + 4, 2), System.Globalization.NumberStyles.HexNumber);
                return Color.FromArgb(A, R, G, B);
            }
            catch
            {
                return defValue;
            }
        }
    }
}
