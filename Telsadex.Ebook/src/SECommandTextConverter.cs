/*
 * A one-way WPF converter that splits a bound "text;shortcut" string and returns the text, the
 * shortcut, or both, chosen by the converter parameter. For example, "Open;Ctrl+O" gives "Open",
 * "Ctrl+O" or "Open (Ctrl+O)".
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telsadex.Ebook
{
    public enum SECommandTextConverterMode
    {
        Text,
        Shortcut,
        TextAndShortcut
    }

    public class SECommandTextConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var mode = SECommandTextConverterMode.Text;
            // A string parameter is parsed without regard to case, and an unknown name throws. A
            // parameter that is neither a string nor the enum keeps the default Text mode.
            if (parameter is string)
            {
                mode = (SECommandTextConverterMode)Enum.Parse(typeof(SECommandTextConverterMode), (String)parameter, true);
            }
            else if (parameter is SECommandTextConverterMode)
            {
                mode = (SECommandTextConverterMode)parameter;
            }
            string[] parts = ((string)value).Split(new[] { ';' });
            // Split always returns at least one element, so text is the part before the first ';'.
            // shortcut is null when there is no ';', and anything after a second ';' is ignored.
            var text = parts.Length > 0 ? parts[0] : null;
            var shortcut = parts.Length > 1 ? parts[1] : null;
            switch (mode)
            {
                case SECommandTextConverterMode.Text:
                    return text;
                case SECommandTextConverterMode.Shortcut:
                    return shortcut;
                case SECommandTextConverterMode.TextAndShortcut:
                    // Without a shortcut, "Open" comes back unchanged instead of as "Open ()".
                    if (!string.IsNullOrEmpty(shortcut))
                    {
                        return text + " (" + shortcut + ")";
                    }
                    else
                    {
                        return text;
                    }
                default:
                    return null;
            }
        }
        /// <summary>
        /// Only Convert is implemented, so bindings must not write back through this converter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
