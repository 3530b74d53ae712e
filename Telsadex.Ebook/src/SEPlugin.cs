/*
 * Describes one plugin entry, filled from XML attributes and a Description child element through
 * the load direction of Serialize; saving is not supported. IsEnableOn then decides whether the
 * plugin applies to a given XML item. It compares the comma-separated EnabledOn names,
 * case-insensitively, against the item's direct child element names, and the name "Any" matches
 * every item.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace Telsadex.Ebook
{
    public class SEPlugin
    {
        public string Id { get; private set; }

        public string Category { get; private set; }

        public string CategoryName { get; private set; }

        public string Name { get; private set; }

        public bool BuiltIn { get; private set; }

        public string FilePath { get; private set; }

        public string PreviewFilePath { get; private set; }

        public string Description { get; private set; }

        /// <summary>
        /// Stays null until Serialize loads the plugin, so IsEnableOn needs a loaded instance.
        /// </summary>
        public string[] EnabledOn { get; private set; }

        public bool AutoSetToTopic { get; private set; }


        public SEPlugin()
        {
        }

        /// <summary>
        /// Sets only identity and preview fields. EnabledOn stays null, so this form cannot be
        /// passed to IsEnableOn as is.
        /// </summary>
        public SEPlugin(string id, string name, string previewFilePath)
        {
            Name = name;
            Id = id;
            PreviewFilePath = previewFilePath;
        }

        public override string ToString()
        {
            return Name;
        }

        public void Serialize(XElement element, bool save)
        {
            if (save == true)
            {
                // Only loading is implemented. A call with save set to true always throws.
                throw new NotSupportedException();
            }
            else
            {
                Id = SEConvert.ToString(element.Attribute("Id"), Id);
                Category = SEConvert.ToString(element.Attribute("Category"), Category);
                CategoryName = SEConvert.ToString(element.Attribute("CategoryName"), CategoryName);
                Name = SEConvert.ToString(element.Attribute("Name"), Name);
                BuiltIn = SEConvert.ToBoolean(element.Attribute("BuiltIn"), BuiltIn);
                AutoSetToTopic = SEConvert.ToBoolean(element.Attribute("AutoSetToTopic"), AutoSetToTopic);
                PreviewFilePath = SEConvert.ToString(element.Attribute("PreviewFilePath"), PreviewFilePath);
                FilePath = SEConvert.ToString(element.Attribute("FilePath"), FilePath);
                // Splitting does not trim, so "Any, Topic" yields " Topic", which never matches. A
                // missing attribute falls back to "", which gives one empty entry.
                EnabledOn = SEConvert.ToString(element.Attribute("EnabledOn"), "").Split(',').ToArray();

                XElement descriptionElement = element.Element("Description");
                if (descriptionElement != null)
                {
                    // Description is left unchanged when the child element is absent.
                    Description = descriptionElement.Value;
                }
            }
        }

        public bool IsEnableOn(XElement selectedItemXml)
        {
            if (EnabledOn.FirstOrDefault(x => x.Equals("Any", StringComparison.InvariantCultureIgnoreCase)) != null)
                return true;

            // Checks only direct children of the given element, not the element's own name and not
            // deeper descendants.
            foreach (var item in selectedItemXml.Elements())
            {
                if (EnabledOn.FirstOrDefault(x => x.Equals(item.Name.LocalName, StringComparison.InvariantCultureIgnoreCase)) != null)
                    return true;
            }

            return false;
        }
    }
}
