/*
 * Holds font settings in public fields. One Serialize method copies them to or from attributes of
 * an element the caller supplies, and the save flag picks the direction. ToString shows the saved
 * form inside a fresh Font element.
 */
using System;
using System.Windows.Media;
using System.Xml.Linq;

namespace Telsadex.Ebook
{
    public class SEFont
    {
        public string FontName;
        public int Size;
        public bool Bold;
        public bool Italic;
        public bool Underline;
        public bool StrikeOut;
        public string CharSet;
        /// <summary>
        /// Nullable so that "no color" can be stored. When it is null, saving writes no Color
        /// attribute.
        /// </summary>
        public Color? Color;

        public void Serialize(XElement element, bool save)
        {
            if (save == true)
            {
                element.SetAttributeValue("Name", FontName);
                element.SetAttributeValue("Size", Size);
                element.SetAttributeValue("Bold", Bold);
                element.SetAttributeValue("Italic", Italic);
                element.SetAttributeValue("Underline", Underline);
                element.SetAttributeValue("StrikeOut", StrikeOut);
                element.SetAttributeValue("CharSet", CharSet);
                // Nullable ToString gives the WPF color text, such as "#FF336699". Remove(1, 2)
                // drops the two alpha digits after the '#' and keeps the '#', so that example is
                // written as "#336699".
                if (Color.HasValue)
                    element.SetAttributeValue("Color", Color.ToString().Remove(1, 2));//To ignor # and ALPHA value 
            }
            else
            {
                // Each load call passes the field's current value as the fallback argument, so the
                // values already held are handed in for attributes the element lacks.
                FontName = SEConvert.ToString(element.Attribute("Name"), FontName);
                Size = SEConvert.ToInt32(element.Attribute("Size"), Size);
                Bold = SEConvert.ToBoolean(element.Attribute("Bold"), Bold);
                Italic = SEConvert.ToBoolean(element.Attribute("Italic"), Italic);
                Underline = SEConvert.ToBoolean(element.Attribute("Underline"), Underline);
                StrikeOut = SEConvert.ToBoolean(element.Attribute("StrikeOut"), StrikeOut);
                CharSet = SEConvert.ToString(element.Attribute("CharSet"), CharSet);
                // Unlike the other fields, Color gets Colors.Black as its fallback rather than its
                // current value, so a loaded font never keeps its previous color.
                Color = SEConvert.ToColor(element.Attribute("Color"), Colors.Black);
            }
        }

        public override string ToString()
        {
            // A new element is built on each call, so ToString never changes any XML the caller
            // holds.
            XDocument xdoc = XDocument.Parse("<Font/>");
            Serialize(xdoc.Root, true);
            return xdoc.ToString();
        }



        public SEFont()
        {

        }


    }
}
