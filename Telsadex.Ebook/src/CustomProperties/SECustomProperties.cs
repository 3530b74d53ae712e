/*
 * Loads custom-property definitions from XML into a tree of objects. SECustomProperties reads each
 * Property element under a Properties child. Each SEProperty reads its attributes, an optional
 * InitValue and the Item elements under Items, and each SEPropertyItem reads its text, image and
 * inner value. Only loading is implemented: passing save=true throws NotImplementedException at
 * every level. Loading again appends to the existing lists instead of replacing them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Telsadex.Ebook.CustomProperties
{
    public class SECustomProperties
    {
        /// <summary>
        /// Builds a new array from the private list on every get, so changing the returned array
        /// leaves the stored properties untouched.
        /// </summary>
        public SEProperty[] Properties
        {
            get
            {
                return _Properties.ToArray();
            }
        }

        List<SEProperty> _Properties = new List<SEProperty>();

        /// <summary>
        /// If the Properties child is missing, the list is left as it was. The same save flag is
        /// passed down to each SEProperty.
        /// </summary>
        public void Serialize(XElement element, bool save)
        {
            if (save)
            {
                throw new System.NotImplementedException();
            }
            else
            {
                var propertiesElement = element.Element("Properties");
                if (propertiesElement != null)
                {
                    var propertyElements = propertiesElement.Elements("Property");
                    foreach (var propertyElement in propertyElements)
                    {
                        var property = new SEProperty();
                        property.Serialize(propertyElement, save);
                        _Properties.Add(property);
                    }
                }
            }
        }
    }

    public class SEPropertyItem
    {
        /// <summary>
        /// Filled from the element's inner text, not from an attribute.
        /// </summary>
        public string Value;
        public string Text;
        public string ImageUrl;

        public void Serialize(XElement element, bool save)
        {
            if (save)
            {
                throw new System.NotImplementedException();
            }
            else
            {
                // Each field's current value is passed to SEConvert along with the attribute.
                Text = SEConvert.ToString(element.Attribute("Text"), Text);
                ImageUrl = SEConvert.ToString(element.Attribute("Image"), ImageUrl);
                // XElement.Value joins all descendant text, so an empty Item element gives an
                // empty string rather than null.
                Value = element.Value;
            }
        }
    }

    public class SEProperty
    {
        public string Name;
        public string Text;
        public SEPropertyType PropertyType;
        public string InitValue;
        public string Category;
        public string FileFilter;
        public bool CanCustom;
        public bool CanNull;
        public bool CanDefault;

        /// <summary>
        /// Filled only from Item elements under an Items child, and exposed as a copy through
        /// Items.
        /// </summary>
        List<SEPropertyItem> _Items = new List<SEPropertyItem>();

        public void Serialize(XElement element, bool save)
        {
            if (save)
            {
                throw new System.NotImplementedException();
            }
            else
            {
                Name = SEConvert.ToString(element.Attribute("Name"), Name);
                Text = SEConvert.ToString(element.Attribute("Text"), Text);
                FileFilter = SEConvert.ToString(element.Attribute("FileFilter"), FileFilter);
                Category = SEConvert.ToString(element.Attribute("Category"), Category);
                CanCustom = SEConvert.ToBoolean(element.Attribute("CanCustom"), CanCustom);
                CanNull = SEConvert.ToBoolean(element.Attribute("CanNull"), CanNull);
                CanDefault = SEConvert.ToBoolean(element.Attribute("CanDefault"), CanDefault);

                // The Type attribute is parsed without regard to case, so "color" gives Color.
                // "Text" is passed to SEConvert with the attribute. A name outside the six enum
                // members makes Enum.Parse throw ArgumentException.
                PropertyType = (SEPropertyType)System.Enum.Parse(typeof(SEPropertyType), SEConvert.ToString(element.Attribute("Type"), "Text"), true);

                var initValueElement = element.Element("InitValue");
                // InitValue is assigned only when the element exists; otherwise it keeps its
                // previous value, which is null on a new object.
                if (initValueElement != null)
                {
                    InitValue = initValueElement.Value;
                }

                var itemsElement = element.Element("Items");
                if (itemsElement != null)
                {
                    var itemElements = itemsElement.Elements("Item");
                    foreach (var itemElement in itemElements)
                    {
                        var item = new SEPropertyItem();
                        item.Serialize(itemElement, save);
                        _Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a fresh array on each call, so callers cannot add to or remove from _Items.
        /// </summary>
        public SEPropertyItem[] Items
        {
            get
            {
                return _Items.ToArray();
            }
        }
    }

    public enum SEPropertyType
    {
        Text,
        Number,
        Boolean,
        Color,
        Font,
        File
    }
}
