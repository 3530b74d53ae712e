/*
 * Extends CultureInfo with flags for whether a culture is offered in the reader and in the
 * creator, and gives cultures a display order.
 */
using System;
using System.Globalization;

namespace Telsadex.Ebook.Creator
{
    public class SECultureInfo : CultureInfo, IComparable<SECultureInfo>
    {
        internal SECultureInfo(string name, bool availableInReader, bool availableInCreator) :
            base(name)
        {
            AvailableInCreator = availableInCreator;
            AvailableInReader = availableInReader;
        }

        public bool AvailableInCreator { get; private set; }
        public bool AvailableInReader { get; private set; }
        /// <summary>
        /// Reader-enabled cultures sort first, so a reader-enabled fr-FR precedes a creator-only
        /// de-DE; ties fall back to a case-insensitive name comparison.
        /// </summary>
        public int CompareTo(SECultureInfo other)
        {
            if (AvailableInReader != other.AvailableInReader)
            {
                if (!AvailableInReader)
                    return 1;
                return -1;
            }

            return string.Compare(Name, other.Name, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
