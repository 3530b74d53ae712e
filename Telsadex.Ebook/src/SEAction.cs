/*
 * Holds a named action with a plugin id and link string. These are set either through the
 * constructor or by loading an XML element whose PluginId and Name attributes and Link child
 * supply the values.
 */
using System;
using System.Xml.Linq;

namespace Telsadex.Ebook
{
    public class SEAction
    {
        public string PluginId { get; private set; }
        public string LinkString { get; private set; }
        public string Name { get; private set; }
        public SEAction() { }
        public SEAction(string name, string pluginId, string linkString)
        {
            Name = name;
            PluginId = pluginId;
            LinkString = linkString;
        }
        public void Serialize(XElement element, bool save)
        {
            if (save)
            {
                throw new NotImplementedException();
            }
            else
            {
                PluginId = SEConvert.ToString(element.Attribute("PluginId"), PluginId);
                Name = SEConvert.ToString(element.Attribute("Name"), Name);
                // A missing Link child leaves LinkString unchanged.
                XElement linkElement = element.Element("Link");
                if (linkElement != null)
                {
                    LinkString = linkElement.Value;
                }
            }
        }
    }
}
