/*
 * Converts a uint media length to a double for a slider's range. Zero becomes 1 so the range is
 * never empty. ConvertBack rounds the double to the nearest uint.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace Telsadex.Ebook
{
    public class SEMediaSliderLengthConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed uint; any other type throws on unboxing.
            if ((uint)value == 0)
            {
                return 1d;
            }
            return System.Convert.ToDouble(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToUInt32(value);
        }

        #endregion
    }
}
