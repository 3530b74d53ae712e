/*
 * Holds a skin's id, display name, file path and preview path, read from attributes of an XML
 * element. The setters are private, so Serialize is the only way to fill them. Passing save=true
 * throws. ToString returns Name, so lists of skins show their names.
 */
using System;
using System.Xml.Linq;

namespace Telsadex.Ebook
{
    public class SESkin
    {
        public string Id { get; private set; }
        public string Name { get; private set; }
        public string FilePath { get; private set; }
        public string PreviewFilePath { get; private set; }

        public override string ToString()
        {
            return Name;
        }

        public void Serialize(XElement element, bool save)
        {
            if (save)
            {
                throw new NotImplementedException();
            }
            else
            {
                Id = SEConvert.ToString(element.Attribute("Id"), Id);
                Name = SEConvert.ToString(element.Attribute("Name"), Name);
                FilePath = SEConvert.ToString(element.Attribute("FilePath"), FilePath);
                PreviewFilePath = SEConvert.ToString(element.Attribute("PreviewFilePath"), PreviewFilePath);
            }
        }
    }
}
