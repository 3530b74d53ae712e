/*
 * Formats the media position and total length into one display string. Convert first fills the
 * lowercase tokens with the bound position. It then lowercases the result and fills the tokens
 * again with seApp.MediaLength, so lowercase tokens show the position and uppercase ones the
 * length. With the default format, 65000 and 200000 ms give "01:05 / 03:20".
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telsadex.Ebook
{
    public class SEMediaTimerConverter : System.Windows.Data.IValueConverter
    {
        public SEMediaTimerConverter(SEApp seApp)
        {
            this.seApp = seApp;
        }

        SEApp seApp;

        #region IValueConverter Members

        /// <summary>
        /// Two-letter tokens are handled before one-letter ones so "mm" is not read as two "m".
        /// Each unit is subtracted before the next, so smaller units show only the remainder.
        /// Without an hours token, minutes can go past 59, so 65 minutes shows as "65".
        /// </summary>
        private static string FormatTime(uint millisecond, string format)
        {
            // Convert.ToInt32 throws OverflowException for values above int.MaxValue milliseconds.
            var time = new TimeSpan(0, 0, 0, 0, System.Convert.ToInt32(millisecond));
            if (format.IndexOf("hh") != -1)
            {
                var h = ((int)Math.Floor(time.TotalHours));
                // Zero hours leave the token empty, so "hh:mm:ss" at 65 s becomes ":01:05" before
                // the trim below.
                format = format.Replace("hh", (h != 0 ? h.ToString("00") : string.Empty));
                time = time - new TimeSpan(h, 0, 0);
            }
            if (format.IndexOf("h") != -1)
            {
                var h = ((int)Math.Floor(time.TotalHours));
                format = format.Replace("h", (h).ToString("0"));
                time = time - new TimeSpan(h, 0, 0);
            }
            if (format.IndexOf("mm") != -1)
            {
                var m = ((int)Math.Floor(time.TotalMinutes));
                format = format.Replace("mm", m.ToString("00"));
                time = time - new TimeSpan(0, m, 0);
            }
            if (format.IndexOf("m") != -1)
            {
                var m = ((int)Math.Floor(time.TotalMinutes));
                format = format.Replace("m", (m).ToString("0"));
                time = time - new TimeSpan(0, m, 0);
            }
            if (format.IndexOf("ss") != -1)
            {
                var s = ((int)Math.Floor(time.TotalSeconds));
                format = format.Replace("ss", (s).ToString("00"));
                time = time - new TimeSpan(0, 0, s);
            }
            if (format.IndexOf("s") != -1)
            {
                var s = ((int)Math.Floor(time.TotalSeconds));
                format = format.Replace("s", (s).ToString("0"));
                time = time - new TimeSpan(0, 0, s);
            }
            // Removes the separators left when an empty hours token ends up at an edge, so
            // ":01:05" becomes "01:05".
            format = format.Trim(new[] { ' ', ':' });
            return format;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var format = (string)parameter;
            // A length of zero shows nothing, before the format is even looked at.
            if (this.seApp.MediaLength == 0)
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(format))
            {
                format = "mm:ss / MM:SS";
            }
            format = FormatTime(System.Convert.ToUInt32(value), format);
            // The lowercasing turns "MM:SS" into tokens for this second pass. Digits already
            // inserted are not affected.
            format = FormatTime(this.seApp.MediaLength, format.ToLower());
            return format;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
